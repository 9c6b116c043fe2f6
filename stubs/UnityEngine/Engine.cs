// Plain stand-in for the Unity engine, not the engine itself: the player loop (frames, scene
// loads, Awake/Start/Update/OnDestroy, Invoke, Destroy, Instantiate) that drives the game's
// scripts. Engine is the host's side: the program that plays the engine's part registers the
// scenes, runs the frames and presses keys through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<KeyValuePair<string, System.Action>> scenes = new List<KeyValuePair<string, System.Action>>();
		private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes =
			new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		private static bool loading;

		internal static int frameCount;
		internal static int loadedLevel = -1;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> keysToPress = new HashSet<KeyCode>();

		/// <summary>
		/// Registers the builder of a scene; its index is the order of registration. A builder
		/// creates the scene's objects as the scene file would; their Awake runs once it returns.
		/// </summary>
		public static void RegisterScene(string name, System.Action build)
		{
			scenes.Add(new KeyValuePair<string, System.Action>(name, build));
		}

		/// <summary>
		/// The key reads as pressed down during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysToPress.Add(key);
		}

		/// <summary>
		/// Destroys every object, kept ones too, drops whatever is pending and forgets an opened address
		/// and a quit.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			loads.Clear();
			destroys.Clear();
			invokes.Clear();
			loadedLevel = -1;
			Application.openedURL = null;
			Application.quitRequested = false;
		}

		/// <summary>
		/// One frame: pending Starts, Updates, due Invokes, due Destroys, then a scene load that is
		/// ready.
		/// </summary>
		public static void RunFrame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			keysDown.Clear();
			keysDown.UnionWith(keysToPress);
			keysToPress.Clear();

			bool startedOne = true;
			while (startedOne)
			{
				startedOne = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (!mb.started && mb.awoken && mb.enabled && !mb.destroyed)
					{
						mb.started = true;
						startedOne = true;
						CallMessage(mb, "Start");
					}
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
					CallMessage(mb, "Update");

			foreach (var invoke in invokes.ToArray())
			{
				if (invoke.Value.Value <= Time.time)
				{
					invokes.Remove(invoke);
					if (invoke.Key)
						CallMessage(invoke.Key, invoke.Value.Key);
				}
			}
			foreach (var destroy in destroys.ToArray())
			{
				if (destroy.Value <= Time.time)
				{
					destroys.Remove(destroy);
					DestroyNow(destroy.Key);
				}
			}
			if (loads.Count > 0 && loads[0].allowSceneActivation && loads[0].readyFrame <= frameCount)
			{
				int sceneIndex = loads[0].sceneIndex;
				loads.RemoveAt(0);
				LoadNow(sceneIndex);
			}
		}

		internal static AsyncOperation QueueLoad(string name, int index, bool async)
		{
			if (name != null)
				index = scenes.FindIndex(scene => scene.Key == name);
			// An unregistered scene throws here, whereas Unity logs an error and loads nothing.
			if (index < 0 || index >= scenes.Count)
				throw new ArgumentException("Scene not registered: " + (name ?? index.ToString()));
			AsyncOperation operation = new AsyncOperation(index, async ? frameCount + 1 : frameCount);
			loads.Add(operation);
			return operation;
		}

		internal static string SceneName(int index)
		{
			return index < 0 ? string.Empty : scenes[index].Key;
		}

		private static void LoadNow(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					DestroyNow(go);
			loadedLevel = index;
			loading = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					Wake(go);
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> Objects()
		{
			return objects.ToArray();
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					list.AddRange(go.GetComponents<MonoBehaviour>());
			return list;
		}

		/// <summary>
		/// Runs Awake on the components of an active hierarchy that have not had it yet.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (loading || go.transform == null || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken && !c.destroyed)
				{
					c.awoken = true;
					if (c is MonoBehaviour)
						CallMessage(c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		/// <summary>
		/// A missing method is passed over silently, whereas Unity logs an error for Invoke and for
		/// SendMessage with no receiver. A Start declared to return IEnumerator is called, but its
		/// result is dropped, so its body never runs; Unity would run it as a coroutine.
		/// </summary>
		internal static void CallMessage(Component target, string methodName)
		{
			for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public |
					BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					try
					{
						method.Invoke(target, null);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}

		internal static void Invoke(MonoBehaviour target, string methodName, float delay)
		{
			invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(target,
				new KeyValuePair<string, float>(methodName, Time.time + delay)));
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj)
				destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				if (c.awoken && c is MonoBehaviour)
					CallMessage(c, "OnDestroy");
				c.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c.awoken && c is MonoBehaviour && !c.destroyed)
					CallMessage(c, "OnDestroy");
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			go.transform.SetParent(null, false);
			objects.Remove(go);
		}

		/// <summary>
		/// Clones the object with its children and components. Serialized fields are copied, and
		/// references to objects inside the clone are pointed at their copies; then the clones wake.
		/// </summary>
		internal static GameObject Instantiate(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasLoading = loading;
			loading = true;
			GameObject clone = CloneObjects(original, null, map);
			clone.transform.localPosition = original.transform.position;
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component source && !(source is Transform))
					CopySerializedFields(source, pair.Value, map);
			loading = wasLoading;
			Wake(clone);
			return clone;
		}

		private static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			// Every copy keeps its source's name, whereas Unity adds "(Clone)" to the name of the
			// root copy.
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.SetActive(source.activeSelf);
			if (source.transform is RectTransform)
				clone.AddComponentOfType(typeof(RectTransform), false);
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.eulerAngles = source.transform.eulerAngles;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = clone.AddComponentOfType(c.GetType(), false);
			foreach (Transform child in source.transform.children)
				CloneObjects(child.gameObject, clone.transform, map);
			return clone;
		}

		private static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			// Only public fields are taken, so private fields that Unity serializes through
			// SerializeField are neither initialised nor copied to clones.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (!field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)) && IsSerializable(field.FieldType))
					yield return field;
		}

		private static bool IsSerializable(Type type)
		{
			if (type.IsArray)
				return IsSerializable(type.GetElementType());
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializable(type.GetGenericArguments()[0]);
			return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) ||
				typeof(UnityEventBase).IsAssignableFrom(type) ||
				(type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !type.IsGenericType);
		}

		/// <summary>
		/// As Unity's serializer does, strings, lists, arrays and events of a new component start
		/// empty, not null.
		/// </summary>
		internal static void InitSerializedFields(Component component)
		{
			foreach (FieldInfo field in SerializedFields(component.GetType()))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) != null || typeof(Object).IsAssignableFrom(type))
					continue;
				if (type == typeof(string))
					field.SetValue(component, string.Empty);
				else if (type.IsArray)
					field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				else if (typeof(UnityEventBase).IsAssignableFrom(type) || type.IsGenericType)
					field.SetValue(component, Activator.CreateInstance(type));
			}
		}

		private static void CopySerializedFields(object source, object target, Dictionary<object, object> map)
		{
			foreach (FieldInfo field in SerializedFields(source.GetType()))
				field.SetValue(target, Copy(field.GetValue(source), map));
		}

		private static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object)
				return map.TryGetValue(value, out object mapped) ? mapped : value;
			if (value is UnityEventBase unityEvent)
				return unityEvent.Clone(map);
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Copy(item, map));
				return copy;
			}
			object instance = Activator.CreateInstance(value.GetType(), true);
			CopySerializedFields(value, instance, map);
			return instance;
		}
	}

	public class AsyncOperation
	{
		internal readonly int sceneIndex;
		internal readonly int readyFrame;

		public bool allowSceneActivation = true;

		internal AsyncOperation(int sceneIndex, int readyFrame)
		{
			this.sceneIndex = sceneIndex;
			this.readyFrame = readyFrame;
		}
	}
}
