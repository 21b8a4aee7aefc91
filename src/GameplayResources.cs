using UnityEngine;

/// <summary>
/// The gold and gems of the level being played. It lives in the level scene, so Instance is null
/// elsewhere; every change is saved at once.
/// </summary>
public class GameplayResources : MonoBehaviour {

	private static GameplayResources instance;

	public LayerMask playerLayer;

	private int gold;
	private int gems;

	public static GameplayResources Instance {
		get { return instance; }
	}

	public int Gold { get { return gold; } }
	public int Gems { get { return gems; } }

	void Awake () {
		instance = this;
		LoadFromPrefs ();
	}

	public void LoadFromPrefs () {
		gold = PrefsKeysMain.getGold ();
		gems = PrefsKeysMain.getGems ();
	}

	/// <summary>Adds and saves gold; the HUD shows the amount added unless showAdded is false (the
	/// results screen shows it itself).</summary>
	public void addGold (int value, bool showAdded = true) {
		gold += value;
		PrefsKeysMain.setGold (gold);
		refreshGUI (showAdded ? value : 0, 0);
	}

	public void addGems (int value, bool showAdded = true) {
		gems += value;
		PrefsKeysMain.setGems (gems);
		refreshGUI (0, showAdded ? value : 0);
	}

	/// <summary>Currency already saved elsewhere (a purchase) joins the level's counts.</summary>
	public void addResourcesWithoutPrefs (int addedGold, int addedGems) {
		gold += addedGold;
		gems += addedGems;
		refreshGUI (0, 0);
	}

	/// <summary>Pays a Money reward, drawing random amounts between the minimum and the amount.</summary>
	public void addReward (RewardData reward) {
		if (reward == null || reward.type != RewardData.RewardType.Money) {
			return;
		}
		int rewardGold = reward.resourcesRandom ? Random.Range (reward.minGold, reward.gold + 1) : reward.gold;
		int rewardGems = reward.resourcesRandom ? Random.Range (reward.minGems, reward.gems + 1) : reward.gems;
		if (rewardGold != 0) {
			addGold (rewardGold);
		}
		if (rewardGems != 0) {
			addGems (rewardGems);
		}
	}

	private void refreshGUI (int addedGold, int addedGems) {
		GameGUIController gui = FindObjectOfType<GameGUIController> ();
		if (gui == null) {
			return;
		}
		if (addedGold != 0) {
			gui.updateGold (gold, addedGold);
		} else if (addedGems != 0) {
			gui.updateGems (gems, addedGems);
		} else {
			gui.setResources (gold, gems);
		}
	}
}
