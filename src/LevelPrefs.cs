using UnityEngine;

/// <summary>A level's saved progress, read by Levels.loadDataFromPrefs.</summary>
[System.Serializable]
public class LevelPrefs {
	public bool unlocked;
	public bool played;
	public int stars;
	public int record;
	public int timesPlayed;
	public int timeChallengesStarted;
	public int timeChallengesFinished;
}
