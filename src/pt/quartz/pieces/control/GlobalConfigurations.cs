/*
 * Holds app-wide settings chosen by appType: starting hints, hints earned per action, and
 * save-file names. GlobalMethods gives UI-friendly wrappers that mark the game rated or shared,
 * reset progress, restart, quit, or hand level loading to MasterController.
 */
using UnityEngine;

namespace pt.quartz.pieces.control {
	public class GlobalConfigurations {

		private const int INITIAL_HINTS_FREE_APP = 3;
		private const int INITIAL_HINTS_PAID_APP = 15;
		
		private const int MORE_HINTS_SEE_ADD_FREE_APP = 1;
		private const int MORE_HINTS_SEE_ADD_PAID_APP = 4;
		
		private const int MORE_HINTS_RATE_GAME_FREE_APP = 3;
		private const int MORE_HINTS_RATE_GAME_PAID_APP = 10;
		
		private const int MORE_HINTS_SHARE_ON_FACEBOOK_FREE_APP = 3;
		private const int MORE_HINTS_SHARE_ON_FACEBOOK_PAID_APP = 10;
		
		private const int MORE_HINTS_SHARE_ON_TWITTER_FREE_APP = 3;
		private const int MORE_HINTS_SHARE_ON_TWITTER_PAID_APP = 10;

		private const string FILENAME_ARG = "/playersInfo{0}.dat";
		
		/// <summary>
		/// Static initializers run in text order, so the derived fields below read this value once.
		/// Changing appType later does not recompute them.
		/// </summary>
		public static AppType appType = AppType.FREE;
		
		/// <summary>
		/// FREE gets 3 initial hints and PAID gets 15; the other hint fields follow the same
		/// pattern.
		/// </summary>
		public static int INITIAL_HINTS = appType == AppType.FREE ? 3 : 15;
		public static int HINTS_SEE_ADD = appType == AppType.FREE ? 1 : 4;
		
		public static int HINTS_RATE_GAME = appType == AppType.FREE ? 3 : 10;
		public static int HINTS_SHARE_ON_FACEBOOK = appType == AppType.FREE ? 3 : 10;
		public static int HINTS_SHARE_ON_TWITTER = appType == AppType.FREE ? 3 : 10;
		
		/// <summary>
		/// string.Format writes the enum name, so FREE gives "/playersInfoFREE.dat".
		/// </summary>
		public static string FILENAME_ATUAL_APP = string.Format(FILENAME_ARG, appType);
		public static string FILENAME_FREE_APP = string.Format(FILENAME_ARG, AppType.FREE);
		public static string FILENAME_PAID_APP = string.Format(FILENAME_ARG, AppType.PAID);

		public enum TypeMoreHints {
			SEE_ADD,
			RATE_GAME,
			SHARE_ON_FACEBOOK,
			SHARE_ON_TWITTER
		}


		/// <summary>
		/// Maps each earning action to its hint amount; a value outside the four members returns 0.
		/// </summary>
		public static int GetHintsPerTypeMoreHints(TypeMoreHints tmh){
			
			if(tmh == TypeMoreHints.SEE_ADD)
				return HINTS_SEE_ADD;

			if(tmh == TypeMoreHints.RATE_GAME)
				return HINTS_RATE_GAME;
			
			if(tmh == TypeMoreHints.SHARE_ON_FACEBOOK)
				return HINTS_SHARE_ON_FACEBOOK;
			
			if(tmh == TypeMoreHints.SHARE_ON_TWITTER)
				return HINTS_SHARE_ON_TWITTER;

			return 0;
		}

		public static string FILENAME_FREE_APP_PUBLIC = "playersInfoPublic.dat";
	}
	
}

public class GlobalMethods : MonoBehaviour {

	public void MarkGameAsRated() {
		pt.quartz.pieces.configurations.GlobalConfiguration.Instance().SetConfiguration(
			pt.quartz.pieces.configurations.GlobalConfiguration.ConfigurationType.APP_RATED, true);
	}

	public void MarkSharedOnFacebook() {
		pt.quartz.pieces.configurations.GlobalConfiguration.Instance().SetConfiguration(
			pt.quartz.pieces.configurations.GlobalConfiguration.ConfigurationType.SHARED_FACEBOOK, true);
	}

	public void MarkSharedOnTwitter() {
		pt.quartz.pieces.configurations.GlobalConfiguration.Instance().SetConfiguration(
			pt.quartz.pieces.configurations.GlobalConfiguration.ConfigurationType.SHARED_TWITTER, true);
	}

	public void ResetUserProgress() {
		pt.quartz.pieces.users.LUserLogic.ResetProgressStatic();
	}

	public void RestartLevel() {
		// Reloads the current scene by its index, asynchronously.
		Application.LoadLevelAsync(Application.loadedLevel);
	}

	public void QuitGame() {
		Application.Quit();
	}

	public void LoadGame(LevelGO levelGO) {
		MasterController.Instance().LoadGame(levelGO);
		
	}
	
	public void LoadLevels() {
		MasterController.Instance().LoadLevels();
	}

	public void FadeOutAndLoadGame(LevelGO levelGO)
	{
		// Passes only the Level, whereas LoadGame passes the whole LevelGO.
		MasterController.Instance().FadeOutAndLoadGame(levelGO.Level);
	}
	
	public void FadeOutAndLoadLevels()
	{
		MasterController.Instance().FadeOutAndLoadLevels();
	}

	public void PerformActionOfBottomMenu() {
		// Needs a PanelExchangerPerformAction to have run Awake, or Instance returns null.
		PanelExchangerPerformAction.Instance().PeformAction();
	}
	
}
