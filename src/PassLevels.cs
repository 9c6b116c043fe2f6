/*
 * Marks the next few catalogue levels as won for the current user and reloads the current scene,
 * or wipes all progress and reloads.
 */
using UnityEngine;
using System.Collections;

using pt.quartz.pieces.users;
using pt.quartz.pieces.levels;
using System.Collections.Generic;

public class PassLevels : MonoBehaviour {

	public int levels;

	public void PassLevel(){
		int groupNumber = LUserLogic.GetProgressTotal();
		IList<Level> allLevels = LevelsDataAccess.Levels;

		Debug.Log ("Progress:" + groupNumber);

		// Starts at the index equal to total progress and stops after `levels` entries or at the
		// end of the list; for example, progress 10 with levels 5 reports indices 10 to 14.
		for (int i = groupNumber; i < groupNumber + levels && i < allLevels.Count; i++) {
			Level l = allLevels[i];
			LUserLogic.Instance ().ReportLevelWinned (l.Id, l.GroupNumber, l.LevelNumber, l.GroupLevelNumber);

			Debug.Log ("Level: " + l.LevelNumber + "  GroupLevelNumber: " + l.GroupLevelNumber + "  Group:" + l.GroupNumber);
		}


		Application.LoadLevel (Application.loadedLevel);
	}

	public void ResetProgress(){
		LUserLogic.ResetProgressStatic ();
		Application.LoadLevel (Application.loadedLevel);
	}
}
