using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent singleton that holds the level list, the saved progress of each level, and the level
/// that is selected or being played.
/// </summary>
public class Levels : MonoBehaviour {

	private static Levels instance;

	public List<LevelData> levels = new List<LevelData> ();

	public int activeLevelIndex = -1;
	public bool isLevelActive = false;

	/// <summary>
	/// Reuses the object named Levels, adding the component if it is missing, or else creates one.
	/// Either way it survives scene loads.
	/// </summary>
	public static Levels Instance {
		get {
			if (instance == null) {
				GameObject levelsObject = GameObject.Find ("Levels");
				if (levelsObject == null) {
					levelsObject = new GameObject ("Levels");
				}
				DontDestroyOnLoad (levelsObject);
				instance = levelsObject.GetComponent<Levels> ();
				if (instance == null) {
					instance = levelsObject.AddComponent<Levels> ();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Reads every level's progress. The first level of the list is open from the start.
	/// </summary>
	public void loadDataFromPrefs () {
		for (int i = 0; i < levels.Count; i++) {
			LevelParams level = levels[i].levelParams;
			LevelPrefs prefs = new LevelPrefs ();
			prefs.unlocked = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.Unlocked, i == 0 ? 1 : 0) == 1;
			prefs.played = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.Played, 0) == 1;
			prefs.stars = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.Stars, 0);
			prefs.record = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.Record, 0);
			prefs.timesPlayed = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.TimesPlayed, 0);
			prefs.timeChallengesStarted = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.TotalTimeChallengeStarted, 0);
			prefs.timeChallengesFinished = PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.TotalTimeChallengeFinished, 0);
			levels[i].levelPrefs = prefs;
		}
		openLevelsByRequirements ();
	}

	/// <summary>A level also opens once the stars and time challenges its requirements ask for are
	/// earned on the level they name.</summary>
	public void openLevelsByRequirements () {
		foreach (LevelData data in levels) {
			LevelUnlockRequirments requirements = data.unlockRequirements;
			if (!data.levelPrefs.unlocked && requirements != null && requirements.level != null) {
				LevelPrefs required = getLevelPrefs (requirements.level);
				data.levelPrefs.unlocked = required.unlocked && required.stars >= requirements.stars && required.timeChallengesFinished >= requirements.timeChallenges;
			}
		}
	}

	/// <summary>The index of the level in the list, or -1.</summary>
	public int getLevelIndex (LevelParams level) {
		for (int i = 0; i < levels.Count; i++) {
			if (levels[i].levelParams.isEqual (level)) {
				return i;
			}
		}
		return -1;
	}

	public LevelData getLevelData (LevelParams level) {
		int index = getLevelIndex (level);
		if (index < 0) {
			Debug.LogError ("Levels.getLevelData : no level " + level.makeString ());
			return null;
		}
		return levels[index];
	}

	public LevelPrefs getLevelPrefs (LevelParams level) {
		LevelData data = getLevelData (level);
		return data == null ? new LevelPrefs () : data.levelPrefs;
	}

	public LevelData getActiveLevelData () {
		return activeLevelIndex >= 0 && activeLevelIndex < levels.Count ? levels[activeLevelIndex] : null;
	}

	public LevelParams getActiveLevel () {
		LevelData data = getActiveLevelData ();
		return data == null ? null : data.levelParams;
	}

	public string getSelectedLevelScene () {
		LevelData data = getActiveLevelData ();
		return data == null ? SceneManager.mainMenu : data.sceneName;
	}

	/// <summary>
	/// Selects a level, counts the play and saves it, sets the time-challenge flag, then opens the
	/// loading scene, or the level itself when showLoading is false.
	/// </summary>
	public void loadLevel (LevelParams level, bool showLoading, bool timeChallenge) {
		int index = getLevelIndex (level);
		if (index < 0) {
			Debug.LogError ("Levels.loadLevel : no level " + level.makeString ());
			return;
		}
		activeLevelIndex = index;
		isLevelActive = true;

		LevelPrefs prefs = levels[index].levelPrefs;
		prefs.played = true;
		prefs.timesPlayed += 1;
		PrefsKeys.setLevelKeyInt (level, PrefsKeys.LevelKey.Played, 1);
		PrefsKeys.setLevelKeyInt (level, PrefsKeys.LevelKey.TimesPlayed, prefs.timesPlayed);
		PrefsKeys.setTimeChallengeActive (timeChallenge);
		PrefsKeysMain.addLevelsLoaded (1);
		AnalyticsController.reportLevelLaunched (level.makeString ());

		if (showLoading) {
			Application.LoadLevel (SceneManager.loading);
		} else {
			actualLoadSelectedLevel ();
		}
	}

	/// <summary>
	/// The requirements saved with the level, or those of a level that needs nothing: the first
	/// level and no stars.
	/// </summary>
	public void findUnlockRequirements (LevelParams level, out LevelUnlockRequirments requirements) {
		LevelData data = getLevelData (level);
		if (data != null && data.unlockRequirements != null && data.unlockRequirements.level != null) {
			requirements = data.unlockRequirements;
		} else {
			requirements = new LevelUnlockRequirments (levels.Count > 0 ? levels[0].levelParams : level, 0, 0);
		}
	}

	/// <summary>The level's rewards whose points the new score reaches and the old record did not.</summary>
	public List<RewardData> getRewardsFromScore (int record, int score, LevelParams level) {
		List<RewardData> result = new List<RewardData> ();
		LevelData data = getLevelData (level);
		if (data == null) {
			return result;
		}
		for (int i = 0; i < data.rewardPoints.Length && i < data.rewards.Length; i++) {
			if (record < data.rewardPoints[i] && score >= data.rewardPoints[i]) {
				result.Add (data.rewards[i]);
			}
		}
		return result;
	}

	public void actualLoadSelectedLevel () {
		Application.LoadLevel (getSelectedLevelScene ());
	}
}
