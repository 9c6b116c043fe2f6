// Plain stand-in for the Android device behind Unity's AndroidJavaClass and AndroidJavaObject,
// not the device itself: only the Java calls that the game makes, done on real folders of this
// machine. The app's folders lie under the folder that UNITY_ANDROID_DATA names (a temporary
// folder when unset), one folder per app package (UNITY_ANDROID_PACKAGE, pt.quartz.pieces when
// unset): <root>/<package>/files and <root>/<package>/external.
using System;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly object value;

		public AndroidJavaObject(string className, params object[] args)
		{
			switch (className)
			{
				case "java.io.File":
					value = new FileInfo(Path.Combine((string)args[0], (string)args[1]));
					break;
				case "java.io.FileInputStream":
					value = File.OpenRead(((FileInfo)((AndroidJavaObject)args[0]).value).FullName);
					break;
				case "java.io.ByteArrayOutputStream":
					value = new MemoryStream();
					break;
				default:
					throw new NotSupportedException(className);
			}
		}

		internal AndroidJavaObject(object value)
		{
			this.value = value;
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)CallMethod(methodName, args);
		}

		/// <summary>
		/// The field is matched by name alone here, whatever class this wraps, while Unity reads it
		/// from the named Java class.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "MODE_WORLD_READABLE")
				return (T)(object)1;
			if (fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject((object)AppFolder(""));
			throw new NotSupportedException(fieldName);
		}

		private object CallMethod(string methodName, object[] args)
		{
			switch (methodName)
			{
				case "getFilesDir":
					return new AndroidJavaObject(new FileInfo(AppFolder("files")));
				case "getExternalFilesDir":
					return new AndroidJavaObject(new FileInfo(AppFolder("external")));
				case "openFileOutput":
					// The mode argument is ignored here, while on Android it sets the new file's
					// access.
					return new AndroidJavaObject(File.Create(Path.Combine(AppFolder("files"), (string)args[0])));
				// Checks only that the path exists here, unlike java.io.File.canWrite, which also
				// needs write permission.
				case "canWrite":
					return Directory.Exists(((FileInfo)value).FullName) || File.Exists(((FileInfo)value).FullName);
				case "getAbsolutePath":
					return ((FileInfo)value).FullName;
				case "available":
					return (int)(((Stream)value).Length - ((Stream)value).Position);
				case "read":
					return ((Stream)value).ReadByte();
				case "write":
					((Stream)value).Write((byte[])args[0], 0, ((byte[])args[0]).Length);
					return null;
				case "close":
					((Stream)value).Dispose();
					return null;
				default:
					throw new NotSupportedException(methodName);
			}
		}

		private static string AppFolder(string folder)
		{
			string root = Environment.GetEnvironmentVariable("UNITY_ANDROID_DATA");
			string package = Environment.GetEnvironmentVariable("UNITY_ANDROID_PACKAGE");
			string path = Path.Combine(string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "unity-android") : root,
				string.IsNullOrEmpty(package) ? "pt.quartz.pieces" : package, folder);
			Directory.CreateDirectory(path);
			return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base((object)className)
		{
		}
	}
}
