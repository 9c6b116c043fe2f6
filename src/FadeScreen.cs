using UnityEngine;

/// <summary>
/// Fades the screen out, calls back after fadeTime seconds, then fades the new scene in.
/// </summary>
public class FadeScreen : MonoBehaviour, IFade {

	public Animator animator;
	public float fadeTime;

	private System.Action onFadedOut;

	public void FadeOut(System.Action onFadedOut) {
		this.onFadedOut = onFadedOut;
		if (animator)
			animator.SetTrigger("fadeOut");
		Invoke("FadedOut", fadeTime);
	}

	private void FadedOut() {
		onFadedOut();
		if (animator)
			animator.SetTrigger("fadeIn");
	}
}
