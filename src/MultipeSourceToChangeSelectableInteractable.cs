/*
 * Lets several named sources vote on a Selectable's interactable state; it stays interactable only
 * while no source's latest vote is false.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent(typeof(Selectable))]
public class MultipeSourceToChangeSelectableInteractable : MonoBehaviour {
	
	private Dictionary<string, bool> states;
	private Selectable selectable;
	
	void Awake() {
		selectable = GetComponent<Selectable>();
	}

	public void ChangeInteractable(bool b, string source) {

		if(states == null)
			states = new Dictionary<string, bool>();

		bool interactable = true;

		// Example: A sets false and B sets true, so it is off; when A then sets true, it is on. A
		// repeated source replaces its earlier vote.
		states[source] = b;

		foreach (KeyValuePair<string, bool> entry in states)
		{
			if(!entry.Value)
				interactable = false;
		}

		selectable.interactable = interactable;
	}

	public void ChangeInteractableToFalse(string source) {
		ChangeInteractable(false, source);
	}

	public void ChangeInteractableToTrue(string source) {
		ChangeInteractable(true, source);
	}
}
