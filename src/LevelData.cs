using UnityEngine;

/// <summary>One level of the list in Levels: its name and scene, star and reward rules, unlock
/// price in gems, and its saved progress.</summary>
[System.Serializable]
public class LevelData {
	public string displayName;
	public string sceneName;
	public LevelParams levelParams;
	public int gems;

	public int pointsOneStar;
	public int pointsTwoStar;
	public int pointsThreeStar;
	public int pointsStartGivingGold;
	public int pointsForOneGold;
	public int gemsOneStar;
	public int gemsTwoStar;
	public int gemsThreeStar;

	/// <summary>The level and stars that open this one; the first level needs none.</summary>
	public LevelUnlockRequirments unlockRequirements;

	/// <summary>Rewards paid the first time a score reaches the points beside them.</summary>
	public int[] rewardPoints = new int[0];
	public RewardData[] rewards = new RewardData[0];

	public LevelPrefs levelPrefs = new LevelPrefs ();
}
