using UnityEngine;
using System.Collections.Generic;

using pt.quartz.pieces.unityparams;
using pt.quartz.pieces.users;

/// <summary>
/// The levels screen: each group with the text of its state, and a LevelGO for each level.
/// </summary>
public class LevelsScreenGO : MonoBehaviour {

	public GameObject prefabGroupGO;
	public GameObject prefabLevelGO;
	public List<StateGroupWordKey> stateGroupWordKeys;

	void Start() {
		foreach (GroupLevelsPlayed group in LUserLogic.GetLevelsPlayed()) {
			GameObject groupGO = (GameObject) Instantiate(prefabGroupGO);
			groupGO.transform.SetParent(transform, false);

			// The text of a group locked by progress says how many levels are left to win.
			TextsWordKey stateTexts = groupGO.GetComponent<TextsWordKey>();
			stateTexts.arg = group.State == StateGroup.LOCKED_PROGRESS ? group.LevelsRemainToUnlock.ToString() : string.Empty;
			stateTexts.WordKey = StateGroupWordKey.GetStateGroupWordKeyByStateGroup(group.State, stateGroupWordKeys).wordKey;

			foreach (LevelPlayedLUser levelPlayed in group.Levels) {
				GameObject levelGO = (GameObject) Instantiate(prefabLevelGO);
				levelGO.transform.SetParent(groupGO.transform, false);
				levelGO.GetComponent<LevelGO>().Configure(levelPlayed, group.State);
			}
		}
	}
}
