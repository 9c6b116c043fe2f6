/*
 * Pairs a group number with its levels; GroupsDataAccess fills the list, in file order, through
 * the Levels getter.
 */
using System.Collections.Generic;

namespace pt.quartz.pieces.levels
{
	public class GroupLevels
	{
		private int groupNumber;
		private IList<Level> levels;

		public GroupLevels (int groupNumber, IList<Level> levels)
		{
			this.groupNumber = groupNumber;
			this.levels = levels;
		}

		public int GroupNumber {
			get { return groupNumber; }
		}

		public IList<Level> Levels {
			get { return levels; }
		}
	}
}
