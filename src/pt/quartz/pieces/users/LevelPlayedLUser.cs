/*
 * Read-only record of a level a user has won: level id, group, overall level number and position
 * within the group. The six-argument constructor also attaches the Level and a StateLevel for
 * level selection lists. Records made from saved data leave Level null and StateLevel at its enum
 * default.
 */
using pt.quartz.pieces.levels;

namespace pt.quartz.pieces.users{
	public class LevelPlayedLUser{


		private int group; 

		private int levelNumber;

		private int groupLevelNumber;


		private string id;

		private Level level;

		private StateLevel stateLevel;


		public LevelPlayedLUser(string id, int group, int level, int groupLevelNumber){
			this.id = id;
			this.group =group;
			this.levelNumber=level;
			this.groupLevelNumber=groupLevelNumber;
			
		}
		public LevelPlayedLUser(string id, int group, int levelNumber, int groupLevelNumber, 
		                        Level level, StateLevel stateLevel)
			:this(id, group, levelNumber, groupLevelNumber){
			this.level = level;
			this.stateLevel = stateLevel;
		}

		/// <summary>
		/// Copies the serialized id, group, level and groupLevelNumber through the four-argument
		/// constructor.
		/// </summary>
		public LevelPlayedLUser(LevelPlayedSerializable levelPlayedSerializable):
			this(levelPlayedSerializable.id, levelPlayedSerializable.group, levelPlayedSerializable.level, levelPlayedSerializable.groupLevelNumber){
		}

		public string Id {
			get{ 
				return this.id;
			}
		}

		public int Group {
			get {
				return group;
			}
		}

		public int LevelNumber {
			get {
				return levelNumber;
			}
		}

		public int GroupLevelNumber {
			get {
				return groupLevelNumber;
			}
		}

		public Level Level {
			get {
				return level;
			}
		}

		public StateLevel StateLevel {
			get {
				return stateLevel;
			}
		}
	

		public override string ToString(){
			// GroupLevelNumber is left out of this text.
			return string.Format("[LevelPlayedLUser: Id={0}, Group={1}, LevelNumber={2}, Level={3}, StateLevel={4}]", Id, Group, LevelNumber, Level, StateLevel);
		}
	}
}
