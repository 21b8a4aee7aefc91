using UnityEngine;

/// <summary>
/// Persistent counter of whole-game stats: time played, points, bought currency and time
/// challenges, kept in saved data.
/// </summary>
public class GeneralStatsCounter : MonoBehaviour {

	private static GeneralStatsCounter instance;

	private const string totalPointsTimeChallenge = "stats_totalPointsTimeChallenge";
	private const string totalPointsFreePlay = "stats_totalPointsFreePlay";
	private const string totalGoldBought = "stats_totalGoldBought";
	private const string totalGemsBought = "stats_totalGemsBought";

	private bool counting = false;
	private bool analyticsEnabled = false;

	public static GeneralStatsCounter Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject ("GeneralStatsCounter");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<GeneralStatsCounter> ();
			}
			return instance;
		}
	}

	/// <summary>Starts adding each second of play to the total time played; a second call does nothing.</summary>
	public void StartStatsCounter () {
		if (counting) {
			return;
		}
		counting = true;
		InvokeRepeating ("countSecond", 1f, 1f);
	}

	private void countSecond () {
		PrefsKeysMain.setTotalTimePlayed (PrefsKeysMain.getTotalTimePlayed (0f) + 1f);
	}

	/// <summary>While enabled, the stats added are also reported to Google Analytics.</summary>
	public void enableAnalytics (bool enabled) {
		analyticsEnabled = enabled;
	}

	private void add (string key, int value) {
		SimpleCrypt.SetInt (key, SimpleCrypt.GetInt (key, 0) + value);
		if (analyticsEnabled) {
			AnalyticsController.SendEventHitToGoogleAnalytics ("stats", key, PrefsKeysMain.getCurrentVersion ().ToString (), value);
		}
	}

	public void addTotalPointsTimeChallenge (int points) { add (totalPointsTimeChallenge, points); }
	public void addTotalPointsFreePlay (int points) { add (totalPointsFreePlay, points); }
	public void addTotalGoldBought (int gold) { add (totalGoldBought, gold); }
	public void addTotalGemsBought (int gems) { add (totalGemsBought, gems); }

	public void addTimeChallengesStarted (int count) {
		PrefsKeys.setTimeChallengesStarted (PrefsKeys.getTimeChallengesStarted (0) + count);
	}

	public void addTimeChallengesFinished (int count) {
		PrefsKeys.setTimeChallengesFinished (PrefsKeys.getTimeChallengesFinished (0) + count);
	}
}
