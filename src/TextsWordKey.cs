/*
 * Fills the sibling Texts component with the localized string for a word key plus an optional
 * argument. Setting the key or the argument redraws at once, and Start does so unless
 * disableAutoConfig is set.
 */
using UnityEngine;
using pt.quartz.pieces.language;

[RequireComponent(typeof(Texts))]
public class TextsWordKey:MonoBehaviour {
	private Texts texts;
	public WordKey key;

	public string arg;

	public bool disableAutoConfig;

	public WordKey WordKey{set{
		key = value;
		UpdateGO();
	}}

	public WordKeyGO WordKeyGO{set{
		WordKey = value.wordKey;
	}}

	public string Arg{set{
		arg = value;
		UpdateGO();
	}}


	void Awake(){
		texts = GetComponent<Texts>();
	}

	void Start(){
		if(!disableAutoConfig)
		WordKey = key;
	}
	
	public void UpdateGO(){
		texts.Text = MultiLanguageSupport.Instance().GetWordArg(key, arg, arg != string.Empty);
	}
}
