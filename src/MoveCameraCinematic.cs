using UnityEngine;

/// <summary>
/// The cinematic camera: it starts where the player's camera was and glides after a target until
/// it is switched off. It moves its own transform, which the interactions read.
/// </summary>
public class MoveCameraCinematic : MonoBehaviour {

	public float followSpeed = 2f;

	private Transform target;

	public void activate () {
		gameObject.SetActive (true);
	}

	public void positionCinematicCamera (Vector3 position, Quaternion rotation) {
		transform.position = position;
		transform.rotation = rotation;
	}

	public void startFollow (Transform newTarget) {
		target = newTarget;
	}

	public void desactivateAndEndFollow () {
		target = null;
		gameObject.SetActive (false);
	}

	void LateUpdate () {
		if (target == null) {
			return;
		}
		transform.position = Vector3.Lerp (transform.position, target.position, followSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp (transform.rotation, target.rotation, followSpeed * Time.deltaTime);
	}
}
