/*
 * Carries a Level across a scene load by surviving the load.
 */
using UnityEngine;

using pt.quartz.pieces.levels;

public class LevelParameter : MonoBehaviour {

	public Level level;

	void Awake() {
		DontDestroyOnLoad(this.gameObject);
	}
}
