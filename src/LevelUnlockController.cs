using UnityEngine;

/// <summary>
/// Opens a level that was bought with gems: the level is saved as unlocked, the buy reported, and
/// the level loads, from a level as through an open door, otherwise through the Loading scene.
/// The gems are taken by the caller.
/// </summary>
public static class LevelUnlockController {

	public static void unlockLevel (int gemCost, LevelParams level) {
		PrefsKeys.setLevelKeyInt (level, PrefsKeys.LevelKey.Unlocked, 1);
		LevelData data = Levels.Instance.getLevelData (level);
		if (data != null) {
			data.levelPrefs.unlocked = true;
		}
		AnalyticsController.reportBuy ("level", level.makeString ());
		Debug.Log ("LevelUnlockController: " + level.makeString () + " unlocked for " + gemCost + " gems");
		GameflowController flow = Object.FindObjectOfType<GameflowController> ();
		if (flow != null) {
			flow.openLevel (level);
		} else {
			Levels.Instance.loadLevel (level, true, false);
		}
	}
}
