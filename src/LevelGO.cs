using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using pt.quartz.pieces.levels;
using pt.quartz.pieces.unityparams;
using pt.quartz.pieces.users;

/// <summary>
/// One level on the levels screen: its number, the sprite of its state, and a button that can
/// be pressed only for a level that is not locked in an unlocked group.
/// </summary>
public class LevelGO : MonoBehaviour {

	public Texts numberTexts;
	public Image image;
	public Button button;
	public List<StateLevelSprite> stateLevelSprites;

	private Level level;

	public Level Level {
		get { return level; }
	}

	public void Configure(LevelPlayedLUser levelPlayed, StateGroup stateGroup) {
		level = levelPlayed.Level;
		numberTexts.Text = level.LevelNumber.ToString();
		image.sprite = StateLevelSprite.GetStateLevelSpriteByStateLevel(levelPlayed.StateLevel, stateLevelSprites).sprite;
		button.interactable = levelPlayed.StateLevel != StateLevel.LOCKED && stateGroup == StateGroup.UNLOCKED;
	}
}
