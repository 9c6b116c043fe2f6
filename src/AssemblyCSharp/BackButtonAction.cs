/*
 * Fires the onEscape event, assigned in the inspector, on each frame in which the Escape key goes
 * down.
 */
using UnityEngine;
using pt.quartz.pieces.control;
using pt.quartz.pieces.language;

namespace AssemblyCSharp
{
	public class BackButtonAction : MonoBehaviour
	{
		public UnityEngine.Events.UnityEvent onEscape;

		public BackButtonAction ()
		{
		}
		private void Update()
		{
			if (Input.GetKeyDown (KeyCode.Escape)) {
				onEscape.Invoke();	
			}
		}
	}
}
