/*
 * Fans text, enabled state and color out to each UI Text in the list; these properties are
 * write-only.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Texts : MonoBehaviour {
	public List<Text> textsUI;

	public string Text{set{
		foreach(Text uiText in textsUI){
			uiText.text = value;
		}
	}}

	public bool Enabled{set{
		foreach(Text uiText in textsUI){
			uiText.enabled = value;
		}
	}}

	public Color Color{set{
		foreach(Text uiText in textsUI){
			uiText.color = value;
		}
	}}
}
