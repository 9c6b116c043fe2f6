/*
 * Holds a lazily created list of callbacks and runs them in the order they were added.
 */
using System;
using System.Collections.Generic;

public class ListenersTriggrer
{
	
	public List<Action>  listeners;
		
	
	public void AddListener(Action listener){
		if(listeners == null){
			listeners = new List<Action>();
		}	
		
		listeners.Add(listener);
	}
	
	
	public void TriggerListeners(){
		foreach(Action listener in listeners){
			listener();
		}
	}
		
}
