/*
 * Drives the level-selection screen end to end: each test launches a fresh game, taps through the
 * menu and customization to the choose-level scene, then presses level buttons and checks which
 * scene loads and what the saved level data holds. Locked levels open through gems, the shop or
 * earned requirements, and the ad tests check which ad shows on the way into a level depending on
 * elapsed time, the ads switch and whether a video is available.
 */
using System;
using UnityEngine;
using Xunit;

public class ChooseLevelTests : GameTest
{
	/// <summary>
	/// These three pair with the scenes House_0_0, House_1_0 and Garden_0_0 in the tests below, so
	/// prefs read through them belong to those levels.
	/// </summary>
	static readonly LevelParams warehouse = new LevelParams (PrefsKeys.LevelType.House, 0, 0);
	static readonly LevelParams crossroads = new LevelParams (PrefsKeys.LevelType.House, 1, 0);
	static readonly LevelParams farm = new LevelParams (PrefsKeys.LevelType.Garden, 0, 0);

	/// <summary>
	/// TapToPlay opens the customization scene first; its GUI/Play then leads on to choosing a
	/// level. Launch starts a new session each call, so calling this again mid-test rereads all
	/// saved data.
	/// </summary>
	void ToChooseLevel ()
	{
		Launch ();
		Run ("frames 10", "press MainMenu/Buttons/TapToPlay", "frames 3", "press GUI/Play", "frames 3");
		Assert.Equal (SceneManager.chooseLevel, Application.loadedLevelName);
	}

	/// <summary>From a level, back out through its pause menu and customization to choosing a level.</summary>
	void BackToChooseLevel ()
	{
		// Only valid while a level is loaded, since it presses that level's pause button.
		Run ("press GUI/Pause", "press GUI/Popups/Pause/GUI/MainMenu", "frames 3", "press GUI/Play", "frames 3");
		Assert.Equal (SceneManager.chooseLevel, Application.loadedLevelName);
	}

	[Fact]
	public void AnOpenLevelStartsThroughTheLoadingScene ()
	{
		ToChooseLevel ();
		// An unlocked level goes through the loading scene, not straight to the level; the Played
		// key is then 1 for that level.
		Run ("press ChooseLevel/Levels/House1/House_0_0");
		Assert.Equal (SceneManager.loading, Application.loadedLevelName);
		Run ("wait 2");
		Assert.Equal ("House_0_0", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("GameflowController"));
		Assert.Null (GameObject.Find ("Loading"));
		Assert.Equal (1, PrefsKeys.getLevelKeyInt (warehouse, PrefsKeys.LevelKey.Played, 0));
	}

	[Fact]
	public void ALockedLevelIsUnlockedWithGemsAndStaysUnlocked ()
	{
		// The garden level costs 10 gems, so 12 leaves 2 after buying it.
		PrefsKeysMain.setGems (12);
		ToChooseLevel ();
		Run ("press ChooseLevel/Levels/House1Garden/Garden_0_0", "frames 10");
		Assert.Equal (SceneManager.chooseLevel, Application.loadedLevelName);
		Assert.Equal ("10", GameObject.Find ("ChooseLevel/Unlock/GUI/Buy/Cost").GetComponent<UILabel> ().text);
		Run ("press ChooseLevel/Unlock/GUI/Buy", "frames 1");
		Assert.Equal (2, PrefsKeysMain.getGems ());
		Assert.Equal (1, PrefsKeys.getLevelKeyInt (farm, PrefsKeys.LevelKey.Unlocked, 0));
		Assert.Equal (SceneManager.loading, Application.loadedLevelName);
		Run ("wait 2");
		Assert.Equal ("Garden_0_0", Application.loadedLevelName);

		ToChooseLevel ();
		// On a later visit the button's sprite differs from the locked "level circle", and
		// pressing it loads the level at once with no unlock popup.
		Assert.NotEqual ("level circle", GameObject.Find ("ChooseLevel/Levels/House1Garden/Garden_0_0").GetComponent<UISprite> ().spriteName);
		Run ("press ChooseLevel/Levels/House1Garden/Garden_0_0", "wait 2");
		Assert.Equal ("Garden_0_0", Application.loadedLevelName);
	}

	[Fact]
	public void TooFewGemsOpenTheShopAndAPurchaseThereFinishesTheUnlock ()
	{
		ToChooseLevel ();
		// With no gems set, the 15-gem unlock for House_1_0 cannot be paid, so Buy opens the shop
		// instead.
		Run ("press ChooseLevel/Levels/House2Floor1/House_1_0", "frames 10", "press ChooseLevel/Unlock/GUI/Buy", "frames 10");
		Assert.NotNull (GameObject.Find ("InApps/GUI/Scroll View"));
		Assert.False (Levels.Instance.getLevelPrefs (crossroads).unlocked);
		Run ("press InApps/GUI/Scroll View/UIGrid/InApp_2", "frames 5");
		// Pressing a shop item alone does not unlock the level; only the payment reported by
		// PurchaseHelper.Complete does.
		Assert.False (Levels.Instance.getLevelPrefs (crossroads).unlocked);

		PurchaseHelper.Complete (InAppValues.InApp_2_Key);
		// Closing the shop after a paid purchase finishes the unlock and loads the level: gems end
		// as InApp_2_Gems minus the 15-gem cost.
		Run ("press InApps/GUI/Close", "wait 2");
		Assert.True (Levels.Instance.getLevelPrefs (crossroads).unlocked);
		Assert.Equal (InAppValues.InApp_2_Gems - 15, PrefsKeysMain.getGems ());
		Assert.Equal ("House_1_0", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelThatNeedsATimeChallengeOffersToGoThere ()
	{
		ToChooseLevel ();
		Run ("press ChooseLevel/Levels/House2Floor1/House_1_0", "frames 10", "press ChooseLevel/Unlock/GUI/UnlockRequirements", "frames 10");
		string text = GameObject.Find ("ChooseLevel/LevelRequired/Text").GetComponent<UILabel> ().text;
		// The required-level text must name the level needed first; Yes then loads House_0_0 with
		// the time challenge switched on.
		Assert.Contains ("仓库", text);
		Run ("press ChooseLevel/LevelRequired/Yes", "wait 2");
		Assert.Equal ("House_0_0", Application.loadedLevelName);
		Assert.True (PrefsKeys.getTimeChallengeActiv ());
	}

	[Fact]
	public void ClosingTheLevelInfoGivesTheShopAndBackButtonsBack ()
	{
		ToChooseLevel ();
		Run ("press ChooseLevel/Levels/House1Garden/Garden_0_0", "frames 10");
		// While the level info is open, the Back button's collider is off; sending closeLevelInfo
		// must switch Back and Shop back on.
		Assert.False (GameObject.Find ("ChooseLevel/Back").GetComponent<Collider> ().enabled);
		Run ("send ChooseLevel closeLevelInfo", "frames 10");
		Assert.True (GameObject.Find ("ChooseLevel/Back").GetComponent<Collider> ().enabled);
		Assert.True (GameObject.Find ("ChooseLevel/Shop").GetComponent<Collider> ().enabled);
	}

	[Fact]
	public void ALevelOpensOnceItsRequiredStarsAndTimeChallengeAreEarned ()
	{
		// One star on House_0_0 is not enough for House_1_0; it also needs a finished time
		// challenge there. The relaunch in ToChooseLevel makes Levels read the changed prefs.
		PrefsKeys.setLevelKeyInt (warehouse, PrefsKeys.LevelKey.Stars, 1);
		ToChooseLevel ();
		Assert.True (Levels.Instance.getLevelPrefs (warehouse).unlocked);
		Assert.False (Levels.Instance.getLevelPrefs (crossroads).unlocked);

		PrefsKeys.setLevelKeyInt (warehouse, PrefsKeys.LevelKey.TotalTimeChallengeFinished, 1);
		ToChooseLevel ();
		Assert.True (Levels.Instance.getLevelPrefs (crossroads).unlocked);
	}

	[Fact]
	public void AnAdIsShownOnTheWayOnlyWhenItsTimeHasComeAndAdsAreOn ()
	{
		ToChooseLevel ();
		Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2");
		// The first entry after launch shows no video, nor does the second after 25 more seconds;
		// only the third, after a further 25 seconds, does.
		Assert.DoesNotContain ("Unity Ads: video shown", Log);

		Run ("wait 25");
		BackToChooseLevel ();
		Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2");
		Assert.DoesNotContain ("Unity Ads: video shown", Log);
		Run ("wait 25");
		BackToChooseLevel ();
		Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2");
		Assert.Contains ("Unity Ads: video shown", Log);
		Assert.Equal ("House_0_0", Application.loadedLevelName);

		PrefsKeysMain.setAdsEnabled (false);
		Run ("wait 70");
		BackToChooseLevel ();
		// Split on the text yields one more piece than it has matches, so equal lengths before and
		// after mean no new video was shown once ads were turned off.
		int before = Log.Split ("video shown").Length;
		Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2");
		Assert.Equal (before, Log.Split ("video shown").Length);
		Assert.Equal ("House_0_0", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutAVideoToGiveAnAdMobInterstitialIsShown ()
	{
		// The variable makes Unity Ads report no fill; the finally clears it so later tests, which
		// run one at a time, see the default again.
		Environment.SetEnvironmentVariable ("GAME_UNITY_ADS", "nofill");
		try {
			ToChooseLevel ();
			Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2", "wait 50");
			BackToChooseLevel ();
			Run ("press ChooseLevel/Levels/House1/House_0_0", "wait 2");
			Assert.Contains ("GoogleMobileAd: interstitial shown", Log);
			Assert.DoesNotContain ("Unity Ads: video shown", Log);
			Assert.Equal ("House_0_0", Application.loadedLevelName);
			// Time scale must be back at 1 after the interstitial, or the level would stay frozen.
			Assert.Equal (1f, Time.timeScale);
		} finally {
			Environment.SetEnvironmentVariable ("GAME_UNITY_ADS", null);
		}
	}
}
