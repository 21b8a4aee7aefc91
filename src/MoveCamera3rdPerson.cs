using UnityEngine;

/// <summary>
/// The third-person camera: it keeps constantDistance from the point it follows, turns around the
/// player with swipes, and looks at lookAtPoint.
/// </summary>
public class MoveCamera3rdPerson : MonoBehaviour {

	public Transform camTransform;
	public Transform lookAtPoint;
	public Transform rotateAroundTransform;
	public FollowPoint followingCameraPoint;
	public float constantDistance = 5f;
	public float height = 2f;
	public float rotationSpeed = 90f;

	private float yaw = 0f;
	private Vector2 deltaPosition = Vector2.zero;
	private bool active = true;

	public void toggleActive (bool isActive) {
		active = isActive;
		if (camTransform != null) {
			camTransform.gameObject.SetActive (isActive);
		}
	}

	/// <summary>A swipe turns the camera around the player, horizontally: each move of the finger by
	/// its share of the screen's width, so a swipe across the screen turns it rotationSpeed degrees.</summary>
	public void rotate (Vector2 moveValue) {
		deltaPosition = moveValue;
		yaw += moveValue.x / Screen.width * rotationSpeed;
	}

	public void endRotation (Vector2 moveValue) {
		yaw += moveValue.x / Screen.width * rotationSpeed;
	}

	public void clearDeltaPositions () {
		deltaPosition = Vector2.zero;
	}

	void LateUpdate () {
		if (!active || camTransform == null || rotateAroundTransform == null) {
			return;
		}
		Quaternion around = Quaternion.Euler (0f, rotateAroundTransform.eulerAngles.y + yaw, 0f);
		camTransform.position = rotateAroundTransform.position - around * Vector3.forward * constantDistance + Vector3.up * height;
		if (lookAtPoint != null) {
			camTransform.LookAt (lookAtPoint);
		}
	}
}
