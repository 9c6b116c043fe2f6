/// <summary>
/// Marks the interfaces that InterfaceGOHelper finds on a GameObject.
/// </summary>
public interface Interface
{
}

public interface IFade : Interface
{
	/// <summary>
	/// Fades the screen out and calls onFadedOut once it is dark.
	/// </summary>
	void FadeOut (System.Action onFadedOut);
}
