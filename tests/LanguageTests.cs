/*
 * Checks the text language: the Language option switches word-key texts to Portuguese and back to
 * English. A system language missing from the words file resolves to English, both in
 * GetValidLanguage and in the stored LANGUAGE setting.
 */
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.language;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
	[Fact]
	public void WordKeyTextsTurnPortugueseWhenTheLanguageButtonIsPressed()
	{
		Load(Scenes.MAIN);
		Load(Scenes.LEVELS);
		// Text of the second child, telling how many more wins unlock the next group. It is read
		// again after each press, so the same Text must update in place.
		Text secondGroup = Find<LevelsScreenGO>().transform.GetChild(1).GetComponent<Text>();
		Assert.Equal("Win 8 more levels to unlock", secondGroup.text);

		Press("Options");
		Frames();
		Press("Language");
		Assert.Equal("Vence mais 8 níveis para desbloquear", secondGroup.text);
		Assert.Equal("Apagar progresso", GameObject.Find("ResetProgress").GetComponentsInChildren<Text>()[0].text);
		Press("Language");
		Assert.Equal("Win 8 more levels to unlock", secondGroup.text);
	}

	[Fact]
	public void ALanguageThatTheWordsFileLacksFallsBackToEnglish()
	{
		Application.systemLanguage = SystemLanguage.French;
		Load(Scenes.MAIN);
		Assert.Equal(SystemLanguage.English, MultiLanguageSupport.Instance().GetValidLanguage(SystemLanguage.French));
		Assert.Equal(SystemLanguage.Portuguese, MultiLanguageSupport.Instance().GetValidLanguage(SystemLanguage.Portuguese));
		Assert.Equal(SystemLanguage.English, LUserLogic.GetSystemLanguageConfiguration(GlobalConfiguration.ConfigurationType.LANGUAGE));
	}
}
