/*
 * On Android only, logs at start whether the app's external files directory is writable, reaching
 * the current activity through AndroidJavaClass. Any exception is logged instead of propagating.
 */
using UnityEngine;

public class DataReadPermission : MonoBehaviour {

	void Start () {
		try
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject dir = jo.Call<AndroidJavaObject>("getExternalFilesDir", null);
				bool canWrite = dir.Call<bool>("canWrite");
				
				Debug.Log("You can write: " + canWrite);
			}
		}
		catch(System.Exception e)
		{
			Debug.Log(e.ToString() + e.StackTrace);
		}
	}
	

	void Update () {
	
	}
}
