using UnityEngine;

/// <summary>
/// Sets up saved data at start-up, before anything reads it.
/// </summary>
public class PrefsInitializer : MonoBehaviour {

	/// <summary>Saves this build's version, keeping the one before as the last version, and the
	/// settings' volumes, so that a first launch saves their defaults.</summary>
	public void initializeAll () {
		PrefsKeysMain.updateVersion ();
		PrefsKeysMain.setMusicVolume (PrefsKeysMain.getMusicVolume ());
		PrefsKeysMain.setSoundVolume (PrefsKeysMain.getSoundVolume ());
	}

	/// <summary>The first character is the player's from the start: it is saved as owned.</summary>
	public static void initializeCats () {
		StuffParams firstCharacter = PrefsKeys.getStuffParams (PrefsKeys.StuffType.Character, 0);
		if (!firstCharacter.unlocked) {
			firstCharacter.unlocked = true;
			PrefsKeys.saveStuff (firstCharacter);
		}
	}
}
