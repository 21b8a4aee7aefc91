using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The doors of a level that lead to other levels. While the player stands in a door's trigger it is
/// the active door: the door button shows, and an unlocked level opens through
/// GameflowController.openDoors; a locked one shows the unlock popup.
/// </summary>
public class DoorController : MonoBehaviour {

	[System.Serializable]
	public class Doors {
		public LevelParams levelToOpen;
		public Collider trigger;
		public OpenDoors openDoors;
		public bool isMapDoor;
	}

	public List<Doors> doors = new List<Doors> ();
	public GameflowController gameflow;
	public GameGUIController guiController;

	public Doors activeDoors;
	public LevelData goToLevelData;

	private bool popupWasDisplayed = false;
	private bool buttonWasDisplayed = false;
	private bool mapDoorsEnabled = true;

	public bool PopupWasDisplayed { get { return popupWasDisplayed; } }
	public bool ButtonWasDisplayed { get { return buttonWasDisplayed; } }

	/// <summary>The level behind the active door.</summary>
	public LevelData GoToLevelData {
		get { return activeDoors == null ? null : Levels.Instance.getLevelData (activeDoors.levelToOpen); }
	}

	/// <summary>Map doors lead out of the level; they stay shut during the first launch's tutorial.</summary>
	public void setMapDoorsEnabled (bool enabled) {
		mapDoorsEnabled = enabled;
	}

	void Update () {
		if (gameflow == null || gameflow.playerObject == null) {
			return;
		}
		Vector3 player = gameflow.playerObject.transform.position;
		Doors found = null;
		foreach (Doors d in doors) {
			if (d.trigger != null && d.trigger.enabled && (mapDoorsEnabled || !d.isMapDoor) && d.trigger.bounds.Contains (player)) {
				found = d;
				break;
			}
		}
		if (found == activeDoors) {
			return;
		}
		if (activeDoors != null && activeDoors.openDoors != null) {
			activeDoors.openDoors.close ();
		}
		activeDoors = found;
		buttonWasDisplayed = found != null;
		if (found == null) {
			popupWasDisplayed = false;
			goToLevelData = null;
		} else if (found.openDoors != null) {
			found.openDoors.open ();
		}
		if (guiController != null) {
			guiController.showDoorInteractionButton (found != null);
		}
	}

	/// <summary>Shows what the locked level needs, and its price in gems.</summary>
	public void showUnlockPopup (LevelParams level) {
		LevelUnlockRequirments requirements;
		Levels.Instance.findUnlockRequirements (level, out requirements);
		goToLevelData = Levels.Instance.getLevelData (level);
		popupWasDisplayed = true;
		if (guiController != null) {
			guiController.showDoorInteractionPopup (level, requirements.level, requirements.stars);
		}
	}
}
