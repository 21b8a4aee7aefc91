using UnityEngine;

/// <summary>
/// Start holds no setup of its own.
/// </summary>
public class GCInitializer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
