/*
 * Turns a Button into a two-step confirm control. The first click switches it to the confirm color
 * and word key. A click while in confirm state fires onConfirmation at once and
 * onConfirmationWithDelay after delay seconds, then flips back to normal. With
 * uniqueOnConfimationState set, Start gathers the other ButtonConfirmation components under the
 * given parent, and each click resets them to normal first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using pt.quartz.pieces.language;

[RequireComponent(typeof(Button))]
public class ButtonConfirmation : MonoBehaviour {
	private Button button;
	private Image image;

	public TextsWordKey texts;

	public Color normalColor;
	public Color confirmColor;

	public WordKey normalWordKey;
	public WordKey confirmWordKey;

	public float delay;

	public UnityEvent onConfirmation;
	public UnityEvent onConfirmationWithDelay;

	public bool uniqueOnConfimationState;
	public GameObject parentOfAnotherButtonsConfirmation;

	private List<ButtonConfirmation> buttonsConfirmation;

	private bool confirmState;

	// Use this for initialization
	void Awake () {
		button = GetComponent<Button>();
		image=GetComponent<Button>().image;
	}

	void Start(){
		if(uniqueOnConfimationState && parentOfAnotherButtonsConfirmation != null){
			buttonsConfirmation = new List<ButtonConfirmation>();
			// The child search can return this component too, so it is removed to keep a click
			// from resetting its own state.
			parentOfAnotherButtonsConfirmation.GetComponentsInChildren<ButtonConfirmation>(buttonsConfirmation);
			buttonsConfirmation.Remove(this);
		}

		UpdateButton();
	}

	public void OnClick(){
		if(confirmState){
			onConfirmation.Invoke();
			Invoke("OnConfirmationWithDelay",delay);
		}

		SetStateOfOthersBCToFalse();
		SetState(!confirmState);
	}

	private void OnConfirmationWithDelay(){
		onConfirmationWithDelay.Invoke();
	}

	private void UpdateButton(){
		if(confirmState){
			image.color = confirmColor;
			texts.WordKey = confirmWordKey;
		}else{
			image.color = normalColor;
			texts.WordKey = normalWordKey;
		}
	}

	public void SetStateOfOthersBCToFalse(){
		if(!uniqueOnConfimationState || buttonsConfirmation==null)
			return;

		foreach(ButtonConfirmation buttonConfirmation in buttonsConfirmation){
			buttonConfirmation.SetState(false);
		}
	}

	public void SetState(bool state){
		confirmState = state;
		UpdateButton();
	}

}
