/*
 * Checks how launch handles the game's remote properties: a properties reply written into the data
 * folder before launch is saved and its in-house ad campaign names turned into URLs, a missing
 * reply still reaches the main menu through the failure path, and no network skips sign-in
 * altogether.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ConnectTests : GameTest
{
	/// <summary>
	/// GlobalURLs.OTHER_GAMES_LINK_GP is static and outlives a session, so tests reset it to this
	/// value before launching.
	/// </summary>
	const string defaultOtherGames = "https://apps.example/store/apps/developer?id=Studio";

	void WriteProperties (string json)
	{
		Directory.CreateDirectory (dataPath);
		// Launch reads this file as the properties reply; without it the failure path is taken.
		File.WriteAllText (Path.Combine (dataPath, "braincloud-properties.json"), json);
	}

	[Fact]
	public void SignedInThePropertiesAreSavedAndTheCampaignsHandedOn ()
	{
		WriteProperties ("{\"status\":200,\"data\":{" +
			"\"more_games_link_android\":{\"value\":\"https://apps.example/store/apps/developer?id=Other\"}," +
			"\"in_house_ads_base_url\":{\"value\":\"file:///ads/\"}," +
			"\"in_house_ads_active_names_android\":{\"value\":\"summer,winter.json\"}}}");
		Launch ();
		session.Frames (10);
		Assert.Equal (SceneManager.mainMenu, Application.loadedLevelName);
		Assert.Contains ("Authenticate successful!", Log);
		Assert.Equal (new[] { "file:///ads/summer.txt", "file:///ads/winter.json" }, BrainCloudStats.Instance.inHouseAdsUrls);
		Assert.Contains ("ihad--InHouseAdController--loadAdData", Log);

		// A new start without the backend reads the saved link back.
		GlobalURLs.OTHER_GAMES_LINK_GP = defaultOtherGames;
		File.Delete (Path.Combine (dataPath, "braincloud-properties.json"));
		Launch ();
		session.Frames (10);
		Assert.Equal ("https://apps.example/store/apps/developer?id=Other", GlobalURLs.OTHER_GAMES_LINK_GP);
	}

	[Fact]
	public void WithoutPropertiesTheMenuOpensThroughTheFailurePath ()
	{
		GlobalURLs.OTHER_GAMES_LINK_GP = defaultOtherGames;
		Launch ();
		session.Frames (10);
		Assert.Contains ("propertiess FAILURE", Log);
		Assert.Equal (SceneManager.mainMenu, Application.loadedLevelName);
		Assert.Equal (defaultOtherGames, GlobalURLs.OTHER_GAMES_LINK_GP);
	}

	[Fact]
	public void OfflineTheSignInIsSkipped ()
	{
		// Reachability is restored in finally before the asserts run, so a failing launch cannot
		// leave other tests offline.
		Application.internetReachability = NetworkReachability.NotReachable;
		try {
			Launch ();
			session.Frames (10);
		} finally {
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Assert.Contains ("NO INTERNET CONNECTION, SKIPPING BACKEND", Log);
		Assert.DoesNotContain ("Authenticate successful!", Log);
		Assert.Equal (SceneManager.mainMenu, Application.loadedLevelName);
	}
}
