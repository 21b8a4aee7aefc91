using UnityEngine;

/// <summary>
/// Wipes all saved prefs on start; any scene holding it loses player progress.
/// </summary>
public class PrefsDeleter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteAll ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
