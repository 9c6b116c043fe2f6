/*
 * In-memory user profile built from a LUserSerializable: identity, levels won keyed by level id,
 * last level won, rewarded-ad count and configuration values keyed by int. progressOnGroups
 * caches, for each group, the highest GroupLevelNumber among stored levels. It is rebuilt after
 * the constructor loads levels and after each SetLevel, and GetProgressTotal sums those cached
 * maxima.
 */
using System;
using System.Collections.Generic;
using pt.quartz.pieces.language;
using pt.quartz.pieces.levels;
using UnityEngine;

namespace pt.quartz.pieces.users{
	[Serializable]
	public class LUser{
		private int id;

		private string name;

		private string googleId;

		private string lastLevelWonId;

		private int rewarededAds;

		/// <summary>
		/// Keyed by level id; SetLevel replaces any existing entry for that id.
		/// </summary>
		private Dictionary<string, LevelPlayedLUser> levels;

		/// <summary>
		/// Group number to the highest GroupLevelNumber reached there, derived from levels rather
		/// than loaded.
		/// </summary>
		private Dictionary<int, int> progressOnGroups;

		private Dictionary<int, System.Object> configurations;

		public LUser(LUserSerializable user){
			this.id = user.id;
			this.name = user.name;
			this.googleId = user.googleId;

			this.levels = new Dictionary<string, LevelPlayedLUser>();

			foreach(LevelPlayedSerializable levelPlayedSerializable in user.levels){
				// A repeated level id in the serialized data makes Add throw.
				this.levels.Add(levelPlayedSerializable.id, (LevelPlayedLUser) levelPlayedSerializable);
			}

			this.progressOnGroups = new Dictionary<int, int>();
			UpdateProgressOnGroups();

			this.lastLevelWonId = user.lastLevelWonId;
			this.rewarededAds = user.rewarededAds;

			this.configurations = new Dictionary<int, object>();
			
			foreach(IntObject eachIntObject in user.configurations){
				// Indexer assignment, so a repeated key keeps the last value.
				this.configurations[eachIntObject.key] = eachIntObject.value;
			}

		}

		public int Id {get{
			return id;
		}}

		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		public string GoogleId {
			get {
				return googleId;
			}
			set {
				googleId = value;
			}
		}

		public Dictionary<string, LevelPlayedLUser> Levels {
			get {
				return this.levels;
			}
		}

		public string LastLevelWonId {
			get {
				return lastLevelWonId;
			}
			set {
				lastLevelWonId = value;
			}
		}

		public int RewarededAds{
			get{return rewarededAds;}
			set{this.rewarededAds = value;}
		}

		/// <summary>
		/// Groups with no stored level report 0.
		/// </summary>
		public int GetProgressOnGroup(int group){
			if(this.progressOnGroups.ContainsKey(group))
				return this.progressOnGroups[group];
			else
				return 0;
		}

		/// <summary>
		/// Sums per-group maxima: groups {1:5, 2:3} give 8.
		/// </summary>
		public int GetProgressTotal(){
			int total = 0;
			
			foreach(KeyValuePair<int, int> progressOnGroup in this.progressOnGroups){
				total+=progressOnGroup.Value;
			}

			return total;
		}


		public void SetLevel(string levelId, int group, int levelNumber, int groupLevelNumber){
			this.levels[levelId] = new LevelPlayedLUser(levelId, group, levelNumber,groupLevelNumber);
			UpdateProgressOnGroups();
		}

		/// <summary>
		/// Clears levels, the progress cache and the last won id; identity, rewarded ads and
		/// configurations stay.
		/// </summary>
		public void ResetProgress(){
			this.levels = new Dictionary<string, LevelPlayedLUser>();
			this.progressOnGroups = new Dictionary<int, int>();
			this.LastLevelWonId = string.Empty; 
		}

		private List<LevelPlayedLUser> DicToList(Dictionary<string, LevelPlayedLUser> levelsDic){
			List<LevelPlayedLUser> list = new List<LevelPlayedLUser>();
			list.AddRange(levelsDic.Values);

			return list;
		}

		/// <summary>
		/// Entries are only added or raised, never lowered: group 2 levels with GroupLevelNumber 3
		/// and 5 leave progressOnGroups[2] at 5.
		/// </summary>
		private void UpdateProgressOnGroups(){
			List<LevelPlayedLUser> levels = DicToList(this.levels);

			foreach(LevelPlayedLUser level in levels){
				if(progressOnGroups.ContainsKey(level.Group)){
					progressOnGroups[level.Group] = Math.Max(progressOnGroups[level.Group], level.GroupLevelNumber);
				}else{
					progressOnGroups[level.Group] = level.GroupLevelNumber;		
				}
			}
		}

		public override string ToString(){
			return "ID:"+id+" Name:"+name+" Google ID:"+this.googleId+"\n";
		}

		public string ToStringLevels(){
			List<LevelPlayedLUser> levels = new List<LevelPlayedLUser>();
			levels.AddRange(this.levels.Values);
			
			string stringOfLevels = string.Empty;

			foreach(LevelPlayedLUser level in levels){
				stringOfLevels+="ID:"+level.Id+" Number:"+level.LevelNumber+" Group:"+level.Group+"\n";
			}

			return stringOfLevels;
		}
			
		public Dictionary<int, System.Object> Configurations{
			get{return configurations;}
		}

		public void SetConfiguration(int key, System.Object value){
			configurations[key] = value;
		}

		public System.Object GetConfiguration(int key){
			// Indexer read, so a key that was never set throws KeyNotFoundException.
			return configurations[key];
		}

		/// <summary>
		/// Adds only keys not already present, so stored values win over these defaults.
		/// </summary>
		public void CreateMissConfigurations(List<IntObject> configurations){
			foreach(IntObject eachConfiguration in configurations){
				if(!this.configurations.ContainsKey(eachConfiguration.key)){
					SetConfiguration(eachConfiguration.key, eachConfiguration.value);
					Debug.Log("Configuration Miss: " +eachConfiguration.key);
				}
			}
		}



	}
}
