using UnityEngine;

/// <summary>Names a level: its type, number and part, as in House_1_0.</summary>
[System.Serializable]
public class LevelParams {
	public PrefsKeys.LevelType type;
	public int number;
	public int partNumber;

	public LevelParams (PrefsKeys.LevelType type, int number, int partNumber) {
		this.type = type;
		this.number = number;
		this.partNumber = partNumber;
	}

	/// <summary>For example "House_1_0", the form the leaderboards and analytics use.</summary>
	public string makeString () {
		return type + "_" + number + "_" + partNumber;
	}

	public bool isEqual (LevelParams other) {
		return other != null && other.type == type && other.number == number && other.partNumber == partNumber;
	}
}
