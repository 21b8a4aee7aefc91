/*
 * Sends gameplay, social, purchase, download, backend and ad events to Google Analytics through
 * one event-hit method. For some events it also calls a UnityAnalyticsController instance, passing
 * play time and version numbers read from PrefsKeysMain. Most reporters follow one pattern. They
 * bump a stored counter through PrefsKeysAnalytics.addEventsReported, send a "First" event when
 * the returned number equals the amount just added, and send a "Total" event on every call. Many
 * reporters first check a reporting flag kept in PrefsKeysAnalytics, and the enable methods write
 * those flags, so a gated reporter sends nothing while its flag is off. All members are static,
 * and the constants supply the category, action and label strings and the counter-key parts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//This controller communicates with the Google Analytics and is used for report advanced information from the game.
//
public class AnalyticsController
{
	/// <summary>
	/// Category, action and label strings for score hits. reportScore picks the
	/// highScore/timeChallengeRecord pair for records and the score category with the character
	/// label otherwise.
	/// </summary>
	private const string score_tag = "score";
	private const string highscore_tag = "highScore";
	private const string score_tag_action = "timeChallengeScore";
	private const string record_tag_action = "timeChallengeRecord";

	/// <summary>
	/// One category per star count from 1 to 3, chosen by reportStarsAchieved. The
	/// reporting-enabled string serves as category, action and label at once when stars reporting
	/// is switched on.
	/// </summary>
	private const string starsAchieved1 = "1StarAchievedFirstTime";
	private const string starsAchieved2 = "2StarsAchievedFirstTime";
	private const string starsAchieved3 = "3StarsAchievedFirstTime";
	private const string starsReportingEnabled = "starsReportingEnabled";

	/// <summary>
	/// The two suffixes are appended to a scene name to form the labels of the first-time and
	/// running-total scene hits.
	/// </summary>
	private const string behaviour_tag = "behaviour";
	private const string sceneLaunched = "sceneLaunched";
	private const string launchedFirst = "_launchedFirst";
	private const string launchedTotal = "_launchedTotal";
	private const string sceneReportingEnabled = "sceneReportingEnabled";

	/// <summary>
	/// These suffixes are appended to a level name. The Total variants also form part of the stored
	/// counter key, so renaming them changes which stored counter is read for every level.
	/// </summary>
	private const string gameflow = "gameflow";
	private const string gameflowReportingEnabled = "GameflowReportingEnabled";
	private const string lvlLaunchedFirst = "_launchedFirst";
	private const string lvlLaunchedTotal = "_launchedTotal";
	private const string lvlTCStartedFirst = "_TCStartedFirst";
	private const string lvlTCStartedTotal = "_TCStartedTotal";
	private const string lvlTCFinishedFirst = "_TCFinishedFirst";
	private const string lvlTCFinishedTotal = "_TCFinishedTotal";

	private const string interaction_tag = "interactions";

	/// <summary>
	/// Each pair gives the action sent on the first occurrence and the action sent on every
	/// occurrence. The Total string, prefixed with "social", is also the stored counter key.
	/// </summary>
	private const string social_tag = "social";
	private const string socialReportingEnabled = "SocialReportingEnabled";
	private const string facebookClickedFirst = "facebook_ClickedFirst";
	private const string facebookClickedCnt = "facebook_ClickedTotal";
	private const string twitterClickedFirst = "twitter_ClickedFirst";
	private const string twitterkClickedCnt = "twitter_ClickedTotal";
	private const string everyplayButtonClickedFirst = "everyplay_ClickedFirst";
	private const string everyplayButtonClickedTotal = "everyplay_ClickedTotal";
	private const string facebookShareClickedFirst = "facebook_ShareClickedFirst";
	private const string facebookShareClickedTotal = "facebook_ShareClickedTotal";
	private const string facebookShareSuccessFirst = "facebook_ShareSuccessFirst";
	private const string facebookShareSuccessTotal = "facebook_ShareSuccessTotal";
	private const string facebookShareRewardedFirst = "facebook_ShareRewardedFirst";
	private const string facebookShareRewardedTotal = "facebook_ShareRewardedTotal";
	private const string twitterShareClickedFirst = "twitter_ShareClickedFirst";
	private const string twitterShareClickedTotal = "twitter_ShareClickedTotal";
	private const string everyplayReplayClickedFirst = "everyplay_ReplayFirst";
	private const string everyplayReplayClickedTotal = "everyplay_ReplayTotal";
	private const string moregamesClickedFirst = "moregames_ClickedFirst";
	private const string moregamesClickedCnt = "moregames_ClickedTotal";
	private const string buyFullClickedFirst = "buyfull_ClickedFirst";
	private const string buyFullClickedCnt = "buyfull_ClickedTotal";

	/// <summary>
	/// Enable-event names for leaderboards, first in-app and behaviour reporting. Each one is sent
	/// as category, action and label together.
	/// </summary>
	private const string leaderboardsReportingEnabled = "leaderboardsReportingEnabled";
	private const string firstInapsReportingEnabled = "firstInapsReportingEnabled";
	private const string behaviourReportingEnabled = "behaviourReportingEnabled";

	/// <summary>
	/// For leaderboard reports, the stored counter key is this category followed by the matching
	/// Total action.
	/// </summary>
	private const string LeaderboardsAndMore = "leaderboards";
	private const string leaderboardsClickedFirst = "leaderboards_ClickedFirst";
	private const string leaderboardsClickedCnt = "leaderboards_ClickedTotal";
	private const string leaderboardsAuthedFirst = "leaderboards_ClickedAuthedFirst";
	private const string leaderboardsAuthedCnt = "leaderboards_ClickedAuthedTotal";


	
	
	/// <summary>
	/// Label used for every first-time star hit sent to Google Analytics.
	/// </summary>
	private const string stars_tag = "firstTimeStars";
	
	/// <summary>
	/// Passed as the first argument of the social hit in reportFacebookTry.
	/// </summary>
	private const string facebook_link_post_tag = "facebook link post";
	private const string facebook_tag = "facebook";

	/// <summary>
	/// Category of the hit that reportBuy sends on every call. The public item-type strings are
	/// exposed for other classes.
	/// </summary>
	private const string buy_tag = "buyItem";
	public const string character_tag = "character";
	public const string hat_tag = "hat";
	public const string collar_tag = "collar";
	public const string shoes_tag = "shoes";
	public const string glasses_tag = "glasses";
	public const string level_tag = "level";

	/// <summary>
	/// reportScore drops scores above this value, but a score equal to it is still sent.
	/// </summary>
	public const int maxScoreValue = 2000000;
	
	
	/// <summary>
	/// Category for reportInapp hits. In those hits the scene is the action, the item name is the
	/// label and the integer price is the value.
	/// </summary>
	private const string in_app_tag = "inAppPurchase";

	/// <summary>
	/// The first in-app category plus suffixes. reportFirstInapp uses the suffixes as labels, and
	/// reportBuy appends them to an item name.
	/// </summary>
	private const string in_app_bought_tag = "inappBought";
	private const string first_inapp = "FirstInappv1000";
	private const string first_inapp_time_played = "timePlayed";
	private const string first_inapp_tc_finished = "tcFinished";
	private const string first_inapp_levels_launched = "levelsLaunched";
	private const string first_inapp_gems_owned = "gemsOwned";
	private const string first_inapp_gems_collected = "gemsCollected";
	private const string first_inapp_scene = "scene";

	/// <summary>
	/// Each bundle action is sent once plain and once with the current version appended, which
	/// gives a cross-version count and a per-version count.
	/// </summary>
	private const string bundle_tag = "bundleDownload";
	private const string bundle_started_first = "startedFirst";
	private const string bundle_started_total = "startedTotal";
	private const string bundle_completed_first = "completedFirst";
	private const string bundle_completed_total = "completedTotal";

	/// <summary>
	/// The _progress suffix marks hits whose value is download progress rather than time. The
	/// resume reports reuse it as well.
	/// </summary>
	private const string bundle_app_quit_first = "leftAppFirst";
	private const string bundle_app_quit_total = "leftAppTotal";
	private const string bundle_app_quit_total_progress = "_progress";

	private const string bundle_app_resume_first = "reopenedAppFirst";
	private const string bundle_app_resume_total = "reopenedAppTotal";

	/// <summary>
	/// BrainCloud actions are completed by appending the shared First or Total suffix below.
	/// </summary>
	private const string brainCloudTag = "BrainCloud";
	private const string brainCloud_try_authenticate = "BCTryAuthenticate";
	private const string brainCloud_success_authenticate = "BCSuccessAuthenticate";
	private const string brainCloud_error_authenticate = "BCErrorAuthenticate";
	private const string brainCloud_try_ReadProperties = "BCTryReadProperties";
	private const string brainCloud_success_ReadProperties = "BCSuccessReadProperties";
	private const string brainCloud_error_ReadProperties = "BCErrorReadProperties";
	/// <summary>
	/// The in-house ad reports share these suffixes with the BrainCloud ones, and they also send
	/// Total on its own as a catch-all label.
	/// </summary>
	private const string first = "First";
	private const string total = "Total";

	/// <summary>
	/// Categories and label suffixes that reportBuy uses for a purchase made after an in-app
	/// purchase.
	/// </summary>
	private const string buy_after_inapp_tag = "FirstBuyAfterInapp";
	private const string buy_after_first_inapp_tag = "FirstBuyAfterFirstInapp";
	private const string total_inaps_values = "totalSpent";
	private const string last_inap_value = "lastInappValue";


	/// <summary>
	/// Category for ad-data and graphic load attempts, successes and failures.
	/// </summary>
	private const string in_house_ads_connection_tag = "InHouseAdConnection";
	
	/// <summary>
	/// Categories and actions for ad events. Which action is sent depends on the clicked and
	/// isInterstitial flags.
	/// </summary>
	private const string in_house_ads_banner_tag = "InHouseAdBanner";
	private const string in_house_ads_interstitial_tag = "InHouseAdInterstitial";
	private const string in_house_ads_banner_displayed = "BannerDisplayed";
	private const string in_house_ads_banner_clicked = "BannerClicked";
	private const string in_house_ads_interstitial_clicked = "InterstitialClicked";
	private const string in_house_ads_interstitial_displayed = "InterstitialDisplayed";
	private const string in_house_ads_ad_id = "AdID";
	private const string in_house_ads_game_name = "TargetGameName";

	/// <summary>
	/// Load-step names, completed by appending Attempted, Succeeded or Failed.
	/// </summary>
	private const string in_house_ads_load_ad_data = "LoadAdData";
	private const string failed = "Failed";
	private const string succeeded = "Succeeded";
	private const string attempted = "Attempted";

	private const string in_house_ads_load_graphic = "LoadGraphic";
	private const string in_house_ads_graphic_name = "GraphicName";

	//Rater

	private const string raterDisplayed = "RaterDisplayed";
	private const string raterYesClicked = "RaterYesClicked";

	/// <summary>
	/// Rater category and labels. reportRater sends one hit per label, and all four hits share the
	/// action RaterDisplayed or RaterYesClicked.
	/// </summary>
	private const string raterTag = "Rater";
	private const string sceneName = "SceneName";
	private const string levelsLoaded = "LevelsLoaded";
	private const string timePlayed = "TimePlayed";
	private const string displayCount = "DisplayCount";
	//a method that reports players score, level and character used to the Google Analytics.
	public static void reportScore(string level, int score_int, string characterName, bool isRecord)
	{
		//filter for weird scores reported as game bug/cheat.
		if (score_int > maxScoreValue)
		{
			return;
		}
		// Records go to highScore with the level as action and timeChallengeRecord as label. Other
		// scores go to score with the level as action and the character name as label. For
		// example, 2000001 already returned above, while 2000000 reaches this point.
		if (isRecord)
		{
			SendEventHitToGoogleAnalytics(highscore_tag, level, record_tag_action, score_int);
		}
		else
		{
			SendEventHitToGoogleAnalytics(score_tag, level, characterName, score_int);
		}
		
	}

	/// <summary>
	/// Sends only to the Unity controller, with no score cap and no Google hit. Total play time and
	/// current version are read from PrefsKeysMain, with 0f and 100 passed to those getters.
	/// </summary>
	public static void reportScoreAdvanced(string level, int score_int, string characterName, bool isRecord, int lastRecord, int TCFinishedThisLevel)
	{
		UnityAnalyticsController.Instance.reportScore(level, score_int, characterName, isRecord, lastRecord, TCFinishedThisLevel, PrefsKeysMain.getTotalTimePlayed(0f), PrefsKeysMain.getCurrentVersion(100));
		
	}

	public static void reportStarsAchieved(string level, int starsCount, int timeChallengesFinished)
	{
		// Counts outside 0 to 3 are ignored. A count of 0 passes this check but matches none of
		// the Google branches below, so it only reaches the Unity report.
		if (starsCount > 3 || starsCount < 0)
			return;
		// The false-argument flag gates the Google hits, and the true-argument flag below gates
		// the Unity report. The same split appears in reportLevelLaunched and reportTimeChallenge.
		if (PrefsKeysAnalytics.GetStarsReportingEnabled(false))
		{
			StaticHelpers.Log("AnalyticsController.reportStars: " + starsCount + " lvl : " + level);
			if (starsCount == 1)
			{
				SendEventHitToGoogleAnalytics(starsAchieved1, level, stars_tag, timeChallengesFinished);
			}
			else
				if (starsCount == 2)
			{
				SendEventHitToGoogleAnalytics(starsAchieved2, level, stars_tag, timeChallengesFinished);
			}
			else
				if (starsCount == 3)
			{
				SendEventHitToGoogleAnalytics(starsAchieved3, level, stars_tag, timeChallengesFinished);
			}
		}
		if (PrefsKeysAnalytics.GetStarsReportingEnabled(true))
		{
			StaticHelpers.Log("AnalyticsController.reportStarsUnity: " + starsCount + " lvl : " + level);
			// The selected character index is looked up in MainCharacters' list. When the list is
			// null or has no entry at that index, the label stays "unknown".
			string character = "unknown";

			int index = PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character, 0);
			if (MainCharacters.Instance.characters != null && MainCharacters.Instance.characters.Count > index)
			{
				character = MainCharacters.Instance.characters[index].displayName;
			}
			UnityAnalyticsController.Instance.reportStarsAchieved(level, starsCount, timeChallengesFinished, character, PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());
		}
		
		
	}

	/// <summary>
	/// The counter key is behaviour_tag plus sceneLaunched plus the scene name, written out as one
	/// literal. The First hit goes out when the counter returns 1, and the Total hit goes out on
	/// every call, both with value 1.
	/// </summary>
	public static void reportSceneLaunched(string sceneName)
	{
		//report scene only with reporting enabled.
		if (PrefsKeysAnalytics.GetSceneReportingEnabled(false))
		{
			StaticHelpers.Log("AnalyticsController.reportScene: " + sceneName);

			if (PrefsKeysAnalytics.addEventsReported("behavioursceneLaunched" + sceneName, 1) == 1)
			{
				StaticHelpers.Log("AnalyticsController.reportSceneFirst: " + sceneName);
				SendEventHitToGoogleAnalytics(behaviour_tag, sceneLaunched, sceneName + launchedFirst, 1);
			}
			SendEventHitToGoogleAnalytics(behaviour_tag, sceneLaunched, sceneName + launchedTotal, 1);
		}
	}

	/// <summary>
	/// Reports a level start to both backends, each with its own counter: the "unitygameflow"
	/// prefix for Unity and "gameflow" for Google. First-launch detection is therefore separate per
	/// backend. value counts several launches in one call; if the counter returns 3 for value 3,
	/// First goes with 1 and Total goes with 3.
	/// </summary>
	public static void reportLevelLaunched(string levelName, int value=1)
	{
		{
			Debug.Log("Report Level Launched");
			if (PrefsKeysAnalytics.GetGameflowReportingEnabled(true))
			{
				Debug.Log("Report Level Launched TRUE");
				// first is set only when the counter's return equals value, which the code treats
				// as the first launch for this key.
				bool first = false;
				if(PrefsKeysAnalytics.addEventsReported("unitygameflow" + levelName + lvlLaunchedTotal, value) == value)
				{
					first = true;
				}
				// The three booleans mark this as a launch rather than a time-challenge start or
				// finish. The Unity report also gets play time and both version numbers.
				UnityAnalyticsController.Instance.reportLevelGameflow(levelName, true, false, false, first, value, PrefsKeysMain.getTotalTimePlayed(0f), PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());
			}

			//report only with reporting enabled.
			if (PrefsKeysAnalytics.GetGameflowReportingEnabled(false))
			{
				StaticHelpers.Log("AnalyticsController.reportLevelLaunched: " + levelName + " val: " + value);
				if (PrefsKeysAnalytics.addEventsReported(gameflow + levelName + lvlLaunchedTotal, value) == value)
				{
					StaticHelpers.Log("AnalyticsController.reportLevelLaunchedFirst: " + levelName);
					SendEventHitToGoogleAnalytics(gameflow, levelName, lvlLaunchedFirst, 1);
				}
				SendEventHitToGoogleAnalytics(gameflow, levelName, lvlLaunchedTotal, value);


			}
			
		}
	}

	/// <summary>
	/// isFinished picks the Started or Finished suffix for the counter keys and the actions. The
	/// Unity report gets launched false, started = !isFinished and finished = isFinished.
	/// </summary>
	public static void reportTimeChallenge(string levelName, bool isFinished, int value=1)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetGameflowReportingEnabled(true))
		{
			bool first = false;
			if(PrefsKeysAnalytics.addEventsReported("unitygameflow" + levelName + (isFinished ? lvlTCFinishedTotal : lvlTCStartedTotal), value) == value)
			{
				first = true;
			}
			UnityAnalyticsController.Instance.reportLevelGameflow(levelName, false, !isFinished, isFinished, first, value, PrefsKeysMain.getTotalTimePlayed(0f), PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());
		}

		if (PrefsKeysAnalytics.GetGameflowReportingEnabled(false))
		{
			StaticHelpers.Log("AnalyticsController.reportTC: " + levelName + " finished: " + isFinished);
			// Each branch keeps its own Google counter, so the first start and the first finish of
			// a level are each reported once.
			if (isFinished)
			{
				if (PrefsKeysAnalytics.addEventsReported(gameflow + levelName + lvlTCFinishedTotal, value) == value)
				{
					StaticHelpers.Log("AnalyticsController.reportTCFirst: " + levelName +" finished: " + true);
					SendEventHitToGoogleAnalytics(gameflow, levelName, lvlTCFinishedFirst, 1);
				}
				SendEventHitToGoogleAnalytics(gameflow, levelName, lvlTCFinishedTotal, value);
			}
			else
			{
				if (PrefsKeysAnalytics.addEventsReported(gameflow + levelName + lvlTCStartedTotal, value) == value)
				{
					StaticHelpers.Log("AnalyticsController.reportTCFirst: " + levelName+ " finished: "+ false);
					SendEventHitToGoogleAnalytics(gameflow, levelName, lvlTCStartedFirst, 1);
				}
				SendEventHitToGoogleAnalytics(gameflow, levelName, lvlTCStartedTotal, value);
			}

		}
	}

	/// <summary>
	/// Social reporters share one shape. When the social flag is on, they add 1 to the counter
	/// "social" plus the Total action, send the First action on a return of 1, and always send
	/// Total, both labelled with the scene name.
	/// </summary>
	public static void reportTwitterShareClicked(string sceneName)
	{
		{
			//report only with reporting enabled.
			if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
			{

				if (PrefsKeysAnalytics.addEventsReported("social" + twitterShareClickedTotal, 1) == 1)
				{
					SendEventHitToGoogleAnalytics(social_tag, twitterShareClickedFirst, sceneName, 1);
				}
				SendEventHitToGoogleAnalytics(social_tag, twitterShareClickedTotal, sceneName, 1);
			}
		}
	}
	public static void reportTwitterClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			StaticHelpers.Log("AnalyticsController.twitterClicked: " + sceneName);
			// The constant is used as spelled here, so the counter key is "social" followed by
			// "twitter_ClickedTotal".
			if (PrefsKeysAnalytics.addEventsReported("social" + twitterkClickedCnt, 1) == 1)
			{
				StaticHelpers.Log("AnalyticsController.twitterClickedFirst: " + sceneName);
				SendEventHitToGoogleAnalytics(social_tag, twitterClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, twitterkClickedCnt, sceneName, 1);
		}
	}

	public static void reportFacebookClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			// Facebook clicks keep a counter separate from Facebook shares, so each has its own
			// first-time hit.
			if (PrefsKeysAnalytics.addEventsReported("social" + facebookClickedCnt, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, facebookClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, facebookClickedCnt, sceneName, 1);
		}
	}
	
	public static void reportMoregamesClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + moregamesClickedCnt, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, moregamesClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, moregamesClickedCnt, sceneName, 1);
		}
	}
	
	public static void reportBuyFullClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + buyFullClickedCnt, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, buyFullClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, buyFullClickedCnt, sceneName, 1);
		}
	}

	/// <summary>
	/// The clicked, success and rewarded share steps each keep their own counter, so each of them
	/// sends its own First hit.
	/// </summary>
	public static void reportFacebookShareClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + facebookShareClickedTotal, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, facebookShareClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, facebookShareClickedTotal, sceneName, 1);
		}
	}

	public static void reportFacebookShareSuccess(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + facebookShareSuccessTotal, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, facebookShareSuccessFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, facebookShareSuccessTotal, sceneName, 1);
		}
	}

	public static void reportFacebookShareRewarded(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + facebookShareRewardedTotal, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, facebookShareRewardedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, facebookShareRewardedTotal, sceneName, 1);
		}
	}

	

	/// <summary>
	/// Everyplay button clicks and Everyplay replay clicks use separate counters and separate
	/// action pairs.
	/// </summary>
	public static void reportEveryplayButtonClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + everyplayButtonClickedTotal, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, everyplayButtonClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, everyplayButtonClickedTotal, sceneName, 1);
		}
	}

	/// <summary>
	/// Leaderboard reports check the leaderboards flag instead of the social flag, and key their
	/// counter with the leaderboards category.
	/// </summary>
	public static void reportLeaderboardsButtonClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetLeaderboardsReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported(LeaderboardsAndMore + leaderboardsClickedCnt, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(LeaderboardsAndMore, leaderboardsClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(LeaderboardsAndMore, leaderboardsClickedCnt, sceneName, 1);
		}
	}
	/// <summary>
	/// Authenticated leaderboard clicks have their own counter, so the first authenticated click is
	/// reported even if plain clicks came earlier.
	/// </summary>
	public static void reportLeaderboardsButtonAuthed(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetLeaderboardsReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported(LeaderboardsAndMore + leaderboardsAuthedCnt, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(LeaderboardsAndMore, leaderboardsAuthedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(LeaderboardsAndMore, leaderboardsAuthedCnt, sceneName, 1);
		}
	}
	public static void reportEveryplayReplayClicked(string sceneName)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported("social" + everyplayReplayClickedTotal, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(social_tag, everyplayReplayClickedFirst, sceneName, 1);
			}
			SendEventHitToGoogleAnalytics(social_tag, everyplayReplayClickedTotal, sceneName, 1);
		}
	}

	/// <summary>
	/// The counter key combines the tag, the level and the interaction ID, so first-time detection
	/// is per interaction per level. The level becomes the action, and the ID plus a suffix becomes
	/// the label.
	/// </summary>
	public static void reportInteractionCompleted(string interactionID, string level)
	{
		//report only with reporting enabled.
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{
			if (PrefsKeysAnalytics.addEventsReported(interaction_tag + level + interactionID, 1) == 1)
			{
				SendEventHitToGoogleAnalytics(interaction_tag, level, interactionID + launchedFirst, 1);
			}
			SendEventHitToGoogleAnalytics(interaction_tag, level, interactionID + launchedTotal, 1);
		}
	}

	/// <summary>
	/// Sends a social hit rather than an event, with the user ID as both the second and third
	/// argument. No flag or counter is involved.
	/// </summary>
	public static void reportFacebookTry(string facebook_userid)
	{
		GoogleAnalytics.Client.SendSocialHit(facebook_link_post_tag, facebook_userid, facebook_userid);
	}

	public static void reportBuy(string category, string item_name)
	{
		// Sends the purchase to Unity together with in-app history (purchase-since-last-in-app
		// flag, last and total in-app value, count bought), play time and versions.
		UnityAnalyticsController.Instance.reportBuy(category, item_name, PrefsKeysMain.getPurchaseMadeSinceLastInapp(false), PrefsKeysMain.getLastInappValue(0f), 
		                                            PrefsKeysMain.getInapsBought(0), PrefsKeysMain.getInapsValue(0f), PrefsKeysMain.getTotalTimePlayed(0f),
		                                            PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());

		// This buyItem hit is sent on every call, whatever the in-app history.
		SendEventHitToGoogleAnalytics (buy_tag, category, item_name, 1);

		// The extra hits below are sent only when getPurchaseMadeSinceLastInapp returns false.
		if(! PrefsKeysMain.getPurchaseMadeSinceLastInapp(true))
		{
			string tag = buy_after_inapp_tag;
			// With exactly one in-app bought, the tag becomes FirstBuyAfterFirstInapp and the
			// spend hits are skipped. Otherwise both spend values are rounded to whole numbers
			// because event values are ints; for example 4.99 becomes 5.
			if (PrefsKeysMain.getInapsBought (0) == 1) {
				tag = buy_after_first_inapp_tag;
			} else {
				SendEventHitToGoogleAnalytics (tag, category, item_name + total_inaps_values, Mathf.RoundToInt(PrefsKeysMain.getInapsValue(0f)));
				SendEventHitToGoogleAnalytics(tag, category, item_name + last_inap_value, Mathf.RoundToInt(PrefsKeysMain.getLastInappValue(0f)));
			}
			

			// These three hits go under whichever tag was chosen above. The item name, alone or
			// with a suffix, is the label, and the values are gems collected and rounded play
			// time.
			SendEventHitToGoogleAnalytics(tag, category, item_name, 1);
			SendEventHitToGoogleAnalytics(tag, category, item_name + first_inapp_gems_collected, PrefsKeysMain.getTotalGemsCollected());
			SendEventHitToGoogleAnalytics(tag, category, item_name + first_inapp_time_played, Mathf.RoundToInt (PrefsKeysMain.getTotalTimePlayed (0f)));

		}
	}

	public static void reportFirstInapp(string inapp_name)
	{
		if (PrefsKeysAnalytics.GetSocialReportingEnabled(false))
		{

			// Sends a snapshot of progress at the first in-app, one hit per metric: gems
			// collected, gems owned, levels loaded and time challenges finished. The in-app name
			// is the action.
			SendEventHitToGoogleAnalytics (first_inapp, inapp_name, first_inapp_gems_collected, PrefsKeysMain.getTotalGemsCollected());
			SendEventHitToGoogleAnalytics (first_inapp, inapp_name, first_inapp_gems_owned, PrefsKeysMain.getGems());
			SendEventHitToGoogleAnalytics (first_inapp, inapp_name, first_inapp_levels_launched, PrefsKeysMain.getLevelsLoaded());
			// Unlike the other hits, this one uses the scene suffix as the action and the loaded
			// level name as the label.
			SendEventHitToGoogleAnalytics (first_inapp, first_inapp_scene, Application.loadedLevelName, 1);
			SendEventHitToGoogleAnalytics (first_inapp, inapp_name, first_inapp_tc_finished, PrefsKeys.getTimeChallengesFinished());


			int timePlayed = 0;
			// Play time is floored to whole units, and only a positive result is sent; for example
			// 0.9 floors to 0 and produces no hit.
			timePlayed = Mathf.FloorToInt (PrefsKeysMain.getTotalTimePlayed (0f));
			if(timePlayed > 0)
				SendEventHitToGoogleAnalytics (first_inapp, inapp_name, first_inapp_time_played, timePlayed);

		}
	}

	public static void reportInapp(string item_name, int inapp_price, string sceneName, float price)
	{

		// Unity receives the float price and Application.loadedLevelName. The sceneName argument
		// and the integer inapp_price are used only in the Google hit.
		UnityAnalyticsController.Instance.reportInapp(Application.loadedLevelName, price, PrefsKeysMain.getInapsBought(0), PrefsKeysMain.getInapsValue(0f), PrefsKeysMain.getTotalTimePlayed(0f), PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());
		SendEventHitToGoogleAnalytics (in_app_tag, sceneName, item_name, inapp_price);

	}
	
	/// <summary>
	/// The flag is read before it is written, so the enable event depends on the previous stored
	/// state. The event goes out whenever the flag was off before the call, whatever enabled is.
	/// </summary>
	public static void enableSocialReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableSocial: " + enabled);
		bool alreadyEnabled =  PrefsKeysAnalytics.GetSocialReportingEnabled();
		
		PrefsKeysAnalytics.SetSocialReportingEnabled(enabled);

		if (!alreadyEnabled)
			SendEventHitToGoogleAnalytics(social_tag, socialReportingEnabled, socialReportingEnabled, 1);
	}

	public static void enableGameflowReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableGameflow: " + enabled);
		// Same read-then-write order as the social switch. The gameflow enable event is filed
		// under the behaviour category.
		bool alreadyEnabled =  PrefsKeysAnalytics.GetGameflowReportingEnabled();

		PrefsKeysAnalytics.SetGameflowReportingEnabled(enabled);

		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(behaviour_tag, gameflow, gameflowReportingEnabled, 1);
	}

	public static void enableSceneReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableScene: " + enabled);
		// The scene enable event uses sceneLaunched as its action, so it sits beside the
		// scene-launch hits in the behaviour category.
		bool alreadyEnabled =  PrefsKeysAnalytics.GetSceneReportingEnabled();
		
		PrefsKeysAnalytics.SetSceneReportingEnabled(enabled);
		
		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(behaviour_tag, sceneLaunched, sceneReportingEnabled, 1);
	}

	public static void enableStarsReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableStars: " + enabled);
		// As with the other switches, the event is sent only when the stored stars flag was off
		// before this call.
		bool alreadyEnabled =  PrefsKeysAnalytics.GetStarsReportingEnabled();
		
		PrefsKeysAnalytics.SetStarsReportingEnabled(enabled);
		
		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(starsReportingEnabled, starsReportingEnabled, starsReportingEnabled, 1);
	}

	public static void enableLeaderboardsReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableLeaderboards: " + enabled);
		bool alreadyEnabled =  PrefsKeysAnalytics.GetLeaderboardsReportingEnabled();
		
		PrefsKeysAnalytics.SetLeaderboardsReportingEnabled(enabled);
		
		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(leaderboardsReportingEnabled, leaderboardsReportingEnabled, leaderboardsReportingEnabled, 1);
	}

	public static void enableFirstInapsReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableFirstInapp: " + enabled);
		bool alreadyEnabled =  PrefsKeysAnalytics.GetFirstInapsReportingEnabled();
		
		PrefsKeysAnalytics.SetFirstInapsReportingEnabled(enabled);
		
		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(firstInapsReportingEnabled, firstInapsReportingEnabled, firstInapsReportingEnabled, 1);
	}

	public static void enableBehaviourReporting(bool enabled)
	{
		StaticHelpers.Log("AnalyticsController.enableBehaviour: " + enabled);
		bool alreadyEnabled =  PrefsKeysAnalytics.GetBehaviourReportingEnabled();
		
		PrefsKeysAnalytics.SetBehaviourReportingEnabled(enabled);
		
		if(!alreadyEnabled)
			SendEventHitToGoogleAnalytics(behaviourReportingEnabled, behaviourReportingEnabled, behaviourReportingEnabled, 1);
	}

	public static void enableReporting (bool gameflow, bool behaviour, bool scenes, bool stars, bool leaderboards, bool firstinaps) 
	{

		// All six true-argument flags are read before any write, so the single Unity call below
		// sees the state from before this call.
		bool behaviourAlreadyEnabled =  PrefsKeysAnalytics.GetBehaviourReportingEnabled(true);
		bool gameflowAlreadyEnabled =   PrefsKeysAnalytics.GetGameflowReportingEnabled(true);
		bool sceneAlreadyEnabled =      PrefsKeysAnalytics.GetSceneReportingEnabled(true);
		bool starsAlreadyEnabled =      PrefsKeysAnalytics.GetStarsReportingEnabled(true);
		bool leaderboardsAlreadyEnabled = PrefsKeysAnalytics.GetLeaderboardsReportingEnabled(true);
		bool firstInapsAlreadyEnabled = PrefsKeysAnalytics.GetFirstInapsReportingEnabled(true);

		// This method only switches flags on. A false argument, or a flag that is already on,
		// leaves the stored value untouched.
		if (gameflow && !gameflowAlreadyEnabled) {
			PrefsKeysAnalytics.SetGameflowReportingEnabled (true, true);
		}
		if (behaviour && !behaviourAlreadyEnabled) {
			PrefsKeysAnalytics.SetBehaviourReportingEnabled (true, true);
		} 
		if (scenes && !sceneAlreadyEnabled) {
			PrefsKeysAnalytics.SetSceneReportingEnabled (true, true);
		} 
		if (stars && !starsAlreadyEnabled) {
			PrefsKeysAnalytics.SetStarsReportingEnabled(true, true);
		}
		if (leaderboards && !leaderboardsAlreadyEnabled) {
			PrefsKeysAnalytics.SetLeaderboardsReportingEnabled(true, true);
		}
		if (firstinaps && !firstInapsAlreadyEnabled) {
			PrefsKeysAnalytics.SetFirstInapsReportingEnabled(true, true);
		}
		// For each flag, Unity gets true only when it was both requested and previously off. For
		// example, gameflow requested while already enabled is passed as false.
		UnityAnalyticsController.Instance.sendReportingEnabled(gameflow && !gameflowAlreadyEnabled, behaviour && !behaviourAlreadyEnabled, scenes && !sceneAlreadyEnabled, stars && !starsAlreadyEnabled, leaderboards && !leaderboardsAlreadyEnabled, firstinaps && !firstInapsAlreadyEnabled, PrefsKeysMain.getCurrentVersion(), PrefsKeysMain.getFirstVersion());
	}
	public static void reportBundleDownloadStarted () 
	{
		{
			// The current version is used as the label and is also appended to the action and to
			// the counter key for the per-version tier.
			string version = PrefsKeysMain.getCurrentVersion().ToString();
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_started_total, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_started_first, version, 1);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_started_total, version, 1);


			// The second counter includes the version, so a new version sends its own First hit
			// even after earlier versions did.
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_started_total + version, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_started_first + version, version, 1);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_started_total + version, version, 1);
		}
	}

	public static void reportBundleDownloadCompleted (float timeInSeconds, string sourceName) 
	{
		Debug.Log("Report Download Completed : " + sourceName + " in time : " + timeInSeconds);
		// Converts seconds to whole milliseconds by flooring; for example 1.2345 seconds becomes
		// 1234.
		int timeInMiliseconds = Mathf.FloorToInt(timeInSeconds * 1000f);
		{
			string version = PrefsKeysMain.getCurrentVersion().ToString();
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_completed_total, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_completed_first, version, timeInMiliseconds);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_completed_total, version, timeInMiliseconds);


			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_completed_total + version, 1) == 1) {
				// The per-version tier is labelled with the source name instead of the version, so
				// it shows where each completed download came from.
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_completed_first + version, sourceName, timeInMiliseconds);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_completed_total + version, sourceName, timeInMiliseconds);
		}
	}
	/// <summary>
	/// Each tier sends time and progress as separate hits, with _progress added to the action for
	/// the progress hit. The per-version tier also sends a hit labelled with url and value 1, and
	/// url defaults to "-".
	/// </summary>
	public static void reportBundleDownloadAppQuit (float timeInSeconds, int progress, string url = "-") 
	{
		int timeInMiliseconds = Mathf.FloorToInt(timeInSeconds * 1000f);
		{
			string version = PrefsKeysMain.getCurrentVersion().ToString();
			Debug.Log("Report Download Aborted : " + url + " in time : " + timeInSeconds + "progress: "+ progress);
		
				
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_app_quit_total, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_first, version, timeInMiliseconds);
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_first + bundle_app_quit_total_progress, version, progress);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_total, version, timeInMiliseconds);
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_total + bundle_app_quit_total_progress, version, progress);
						
			// The per-version counter lets the first abort under a new version send its First hits
			// again.
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_app_quit_total + version, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_first + version, version, timeInMiliseconds);
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_first + version, url, 1);

				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_first + bundle_app_quit_total_progress + version, version, progress);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_total + version, version, timeInMiliseconds);
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_total + version, url, 1);
			
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_quit_total + bundle_app_quit_total_progress + version, version, progress);
		}
	}
	/// <summary>
	/// Follows the same two-tier shape as the abort report, with reopened actions and without the
	/// url hits.
	/// </summary>
	public static void reportBundleDownloadAppResume (float timeInSeconds, int progress) 
	{
		int timeInMiliseconds = Mathf.FloorToInt(timeInSeconds * 1000f);
		{
			string version = PrefsKeysMain.getCurrentVersion().ToString();
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_app_resume_total, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_first, version, timeInMiliseconds);

				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_first + bundle_app_quit_total_progress, version, progress);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_total, version, timeInMiliseconds);
			
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_total + bundle_app_quit_total_progress, version, progress);
			
			// The version is added to both the counter key and the actions, giving first-time and
			// total resume counts per version.
			if (PrefsKeysAnalytics.addEventsReported("bundleDownload" + bundle_app_resume_total + version, 1) == 1) {
				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_first + version, version, timeInMiliseconds);

				SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_first + bundle_app_quit_total_progress + version, version, progress);
			}
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_total + version, version, timeInMiliseconds);
			
			SendEventHitToGoogleAnalytics(bundle_tag, bundle_app_resume_total + bundle_app_quit_total_progress + version, version, progress);
		}
	}
	public static void reportBrainCloudAuthenticateTry () 
	{
		{
			// Each BrainCloud reporter keeps its own counter, named BrainCloud plus the action
			// plus Total. It sends the action plus First once and the action plus Total on every
			// call, both labelled with the current version.
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_try_authenticate + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_try_authenticate + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_try_authenticate + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}
	public static void reportBrainCloudAuthenticateSuccess () 
	{
		{
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_success_authenticate + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_success_authenticate + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_success_authenticate + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}
	public static void reportBrainCloudAuthenticateError (int status) 
	{
		{
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_error_authenticate + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_error_authenticate + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_error_authenticate + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);

			// The status code is appended to the action, so each code gets its own action; for
			// example 403 gives BCErrorAuthenticate403. These hits have no first-time tracking.
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_error_authenticate + status, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}
	public static void reportBrainCloudReadPropertiesTry () 
	{
		{
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_try_ReadProperties + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_try_ReadProperties + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_try_ReadProperties + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}
	public static void reportBrainCloudReadPropertiesSuccess () 
	{
		{
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_success_ReadProperties + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_success_ReadProperties + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_success_ReadProperties + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}
	public static void reportBrainCloudReadPropertiesError () 
	{
		{
			if (PrefsKeysAnalytics.addEventsReported(brainCloudTag + brainCloud_error_ReadProperties + total, 1) == 1) {
				SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_error_ReadProperties + first, PrefsKeysMain.getCurrentVersion().ToString(), 1);
			}
			SendEventHitToGoogleAnalytics(brainCloudTag, brainCloud_error_ReadProperties + total, PrefsKeysMain.getCurrentVersion().ToString(), 1);
		}
	}

	public static void reportInHouseAdBanner (string adID, string gameName, bool clicked, bool isInterstitial, string texNameBanner = "unknown", string texNameInterstitial = "unknown", string eventName = "NONE") 
	{
		// The event name is picked from isInterstitial and clicked, which gives four possible
		// actions.
		string inEventName = string.Empty;
		if (isInterstitial) {
			inEventName += (clicked ? in_house_ads_interstitial_clicked : in_house_ads_interstitial_displayed);
		} else {
			inEventName += (clicked ? in_house_ads_banner_clicked : in_house_ads_banner_displayed);
		}
		
		// A null, "NONE" or empty event name falls back to the loaded scene name, which is also
		// used when the default is left in place.
		if (eventName == null || eventName == "NONE" || eventName == string.Empty) {
			eventName = Application.loadedLevelName;
		}
		string graphicName = (isInterstitial ? texNameInterstitial : texNameBanner);

		// The counter key always uses the banner category and includes the event name, so each of
		// the four event kinds has its own first-time flag here, even for interstitials.
		if (PrefsKeysAnalytics.addEventsReported(in_house_ads_banner_tag + inEventName + total, 1) == 1) {
			SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + first, eventName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + first, graphicName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + first, gameName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + first, adID, 1);
			// Each event fans out into five hits, one per label. The literal Total label counts
			// every event whatever its scene, graphic, game or ad ID.
			SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + first, total, 1);
		}

		SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + total, eventName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + total, graphicName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + total, gameName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + total, adID, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_banner_tag, inEventName + total, total, 1);
	}

	public static void reportInHouseAdInterstitial (string adID, string gameName, bool clicked, string texNameInterstitial = "unknown", string eventName = "NONE") 
	{
		// Only the interstitial actions are possible here, and both the counter and the hits use
		// the interstitial category.
		string inEventName = (clicked ? in_house_ads_interstitial_clicked : in_house_ads_interstitial_displayed);
		
		if (eventName == null || eventName == "NONE" || eventName == string.Empty) {
			eventName = Application.loadedLevelName;
		}
		string graphicName = texNameInterstitial;
		
		// This counter is separate from the one reportInHouseAdBanner keeps for interstitial
		// events, so the same event kind can send a First hit through each method.
		if (PrefsKeysAnalytics.addEventsReported(in_house_ads_interstitial_tag + inEventName + total, 1) == 1) {
			SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + first, eventName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + first, graphicName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + first, gameName, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + first, adID, 1);
			SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + first, total, 1);
		}
		
		SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + total, eventName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + total, graphicName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + total, gameName, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + total, adID, 1);
		SendEventHitToGoogleAnalytics(in_house_ads_interstitial_tag, inEventName + total, total, 1);
	}

	public static void reportInHouseAdLoadAdDataAttempt (string adID) 
	{
		// Connection reports keep no counter and send one hit each, with the ad ID as label and
		// value 1.
		SendEventHitToGoogleAnalytics(in_house_ads_connection_tag, in_house_ads_load_ad_data + attempted, adID, 1);
	}
	
	public static void reportInHouseAdLoadAdDataSuccess (string adID) 
	{
		SendEventHitToGoogleAnalytics(in_house_ads_connection_tag, in_house_ads_load_ad_data + succeeded, adID, 1);
	}
	
	public static void reportInHouseAdLoadAdDataFailure (string adID)
	{
		SendEventHitToGoogleAnalytics(in_house_ads_connection_tag, in_house_ads_load_ad_data + failed, adID, 1);
	}
	
	public static void reportInHouseAdLoadGraphicsAttempt (string adID, string graphicName) 
	{
		// The label joins the graphic name and ad ID as graphicName_id_adID, so loads of the same
		// graphic for different ads stay apart.
		SendEventHitToGoogleAnalytics(in_house_ads_connection_tag, in_house_ads_load_graphic + attempted, graphicName + "_id_" + adID, 1);
	}
	
	public static void reportInHouseAdLoadGraphicsSuccess (string adID, string graphicName) 
	{
		SendEventHitToGoogleAnalytics(in_house_ads_connection_tag, in_house_ads_load_graphic + succeeded, graphicName + "_id_" + adID, 1);
	}
	
	public static void reportInHouseAdLoadGraphicsFailure (string adID, string graphicName) 
	{
		SendEventHitToGoogleAnalytics (in_house_ads_connection_tag, in_house_ads_load_graphic + failed, graphicName + "_id_" + adID, 1);
	}

	public static void reportRater(bool clicked, int displayCount) 
	{
		// All four hits share the action chosen by clicked. The labels are the display count as
		// text, the loaded scene, and two fixed labels whose values are levels loaded and floored
		// play time.
		SendEventHitToGoogleAnalytics (raterTag, (clicked ? raterYesClicked : raterDisplayed), displayCount.ToString (), 1);
		SendEventHitToGoogleAnalytics (raterTag, (clicked ? raterYesClicked : raterDisplayed), Application.loadedLevelName, 1);
		SendEventHitToGoogleAnalytics (raterTag, (clicked ? raterYesClicked : raterDisplayed), levelsLoaded, PrefsKeysMain.getLevelsLoaded());
		SendEventHitToGoogleAnalytics (raterTag, (clicked ? raterYesClicked : raterDisplayed), timePlayed, Mathf.FloorToInt (PrefsKeysMain.getTotalTimePlayed(0f)));
	}

	//global switch for sending events into the google analytics:
	public static void SendEventHitToGoogleAnalytics(string category, string action, string label = "", int val = -1)
	{
		// Every Google event in this class passes through here. val defaults to -1 when a caller
		// omits it.
		GoogleAnalytics.Client.SendEventHit(category, action, label, val);
	}

	//global switch for sending events into the unity analytics:
	public static void SendUnityAnalyticsEvent(string customEventName, IDictionary<string, object> eventData)
	{
		// Wraps the call below and discards the AnalyticsResult it returns.
		SendUnityAnalyticsCustomEvent(customEventName, eventData);
	}
	
	//global switch for sending events into the unity analytics:
	public static UnityEngine.Cloud.Analytics.AnalyticsResult SendUnityAnalyticsCustomEvent(string customEventName, IDictionary<string, object> eventData)
	{
		// Returns the result of UnityAnalytics.CustomEvent unchanged, so callers can check whether
		// the event was accepted.
		return UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent(customEventName, eventData);
	}
}
