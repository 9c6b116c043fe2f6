/*
 * Walks the screens the way a user would: from the main menu to the levels screen, into a level
 * through the fade, and back out with Escape until the app asks to quit. Also checks that the
 * more-hints window rewards a finished ad.
 */
using System.Collections.Generic;
using pt.quartz.pieces.control;
using pt.quartz.pieces.gui;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NavigationTests : GameTest
{
	[Fact]
	public void TheLevelsScreenShowsLevelStatesAndOpensAPlayableLevelThroughTheFade()
	{
		IList<Level> levels = LevelsDataAccess.Levels;
		Load(Scenes.MAIN);
		for (int i = 0; i < 3; i++)
			LUserLogic.Instance().ReportLevelWinned(levels[i]);
		Press("Play");
		Settle();
		Assert.Equal(Scenes.LEVELS, Application.loadedLevelName);

		LevelGO[] shown = Object.FindObjectsOfType<LevelGO>();
		Assert.Equal(levels.Count, shown.Length);
		// With 3 levels won, the first three show as played, the fourth as next and the fifth as
		// locked; only the first four can be pressed.
		string[] expected = { "played", "played", "played", "unlocked", "locked" };
		for (int i = 0; i < expected.Length; i++)
		{
			Assert.Equal(expected[i], shown[i].image.sprite.name);
			Assert.Equal(i < 4, shown[i].button.interactable);
		}
		// The first level of group 2 shows the unlocked image but cannot be pressed, because its
		// group is still locked after only 3 wins.
		LevelGO lockedGroup = System.Array.Find(shown, l => l.Level.GroupNumber == 2);
		Assert.Equal("unlocked", lockedGroup.image.sprite.name);
		Assert.False(lockedGroup.button.interactable);

		shown[3].button.onClick.Invoke();
		// One frame after the click the fade has begun but the levels scene is still loaded; the
		// game scene appears only after settling.
		Frames();
		Assert.Equal(Scenes.LEVELS, Application.loadedLevelName);
		Settle();
		Assert.Equal(Scenes.GAME, Application.loadedLevelName);
		Assert.Same(levels[3], GameController.Instance().Game.Level);

		// Escape in the game returns to the levels screen, and a second Escape there requests
		// quit.
		Engine.PressKey(KeyCode.Escape);
		Settle();
		Assert.Equal(Scenes.LEVELS, Application.loadedLevelName);
		Assert.False(Application.quitRequested);
		Engine.PressKey(KeyCode.Escape);
		Settle();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AFinishedAdInTheMoreHintsWindowGrantsItsHints()
	{
		Play(LevelsDataAccess.Levels[0]);
		int hints = Hints;
		Press("MoreHints");
		Frames();
		Assert.Equal("Watch an ad: +1 hints", GameObject.Find("SEE_ADD").GetComponentsInChildren<Text>()[0].text);
		Press("SEE_ADD");
		// The finished ad adds the hints set for SEE_ADD and counts one rewarded ad for today.
		Assert.Equal(hints + GlobalConfigurations.GetHintsPerTypeMoreHints(GlobalConfigurations.TypeMoreHints.SEE_ADD), Hints);
		Assert.Equal(1, LUserLogic.GetRewarededAdsViewedToday());
	}
}
