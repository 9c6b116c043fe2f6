// Plain stand-in for the Unity engine, not the engine itself: the object model that the game's
// scripts call (objects, components, transforms), written from those calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// A destroyed object compares equal to null, as the scripts expect.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives the name alone, whereas Unity's ToString adds the type in parentheses.
			return name;
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here, and a component fails the cast; Unity clones
			// the component's object and returns the copied component.
			return Engine.Instantiate((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Marks the root even when a child is passed, whereas Unity keeps only root objects
			// and ignores a child with a warning.
			go.Root.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			AddComponentOfType(typeof(Transform), false);
			Engine.Register(this);
		}

		public Transform transform { get; internal set; }

		internal GameObject Root
		{
			get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Components of an object that becomes active for the first time get their Awake.
		/// </summary>
		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent on a change, unlike Unity.
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponentOfType(typeof(T), true);
		}

		internal Component AddComponentOfType(Type type, bool wake)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			if (component is Transform newTransform)
			{
				// A RectTransform takes the place of the plain Transform, keeping the hierarchy.
				Transform old = transform;
				if (old != null)
				{
					components.Remove(old);
					newTransform.SetParent(old.parent, false);
					foreach (Transform child in old.children.ToArray())
						child.SetParent(newTransform, false);
					old.SetParent(null, false);
				}
				transform = newTransform;
			}
			components.Add(component);
			Engine.InitSerializedFields(component);
			if (wake)
				Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			GetComponentsInChildren(found);
			return found.ToArray();
		}

		/// <summary>
		/// Inactive objects are left out, as Unity does by default.
		/// </summary>
		public void GetComponentsInChildren<T>(List<T> results)
		{
			results.Clear();
			CollectInChildren(results);
		}

		private void CollectInChildren<T>(List<T> results)
		{
			if (!activeInHierarchy)
				return;
			results.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children)
				child.gameObject.CollectInChildren(results);
		}

		public bool CompareTag(string tag)
		{
			// An undefined tag just gives false here, whereas Unity throws.
			return this.tag == tag;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.CallMessage(c, methodName);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy && go.name == name)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy && go.CompareTag(tag))
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}
	}

	/// <summary>
	/// Positions add up along the parents; rotation and scale stay local.
	/// </summary>
	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent != null)
				parent.children.Add(this);
			if (worldPositionStays)
				position = world;
			Engine.Wake(gameObject);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent never adds the required component as Unity does.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}
