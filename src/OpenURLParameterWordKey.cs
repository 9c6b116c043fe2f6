/*
 * Fills the format placeholders in the sibling OpenURL's url with localized words in wordsKeys
 * order, so {0} gets the first word.
 */
using UnityEngine;

using pt.quartz.pieces.language;

[RequireComponent(typeof(OpenURL))]
public class OpenURLParameterWordKey : MonoBehaviour {

	private OpenURL openURL;

	public WordKey[] wordsKeys;

	// Use this for initialization
	void Awake () {
		openURL = GetComponent<OpenURL>();
	}
	
	void Start () {
		string[] strs = new string[wordsKeys.Length];

		for(int i = 0; i < wordsKeys.Length; i++) {
			WordKey wk = wordsKeys[i];
			string word = MultiLanguageSupport.Instance().GetWord(wk);

			word = WWW.EscapeURL(word);

			// EscapeURL encodes spaces as "+", which is swapped for %20 here.
			strs[i] = word.Replace("+","%20");

		}

		openURL.url = string.Format(openURL.url, strs);

	}
}
