using System.Collections.Generic;
using pt.quartz.pieces.unityparams;
using UnityEngine;

namespace pt.quartz.pieces.levels
{
	/// <summary>
	/// Scene singleton holding, per group, the levels needed to unlock it and whether it is paid.
	/// </summary>
	public class GroupsUnlockmentGO : MonoBehaviour
	{
		public List<GroupUnlockment> groupsUnlockment;

		private static GroupsUnlockmentGO groupsUnlockmentGO;

		public bool IsPaidGroup (int groupNumber)
		{
			return GroupUnlockment.GetGroupUnlockmentByGroupNumber (groupNumber, groupsUnlockment).paid;
		}

		public int GetQuantityOfLevelsToUnlockGroup (int groupNumber)
		{
			return GroupUnlockment.GetGroupUnlockmentByGroupNumber (groupNumber, groupsUnlockment).quantityOfLevels;
		}

		public static GroupsUnlockmentGO Instance ()
		{
			return groupsUnlockmentGO;
		}

		void Awake ()
		{
			groupsUnlockmentGO = this;
		}
	}
}
