using System.Collections.Generic;
using UnityEngine;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.users;

namespace pt.quartz.pieces.windows {
	/// <summary>
	/// Shows each offer of more hints with its number of hints, and grants them when the scene's
	/// events report the offer taken: a finished ad, a rating, a share.
	/// </summary>
	public class MoreHintsWindow : MonoBehaviour {
		public List<TypeMoreHintsTexts> typeMoreHintsTexts;

		void Start() {
			foreach (TypeMoreHintsTexts texts in typeMoreHintsTexts) {
				texts.textsWordKey.Arg = GlobalConfigurations.GetHintsPerTypeMoreHints(texts.typeMoreHints).ToString();
			}
		}

		/// <summary>
		/// typeMoreHints is a GlobalConfigurations.TypeMoreHints, as an int so UI events can pass it.
		/// </summary>
		public void GiveHints(int typeMoreHints) {
			int hintsLeft = LUserLogic.GetIntConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT);
			int hints = GlobalConfigurations.GetHintsPerTypeMoreHints((GlobalConfigurations.TypeMoreHints) typeMoreHints);
			GlobalConfiguration.Instance().SetConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT, hintsLeft + hints);
		}
	}
}
