/*
 * Tests reusable UI components alone or inside the loaded screens. These are the two-tap reset
 * button, confirmation buttons that cancel one another, paged texts, and the panel exchanger with
 * its bottom-menu action. They also include a selectable that several sources can disable, the
 * share and rate offers, the tutorial text and the level-passing helper. Components built by hand
 * are mostly placed on inactive objects, so their fields are set before they wake.
 */
using System.Collections.Generic;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetsTests : GameTest
{
	[Fact]
	public void ResetProgressAsksForConfirmationThenResetsAndReloadsTheLevelsScreen()
	{
		Load(Scenes.MAIN);
		LUserLogic.Instance().ReportLevelWinned(LevelsDataAccess.Levels[0]);
		Load(Scenes.LEVELS);
		Press("Options");
		Frames();
		// The first press only shows the confirmation text and keeps progress; the second resets
		// progress and restores the label.
		Text text = GameObject.Find("ResetProgress").GetComponentsInChildren<Text>()[0];
		Press("ResetProgress");
		Assert.Equal("Tap again to reset", text.text);
		Assert.Equal(1, LUserLogic.GetProgressTotal());
		Press("ResetProgress");
		Assert.Equal("Reset progress", text.text);
		Assert.Equal(0, LUserLogic.GetProgressTotal());
		// Settling lets the levels screen reload, after which no window is open and the first
		// level shows as unlocked again.
		Settle();
		Assert.Null(Find<pt.quartz.pieces.windows.WindowController>());
		Assert.Equal("unlocked", Find<LevelGO>().image.sprite.name);
	}

	[Fact]
	public void AConfirmationButtonResetsTheOtherButtonsOfItsGroup()
	{
		Load(Scenes.MAIN);
		// Both buttons are children of the inactive group they name as the parent of other
		// confirmation buttons, with uniqueOnConfimationState set, so arming one clears the other.
		GameObject group = Inactive("Group");
		ButtonConfirmation[] buttons = new ButtonConfirmation[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject go = new GameObject("Button" + i);
			go.transform.SetParent(group.transform);
			go.AddComponent<Button>().image = go.AddComponent<Image>();
			Scenes.TextOn(go);
			buttons[i] = go.AddComponent<ButtonConfirmation>();
			buttons[i].texts = go.AddComponent<TextsWordKey>();
			buttons[i].confirmWordKey = pt.quartz.pieces.language.WordKey.RESET_PROGRESS_CONFIRM;
			buttons[i].uniqueOnConfimationState = true;
			buttons[i].parentOfAnotherButtonsConfirmation = group;
		}
		group.SetActive(true);
		Frames();
		buttons[0].OnClick();
		Assert.Equal("Tap again to reset", buttons[0].GetComponent<Text>().text);
		buttons[1].OnClick();
		Assert.NotEqual("Tap again to reset", buttons[0].GetComponent<Text>().text);
		Assert.Equal("Tap again to reset", buttons[1].GetComponent<Text>().text);
	}

	[Fact]
	public void TextPagesCycleThroughTheirPages()
	{
		GameObject go = Inactive("Pages");
		TextPages pages = go.AddComponent<TextPages>();
		pages.texts = Scenes.TextOn(go);
		// Five lines at 2 per page give the pages 1-2, 3-4 and 5. Two NextPage calls reach the
		// last page and a third wraps back to the first.
		pages.linesPerPage = 2;
		pages.textAsset = new TextAsset("1\n2\n3\n4\n5");
		go.SetActive(true);
		Frames();
		Text text = go.GetComponent<Text>();
		Assert.Equal("1\n2", text.text);
		pages.NextPage();
		pages.NextPage();
		Assert.Equal("5", text.text);
		pages.NextPage();
		Assert.Equal("1\n2", text.text);
	}

	[Fact]
	public void ThePanelExchangerShowsOnePanelWhoseMainButtonTheBottomMenuPresses()
	{
		GameObject go = Inactive("Panels");
		PanelExchanger exchanger = go.AddComponent<PanelExchanger>();
		go.AddComponent<PanelExchangerPerformAction>();
		GlobalMethods methods = go.AddComponent<GlobalMethods>();
		// Each panel gets one untagged button and one tagged MAIN_BUTTON, and each button records
		// its own name when clicked.
		List<string> pressed = new List<string>();
		for (int i = 0; i < 2; i++)
		{
			GameObject panel = new GameObject("Panel" + i);
			panel.transform.SetParent(go.transform);
			exchanger.panels.Add(panel);
			foreach (string tag in new[] { "Untagged", "MAIN_BUTTON" })
			{
				GameObject button = new GameObject(tag + i);
				button.transform.SetParent(panel.transform);
				button.tag = tag;
				string name = button.name;
				button.AddComponent<Button>().onClick.AddListener(() => pressed.Add(name));
			}
		}
		go.SetActive(true);
		// Opening panel 1 hides panel 0. The bottom-menu action then clicks only the open panel's
		// MAIN_BUTTON, so the list holds just MAIN_BUTTON1.
		exchanger.OpenPanel(1);
		Assert.False(exchanger.panels[0].activeSelf);
		Assert.Same(exchanger.panels[1], exchanger.AtualPanel);
		methods.PerformActionOfBottomMenu();
		Assert.Equal(new[] { "MAIN_BUTTON1" }, pressed);
	}

	[Fact]
	public void ASelectableIsInteractableOnlyWhileEverySourceAllowsIt()
	{
		GameObject go = new GameObject("Button");
		Button button = go.AddComponent<Button>();
		MultipeSourceToChangeSelectableInteractable sources = go.AddComponent<MultipeSourceToChangeSelectableInteractable>();
		// Sources are tracked by name: while "hint" has set false, the button stays off even
		// though "window" sets true, and it turns on once "hint" sets true too.
		sources.ChangeInteractableToFalse("hint");
		sources.ChangeInteractableToTrue("window");
		Assert.False(button.interactable);
		sources.ChangeInteractableToTrue("hint");
		Assert.True(button.interactable);
	}

	[Fact]
	public void ShareAndRateOffersOpenTheirAddressesMarkTheSettingAndGrantHintsOnce()
	{
		Play(LevelsDataAccess.Levels[0]);
		Press("MoreHints");
		Frames();
		int hints = Hints;
		// The first share opens its address, marks SHARED_TWITTER and adds its hints; a second
		// press adds none.
		Press("SHARE_ON_TWITTER");
		Assert.Equal("https://twitter.com/intent/tweet?text=I%20am%20playing%20a%20puzzle%20of%20pushing%20pieces!", Application.openedURL);
		Assert.True(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.SHARED_TWITTER));
		Assert.Equal(hints + GlobalConfigurations.HINTS_SHARE_ON_TWITTER, Hints);
		Press("SHARE_ON_TWITTER");
		Assert.Equal(hints + GlobalConfigurations.HINTS_SHARE_ON_TWITTER, Hints);
		// Rating opens the free app's store page and marks APP_RATED.
		Press("RATE_GAME");
		Assert.Equal("market://details?id=pt.quartz.pieces", Application.openedURL);
		Assert.True(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.APP_RATED));

		// Opened again, a taken offer stays off; a user of the paid app who has not rated.
		Set(GlobalConfiguration.ConfigurationType.APP_RATED, false);
		// APP_RATED is cleared and the app type switched to paid before the window is closed and
		// reopened. The taken share offer stays off, and rating now opens the paid app's page.
		GlobalConfigurations.appType = AppType.PAID;
		Press("WindowsBackground");
		Settle();
		Press("MoreHints");
		Frames();
		Assert.False(GameObject.Find("SHARE_ON_TWITTER").GetComponent<Button>().interactable);
		Press("RATE_GAME");
		Assert.Equal("market://details?id=pt.quartz.piecespaid", Application.openedURL);
	}

	[Fact]
	public void TheTutorialTextFollowsTheLevelsTutorial()
	{
		Play(LevelsDataAccess.Levels[0]);
		Assert.Equal("Tap the green piece: it moves where its arrow points. Take it to the top.", GameObject.Find("Tutorial").GetComponent<Text>().text);
		// A level with TutorialType.NONE loaded over the first level clears the tutorial text.
		MasterController.Instance().FadeOutAndLoadGame(new Level("none", 1, 1, 1, TutorialType.NONE, "12|12-0|12"));
		Settle();
		Assert.Equal(string.Empty, GameObject.Find("Tutorial").GetComponent<Text>().text);
	}

	[Fact]
	public void PassLevelsWinsTheNextLevelsInOrderAndReloadsTheScene()
	{
		Load(Scenes.MAIN);
		Load(Scenes.LEVELS);
		GameObject go = new GameObject("PassLevels");
		PassLevels passLevels = go.AddComponent<PassLevels>();
		// With levels = 2, each PassLevel call wins the next 2 levels, so two calls give 4 wins
		// ending at the fourth level. After settling, the scene reloads without the helper object.
		passLevels.levels = 2;
		passLevels.PassLevel();
		passLevels.PassLevel();
		Assert.Equal(4, LUserLogic.GetProgressTotal());
		Assert.Equal(LevelsDataAccess.Levels[3].Id, LUserLogic.GetLastLevelWon());
		Settle();
		Assert.Null(GameObject.Find("PassLevels"));
		Assert.Equal(Scenes.LEVELS, Application.loadedLevelName);
	}
}
