using System;
using System.Collections.Generic;
using UnityEngine;

namespace pt.quartz.pieces.levels
{
	/// <summary>
	/// The levels of Resources/Levels.txt, read once, in file order. A line is
	/// "group;tutorialType;board"; numbers count from 1, in all and within each group.
	/// </summary>
	public class LevelsDataAccess
	{
		private static List<Level> levels;

		public static IList<Level> Levels {
			get {
				if (levels == null) {
					levels = Load ();
				}
				return levels;
			}
		}

		private static List<Level> Load ()
		{
			List<Level> list = new List<Level> ();
			Dictionary<int, int> levelsOnGroup = new Dictionary<int, int> ();
			foreach (string line in Resources.Load<TextAsset> ("Levels").text.Split ('\n')) {
				if (line.Trim ().Length == 0) {
					continue;
				}
				string[] fields = line.Trim ().Split (';');
				int group = Convert.ToInt32 (fields [0]);
				int groupLevelNumber = (levelsOnGroup.ContainsKey (group) ? levelsOnGroup [group] : 0) + 1;
				levelsOnGroup [group] = groupLevelNumber;
				TutorialType tutorialType = (TutorialType)Enum.Parse (typeof(TutorialType), fields [1]);
				list.Add (new Level (group + "-" + groupLevelNumber, group, list.Count + 1, groupLevelNumber, tutorialType, fields [2]));
			}
			return list;
		}
	}
}
