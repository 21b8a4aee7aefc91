/*
 * Checks the game's own ad campaigns: each test writes campaign files and pictures into a folder
 * under the data path, then launches with a properties reply that names those campaigns and points
 * the ad base URL at that folder. The asserts read the display and click counts kept in
 * PrefsKeysInHouseAds, where the flag true is the interstitial and false the banner, and look for
 * the ad objects in the scene.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class InHouseAdTests : GameTest
{
	string Server { get { return Path.Combine (dataPath, "server"); } }

	/// <summary>A campaign file on the ad server, with its pictures (any bytes will do).</summary>
	void Campaign (string id, int priority, string interstitialScenes = "MainMenu", string bannerScenes = "CatCustomization", int fromLaunch = 0, int maxDisplays = 0, bool interstitialPictureOnServer = true)
	{
		Directory.CreateDirectory (Server);
		if (interstitialPictureOnServer) File.WriteAllBytes (Path.Combine (Server, id + "_full.png"), new byte[] { 1 });
		File.WriteAllBytes (Path.Combine (Server, id + "_banner.png"), new byte[] { 1 });
		Dictionary<string, object> c = new Dictionary<string, object> {
			{ "ID", id }, { "targetGameName", "Game " + id }, { "priority", priority },
			{ "allowMixingInterstitialWithLowerPriority", 0 }, { "allowMixingBannerWithLowerPriority", 0 },
			{ "texturesBaseUrl", "file://" + Server + "/" }, { "textureInterstitialNames", id + "_full.png" }, { "textureBannerNames", id + "_banner.png" },
			{ "scenesInterstitialAvailable", interstitialScenes }, { "scenesBannerAvailable", bannerScenes }, { "showFreeUsers", 1 }, { "showPaidUsers", 0 },
			{ "targetUrlIOS", "https://store.example/" + id }, { "targetUrlAndroid", "market://details?id=" + id },
			{ "timeFromAppLaunch", fromLaunch }, { "timeBetweenDisplays", 0 }, { "timeFromAppLaunchBanner", 0 }, { "timeBetweenDisplaysBanner", 60 },
			{ "saveTimeAsInterstitial", 0 }, { "timeFromInterstitial", 0 }, { "maxDisplayCountInterstitial", maxDisplays }, { "maxDisplayCountBanner", 0 },
			{ "maxClickedCountBanner", 1 }, { "conditions", new Dictionary<string, object> { { "timeGameplay", ">0" }, { "timeSinceLastInapp", ">0" } } }
		};
		// The ".txt" suffix matches the URL the launch builds from a bare campaign name.
		File.WriteAllText (Path.Combine (Server, id + ".txt"), LitJson.JsonMapper.ToJson (c));
	}

	void LaunchWith (params string[] campaigns)
	{
		Directory.CreateDirectory (dataPath);
		File.WriteAllText (Path.Combine (dataPath, "braincloud-properties.json"),
			"{\"status\":200,\"data\":{\"in_house_ads_base_url\":{\"value\":\"file://" + Server + "/\"},\"in_house_ads_active_names_android\":{\"value\":\"" + string.Join (",", campaigns) + "\"}}}");
		base.Launch ();
		Run ("frames 10");
	}

	const string Ads = "FeedbackGUI(Clone)/GUI/InHouseAds";

	[Fact]
	public void TheInterstitialShowsInTheMenuAndTheBannerInCustomizationAndEachClickCounts ()
	{
		Campaign ("summer", 1);
		LaunchWith ("summer");
		Run ("wait 2");
		Assert.NotNull (GameObject.Find (Ads + "/Interstitial/Picture").GetComponent<UITexture> ().mainTexture);
		Assert.Null (GameObject.Find (Ads + "/Banner/Panel"));
		Run ("press " + Ads + "/Interstitial/Picture", "frames 10");
		// A click on the interstitial opens targetUrlAndroid, closes the ad and counts one
		// interstitial click.
		Assert.Contains ("Application.OpenURL: market://details?id=summer", Log);
		Assert.Null (GameObject.Find (Ads + "/Interstitial"));
		Assert.Equal (1, PrefsKeysInHouseAds.getAdClickedCnt ("summer", true));

		Run ("press MainMenu/Buttons/TapToPlay", "wait 3");
		Assert.NotNull (GameObject.Find (Ads + "/Banner/Panel/Picture"));
		// Closing the banner counts it as displayed once but not as clicked.
		Run ("press " + Ads + "/Banner/Panel/Close", "frames 10");
		Assert.Null (GameObject.Find (Ads + "/Banner/Panel"));
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("summer", false));
		Assert.Equal (0, PrefsKeysInHouseAds.getAdClickedCnt ("summer", false));
	}

	[Fact]
	public void APaidPlayerSeesNoCampaign ()
	{
		Campaign ("summer", 1);
		// With ads off the player is a paid user, and showPaidUsers is 0, so no campaign shows or
		// counts a display.
		PrefsKeysMain.setAdsEnabled (false);
		LaunchWith ("summer");
		Run ("wait 2", "press MainMenu/Buttons/TapToPlay", "wait 3");
		Assert.Null (GameObject.Find (Ads + "/Banner/Panel"));
		Assert.Equal (0, PrefsKeysInHouseAds.getAdDisplayedCnt ("summer", true));
	}

	[Fact]
	public void TheHighestPriorityGoesFirstAndAnotherFollowsOnlyAfterItsCountIsReached ()
	{
		// The smaller priority value goes first: "high" (1) shows before "low" (5); once high
		// reaches its cap of one display, closing it lets low show.
		Campaign ("low", 5);
		Campaign ("high", 1, maxDisplays: 1);
		LaunchWith ("low", "high");
		Run ("wait 2");
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("high", true));
		Assert.Equal (0, PrefsKeysInHouseAds.getAdDisplayedCnt ("low", true));
		Run ("press " + Ads + "/Interstitial/Close", "wait 2");
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("high", true));
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("low", true));
	}

	[Fact]
	public void NothingShowsBeforeItsTimeFromLaunchNorInAScreenNotListed ()
	{
		// The "late" campaign waits 30 seconds from launch: nothing at 10 seconds, shown by 35.
		// "settings" lists only the Settings scene, so it shows no interstitial in the menu and
		// its banner counts once Settings is opened.
		Campaign ("late", 1, interstitialScenes: "MainMenu", fromLaunch: 30);
		Campaign ("settings", 2, interstitialScenes: "Settings", bannerScenes: "Settings");
		LaunchWith ("late", "settings");
		Run ("wait 10");
		Assert.Null (GameObject.Find (Ads + "/Interstitial"));
		Run ("wait 25");
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("late", true));
		Assert.Equal (0, PrefsKeysInHouseAds.getAdDisplayedCnt ("settings", true));
		Run ("press " + Ads + "/Interstitial/Close", "press MainMenu/Buttons/Settings", "wait 3");
		Assert.Equal (1, PrefsKeysInHouseAds.getAdDisplayedCnt ("settings", false));
	}

	[Fact]
	public void APictureThatCannotBeFetchedLeavesItsKindOut ()
	{
		// Only the banner picture exists on the server, so the interstitial fails with
		// LoadGraphicFailed and is left out while the banner still shows in the menu, even with
		// both scene lists empty.
		Campaign ("half", 1, interstitialScenes: "", bannerScenes: "", interstitialPictureOnServer: false);
		LaunchWith ("half");
		Run ("wait 2");
		Assert.Contains ("LoadGraphicFailed", Log);
		Assert.Null (GameObject.Find (Ads + "/Interstitial"));
		Assert.NotNull (GameObject.Find (Ads + "/Banner/Panel/Picture"));
	}
}
