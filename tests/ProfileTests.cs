/*
 * Checks the saved user profile. A new device creates a user with default settings and a save
 * file, and wins are written to disk. Reset clears progress but keeps a hint count above the
 * initial one. An unreadable save is moved aside without building its contents. The paid app
 * copies the free app's user only when it has no file of its own.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.levels;
using pt.quartz.pieces.users;
using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
	[Fact]
	public void ANewDeviceCreatesTheLocalUserWhoseProgressIsSavedAndReset()
	{
		Load(Scenes.MAIN);
		Assert.Equal(GlobalConfigurations.INITIAL_HINTS, Hints);
		Assert.False(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.SOUND));
		Assert.True(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.ADS_ENABLED));
		Assert.True(File.Exists(OwnFile));

		Level level = LevelsDataAccess.Levels[1];
		LUserLogic.Instance().ReportLevelWinned(level);
		LUserDataAccess.Instance().Load(OwnFile);
		LUser saved = LUserDataAccess.Instance().GetFirstUser();
		Assert.Equal(level.GroupLevelNumber, saved.GetProgressOnGroup(level.GroupNumber));
		Assert.Equal(level.Id, saved.LastLevelWonId);

		// Reset with fewer hints than the initial count restores the initial count; with 10, the
		// larger count is kept and saved along with zero progress.
		Set(GlobalConfiguration.ConfigurationType.HINTS_LEFT, 1);
		LUserLogic.ResetProgressStatic();
		Assert.Empty(LUserLogic.Instance().UserLogged.Levels);
		Assert.Equal(GlobalConfigurations.INITIAL_HINTS, Hints);
		Set(GlobalConfiguration.ConfigurationType.HINTS_LEFT, 10);
		LUserLogic.ResetProgressStatic();
		LUserDataAccess.Instance().Load(OwnFile);
		Assert.Equal(10, LUserDataAccess.Instance().GetFirstUser().GetConfiguration((int)GlobalConfiguration.ConfigurationType.HINTS_LEFT));
		Assert.Equal(0, LUserDataAccess.Instance().GetFirstUser().GetProgressTotal());
	}

	/// <summary>
	/// A serializable type that is not a user. Its OnDeserializing hook sets a static flag, so the
	/// test can tell whether loading the save built any object from it.
	/// </summary>
	[Serializable]
	private class NotAUser
	{
		public static bool built;

		[OnDeserializing]
		private void Built(StreamingContext context)
		{
			built = true;
		}
	}

	[Fact]
	public void AnUnreadableSaveIsKeptAsideAndNothingElseInItIsBuilt()
	{
		// The save is overwritten with a BinaryFormatter stream of NotAUser. Loading must leave
		// the flag false, copy the bytes unchanged to a .bak file and start a new user with the
		// initial hints.
		MemoryStream other = new MemoryStream();
		new BinaryFormatter().Serialize(other, new NotAUser());
		Directory.CreateDirectory(Path.GetDirectoryName(OwnFile));
		File.WriteAllBytes(OwnFile, other.ToArray());

		LUserDataAccess.Instance().Load(OwnFile);
		Load(Scenes.MAIN);
		Assert.False(NotAUser.built);
		Assert.Equal(other.ToArray(), File.ReadAllBytes(OwnFile + ".bak"));
		Assert.Equal(GlobalConfigurations.INITIAL_HINTS, Hints);
	}

	[Fact]
	public void ThePaidAppTakesOverTheFreeAppsUserOnlyWhenItHasNoDataOfItsOwn()
	{
		Load(Scenes.MAIN);
		LUserLogic.Instance().ReportLevelWinned(LevelsDataAccess.Levels[0]);
		Set(GlobalConfiguration.ConfigurationType.HINTS_LEFT, 5);
		Assert.True(File.Exists(LUserDataAccess.PATH_EXTERNAL_FREE_APP));

		// With its own file deleted, the free app does not migrate, and the paid app does not
		// migrate while it has a saved file.
		File.Delete(OwnFile);
		Assert.False(LUserDataAccess.Instance().MigrateFreeToPaid());
		GlobalConfigurations.appType = AppType.PAID;
		LUserDataAccess.Instance().Save(OwnFile);
		Assert.False(LUserDataAccess.Instance().MigrateFreeToPaid());

		// Once the paid app's file is gone and the engine is reset, loading the main scene takes
		// over the free app's user, with its one win and its 5 hints added to the initial hints,
		// and then saves the paid app's own file.
		File.Delete(OwnFile);
		Engine.Reset();
		LUserDataAccess.Instance().Load(OwnFile);
		Load(Scenes.MAIN);
		Assert.Equal(5 + GlobalConfigurations.INITIAL_HINTS, Hints);
		Assert.Equal(1, LUserLogic.GetProgressTotal());
		Assert.True(File.Exists(OwnFile));
	}
}
