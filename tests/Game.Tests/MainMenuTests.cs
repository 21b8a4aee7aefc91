/*
 * Covers the main menu: settings that persist across a new Launch, the social-share reward popup
 * and its rules, outbound links, offline behaviour and the back key. ToMenu steps through startup
 * with session.Frames and then asserts the menu scene. Rewards depend on the levels-loaded count
 * saved in preferences before the menu opens.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	void ToMenu ()
	{
		Launch ();
		// Ten frames are enough for startup to pass through to the main menu scene.
		session.Frames (10);
		Assert.Equal (SceneManager.mainMenu, Application.loadedLevelName);
	}

	[Fact]
	public void SettingsAreSavedAppliedAndKeptAfterARestart ()
	{
		ToMenu ();
		Run ("press MainMenu/Buttons/Settings", "frames 2");
		Assert.Equal (SceneManager.settings, Application.loadedLevelName);
		// One press of the quality field moves it to level 1, which the reopened settings show as
		// "medium".
		Run ("send Settings/Sound/Slider set_value 0", "press Settings/Quality/Field", "press Settings/Exit", "frames 2");
		Assert.Equal (SceneManager.mainMenu, Application.loadedLevelName);
		Assert.Equal (0f, PrefsKeysMain.getSoundVolume ());
		Assert.Equal (1, PrefsKeysMain.getQuality ());
		Assert.True (SoundManager.IsSFXMuted ());
		Assert.Equal (1, QualitySettings.GetQualityLevel ());

		// A second ToMenu relaunches the game, so the slider and label read below come from saved
		// preferences.
		ToMenu ();
		Run ("press MainMenu/Buttons/Settings", "frames 2");
		Assert.Equal (0f, GameObject.Find ("Settings/Sound/Slider").GetComponent<UISlider> ().value);
		Assert.Equal ("medium", GameObject.Find ("Settings/Quality/Field/Label").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void APendingShareRewardIsPostedAndGranted ()
	{
		// One loaded level is enough to make the first share reward pending when the menu opens.
		PrefsKeysMain.addLevelsLoaded (1);
		ToMenu ();
		Assert.NotNull (GameObject.Find ("MainMenu/RewardPopup"));
		Run ("press MainMenu/RewardPopup/Share", "frames 5");
		Assert.Contains ("SPFacebook posted a link", Log);
		// Sharing grants the 3-gem reward, counts one rewarded share, and shows the 3 in the
		// social popup.
		Assert.Equal (3, PlayerPrefs.GetInt ("GEMS"));
		Assert.Equal (1, PrefsKeysMain.getRewardedFBShares (0));
		Assert.Equal ("3", GameObject.Find ("MainMenu/SocialPopup/Popup/RewardValue").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void WithoutARewardFacebookOpensThePageAndTheOtherLinksOpen ()
	{
		ToMenu ();
		Assert.Null (GameObject.Find ("MainMenu/RewardPopup"));
		// With no reward pending, the Facebook action opens the page URL instead of posting.
		Run ("send MainMenu shareFacebook", "send MainMenu shareTwitter", "send MainMenu buyFullTouch");
		Assert.Contains ("Application.OpenURL: " + GlobalURLs.FACEBOOK_PAGE, Log);
		Assert.Contains ("Application.OpenURL: " + GlobalURLs.TWITTER_PAGE, Log);
		Assert.Contains ("Application.OpenURL: " + GlobalURLs.OTHER_GAMES_LINK_GP, Log);
		Assert.DoesNotContain ("SPFacebook posted", Log);
	}

	[Fact]
	public void OfflineNoRewardIsOffered ()
	{
		PrefsKeysMain.addLevelsLoaded (1);
		Application.internetReachability = NetworkReachability.NotReachable;
		try {
			ToMenu ();
		} finally {
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Assert.Null (GameObject.Find ("MainMenu/RewardPopup"));
	}

	[Fact]
	public void TheBackKeyEndsTheProgram ()
	{
		ToMenu ();
		Run ("key Escape");
		Assert.True (session.Ended);
	}

	[Fact]
	public void ShareRewardRules ()
	{
		Launch ();
		// Before any level is loaded there is no reward.
		Assert.Null (SocialRewardController.getReward ());

		PrefsKeysMain.addLevelsLoaded (1);
		SocialRewardController.socialRewardData first = SocialRewardController.getReward ();
		Assert.False (first.RewardInGold);
		Assert.Equal (3, first.RewardValue);
		// Granting returns the same object getReward returned and adds its 3 gems.
		Assert.Same (first, SocialRewardController.grantCurrentReward ());
		Assert.Equal (3, PrefsKeysMain.getGems ());
		Assert.Equal (1, PrefsKeysMain.getRewardedFBShares (0));

		// The second reward needs 30 levels loaded; below that nothing is offered or granted.
		Assert.Null (SocialRewardController.getReward ());
		Assert.Null (SocialRewardController.grantCurrentReward ());
		Assert.Equal (3, PrefsKeysMain.getGems ());
	}
}
