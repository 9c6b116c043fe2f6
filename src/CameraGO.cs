/*
 * Sizes an orthographic camera so its visible width equals cameraWidht, recomputing every frame so
 * aspect changes are followed.
 */
using UnityEngine;

public class CameraGO : MonoBehaviour {

	public float cameraWidht;

	// Use this for initialization
	void Start () {	
		float screenPreportion = (float)Screen.width/(float)Screen.height;
		float height = cameraWidht/screenPreportion;
		// Half of the visible height: width 10 on a 16:9 screen gives height 5.625 and size
		// 2.8125.
		this.GetComponent<Camera> ().orthographicSize = height/2;
	}

	void Update() {
		this.Start ();
	}

}
