/*
 * Singleton that persists across scenes, holds the logged-in LUser and saves changes through
 * LUserDataAccess.UpdateUser. Awake keeps the first instance, destroys duplicates, then runs
 * MigrateFreeToPaid before AutheticateLocal. The static helpers go through Instance().UserLogged,
 * so they need Awake to have run and a user to be logged. Won levels recorded by ReportLevelWinned
 * become per-level and per-group lock states for level selection. Typed getters cast stored
 * configuration objects, and rewarded-ad views are counted per day in two configuration entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.language;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;

namespace pt.quartz.pieces.users{
	public class LUserLogic : MonoBehaviour {
		/// <summary>
		/// Google id given to the user created when no user is stored yet.
		/// </summary>
		static public string INVALID_GOOGLE_ID = "INVALID_GOOGLE_ID";
		static public string DEFAULT_USERNAME = "User";

		/// <summary>
		/// Null until AutheticateLocal or a completed migration sets it.
		/// </summary>
		LUser userLogged;

		private static LUserLogic lUserLogic;

		private LUserLogic() {}
		
		/// <summary>
		/// Gets the user logged.
		/// </summary>
		/// <value>The user logged.</value>
		public LUser UserLogged{get{
			return userLogged;
		}}

		public bool IsUserLogged{get{
			return userLogged != null;
		}}
			
		/// <summary>
		/// The device language, passed through MultiLanguageSupport to get a language it accepts.
		/// </summary>
		public SystemLanguage UserLanguage{get{
			return MultiLanguageSupport.Instance().GetValidLanguage(Application.systemLanguage);
		}}


		public LUser CreateUser(string username, string googleId){
			LUserDataAccess userDataAccess = LUserDataAccess.Instance();

			GlobalConfiguration globalConfiguration = GlobalConfiguration.Instance();

			// New users start with INITIAL_HINTS and the global default configuration.
			return userDataAccess.CreateUser(username,googleId, GlobalConfigurations.INITIAL_HINTS,
			                                 globalConfiguration.DefaultConfiguration);
		}

		/// <summary>
		/// Autheticates the local user. If it isn't logged one is created.
		/// </summary>
		public void AutheticateLocal(){
			
			LUserDataAccess userDataAccess = LUserDataAccess.Instance();

			userLogged = null;

			SystemLanguage userLanguage = UserLanguage;

			// The first run creates the default user; later runs reuse the first stored user and
			// add any default configuration keys it lacks.
			if (userDataAccess.UsersNumber == 0) {
				userLogged = CreateUser (DEFAULT_USERNAME, INVALID_GOOGLE_ID);
			}else{
				userLogged = userDataAccess.GetFirstUser();
				
				CreateMissConfigurations();
			}
		}

		/// <summary>
		/// Acts on the registered singleton's user, read through Instance().
		/// </summary>
		public void CreateMissConfigurations(){
			LUser user = Instance().UserLogged;
			GlobalConfiguration globalConfiguration = GlobalConfiguration.Instance();
			
			user.CreateMissConfigurations(globalConfiguration.DefaultConfiguration);
			LUserDataAccess.Instance().UpdateUser(user);
		}

		public void MigrateFreeToPaid(){
			LUserDataAccess userDataAccess = LUserDataAccess.Instance();
			
			Debug.Log("Migrate?");
			
			// After a reported migration, the migrated user is logged in, missing defaults are
			// filled and INITIAL_HINTS is added to the hints it had: 3 left with INITIAL_HINTS of
			// 5 gives 8.
			bool migrationWasDone = userDataAccess.MigrateFreeToPaid();
			
			if(migrationWasDone){
				Debug.Log("Migration Done");
				userLogged = userDataAccess.GetFirstUser();
				CreateMissConfigurations();
				
				int hintsQty = GetIntConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT);
				int defaultHints = GlobalConfigurations.INITIAL_HINTS;
				
				userLogged.SetConfiguration((int) GlobalConfiguration.ConfigurationType.HINTS_LEFT,hintsQty+defaultHints);
				LUserDataAccess.Instance().UpdateUser(userLogged);
			}
		}
		
		/// <summary>
		/// Reports that the user won the level.
		/// </summary>
		/// <returns><c>true</c>, if user is logged, <c>false</c> otherwise.</returns>
		/// <param name="level">Level.</param>
		public bool ReportLevelWinned(Level level){
			return ReportLevelWinned(level.Id, level.GroupNumber, level.LevelNumber, level.GroupLevelNumber);
		}

		/// <summary>
		/// Reports that the user won the level.
		/// </summary>
		/// <returns><c>true</c>, if user is logged, <c>false</c> otherwise.</returns>
		/// <param name="levelId">Level identifier.</param>
		/// <param name="group">Group.</param>
		/// <param name="levelNumber">Level number.</param>
		public bool ReportLevelWinned(string levelId, int group, int levelNumber, int groupLevelNumber){
			LUserDataAccess userDataAccess = LUserDataAccess.Instance();

			// Without a logged user nothing is stored and false is returned. Otherwise the level
			// is added or replaced, group progress is recomputed and the user is saved.
			if(IsUserLogged){
				userLogged.SetLevel(levelId, group, levelNumber, groupLevelNumber);
				userLogged.LastLevelWonId = levelId;
				userDataAccess.UpdateUser(this.UserLogged);

				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the level played by the ID.
		/// </summary>
		/// <returns>The level played.</returns>
		/// <param name="levelId">Level identifier.</param>
		public LevelPlayedLUser GetLevelPlayed(string levelId){
			if(IsUserLogged){
				// The Levels indexer throws KeyNotFoundException for a level id never won.
				return UserLogged.Levels[levelId];
			}
			return null;
		}

		public static GroupLevelsPlayed GetLevelsPlayedOnGroup(GroupLevels group){
			int levelPlayedStatic = Instance().UserLogged.GetProgressOnGroup(group.GroupNumber);
			LUser userLogged = Instance().UserLogged;

			IList<LevelPlayedLUser> levelsPlayed = new List<LevelPlayedLUser>();

			for(int i =0; i<group.Levels.Count;i++){
				Level level = group.Levels[i];
				// List index is compared with group progress: progress 2 on a 5-level group gives
				// PLAYED, PLAYED, UNLOCKED, LOCKED, LOCKED.
				StateLevel levelState = (i<levelPlayedStatic) ? StateLevel.PLAYED : ((i == levelPlayedStatic) ? StateLevel.UNLOCKED : StateLevel.LOCKED);
				levelsPlayed.Add(new LevelPlayedLUser(level.Id, group.GroupNumber, level.LevelNumber, level.GroupLevelNumber, level, levelState));
			}

			int levelsRemainToUnlock;

			// The group's lock state depends on total progress across all groups, not on this
			// group's own levels.
			StateGroup state = GetGroupState (group.GroupNumber, out levelsRemainToUnlock);

			return new GroupLevelsPlayed (group.GroupNumber, levelsPlayed, state, levelsRemainToUnlock);
		}

		public static IList<GroupLevelsPlayed> GetLevelsPlayed(){
			IList<GroupLevels> groupsLevels = GroupsDataAccess.Groups;

			IList<GroupLevelsPlayed> groupsLevelsPlayed = new List<GroupLevelsPlayed>();

			foreach(GroupLevels groupLevels in groupsLevels){

				groupsLevelsPlayed.Add(GetLevelsPlayedOnGroup(groupLevels));
			}

			return groupsLevelsPlayed;
		}


		/// <summary>
		/// A paid group in a PLAY build is LOCKED_PAID with 0 remaining, whatever the progress.
		/// Otherwise the group needs levelsToUnlockGroup as total progress: needing 10 with 7
		/// reached gives LOCKED_PROGRESS and 3 remaining, and needing 7 or fewer gives UNLOCKED.
		/// </summary>
		public static StateGroup GetGroupState(int groupNumber, out int levelsRemainToUnlock){
			bool isPaidGroup = GroupsUnlockmentGO.Instance().IsPaidGroup(groupNumber);
			int levelsToUnlockGroup = GroupsUnlockmentGO.Instance().GetQuantityOfLevelsToUnlockGroup(groupNumber);

			int progressTotal = Instance().UserLogged.GetProgressTotal();

			levelsRemainToUnlock = 0;

			if(GlobalConfigurations.appType == AppType.PLAY && isPaidGroup){
				return StateGroup.LOCKED_PAID;
			}

			if(levelsToUnlockGroup > progressTotal){
				levelsRemainToUnlock = levelsToUnlockGroup - progressTotal;
				return StateGroup.LOCKED_PROGRESS;
			}

			return StateGroup.UNLOCKED;
		}

		public static void ResetProgressStatic(){
			Instance().ResetProgress();
		}

		public void ResetProgress(){
			userLogged.ResetProgress();

			int hintsQty = GetIntConfiguration(GlobalConfiguration.ConfigurationType.HINTS_LEFT);
			int defaultHints = GlobalConfigurations.INITIAL_HINTS;

			// Hints are raised to at least INITIAL_HINTS but never lowered: 2 left with 5 initial
			// becomes 5, while 9 stays 9.
			userLogged.SetConfiguration((int) GlobalConfiguration.ConfigurationType.HINTS_LEFT,Mathf.Max(hintsQty,defaultHints));
			LUserDataAccess.Instance().UpdateUser(userLogged);

			Debug.Log("#Levels: " + LUserDataAccess.Instance().GetFirstUser().Levels.Count );
		}

		public static void SetConfiguration(GlobalConfiguration.ConfigurationType configuration, object value){
			LUser user = Instance().UserLogged;
			user.SetConfiguration((int) configuration, value);
			LUserDataAccess.Instance().UpdateUser(user);
		}

		public static DateTime GetDateTimeConfiguration(GlobalConfiguration.ConfigurationType configuration){
			return GetConfiguration<DateTime>(configuration);
		}

		public static bool GetBoolConfiguration(GlobalConfiguration.ConfigurationType configuration){
			return GetConfiguration<bool>(configuration);
		}

		public static int GetIntConfiguration(GlobalConfiguration.ConfigurationType configuration){
			return GetConfiguration<int>(configuration);
		}


		public static SystemLanguage GetSystemLanguageConfiguration(GlobalConfiguration.ConfigurationType configuration){
			return GetConfiguration<SystemLanguage>(configuration);
		}

		public static System.Object GetObjectConfiguration(GlobalConfiguration.ConfigurationType configuration){
			return GetConfiguration<System.Object>(configuration);
		}

		/// <summary>
		/// Unboxing cast: the stored object must be exactly T, so a boxed long read as int throws
		/// InvalidCastException, and a missing key throws from LUser.GetConfiguration.
		/// </summary>
		private static T GetConfiguration<T>(GlobalConfiguration.ConfigurationType configuration){
			return (T) Instance().UserLogged.GetConfiguration((int) configuration);
			
		}

		//Rewarded Ads
		public static void IncreaseRewardedAds(){
			// Bumps the lifetime counter and saves it, then updates the per-day counter, which
			// saves again through SetConfiguration.
			LUser user = Instance().UserLogged;
			user.RewarededAds+=1;

			LUserDataAccess.Instance().UpdateUser(user);

			IncreaseRewarededAds(1);
		}

		public static int GetRewarededAdsViewedToday(){
			Debug.Log("GetRewarededAdsViewedOnDate:" +GetRewarededAdsViewedOnDate());

			// A count stored under an earlier date reads as 0.
			return IsDateOfRewarededAdsViewedOfToday() ? GetRewarededAdsViewedOnDate() : 0;
		}

		private static int GetRewarededAdsViewedOnDate(){
			
			return GetIntConfiguration(GlobalConfiguration.ConfigurationType.REWAREDED_ADS_VIEWED_ON_DATE);
		}



		private static bool IsDateOfRewarededAdsViewedOfToday(){
			DateTime rewardedAdsDateViewed = GetDateTimeConfiguration(GlobalConfiguration.ConfigurationType.REWAREDED_ADS_DATE);
			Debug.Log("Date:" +rewardedAdsDateViewed);

			// DateTime.Today has no time part, so this matches only a stored date that is also a
			// midnight value, as SetRewarededAdsViewedOnDate writes it.
			return (DateTime.Today - rewardedAdsDateViewed).TotalDays == 0;
		}

		private static void IncreaseRewarededAds(int value){

			// On the same day the count grows by value; on another day it restarts at value and
			// the date is stamped as today.
			if(IsDateOfRewarededAdsViewedOfToday()){
				IncreaseRewarededAdsViewedOnToday(value);
			}else{
				SetRewarededAdsViewedOnDate(value, DateTime.Today);

			}
			
		}

		private static void IncreaseRewarededAdsViewedOnToday(int value){
			int rewardedAdsViewedOnDate = GetRewarededAdsViewedOnDate() ;

			SetConfiguration(GlobalConfiguration.ConfigurationType.REWAREDED_ADS_VIEWED_ON_DATE, rewardedAdsViewedOnDate + value);

		}

		private static void SetRewarededAdsViewedOnDate(int value, DateTime date){
			// Each SetConfiguration call saves the user, so this writes twice.
			SetConfiguration(GlobalConfiguration.ConfigurationType.REWAREDED_ADS_VIEWED_ON_DATE, value);
			SetConfiguration(GlobalConfiguration.ConfigurationType.REWAREDED_ADS_DATE, date);

		}



		public static string GetLastLevelWon(){
			return Instance().UserLogged.LastLevelWonId;

		}

		public static int GetProgressTotal(){
			return Instance().UserLogged.GetProgressTotal();
		}

		public static float GetProgressPercentageTotal(){
			int totalLevels = LevelsDataAccess.Levels.Count;
			int progressTotal = GetProgressTotal();

			// Share of all levels reached: 15 of 60 gives 0.25.
			return progressTotal/(float) totalLevels;
		}

		/// <summary>
		/// Null until the first instance's Awake has run.
		/// </summary>
		public static LUserLogic Instance() {
			return lUserLogic;
		}

		void Awake() {
			if (lUserLogic == null) {
				lUserLogic = this;
				DontDestroyOnLoad (this.gameObject);
				
				// Migration runs first so that AutheticateLocal then loads the possibly migrated
				// first user.
				MigrateFreeToPaid ();
				AutheticateLocal();
			} else if (lUserLogic != this) {
				// A later copy, such as from reloading the scene that holds this object, destroys
				// itself so that one instance persists.
				Destroy (this.gameObject);
			}
		}
	}
}
