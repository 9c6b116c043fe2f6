/*
 * Passes a chosen level into the "Game" scene. Load spawns a persistent LevelParameter carrying
 * the level, then starts loading the scene held back until AllowSceneActivation. In the new scene,
 * GetLevelToLoad reads and destroys that carrier, or falls back to the first level.
 */
using UnityEngine;

using pt.quartz.pieces.levels;

public class GameScene : MonoBehaviour {
	
	public GameObject levelParameterPrefab;

	private static GameScene instance;
	private static AsyncOperation operation;
	private static Level defaultLevel = LevelsDataAccess.Levels[0];
	
	public void Load(Level l) {

		GameObject levelParameter = (GameObject) Instantiate(levelParameterPrefab);
		levelParameter.GetComponent<LevelParameter>().level = l;

		operation = Application.LoadLevelAsync("Game");
		operation.allowSceneActivation = false;
	}
	
	public Level GetLevelToLoad() {
		
		GameObject lp = GameObject.FindWithTag("LEVEL_PARAMETER");
		
		if(lp == null)
			return defaultLevel;
		
		Level level = lp.GetComponent<LevelParameter>().level;
		Destroy(lp);
		return level;
	}


	public void AllowSceneActivation() {
		// Must follow Load, which is what creates operation.
		operation.allowSceneActivation = true;
	}

	public static GameScene Instance() {
		return instance;
	}

	void Awake() {
		// Each Awake overwrites instance, so the most recent one wins.
		instance = this;
	}
}
