/*
 * Checks the settings and the components that react to them. SetConfiguration stores a value and
 * calls only that setting's listeners, and audio sources mute according to their setting. The
 * sound button shows each state's sprite, configuration texts and actions follow the stored value,
 * and a change in hints spawns a number effect.
 */
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void SetConfigurationStoresTheValueAndCallsThatSettingsListeners()
	{
		Load(Scenes.MAIN);
		int musicCalls = 0;
		// The listener is registered only for MUSIC, so setting SOUND right after must not call
		// it; exactly one call is expected.
		GlobalConfiguration.Instance().AddListener(GlobalConfiguration.ConfigurationType.MUSIC, () => musicCalls++);
		Set(GlobalConfiguration.ConfigurationType.MUSIC, true);
		Set(GlobalConfiguration.ConfigurationType.SOUND, true);
		Assert.True(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.MUSIC));
		Assert.Equal(1, musicCalls);
	}

	[Fact]
	public void AudioSourcesAreMutedAsSoundAndMusicSay()
	{
		Load(Scenes.MAIN);
		Set(GlobalConfiguration.ConfigurationType.MUSIC, true);
		AudioSource[] sources = new AudioSource[2];
		GlobalConfiguration.ConfigurationType[] types = { GlobalConfiguration.ConfigurationType.SOUND, GlobalConfiguration.ConfigurationType.MUSIC };
		for (int i = 0; i < 2; i++)
		{
			GameObject go = new GameObject(types[i].ToString());
			sources[i] = go.AddComponent<AudioSource>();
			// The first source follows SOUND and the second follows MUSIC. After one frame, SOUND
			// at its default of false plays while MUSIC set to true is muted, so a true setting
			// mutes; later changes apply at once, without a frame.
			go.AddComponent<AudioConfigureMe>().type = types[i];
		}
		Frames();
		Assert.False(sources[0].mute);
		Assert.True(sources[1].mute);
		Set(GlobalConfiguration.ConfigurationType.SOUND, true);
		Set(GlobalConfiguration.ConfigurationType.MUSIC, false);
		Assert.True(sources[0].mute);
		Assert.False(sources[1].mute);
	}

	[Fact]
	public void TheSoundButtonCyclesItsSettingAndShowsTheStatesSprite()
	{
		Load(Scenes.MAIN);
		Load(Scenes.LEVELS);
		Press("Options");
		Frames();
		Image image = GameObject.Find("Sound").GetComponent<Image>();
		// SOUND starts false and shows the "sound on" sprite; each press flips both the stored
		// value and the sprite.
		Assert.Equal("sound on", image.sprite.name);
		Press("Sound");
		Assert.True(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.SOUND));
		Assert.Equal("sound off", image.sprite.name);
		Press("Sound");
		Assert.False(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.SOUND));
		Assert.Equal("sound on", image.sprite.name);
	}

	[Fact]
	public void ConfigurationTextsAndConfigurationToActionReadTheStoredValue()
	{
		Load(Scenes.MAIN);
		// Built inactive so the components wake only after type, compareTo and the listeners are
		// set; one frame then applies the stored language.
		GameObject go = Inactive("Settings");
		Scenes.TextOn(go);
		go.AddComponent<ConfigurationButton>();
		go.AddComponent<ConfigurationTexts>().type = GlobalConfiguration.ConfigurationType.LANGUAGE;
		ConfigurationToAction toAction = go.AddComponent<ConfigurationToAction>();
		toAction.type = GlobalConfiguration.ConfigurationType.LANGUAGE;
		toAction.compareTo = "Portuguese";
		string called = null;
		toAction.actionOnTrue.AddListener(() => called = "true");
		toAction.actionOnFalse.AddListener(() => called = "false");
		go.SetActive(true);
		Frames();
		// The default English setting shows "English" and, since it does not match "Portuguese",
		// fires actionOnFalse.
		Assert.Equal("English", go.GetComponent<Text>().text);
		Assert.Equal("false", called);

		Set(GlobalConfiguration.ConfigurationType.LANGUAGE, SystemLanguage.Portuguese);
		// After the setting changes, both components are reapplied by hand.
		go.GetComponent<ConfigurationTexts>().LoadAndApplyConfiguration();
		toAction.LoadAndApplyConfiguration();
		Assert.Equal("Portuguese", go.GetComponent<Text>().text);
		Assert.Equal("true", called);
	}

	[Fact]
	public void AChangeOfHintsShowsAsANumberEffect()
	{
		Play(LevelsDataAccess.Levels[0]);
		// Raising hints by 2 spawns an effect reading +2 in the positive colour and updates the
		// Hints counter. Lowering by 1 spawns a second effect reading -1 in the negative colour.
		Set(GlobalConfiguration.ConfigurationType.HINTS_LEFT, Hints + 2);
		NumberEffect plus = Find<NumberEffect>();
		Text plusText = plus.GetComponent<Text>();
		Assert.Equal("+2", plusText.text);
		Assert.Equal(plus.positiveNumberColor, plusText.color);
		Assert.Equal((Hints).ToString(), GameObject.Find("Hints").GetComponent<Text>().text);

		Set(GlobalConfiguration.ConfigurationType.HINTS_LEFT, Hints - 1);
		Text minusText = Find<NumberEffect>(n => n != plus).GetComponent<Text>();
		Assert.Equal("-1", minusText.text);
		Assert.Equal(plus.negativeNumberColor, minusText.color);
		// Both effects are gone within 100 frames.
		Frames(100);
		Assert.Null(Find<NumberEffect>());
	}
}
