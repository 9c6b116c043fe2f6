/*
 * A serializable pairing of a WindowsID with a window prefab. The static lookup picks the entry
 * whose windowsID field equals the given id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


namespace pt.quartz.pieces.windows {
	[Serializable]
	public class WindowsIDGameObject {
		public WindowsID windowsID;
		public GameObject gameObject;

		public static WindowsIDGameObject GetWindowsIDGameObjectByWindowsID(WindowsID windowsID, IEnumerable<WindowsIDGameObject> gameObjects) 
		{
			// Matches by the field's name string, which must track the field above.
			return IEnumerableSearch.GetObjectByFieldValue<WindowsIDGameObject> (windowsID, gameObjects, "windowsID");
		}
	
	}
}
