using UnityEngine;

public class StandaloneConfigurations : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Application.platform != RuntimePlatform.Android){
			// Non-Android platforms get a 405x720 window; Android keeps its own resolution.
			Screen.SetResolution(405, 720, false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
