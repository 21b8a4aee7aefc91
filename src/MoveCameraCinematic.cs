using UnityEngine;

/// <summary>
/// The cinematic camera: it starts where the player's camera was and glides after a target until
/// it is switched off.
/// </summary>
public class MoveCameraCinematic : MonoBehaviour {

	public Transform camTransform;
	public float followSpeed = 2f;

	private Transform target;

	public void activate () {
		gameObject.SetActive (true);
	}

	public void positionCinematicCamera (Vector3 position, Quaternion rotation) {
		Transform t = camTransform != null ? camTransform : transform;
		t.position = position;
		t.rotation = rotation;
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
		Transform t = camTransform != null ? camTransform : transform;
		t.position = Vector3.Lerp (t.position, target.position, followSpeed * Time.deltaTime);
		t.rotation = Quaternion.Slerp (t.rotation, target.rotation, followSpeed * Time.deltaTime);
	}
}
