/*
 * Read-only view of one level group: its number, its played levels, its state and how many levels
 * remain to unlock it, all fixed at construction.
 */
using System;
using System.Collections.Generic;

namespace pt.quartz.pieces.users{
	public class GroupLevelsPlayed
	{
		private int groupNumber;
		private IList<LevelPlayedLUser> levels;
		private StateGroup state;
		private int levelsRemainToUnlock;

		public GroupLevelsPlayed(int groupNumber,IList<LevelPlayedLUser> levels,StateGroup state,int levelsRemainToUnlock)
		{
			this.groupNumber = groupNumber;
			// The list reference is stored, not copied, so later changes made by the caller show
			// through Levels.
			this.levels = levels;
			this.state = state;
			this.levelsRemainToUnlock = levelsRemainToUnlock;
		}

		public int GroupNumber {
			get {
				return groupNumber;
			}
		}

		public IList<LevelPlayedLUser> Levels {
			get {
				return this.levels;
			}
		}

		public StateGroup State {
			get {
				return state;
			}
		}

		public int LevelsRemainToUnlock {
			get {
				return levelsRemainToUnlock;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[GroupLevelsPlayed: GroupNumber={0}, Levels={1}, State={2}]", GroupNumber, Levels, State);
		}

		public bool HasLevel(string lastLevelWonId){
			// Linear scan by id; an empty list gives false.
			foreach(LevelPlayedLUser level in this.levels){
				if(level.Id.Equals(lastLevelWonId)){
					return true;
				}
			}
			return false;
		}
	}
}
