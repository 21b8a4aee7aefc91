using UnityEngine;

/// <summary>
/// Sits on the player's body: touching the ground marks the player grounded and ends a jump;
/// leaving it clears the mark.
/// </summary>
public class CollisionHandler : MonoBehaviour {

	public WalkingController walkingController;

	void OnCollisionEnter (Collision collision) {
		MoveState.Instance.isGrounded = true;
		MoveState.Instance.lastJumpCollisionTime = Time.time;
		WalkingController walker = walkingController != null ? walkingController : FindObjectOfType<WalkingController> ();
		if (walker != null && MoveState.Instance.isFlying) {
			walker.checkJumpEnd ();
		}
	}

	void OnCollisionExit (Collision collision) {
		MoveState.Instance.isGrounded = false;
	}
}
