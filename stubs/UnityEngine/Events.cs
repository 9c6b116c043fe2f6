// Plain stand-in for Unity's events (UnityEngine.Events), not the engine itself. Listeners that a
// scene wires in the inspector are the persistent ones: Instantiate copies them, pointed at the
// copies of the objects they name; listeners added at run time are not copied.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		private readonly List<KeyValuePair<Delegate, object[]>> persistentCalls = new List<KeyValuePair<Delegate, object[]>>();

		protected void AddPersistent(Delegate call, object[] arguments)
		{
			persistentCalls.Add(new KeyValuePair<Delegate, object[]>(call, arguments));
		}

		/// <summary>
		/// Calls whose target object was destroyed are skipped.
		/// </summary>
		protected void InvokePersistent()
		{
			foreach (KeyValuePair<Delegate, object[]> call in persistentCalls.ToArray())
			{
				if (call.Key.Target is Object target && !target)
					continue;
				try
				{
					call.Key.DynamicInvoke(call.Value);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}

		internal UnityEventBase Clone(Dictionary<object, object> map)
		{
			UnityEventBase clone = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (KeyValuePair<Delegate, object[]> call in persistentCalls)
			{
				Delegate d = call.Key;
				if (d.Target != null && map.TryGetValue(d.Target, out object target))
					d = Delegate.CreateDelegate(d.GetType(), target, d.Method);
				object[] arguments = Array.ConvertAll(call.Value, a => a != null && map.TryGetValue(a, out object m) ? m : a);
				clone.AddPersistent(d, arguments);
			}
			return clone;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			calls.Add(call);
		}

		public void RemoveListener(UnityAction call)
		{
			calls.Remove(call);
		}

		/// <summary>
		/// Stand-in only: a call wired in the inspector, with its argument when it has one.
		/// </summary>
		public void AddPersistentListener(UnityAction call)
		{
			AddPersistent(call, new object[0]);
		}

		public void AddPersistentListener<T>(UnityAction<T> call, T argument)
		{
			AddPersistent(call, new object[] { argument });
		}

		public void Invoke()
		{
			InvokePersistent();
			foreach (UnityAction call in calls.ToArray())
				call();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			calls.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			calls.Remove(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray())
				call(arg0);
		}
	}
}
