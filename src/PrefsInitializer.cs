using UnityEngine;

/// <summary>
/// Sets up saved data at start-up, before anything reads it.
/// </summary>
public class PrefsInitializer : MonoBehaviour {

	/// <summary>Saves this build's version, keeping the one before as the last version.</summary>
	public void initializeAll () {
		PrefsKeysMain.updateVersion ();
	}
}
