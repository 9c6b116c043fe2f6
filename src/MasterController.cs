using UnityEngine;

using pt.quartz.pieces.levels;

/// <summary>
/// Changes scenes, straight away or once the fade screen has faded out. The first instance is
/// kept across scenes; later copies destroy themselves.
/// </summary>
public class MasterController : MonoBehaviour {

	public GameObject fadeScreen;

	private static MasterController masterController;

	public void LoadGame(LevelGO levelGO) {
		LoadGame(levelGO.Level);
	}

	private void LoadGame(Level level) {
		GameScene.Instance().Load(level);
		GameScene.Instance().AllowSceneActivation();
	}

	public void LoadLevels() {
		Application.LoadLevel("Levels");
	}

	public void FadeOutAndLoadGame(Level level) {
		InterfaceGOHelper.FindFadeScreen(fadeScreen, "FadeScreen").FadeOut(() => LoadGame(level));
	}

	public void FadeOutAndLoadLevels() {
		InterfaceGOHelper.FindFadeScreen(fadeScreen, "FadeScreen").FadeOut(LoadLevels);
	}

	public static MasterController Instance() {
		return masterController;
	}

	void Awake() {
		if (masterController == null) {
			masterController = this;
			DontDestroyOnLoad(this.gameObject);
		} else if (masterController != this) {
			Destroy(this.gameObject);
		}
	}
}
