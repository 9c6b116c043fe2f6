/*
 * Sets a text component's word key from the tutorial type of the game being started. Awake
 * subscribes Configure to the game controller's start event. Configure casts the int to a
 * TutorialType, finds the matching entry in the inspector list and assigns that entry's key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using pt.quartz.pieces.levels;
using pt.quartz.pieces.language;
using pt.quartz.pieces.gui;

namespace pt.quartz.pieces.tutorials{
	[RequireComponent(typeof(TextsWordKey))]
	public class TutorialTexts : MonoBehaviour {
		public List<TutorialTypeWordKey> wordsKeys;

		private TextsWordKey textsWordKey;


		public GameController gc;
		
		private TutorialType tutorialType;

		private WordKey wordKey;


		void Awake(){
			this.textsWordKey = GetComponent<TextsWordKey>();
			// gc must be assigned before Awake runs, or subscribing throws.
			gc.OnGameStartWithTutorialType.AddListener(Configure);
		}

		public void Configure(int tutorialType){
			this.tutorialType = (TutorialType)tutorialType;
			
			LoadAndApplyConfiguration ();
			
		}
		
		private void LoadConfiguration(){
			// The lookup result is used without a null check, so every tutorial type that can
			// arrive needs an entry in wordsKeys.
			wordKey = TutorialTypeWordKey.GetTutorialTypeWordKeyByTutorialType (tutorialType,wordsKeys).wordKey;
		}
		
		private void ApplyConfiguration(){
			textsWordKey.WordKey = wordKey;
		}
		
		public void LoadAndApplyConfiguration(){
			LoadConfiguration ();
			ApplyConfiguration ();
		}	
	}

	[System.Serializable]
	public class TutorialTypeWordKey {
		public TutorialType tutorialType;

		public WordKey wordKey;

		public static  TutorialTypeWordKey GetTutorialTypeWordKeyByTutorialType(TutorialType tutorialType,IEnumerable<TutorialTypeWordKey> wordsKeys){
			// Matches entries by comparing their field named tutorialType with the given type.
			return IEnumerableSearch.GetObjectByFieldValue (tutorialType,wordsKeys,"tutorialType");
		}
	}
}
