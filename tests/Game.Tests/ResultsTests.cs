/*
 * Checks level results: pickups and combos during play, the time-challenge results popup with
 * stars, record, gem reward, unlocks and leaderboard, plus the rating prompt. The warehouse
 * parameters name House 0 0, the level StartLevel loads, and are used to read and preset its saved
 * record and stars. PlayATimeChallenge always scores 50 points, so each test controls the outcome
 * through what it presets: the one-star threshold, an existing record, or the levels-loaded count.
 */
using UnityEngine;
using Xunit;

public class ResultsTests : GameTest
{
	static readonly LevelParams warehouse = new LevelParams (PrefsKeys.LevelType.House, 0, 0);

	/// <summary>Starts the game, then the level straight from the menu, signed in to Google Play.</summary>
	void StartLevel ()
	{
		Launch ();
		Run ("frames 10", "load House_0_0", "wait 5");
	}

	/// <summary>Into the time challenge's ring on the right, through its first popup and countdown,
	/// on into the shelf (50 points), then to the end of the challenge.</summary>
	void PlayATimeChallenge ()
	{
		// Sixteen frames turning right, then 45 frames forward, reach the challenge ring; the Info
		// popup must be confirmed before the countdown starts.
		Run ("axis HorizontalMain 1", "frames 16", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 45", "axis VerticalMain 0", "frames 10");
		Run ("press GUI/Popups/Info/Ok", "wait 5");
		Assert.True (GameState.Instance.timeChallenge);
		Run ("axis VerticalMain 1", "frames 15", "axis VerticalMain 0", "wait 3");
		Assert.Equal (50, PointController.Instance.Points);
		// The 125-second wait runs past the challenge time limit so it finishes on its own.
		Run ("wait 125");
		Assert.True (GameState.Instance.timeChallengeFinished);
	}

	/// <summary>
	/// Throws if the path is missing or has no UILabel.
	/// </summary>
	string Label (string path) { return GameObject.Find (path).GetComponent<UILabel> ().text; }

	[Fact]
	public void ThingsKnockedOverScoreAComboAndPickedUpGemsAndGoldAreSaved ()
	{
		StartLevel ();
		// The first pass moves right for 8 frames and then idles a frame; each of the three later
		// passes moves left for 16 frames and presses H, knocking things over for the combo.
		foreach (int frames in new[] { 8, 16, 16, 16 }) Run ("axis HorizontalMain " + (frames == 8 ? 1 : -1), "frames " + frames, "axis HorizontalMain 0", "frames 2", frames == 8 ? "frames 1" : "key H");
		Run ("frames 5");
		Assert.Contains ("+ 1100", Label ("GUI/Labels/Big"));
		Assert.True (PrefsKeysCombo.getComboFinished ("mess"));
		// Gold goes from the start's 900 to 950, and the pot is replaced by broken pieces.
		Assert.Equal (900 + 50, PrefsKeysMain.getGold ());
		Assert.Null (GameObject.Find ("Level/Pot"));
		Assert.NotNull (GameObject.Find ("Broken pieces(Clone)"));

		Run ("axis HorizontalMain 1", "frames 24", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 25", "axis VerticalMain 0", "frames 5");
		// Walking right and forward picks up two gems on top of the 10 present at the start.
		Assert.Equal (10 + 1 + 1, PrefsKeysMain.getGems ());
		Assert.Null (GameObject.Find ("Gem(Clone)"));
	}

	[Fact]
	public void ATimeChallengeEndsWithItsStarsRecordRewardsAndLeaderboardScore ()
	{
		StartLevel ();
		// Setting the one-star threshold to 50, exactly the challenge score, earns one star and no
		// second.
		Levels.Instance.getActiveLevelData ().pointsOneStar = 50;
		PlayATimeChallenge ();
		Run ("wait 5");
		Assert.Equal (1f, GameObject.Find ("GUI/Popups/Record/GUI/Stars/Star1/Sprite").GetComponent<UISprite> ().alpha);
		Assert.Equal (0f, GameObject.Find ("GUI/Popups/Record/GUI/Stars/Star2/Sprite").GetComponent<UISprite> ().alpha);
		Assert.Equal ("new record", Label ("GUI/Popups/Record/GUI/Background/Title"));
		Assert.Equal ("50", Label ("GUI/Popups/Record/GUI/Background/Points"));
		Assert.Equal ("+ 1", Label ("GUI/Popups/Record/GUI/Gems/Values/Value"));
		Assert.Equal (50, PrefsKeys.getLevelKeyInt (warehouse, PrefsKeys.LevelKey.Record, 0));
		Assert.Equal (1, PrefsKeys.getLevelKeyInt (warehouse, PrefsKeys.LevelKey.Stars, 0));
		// The single star pays 1 gem, giving 11, and unlocks House 1 0.
		Assert.Equal (10 + 1, PrefsKeysMain.getGems ());
		Assert.True (Levels.Instance.getLevelPrefs (new LevelParams (PrefsKeys.LevelType.House, 1, 0)).unlocked);
		Assert.Contains ("Google Play games: score 50 submitted to " + LeaderboardIDMaker.getLeaderboardIdForLevel (warehouse), Log);

		Run ("press GUI/Popups/Record/GUI/ShareWithFriends", "wait 3");
		Assert.True (System.IO.File.Exists (System.IO.Path.Combine (dataPath, ScreenShotController.screenshot_name)));
		Assert.Contains ("IOSSocialManager: shared \"" + GlobalURLs.getGameLinkWithPlatform () + "\" with a picture", Log);

		Run ("press GUI/Popups/Record/GUI/Close", "frames 10");
		Assert.False (GameState.Instance.pausedGame);
		// The route back to the main menu lets the leaderboard display log the submitted score of
		// 50.
		Run ("press GUI/Pause", "press GUI/Popups/Pause/GUI/MainMenu", "frames 3", "press GUI/Back", "frames 3", "send MainMenu/GCDisplayManager showLeaderboards");
		Assert.Contains (LeaderboardIDMaker.getLeaderboardIdForLevel (warehouse) + ": 50", Log);
	}

	[Fact]
	public void ResultsClosedWhileThePointsCountUpStopCounting ()
	{
		StartLevel ();
		Run ("axis HorizontalMain 1", "frames 16", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 45", "axis VerticalMain 0", "frames 10");
		Run ("press GUI/Popups/Info/Ok", "wait 5", "axis VerticalMain 1", "frames 15", "axis VerticalMain 0", "wait 100");
		while (!GameState.Instance.timeChallengeFinished) Run ("frames 1");
		Run ("wait 4");
		Assert.Equal ("new record", Label ("GUI/Popups/Record/GUI/Background/Title"));
		Assert.DoesNotContain ("finalizeAnimation", Log);
		Run ("press GUI/Popups/Record/GUI/Close", "wait 5");
		// Closing during the count must keep finalizeAnimation from ever being logged.
		Assert.DoesNotContain ("finalizeAnimation", Log);
	}

	[Fact]
	public void AScoreBelowTheRecordKeepsItAndStarsAlreadyEarnedPayNoGems ()
	{
		// A preset record of 120 and two stars sit above the challenge's 50 points and single
		// star.
		PrefsKeys.setLevelKeyInt (warehouse, PrefsKeys.LevelKey.Record, 120);
		PrefsKeys.setLevelKeyInt (warehouse, PrefsKeys.LevelKey.Stars, 2);
		StartLevel ();
		PlayATimeChallenge ();
		Run ("wait 5");
		Assert.Equal ("your score", Label ("GUI/Popups/Record/GUI/Background/Title"));
		Assert.Equal (120, PrefsKeys.getLevelKeyInt (warehouse, PrefsKeys.LevelKey.Record, 0));
		Assert.Equal (2, PrefsKeys.getLevelKeyInt (warehouse, PrefsKeys.LevelKey.Stars, 0));
		// No gems beyond the starting 10, and no score is submitted.
		Assert.Equal (10, PrefsKeysMain.getGems ());
		Assert.DoesNotContain ("submitted", Log);
	}

	[Fact]
	public void AfterEnoughLevelLoadsANewRecordAsksForARatingAndYesOpensTheStore ()
	{
		// Twelve loaded levels is the smallest count at which the rules test below finds the rater
		// asking.
		PrefsKeysMain.addLevelsLoaded (12);
		StartLevel ();
		PlayATimeChallenge ();
		Run ("wait 5", "press GUI/Popups/Record/GUI/Close", "wait 2");
		Assert.NotNull (GameObject.Find ("GUI/Popups/Info/Yes"));
		Run ("press GUI/Popups/Info/Yes", "wait 2");
		Assert.Contains ("Application.OpenURL: market://details?id=", Log);
		// Answering yes opens the store and counts one time asked.
		Assert.Equal (1, PrefsKeysMain.getRaterAskedCount (0));
	}

	[Fact]
	public void TheRaterAsksAfterEnoughLevelLoadsARecordAndAStarAtMostTwiceAndNeverAfterYes ()
	{
		Launch ();
		PrefsKeysMain.addLevelsLoaded (11);
		// Eleven loads is too few; the twelfth makes a new record with at least one star qualify.
		Assert.False (RaterController.shouldAskForRater (true, 1));
		PrefsKeysMain.addLevelsLoaded (1);
		Assert.True (RaterController.shouldAskForRater (true, 1));
		// Either no record or zero stars is enough to block the prompt.
		Assert.False (RaterController.shouldAskForRater (false, 3));
		Assert.False (RaterController.shouldAskForRater (true, 0));

		RaterController.saveRaterDisplayed ();
		// After the prompt has been shown it stays off until 60 more loads, at which point it is
		// allowed a second time.
		Assert.False (RaterController.shouldAskForRater (true, 1));
		PrefsKeysMain.addLevelsLoaded (60);
		Assert.True (RaterController.shouldAskForRater (true, 1));
		RaterController.saveRaterDisplayed ();
		PrefsKeysMain.addLevelsLoaded (60);
		// After two prompts, 60 more loads no longer bring it back.
		Assert.False (RaterController.shouldAskForRater (true, 1));

		Launch ();
		PrefsKeysMain.addLevelsLoaded (12);
		// A yes blocks later prompts even with a record and three stars, and opens the store URL.
		RaterController.raterYesClicked ();
		Assert.False (RaterController.shouldAskForRater (true, 3));
		Assert.Contains ("Application.OpenURL: market://details?id=", Log);
	}
}
