/*
 * Checks startup: the one-frame chain of splash scenes, what a first launch saves and reports, the
 * one-time migration report for saved data without this build's version, and the choice of
 * language. Tests call Launch more than once and rely on preferences carrying over between
 * launches.
 */
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	/// <summary>
	/// The crossroads parameters name House 1 0, whose play counts the migration test presets.
	/// </summary>
	static readonly LevelParams crossroads = new LevelParams (PrefsKeys.LevelType.House, 1, 0);

	[Fact]
	public void TheSplashScenesFollowOneAnotherToConnect ()
	{
		Launch ();
		Assert.Equal (SceneManager.preSplashScreen, Application.loadedLevelName);
		session.Frames (1);
		Assert.Equal (SceneManager.splashScreen, Application.loadedLevelName);
		session.Frames (1);
		Assert.Equal (SceneManager.secondSplashScreen, Application.loadedLevelName);
		// The game services object already exists by the second splash scene.
		Assert.NotNull (GameObject.Find ("GPGameServices"));
		session.Frames (1);
		Assert.Equal (SceneManager.backendConnector, Application.loadedLevelName);
	}

	[Fact]
	public void AFirstLaunchSwitchesReportingOnAndSavesTheFirstVersion ()
	{
		Launch ();
		session.Frames (5);
		Assert.Equal (PrefsKeysMain.VERSION, PrefsKeysMain.getFirstVersion ());
		Assert.True (PrefsKeysAnalytics.GetGameflowReportingEnabled ());
		// Scene reporting reads as off with the true argument, while gameflow reporting reads as
		// on both with and without it.
		Assert.True (PrefsKeysAnalytics.GetGameflowReportingEnabled (true));
		Assert.False (PrefsKeysAnalytics.GetSceneReportingEnabled (true));
		Assert.Contains ("GoogleAnalytics event: behaviour / gameflow / GameflowReportingEnabled / 1", Log);
		Assert.Contains ("UnityAnalytics event: reportingEnabled", Log);
	}

	[Fact]
	public void APlayerFromBeforeVersion1120HasTheirPlaysReportedOnce ()
	{
		Launch ();
		session.Frames (5);
		// Saved data as an older build leaves it: no version of this build, a level played.
		PlayerPrefs.DeleteKey ("currentVersion");
		PrefsKeysMain.setFirstLaunch (false);
		// Three plays and two finished time challenges are preset for House 1 0.
		PrefsKeys.setLevelKeyInt (crossroads, PrefsKeys.LevelKey.TimesPlayed, 3);
		PrefsKeys.setLevelKeyInt (crossroads, PrefsKeys.LevelKey.TotalTimeChallengeFinished, 2);

		Launch ();
		session.Frames (5);
		// The relaunch reports the three launches, but not the finished challenges, and saves 1120
		// as the current version.
		Assert.Contains ("GoogleAnalytics event: gameflow / House_1_0 / _launchedTotal / 3", Log);
		Assert.DoesNotContain ("_TCFinishedTotal", Log);
		Assert.Equal (1120, PrefsKeysMain.getCurrentVersion ());

		// Counting the pieces that Split makes gives the number of matches; an unchanged count
		// after a further launch shows the report is not repeated.
		int reports = Log.Split ("_launchedTotal / 3").Length;
		Launch ();
		session.Frames (5);
		Assert.Equal (reports, Log.Split ("_launchedTotal / 3").Length);
	}

	[Fact]
	public void TheSystemLanguageIsUsedWhenTheTableKnowsIt ()
	{
		Application.systemLanguage = SystemLanguage.German;
		Launch ();
		session.Frames (5);
		Assert.Equal ("German", Localization.language);

		Application.systemLanguage = SystemLanguage.Italian;
		// Deleting the saved Language key makes the next launch choose again from the system
		// language; Italian is not in the table, so English is used.
		PlayerPrefs.DeleteKey ("Language");
		Launch ();
		session.Frames (5);
		Assert.Equal ("English", Localization.language);
	}
}
