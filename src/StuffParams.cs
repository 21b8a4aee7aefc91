using UnityEngine;

/// <summary>The saved state of one character or accessory: which it is, and whether it is owned.</summary>
[System.Serializable]
public class StuffParams {
	public PrefsKeys.StuffType type;
	public int number;
	public bool unlocked;

	public StuffParams (PrefsKeys.StuffType type, int number, bool unlocked) {
		this.type = type;
		this.number = number;
		this.unlocked = unlocked;
	}
}
