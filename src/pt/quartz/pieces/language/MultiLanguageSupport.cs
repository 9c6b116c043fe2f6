using System;
using System.Collections.Generic;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.users;
using UnityEngine;

namespace pt.quartz.pieces.language
{
	/// <summary>
	/// Scene singleton giving the words of Resources/Words.txt, a line "KEY|English|Portuguese" per
	/// key, in the logged user's LANGUAGE setting, or before a login in the system language.
	/// </summary>
	public class MultiLanguageSupport : MonoBehaviour
	{
		private static readonly SystemLanguage[] FILE_LANGUAGES = { SystemLanguage.English, SystemLanguage.Portuguese };

		private static MultiLanguageSupport multiLanguageSupport;

		private Dictionary<SystemLanguage, Dictionary<WordKey, string>> words;

		public string GetWord (WordKey key)
		{
			return words [Language] [key];
		}

		public string GetWordArg (WordKey key, string arg, bool hasArg)
		{
			string word = GetWord (key);
			return hasArg ? string.Format (word, arg) : word;
		}

		public SystemLanguage GetValidLanguage (SystemLanguage language)
		{
			return words.ContainsKey (language) ? language : SystemLanguage.English;
		}

		private SystemLanguage Language {
			get {
				LUserLogic userLogic = LUserLogic.Instance ();
				if (userLogic != null && userLogic.IsUserLogged) {
					return LUserLogic.GetSystemLanguageConfiguration (GlobalConfiguration.ConfigurationType.LANGUAGE);
				}
				return GetValidLanguage (Application.systemLanguage);
			}
		}

		private void LoadWords ()
		{
			words = new Dictionary<SystemLanguage, Dictionary<WordKey, string>> ();
			foreach (SystemLanguage language in FILE_LANGUAGES) {
				words [language] = new Dictionary<WordKey, string> ();
			}
			foreach (string line in Resources.Load<TextAsset> ("Words").text.Split ('\n')) {
				if (line.Trim ().Length == 0) {
					continue;
				}
				string[] fields = line.Trim ().Split ('|');
				WordKey key = (WordKey)Enum.Parse (typeof(WordKey), fields [0]);
				for (int i = 0; i < FILE_LANGUAGES.Length; i++) {
					words [FILE_LANGUAGES [i]] [key] = fields [i + 1];
				}
			}
		}

		public static MultiLanguageSupport Instance ()
		{
			return multiLanguageSupport;
		}

		/// <summary>
		/// Set in Awake, since the first user's default settings ask for the valid language.
		/// </summary>
		void Awake ()
		{
			multiLanguageSupport = this;
			LoadWords ();
		}
	}
}
