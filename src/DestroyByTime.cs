using UnityEngine;

public class DestroyByTime : MonoBehaviour {

	public float time;

	// Use this for initialization
	void Start () {
		// The object is destroyed time seconds after Start. A zero value removes it at the end of
		// the current frame.
		Destroy(gameObject, time);
	}
}
