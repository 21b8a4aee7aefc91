using UnityEngine;

/// <summary>
/// The gold and gems of the level being played. It lives in the level scene, so Instance is null
/// elsewhere; changes are saved unless a caller says otherwise.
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

	public void addGold (int value, bool saveToPrefs = true) {
		gold += value;
		if (saveToPrefs) {
			PrefsKeysMain.setGold (gold);
		}
		refreshGUI ();
	}

	public void addGems (int value, bool saveToPrefs = true) {
		gems += value;
		if (saveToPrefs) {
			PrefsKeysMain.setGems (gems);
		}
		refreshGUI ();
	}

	/// <summary>Currency already saved elsewhere (a purchase) joins the level's counts.</summary>
	public void addResourcesWithoutPrefs (int addedGold, int addedGems) {
		gold += addedGold;
		gems += addedGems;
		refreshGUI ();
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

	private void refreshGUI () {
		GameGUIController gui = FindObjectOfType<GameGUIController> ();
		if (gui != null) {
			gui.setResources (gold, gems);
		}
	}
}
