/*
 * Logs the url field, then opens it through Application.OpenURL.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {
	public string url;

	public void OpenURLParameter(){
		Debug.Log("URL:"+url);
		Application.OpenURL(url);
	}
}
