/*
 * Serializable record of one played level, holding its id, group, level and group-level numbers,
 * with explicit casts to and from LevelPlayedLUser.
 */
using System;

namespace pt.quartz.pieces.users{
	
	[Serializable]
	public class LevelPlayedSerializable
	{
		public string id;
		public int group;
		public int level;

		public int groupLevelNumber;
		
		public LevelPlayedSerializable()
		{}
		
		public LevelPlayedSerializable(LevelPlayedLUser levelPlayed)
		{
			this.id = levelPlayed.Id;
			this.group = levelPlayed.Group;
			// LevelNumber is stored in the field named level.
			this.level = levelPlayed.LevelNumber;
			this.groupLevelNumber = levelPlayed.GroupLevelNumber;
		}
		
		public static explicit operator LevelPlayedSerializable(LevelPlayedLUser levelPlayed){
			LevelPlayedSerializable value = new LevelPlayedSerializable(levelPlayed);
			return value;
		}
		
		public static explicit operator LevelPlayedLUser(LevelPlayedSerializable levelPlayed){
			LevelPlayedLUser value = new LevelPlayedLUser(levelPlayed);
			return value;
		}
	}
}
