using UnityEngine;

/// <summary>
/// Empty component, separate from InHouseAdController, which the other scripts call.
/// </summary>
public class InHouseAdsController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
