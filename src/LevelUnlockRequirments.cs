using UnityEngine;

/// <summary>
/// What opens a level: stars earned on another level and time challenges finished there.
/// </summary>
[System.Serializable]
public class LevelUnlockRequirments {
	public LevelParams level;
	public int stars;
	public int timeChallenges;

	public LevelUnlockRequirments (LevelParams level, int stars, int timeChallenges) {
		this.level = level;
		this.stars = stars;
		this.timeChallenges = timeChallenges;
	}
}
