/*
 * When a level is active at Awake, loads it after three seconds.
 */
using UnityEngine;

public class testLoading : MonoBehaviour {

	void Awake () {
		if ( Levels.Instance.isLevelActive ) {
			Invoke ( "loadSelectedLevel", 3 );
		}
	}

	void loadSelectedLevel () {
		Levels.Instance.actualLoadSelectedLevel ();
	}
}
