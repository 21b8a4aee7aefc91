using UnityEngine;

/// <summary>
/// Counts the time spent in the level being played, and saves it under that level.
/// </summary>
public class LevelStatsManager : MonoBehaviour {

	private static LevelStatsManager instance;

	private float startTime = -1f;

	public static LevelStatsManager Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject ("LevelStatsManager");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<LevelStatsManager> ();
			}
			return instance;
		}
	}

	/// <summary>A level starts: counting begins afresh.</summary>
	public void startLevelStats () {
		startTime = -1f;
		startCountingTime ();
	}

	public void startCountingTime () {
		startTime = Time.realtimeSinceStartup;
	}

	/// <summary>Adds the seconds counted since the last start to the active level's time played.</summary>
	public void stopCountingTimeAndSave () {
		LevelParams level = Levels.Instance.getActiveLevel ();
		if (startTime < 0f || level == null) {
			return;
		}
		int seconds = Mathf.RoundToInt (Time.realtimeSinceStartup - startTime);
		startTime = -1f;
		PrefsKeys.setLevelKeyInt (level, PrefsKeys.LevelKey.TimePlayed, PrefsKeys.getLevelKeyInt (level, PrefsKeys.LevelKey.TimePlayed, 0) + seconds);
	}
}
