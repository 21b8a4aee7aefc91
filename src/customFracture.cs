using UnityEngine;

/// <summary>
/// Breaks an object: its fractured version takes its place, and the whole one is removed.
/// </summary>
public class customFracture : MonoBehaviour {

	public GameObject fracturedPrefab;
	private bool fractured = false;

	public void fractureObject () {
		if (fractured) {
			return;
		}
		fractured = true;
		if (fracturedPrefab != null) {
			Instantiate (fracturedPrefab, transform.position, transform.rotation);
		}
		Destroy (gameObject);
	}
}
