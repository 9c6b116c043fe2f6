using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.gui;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's singletons, its save file and the engine stand-in are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as on a new device: no objects, no saved data, the free app on Android.
/// </summary>
public abstract class GameTest
{
	private static readonly string dataRoot = Path.Combine(Path.GetTempPath(), "pieces-tests-" + Guid.NewGuid().ToString("N"));

	[ModuleInitializer]
	internal static void PointTheDeviceAtATemporaryFolder()
	{
		Environment.SetEnvironmentVariable("UNITY_ANDROID_DATA", dataRoot);
		Scenes.Register();
	}

	protected GameTest()
	{
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Application.systemLanguage = SystemLanguage.English;
		GlobalConfigurations.appType = AppType.FREE;
		AdsAfterGame.timeLastAd = 0;
		if (Directory.Exists(dataRoot))
			Directory.Delete(dataRoot, true);
		// Forgets the users that the data access holds from an earlier test.
		LUserDataAccess.Instance().Load(OwnFile);
	}

	protected static string OwnFile
	{
		get { return PersistentAndroidJava.GetAtualInternalDir() + GlobalConfigurations.FILENAME_FREE_APP; }
	}

	protected static int Hints
	{
		get { return LUserLogic.GetIntConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT); }
	}

	protected static void Set(GlobalConfiguration.ConfigurationType type, object value)
	{
		GlobalConfiguration.Instance().SetConfiguration(type, value);
	}

	protected static void Frames(int count = 1)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame();
	}

	/// <summary>
	/// Runs frames until the pieces stand still and no hint is being searched.
	/// </summary>
	protected static void Settle()
	{
		for (int frame = 0; frame < 60 || Array.Exists(UnityEngine.Object.FindObjectsOfType<PieceGO>(), p => p.isAnimating()) ||
			Array.Exists(UnityEngine.Object.FindObjectsOfType<BoardGO>(), b => b.Lock); frame++)
		{
			Assert.True(frame < 10000, "the scene never settled");
			Engine.RunFrame();
			Thread.Sleep(frame < 60 ? 0 : 1);
		}
	}

	/// <summary>
	/// Loads a scene of the game as the example registers it, then lets it settle.
	/// </summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Settle();
	}

	/// <summary>
	/// Starts the game on a new device and opens the level from the levels screen, as a level's
	/// button does.
	/// </summary>
	protected static void Play(Level level)
	{
		Load(Scenes.MAIN);
		Load(Scenes.LEVELS);
		MasterController.Instance().FadeOutAndLoadGame(level);
		Settle();
	}

	protected static T Find<T>(Predicate<T> match = null) where T : UnityEngine.Object
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), match ?? (t => true));
	}

	/// <summary>
	/// Clicks the button, as Unity does only while it can be pressed.
	/// </summary>
	protected static void Press(string buttonName)
	{
		Button button = GameObject.Find(buttonName).GetComponent<Button>();
		if (button.interactable)
			button.onClick.Invoke();
	}

	protected static void Tap(int x, int y)
	{
		Find<PieceGO>(p => p.X == x && p.Y == y).gameObject.SendMessage("OnMouseDown");
		Settle();
	}

	/// <summary>
	/// What the game logs while the action runs.
	/// </summary>
	protected static string Logs(System.Action action)
	{
		TextWriter error = Console.Error;
		StringWriter logs = new StringWriter();
		Console.SetError(logs);
		try
		{
			action();
		}
		finally
		{
			Console.SetError(error);
		}
		return logs.ToString();
	}

	/// <summary>
	/// A new object whose components wake only once the test has set their fields, as a scene's do.
	/// </summary>
	protected static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
