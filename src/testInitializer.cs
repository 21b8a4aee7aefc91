/*
 * Holds a GameObject reference set in the inspector; Awake does nothing.
 */
using UnityEngine;

public class testInitializer : MonoBehaviour {
	
	public GameObject toggleActive;
	
	void Awake () {
		
	}

}
