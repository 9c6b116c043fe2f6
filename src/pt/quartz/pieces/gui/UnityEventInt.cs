/*
 * A serializable UnityEvent carrying one int, so int handlers can be assigned in the Unity
 * inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace pt.quartz.pieces.gui {
	[System.Serializable]
	public class UnityEventInt : UnityEvent<int>
	{

	}
}
