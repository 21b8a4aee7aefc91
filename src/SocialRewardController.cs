/*
 * Picks and grants rewards for sharing. getReward needs an internet connection, chooses a tier
 * from the stored rewarded-share count and the levels loaded, and remembers its choice in
 * currentReward. grantCurrentReward pays that reward in gold or gems, bumps the share counters and
 * clears it. Each grant raises the count that selects the next tier.
 */
using UnityEngine;

public class SocialRewardController {

	private const int firstShareLevelLoadRequirement = 1;
	private const float firstShareLevelLoadProbability = 1.0f;

	private const int secondShareLevelLoadRequirement = 30;
	private const float secondShareLevelLoadProbability = 0.25f;

	private const int nextSharesLevelLoadRequirement = 100;
	private const float nextSharesLevelLoadProbability = 0.1f;

	/// <summary>
	/// Read-only reward description. RewardInGold set to false means the value is paid in gems.
	/// </summary>
	public class socialRewardData
	{
		private int rewardValue;
		public int RewardValue
		{
			get{ return rewardValue; }
		}

		private bool rewardInGold = true;
		public bool RewardInGold
		{
			get{ return rewardInGold; }
		}

		public socialRewardData(bool rewardInGold, int rewardValue)
		{
			this.rewardInGold = rewardInGold;
			this.rewardValue = rewardValue;
		}
	}

	private static socialRewardData firstReward = new socialRewardData(false, 3);
	private static socialRewardData secondReward = new socialRewardData(false, 1);
	private static socialRewardData nextReward = new socialRewardData(true, 500);

	private static socialRewardData currentReward = null;

	public static socialRewardData getReward()
	{
		// This early return leaves currentReward as it was, so an earlier pending reward stays
		// grantable.
		if (!ConnectionChecker.isConnectedToInternet())
			return null;

		int rewardedShares = PrefsKeysMain.getRewardedFBShares( 0 );
		int levelsLoaded = PrefsKeysMain.getLevelsLoaded( 0 );

		if (rewardedShares == 0)
		{
			if (levelsLoaded >= firstShareLevelLoadRequirement)
			{
				// Random.value never exceeds 1, so with probability 1.0 the first share after one
				// loaded level always yields 3 gems.
				if (Random.value <= firstShareLevelLoadProbability)
				{
					currentReward = firstReward;
					return firstReward;
				}
			}
		}

		else if (rewardedShares == 1)
		{
			if (levelsLoaded >= secondShareLevelLoadRequirement)
			{
				if (Random.value <= secondShareLevelLoadProbability)
				{
					currentReward = secondReward;
					return secondReward;
				}
			}
		}
		else //>=2
		{
			// Any count other than 0 or 1 lands here. A 10% roll followed by a 33.3% roll gives
			// about a 3.3% chance of 1 gem and a 6.7% chance of 500 gold.
			if (levelsLoaded >= nextSharesLevelLoadRequirement)
			{
				if (Random.value <= nextSharesLevelLoadProbability)
				{
					if (Random.value <= 0.333f)
					{
						currentReward = secondReward;
						return secondReward;
					}

					currentReward = nextReward;
					return nextReward;
				}
			}
		}
		currentReward = null;
		return null;
	}

	/// <summary>
	/// Don't forget to call this method after SocialRewardController.getReward()!!!
	/// </summary>
	/// <returns>The current reward.</returns>
	public static socialRewardData grantCurrentReward()
	{
		socialRewardData returnValue = currentReward;

		// Without a prior successful getReward, or on a second call, nothing is paid, an error is
		// logged and null is returned.
		if (currentReward != null)
		{
			PrefsKeysMain.addSuccessFBShares( 1 );
			PrefsKeysMain.addRewardedFBShares(1);
			
			if (currentReward.RewardInGold)
			{
				if (GameplayResources.Instance != null)
				{
					GameplayResources.Instance.addGold(currentReward.RewardValue, true);
				}
				else
				{
					PrefsKeysMain.addGold(currentReward.RewardValue);
				}
			}
			else
			{
				if (GameplayResources.Instance != null)
				{
					GameplayResources.Instance.addGems(currentReward.RewardValue, true);
				}
				else
				{
					PrefsKeysMain.addGems(currentReward.RewardValue);
				}
			}
			
			currentReward  = null;
		}
		else
		{
			Debug.LogError("SocialRewardController, grantCurrentReward(), SocialRewardController.currentReward == null !!!");
		}

		return returnValue;
	}
}
