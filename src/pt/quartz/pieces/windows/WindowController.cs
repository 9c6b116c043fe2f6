/*
 * Animates one window through "show" and "hide" triggers on an optional Animator, playing the
 * optional AudioSource with each trigger. TryShow and TryHide fire only when the base-layer state
 * reads hidden or shown respectively, so repeated calls do not retrigger.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;



namespace pt.quartz.pieces.windows {
	public class WindowController : MonoBehaviour {
		
		public Animator animator;
		public AudioSource audioSource;
		public WindowsID windowsID;
		/// <summary>
		/// Delay that MultipleWindowsController waits before destroying a closed window.
		/// </summary>
		public float timeToHide;
		public bool handleBackgroundClick;
		public UnityEvent onBackgroundClick;

		private void PlaySound() {
			if(audioSource != null) {
				audioSource.Play ();
			}
		}
		private void Change(string trigger, bool enabled)
		{		
			// With no Animator, neither a trigger nor a sound happens.
			if(animator == null)
				return;
			animator.SetTrigger(trigger);
			PlaySound ();		
		}
		
		private void Hide() {
			Change ("hide", false);		
		}
		
		private void Show() {	
			Change ("show", true);  
		}
		
		public void TryShow() {
			if(IsHided ())
				Show();
		}
		
		public void TryHide() {
			if(IsShowed())
				Hide ();
		}
		
		public void Exchange() {
			if(this.IsShowed())
				Hide();
			else 
				Show ();
		}
		
		public void Warning() {		
			// Flashes the warning only while the window counts as shown.
			if(animator && this.IsShowed())
					animator.SetTrigger("warning");
		}
		
		public bool IsShowed() {
			if(animator)
				return animator.GetCurrentAnimatorStateInfo(0).IsName("Creation") || animator.GetCurrentAnimatorStateInfo(0).IsName("Warning");
			else
				return false;
		}
		public bool IsHided() {
			if(animator)
			return animator.GetCurrentAnimatorStateInfo(0).IsName("Destruction") || animator.GetCurrentAnimatorStateInfo(0).IsName("Idle");
			else
				return true;
		}

	}
}
