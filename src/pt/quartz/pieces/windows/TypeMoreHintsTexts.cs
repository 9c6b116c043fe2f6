/*
 * A serializable pairing of a TypeMoreHints value with a TextsWordKey. The static lookup returns
 * the list entry whose typeMoreHints field equals the given value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using pt.quartz.pieces.control;

namespace pt.quartz.pieces.windows {
	[Serializable]
	public class TypeMoreHintsTexts {
		public GlobalConfigurations.TypeMoreHints typeMoreHints;
		public TextsWordKey textsWordKey;

		public static TypeMoreHintsTexts GetTypeMoreHintsTextsByTypeMoreHints(GlobalConfigurations.TypeMoreHints typeMoreHints,
												IEnumerable<TypeMoreHintsTexts> textsList) {
			// The string names the field above; renaming the field without updating it breaks the
			// lookup.
			return IEnumerableSearch.GetObjectByFieldValue<TypeMoreHintsTexts> (typeMoreHints, textsList, "typeMoreHints");
		}

	}
}
