/*
 * Shows a signed number on the sibling Texts. Negatives keep their minus sign and get the negative
 * color, while zero and positives get a plus, e.g. 0 gives "+0".
 */
using UnityEngine;

[RequireComponent(typeof(Texts))]
public class NumberEffect : MonoBehaviour {

	public Color positiveNumberColor;
	public Color negativeNumberColor;


	private Texts texts;

	void Awake() {
		texts = GetComponent<Texts>();
	}

	public void Configure(int number) {
		texts.Text = number < 0 ? number.ToString() : "+"+number.ToString();
		texts.Color = number < 0 ? negativeNumberColor : positiveNumberColor;
	}
}
