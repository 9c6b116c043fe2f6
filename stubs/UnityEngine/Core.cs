// Plain stand-in for the Unity engine, not the engine itself: the static services and value
// types that the game's scripts call (application, scenes, time, input, screen, log, maths,
// resources), written from those calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		LinuxPlayer
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Portuguese,
		Spanish
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Application
	{
		/// <summary>
		/// Android, the game's platform, unless the host sets another.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>
		/// Stand-in only: the last address handed to OpenURL, and whether Quit was called.
		/// </summary>
		public static string openedURL;
		public static bool quitRequested;

		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		public static string loadedLevelName
		{
			get { return Engine.SceneName(Engine.loadedLevel); }
		}

		public static void LoadLevel(int index)
		{
			Engine.QueueLoad(null, index, false);
		}

		public static void LoadLevel(string name)
		{
			Engine.QueueLoad(name, -1, false);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.QueueLoad(null, index, true);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.QueueLoad(name, -1, true);
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float deltaTime = 1f / 60f;
		public static float time;

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 405;
		public static int height = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Logs go to standard error, so a host's display on standard output stays readable.
		/// </summary>
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			lock (random)
				return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}

		public static int Max(int a, int b)
		{
			return Math.Max(a, b);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads path (without its extension) from the Resources folder beside the running program.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0 || typeof(T) != typeof(TextAsset))
				return null;
			return (T)(Object)new TextAsset(File.ReadAllText(files[0])) { name = Path.GetFileName(path) };
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class WWW
	{
		/// <summary>
		/// Form encoding: a space becomes '+'.
		/// </summary>
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	[Serializable]
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
		}
	}

	[Serializable]
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1); }
		}
	}

	/// <summary>
	/// A blank placeholder with a name; no art is drawn.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	/// <summary>
	/// A plain state machine: a trigger moves to the state of the first transition that names it.
	/// </summary>
	public class Animator : Behaviour
	{
		/// <summary>
		/// Stand-in only: the current state, and the transitions the controller asset would hold.
		/// </summary>
		public string state = "Idle";
		public List<AnimatorTransition> transitions;

		public void SetTrigger(string name)
		{
			AnimatorTransition transition = transitions.Find(t => t.trigger == name);
			if (transition != null)
				state = transition.state;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}

	[Serializable]
	public class AnimatorTransition
	{
		public string trigger;
		public string state;
	}

	public struct AnimatorStateInfo
	{
		private readonly string state;

		internal AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return state == name;
		}
	}
}
