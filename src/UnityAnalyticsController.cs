/*
 * Turns each report into one Unity Analytics custom event: it fills a dictionary with the values
 * passed in and hands it, with an event name, to AnalyticsController.SendUnityAnalyticsEvent. Most
 * reports start from versions(), which adds the version and first version. reportScore builds its
 * own dictionary and adds only the version. Played time is floored to whole seconds before it is
 * sent.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the Unity Analytics custom events: each report becomes one event whose data carries the
/// values passed in, sent through AnalyticsController.
/// </summary>
public class UnityAnalyticsController {

	/// <summary>
	/// Created on the first read of Instance and kept in this static field after that.
	/// </summary>
	private static UnityAnalyticsController instance;

	public static UnityAnalyticsController Instance {
		get {
			if (instance == null) {
				// A plain class, not a MonoBehaviour, so new is enough and no GameObject is
				// needed.
				instance = new UnityAnalyticsController ();
			}
			return instance;
		}
	}

	/// <summary>
	/// Returns a new dictionary on each call, so a caller can add its own entries without touching
	/// another report's data.
	/// </summary>
	private static Dictionary<string, object> versions (int version, int firstVersion) {
		Dictionary<string, object> data = new Dictionary<string, object> ();
		// Dictionary.Add throws on a duplicate key, so a caller must not add "version" or
		// "firstVersion" again.
		data.Add ("version", version);
		data.Add ("firstVersion", firstVersion);
		return data;
	}

	public void reportLevelGameflow (string levelName, bool launched, bool timeChallengeStarted, bool timeChallengeFinished, bool first, int value, float timePlayed, int version, int firstVersion) {
		Dictionary<string, object> data = versions (version, firstVersion);
		data.Add ("level", levelName);
		data.Add ("value", value);
		data.Add ("first", first);
		// Floored, not rounded: 12.9 seconds is sent as 12.
		data.Add ("timePlayed", Mathf.FloorToInt (timePlayed));
		// The name is picked by the first true flag in order. For example, launched false with
		// both challenge flags true gives "timeChallengeStarted", and all false gives
		// "levelGameflow". The flags are not added to the data.
		string eventName = launched ? "levelLaunched" : timeChallengeStarted ? "timeChallengeStarted" : timeChallengeFinished ? "timeChallengeFinished" : "levelGameflow";
		AnalyticsController.SendUnityAnalyticsEvent (eventName, data);
	}

	/// <summary>One event naming the report groups just switched on; nothing when none was.</summary>
	public void sendReportingEnabled (bool gameflow, bool behaviour, bool scenes, bool stars, bool leaderboards, bool firstInaps, int version, int firstVersion) {
		// Returns early when every group is false, so no event is sent.
		if (!(gameflow || behaviour || scenes || stars || leaderboards || firstInaps)) {
			return;
		}
		Dictionary<string, object> data = versions (version, firstVersion);
		data.Add ("gameflow", gameflow);
		data.Add ("behaviour", behaviour);
		data.Add ("scenes", scenes);
		data.Add ("stars", stars);
		data.Add ("leaderboards", leaderboards);
		data.Add ("firstInaps", firstInaps);
		AnalyticsController.SendUnityAnalyticsEvent ("reportingEnabled", data);
	}

	public void reportStarsAchieved (string level, int stars, int timeChallengesFinished, string character, int version, int firstVersion) {
		Dictionary<string, object> data = versions (version, firstVersion);
		data.Add ("level", level);
		data.Add ("stars", stars);
		data.Add ("timeChallengesFinished", timeChallengesFinished);
		data.Add ("character", character);
		AnalyticsController.SendUnityAnalyticsEvent ("starsAchieved", data);
	}

	public void reportScore (string level, int score, string character, bool isRecord, int lastRecord, int timeChallengesFinished, float timePlayed, int version) {
		// Starts from an empty dictionary, so this event has no firstVersion and adds version
		// last.
		Dictionary<string, object> data = new Dictionary<string, object> ();
		data.Add ("level", level);
		data.Add ("score", score);
		data.Add ("character", character);
		data.Add ("isRecord", isRecord);
		data.Add ("lastRecord", lastRecord);
		data.Add ("timeChallengesFinished", timeChallengesFinished);
		data.Add ("timePlayed", Mathf.FloorToInt (timePlayed));
		data.Add ("version", version);
		AnalyticsController.SendUnityAnalyticsEvent ("score", data);
	}

	public void reportInapp (string sceneName, float price, int inappsBought, float inappsValue, float timePlayed, int version, int firstVersion) {
		Dictionary<string, object> data = versions (version, firstVersion);
		data.Add ("scene", sceneName);
		// The price is sent as passed, with no rounding.
		data.Add ("price", price);
		data.Add ("inappsBought", inappsBought);
		data.Add ("inappsValue", inappsValue);
		data.Add ("timePlayed", Mathf.FloorToInt (timePlayed));
		AnalyticsController.SendUnityAnalyticsEvent ("inapp", data);
	}

	/// <summary>
	/// Sends the last purchase value and the purchase totals with the item, taken from the caller's
	/// arguments.
	/// </summary>
	public void reportBuy (string category, string itemName, bool purchaseMadeSinceLastInapp, float lastInappValue, int inappsBought, float inappsValue, float timePlayed, int version, int firstVersion) {
		Dictionary<string, object> data = versions (version, firstVersion);
		data.Add ("category", category);
		data.Add ("item", itemName);
		data.Add ("purchaseMadeSinceLastInapp", purchaseMadeSinceLastInapp);
		data.Add ("lastInappValue", lastInappValue);
		data.Add ("inappsBought", inappsBought);
		data.Add ("inappsValue", inappsValue);
		data.Add ("timePlayed", Mathf.FloorToInt (timePlayed));
		AnalyticsController.SendUnityAnalyticsEvent ("buy", data);
	}
}
