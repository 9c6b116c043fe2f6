using UnityEngine;

namespace pt.quartz.pieces.configurations
{
	/// <summary>
	/// A state of a ConfigurationButton: the setting's value and the sprite shown for it.
	/// </summary>
	public interface IButtonConfigState
	{
		Sprite Sprite { get; }

		object ObjectValue { get; }
	}
}
