using System.Collections.Generic;

namespace pt.quartz.pieces.levels
{
	/// <summary>
	/// The levels grouped by GroupNumber, groups and levels in file order.
	/// </summary>
	public class GroupsDataAccess
	{
		public static IList<GroupLevels> Groups {
			get {
				List<GroupLevels> groups = new List<GroupLevels> ();
				foreach (Level level in LevelsDataAccess.Levels) {
					GroupLevels group = groups.Find (g => g.GroupNumber == level.GroupNumber);
					if (group == null) {
						group = new GroupLevels (level.GroupNumber, new List<Level> ());
						groups.Add (group);
					}
					group.Levels.Add (level);
				}
				return groups;
			}
		}
	}
}
