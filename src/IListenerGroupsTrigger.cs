/*
 * Listeners kept under group keys, fired one group or all at once.
 */
using System;

public interface IListenerGroupsTrigger<T>
{
	void AddListener (T groupKey, Action listener);

	void RemoveListener (T groupKey, Action listener);

	void TriggerListeners (T groupKey);

	void TriggerAllListeners ();

	int GetNumberOfListeners (T groupKey);
}
