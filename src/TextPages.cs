/*
 * Splits a text asset on newlines and shows linesPerPage lines at a time; NextPage wraps from the
 * last page to the first and plays an optional sound.
 */
using UnityEngine;

public class TextPages : MonoBehaviour {
	public AudioSource audioSource;
	public Texts texts;
	public int linesPerPage;

	public TextAsset textAsset;
	private string[] lines;
	
	private int page;
	private int maxPages;
	// Use this for initialization
	void Start () {
		lines = (textAsset.text.Split('\n'));
		page = 0;

		// Rounds up, so 10 lines at 4 per page give 3 pages.
		maxPages = Mathf.CeilToInt(lines.Length/(float) linesPerPage);

		UpdateTexts();
	}

	public void NextPage(){
		page = (page + 1) % maxPages;

		UpdateTexts();
		if(audioSource!=null)
		audioSource.Play();
	}

	private void UpdateTexts(){
		texts.Text = string.Empty;
		string page = string.Empty;

		for(int i=this.page*linesPerPage;i<(this.page+1)*linesPerPage;i++){
			if(i<lines.Length)
				page+=lines[i]+"\n";
		}

		texts.Text = page.TrimEnd();
	}
}
