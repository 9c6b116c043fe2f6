/*
 * Backdrop behind a window that forwards clicks to one callback and drives an optional Animator
 * with "show" and "hide" triggers, reading visibility back from the base-layer state.
 */
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
    
public class WindowsBackground : MonoBehaviour {
	
	public Image image;
	public Animator animator;
	
	private Action clickListener;
	
	/// <summary>
	/// Replaces any earlier listener, because only one is held.
	/// </summary>
	public void SetListener(Action clickListener) {
		this.clickListener = clickListener;
	}
	
	public void OnClick() {
		if(clickListener != null) {
			clickListener ();
		}
	}

	private void Change(string trigger) {		
		if(animator)
			animator.SetTrigger(trigger);
	}
	
	public void Show() {
		this.Change ("show");
	}
	
	public void Hide() {
		this.Change ("hide");
	}
	
	public bool IsShowed() {
		if(animator)
			return animator.GetCurrentAnimatorStateInfo(0).IsName("Show");
		else
			return false;
	}
	/// <summary>
	/// Without an Animator the backdrop reports itself hidden and never shown.
	/// </summary>
	public bool IsHided() {
		if(animator)
			return animator.GetCurrentAnimatorStateInfo(0).IsName("Hide");
		else
			return true;
	}
	
	public void EnableImage() {
		image.enabled = true;
	}
	
	public void DisableImage() {
		image.enabled = false;
	}
}
