/*
 * Keeps lists of parameterless callbacks grouped under keys of type T, creating the dictionary and
 * each list lazily on first add. It runs one group's callbacks in add order, or every group in
 * turn.
 */
using System.Collections.Generic;
using System;
public class ListenersGroupsTrigger <T>:IListenerGroupsTrigger<T> {
	public Dictionary<T, List<Action>>  listeners;

	public void AddListener(T groupKey, Action listener){
		if(listeners == null){
			listeners = new Dictionary<T,List<Action>>();
		}	

		if(!listeners.ContainsKey(groupKey)){
			listeners[groupKey] = new List<Action>();
		}

		// Adding the same callback twice makes it run twice per trigger.
		listeners[groupKey].Add(listener);
	}

	public void RemoveListener(T groupKey, Action listener){
		if(listeners != null && listeners.ContainsKey(groupKey))
			listeners[groupKey].Remove(listener);
	}

	public void TriggerListeners(T groupKey){
		if(listeners != null && listeners.ContainsKey(groupKey))
		foreach(Action listener in listeners[groupKey]){
			listener();
		}
	}

	public void TriggerAllListeners(){
		if(listeners == null)
			return;

		foreach (KeyValuePair<T, List<Action>> entry in listeners)
		{
			TriggerListeners(entry.Key);
		}
	}

	public int GetNumberOfListeners(T groupKey){
		if(listeners != null && listeners.ContainsKey(groupKey)){
			return listeners[groupKey].Count;
		}
		return 0;
	}
}
