/*
 * At Start, points the sibling OpenURL at the free or paid URL by GlobalConfigurations.appType;
 * any type other than FREE selects the paid URL.
 */
using UnityEngine;

using pt.quartz.pieces.control;

[RequireComponent(typeof(OpenURL))]
public class OpenURLAppType : MonoBehaviour {

	private OpenURL openURL;

	public string urlFreeApp;
	public string urlPaidApp;

	// Use this for initialization
	void Awake () {
		openURL = GetComponent<OpenURL>();
	}
	
	void Start () {
		openURL.url = GlobalConfigurations.appType == AppType.FREE ? urlFreeApp : urlPaidApp;
	}
}
