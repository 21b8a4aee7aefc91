using UnityEngine;

/// <summary>
/// The first-person camera, on the player's head: switching it on shows its camera.
/// </summary>
public class MoveCamera1stPerson : MonoBehaviour {

	public Transform camTransform;

	public void toggleActive (bool isActive) {
		if (camTransform != null) {
			camTransform.gameObject.SetActive (isActive);
		}
	}
}
