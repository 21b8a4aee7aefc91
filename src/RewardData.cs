using UnityEngine;

/// <summary>
/// A reward paid for an interaction, a combo or a score: gold and gems, fixed or drawn between the
/// minimum and the amount. A reward of type None pays nothing.
/// </summary>
[System.Serializable]
public class RewardData {

	public enum RewardType { None, Money }

	public RewardType type = RewardType.None;
	public bool resourcesRandom = false;
	public int gold;
	public int gems;
	public int minGold;
	public int minGems;

	public RewardData () {
	}

	public RewardData (int gold, int gems) {
		type = RewardType.Money;
		this.gold = gold;
		this.gems = gems;
	}
}
