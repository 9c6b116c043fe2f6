using System;
using System.Collections.Generic;
using System.Threading;
using pt.quartz.pieces.gui;
using pt.quartz.pieces.windows;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the first scene, runs the frames, and hands each command of
/// standard input to the scripts as Unity would deliver it; after each command it prints what
/// the screen shows, read from the view objects. The game's logs go to standard error.
/// </summary>
public static class Program
{
	// The display; the game's own writes to standard output go to standard error with its logs.
	private static System.IO.TextWriter screen;

	private const string HELP = "commands: levels | level N | tap X Y | hint | ad | rate | facebook | twitter | sound | language | reset | back | quit";

	public static void Main()
	{
		screen = Console.Out;
		Console.SetOut(Console.Error);
		Scenes.Register();
		Application.LoadLevel(Scenes.MAIN);
		Settle();
		screen.WriteLine(HELP);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] command = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (command.Length == 0)
				continue;
			screen.WriteLine("> " + string.Join(" ", command));
			if (!Do(command))
				screen.WriteLine("(nothing here takes that command)");
			Settle();
			if (Application.quitRequested)
				break;
			Show();
		}
	}

	private static bool Do(string[] command)
	{
		switch (command[0])
		{
			case "levels":
				return Press("Play");
			case "level":
				LevelGO level = Find<LevelGO>(l => l.Level.LevelNumber.ToString() == command[1]);
				return level != null && Press(level.button);
			case "tap":
				// A tap reaches the piece's view as OnMouseDown.
				PieceGO piece = Find<PieceGO>(p => p.X.ToString() == command[1] && p.Y.ToString() == command[2]);
				if (piece != null)
					piece.gameObject.SendMessage("OnMouseDown");
				return piece != null;
			case "hint":
				return Press("Hint");
			case "ad":
				return InWindow("MoreHints", "SEE_ADD");
			case "rate":
				return Offer("RATE_GAME");
			case "facebook":
				return Offer("SHARE_ON_FACEBOOK");
			case "twitter":
				return Offer("SHARE_ON_TWITTER");
			case "sound":
				return InWindow("Options", "Sound");
			case "language":
				return InWindow("Options", "Language");
			case "reset":
				return InWindow("Options", "ResetProgress") && Press("ResetProgress");
			case "back":
				Engine.PressKey(KeyCode.Escape);
				return true;
			case "quit":
				Application.Quit();
				return true;
			default:
				screen.WriteLine(HELP);
				return true;
		}
	}

	/// <summary>
	/// Opens the window with its button when the button inside is not on screen, then presses it.
	/// </summary>
	private static bool InWindow(string windowButton, string button)
	{
		if (GameObject.Find(button) == null)
		{
			if (!Press(windowButton))
				return false;
			Engine.RunFrame();
		}
		return Press(button);
	}

	/// <summary>
	/// Presses an offer of the more-hints window and shows the address that the press opened.
	/// </summary>
	private static bool Offer(string offer)
	{
		if (!InWindow("MoreHints", offer))
			return false;
		screen.WriteLine("opened: " + Application.openedURL);
		return true;
	}

	private static bool Press(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null && Press(go.GetComponent<Button>());
	}

	private static bool Press(Button button)
	{
		if (button == null || !button.interactable)
			return false;
		button.onClick.Invoke();
		return true;
	}

	private static T Find<T>(Predicate<T> match) where T : UnityEngine.Object
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), match);
	}

	/// <summary>
	/// A second of frames at least, then on while pieces move or a hint is searched.
	/// </summary>
	private static void Settle()
	{
		for (int frame = 0; frame < 60 || (Busy() && frame < 60000); frame++)
		{
			Engine.RunFrame();
			if (Find<BoardGO>(b => b.Lock) != null)
				Thread.Sleep(1);
		}
	}

	private static bool Busy()
	{
		return Find<PieceGO>(p => p.isAnimating()) != null || Find<BoardGO>(b => b.Lock) != null;
	}

	private static void Show()
	{
		screen.WriteLine("== " + Application.loadedLevelName + " ==");
		if (Application.loadedLevelName == Scenes.GAME)
			ShowBoard();
		foreach (LevelsScreenGO screen in UnityEngine.Object.FindObjectsOfType<LevelsScreenGO>())
			ShowLevels(screen.transform);
		foreach (WindowController window in UnityEngine.Object.FindObjectsOfType<WindowController>())
			screen.WriteLine("window: " + window.windowsID);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			if (text.enabled && !string.IsNullOrEmpty(text.text) && text.transform.parent?.GetComponent<LevelGO>() == null &&
				text.transform.parent?.GetComponent<LevelsScreenGO>() == null)
				screen.WriteLine(Path(text.transform) + ": " + text.text);
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
			if (button.GetComponent<pt.quartz.pieces.configurations.ConfigurationButton>() != null)
				screen.WriteLine(button.name + " button: " + button.image.sprite?.name);
	}

	private static string Path(Transform transform)
	{
		return transform.parent == null || transform.parent.name == "Canvas" ? transform.name : Path(transform.parent) + "/" + transform.name;
	}

	/// <summary>
	/// The board as each piece's kind and direction at its cell; * marks the hinted piece.
	/// </summary>
	private static void ShowBoard()
	{
		GameController controller = GameController.Instance();
		pt.quartz.pieces.motor.Game game = controller.Game;
		string state = game.WinnedGame ? "won" : game.LostGame ? "lost" : "playing";
		screen.WriteLine("level " + game.Level.LevelNumber + " (group " + game.Level.GroupNumber + "), " +
			game.BoardNumberOfMoviments + " moves, " + state);
		for (int y = 0; y < game.BoardHeight; y++)
		{
			string row = string.Empty;
			for (int x = 0; x < game.BoardWidht; x++)
			{
				PieceGO piece = Find<PieceGO>(p => p.X == x && p.Y == y);
				row += piece == null ? " . " : Symbol(piece);
			}
			screen.WriteLine("  " + row);
		}
	}

	private static string Symbol(PieceGO piece)
	{
		string sprite = piece.GetComponent<SpriteRenderer>().sprite.name;
		Dictionary<string, string> kinds = new Dictionary<string, string> {
			{ "green", "G" }, { "yellow", "Y" }, { "red", "R" }, { "fixed", "#" }, { "crusher", "X" } };
		string direction = sprite == "fixed" || sprite == "crusher" ? " " : "^<v>".Substring((int)piece.transform.eulerAngles.z / 90, 1);
		return kinds[sprite] + direction + (piece.IsHintEnable() ? "*" : " ");
	}

	/// <summary>
	/// Each group with its state, and its levels: [n state] for a level whose button can be pressed.
	/// </summary>
	private static void ShowLevels(Transform levelsScreen)
	{
		for (int i = 0; i < levelsScreen.childCount; i++)
		{
			Transform group = levelsScreen.GetChild(i);
			screen.WriteLine("group " + (i + 1) + ": " + group.GetComponent<Text>().text);
			string levels = string.Empty;
			for (int j = 0; j < group.childCount; j++)
			{
				LevelGO level = group.GetChild(j).GetComponent<LevelGO>();
				if (level == null)
					continue;
				string shown = level.numberTexts.textsUI[0].text + " " + level.image.sprite.name;
				levels += level.button.interactable ? "[" + shown + "] " : shown + " ";
			}
			screen.WriteLine("  " + levels);
		}
	}
}
