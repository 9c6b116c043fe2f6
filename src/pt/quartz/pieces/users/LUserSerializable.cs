/*
 * Serializable form of a user profile, converted to and from the runtime LUser through explicit
 * casts. One constructor starts a new profile with no played levels. The other copies an LUser's
 * levels and configurations into lists the formatter can store.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace pt.quartz.pieces.users{
	[Serializable]
	public class LUserSerializable {
		public const string DATE_FORMAT = "yyyyMMdd";

		public int id;

		public string name;

		public string googleId;

		public bool musicOff;
		public bool soundOff;
		public SystemLanguage language;

		public List<IntObject> configurations;

		public List<LevelPlayedSerializable> levels;

		public string lastLevelWonId;

		public int rewarededAds;

		public LUserSerializable(int id,string name,string googleId,
		                         int hintsLeft,List<IntObject> configurations) {;
			this.id = id;
			// The id is appended to the given name, so "Player" with id 3 becomes "Player 3".
			this.name = name+" "+id;
			this.googleId = googleId;
			lastLevelWonId = String.Empty;
			rewarededAds = 0;
			this.levels = new List<LevelPlayedSerializable>();

			this.configurations = configurations;
		}


		public LUserSerializable(LUser user) {;
			this.id = user.Id;
			this.name = user.Name;
			this.googleId = user.GoogleId;
			
			//Copy levels
			this.levels = new List<LevelPlayedSerializable>();
			// Each played level is converted through the explicit cast on LevelPlayedSerializable.
			foreach(KeyValuePair<String,LevelPlayedLUser> par in user.Levels){
				this.levels.Add((LevelPlayedSerializable)par.Value);
			}
			//end copy levels

			this.lastLevelWonId = user.LastLevelWonId;
			rewarededAds = user.RewarededAds;

			//Copy configurations
			this.configurations = new List<IntObject>();
			// The configuration dictionary becomes a list of IntObject key/value pairs.
			foreach(KeyValuePair<int,object> par in user.Configurations){
				this.configurations.Add(new IntObject(par.Key,par.Value));
			}
			//End copy configurations
		}

		public static explicit operator LUserSerializable(LUser user){ 
			LUserSerializable userSerializable = new LUserSerializable(user);
			return userSerializable;
		}

		public static explicit operator LUser(LUserSerializable userSerializable){ 
			LUser user = new LUser(userSerializable);
			return user;
		}
	}
}
