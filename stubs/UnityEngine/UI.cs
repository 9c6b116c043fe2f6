// Plain stand-in for Unity's UI (UnityEngine.UI), not the engine itself: the widgets' state that
// the game's scripts set and read, with nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Image image;
	}

	public class Button : Selectable
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : Events.UnityEvent
		{
		}
	}
}
