using UnityEngine;

/// <summary>
/// The player's movement state, shared by the movement, animation and interaction scripts: walking
/// or climbing, moving, in the air, and when the last jump started.
/// </summary>
public class MoveState {

	public enum moveState { Walk, Climb, Interaction }

	private static MoveState instance;

	public static MoveState Instance {
		get {
			if (instance == null) {
				instance = new MoveState ();
			}
			return instance;
		}
	}

	public moveState currentMoveState = moveState.Walk;
	public bool isMoving = false;
	public bool isFlying = false;
	public bool isClimbing = false;
	public bool isGrounded = true;
	public float lastJumpTime = -10f;
	public float lastJumpCollisionTime = -10f;
	public SwitchPlayersParent parentSwitcher;

	/// <summary>On the ground, or riding on something that carries the player.</summary>
	public bool IsGrounded {
		get { return isGrounded || parentSwitcher != null; }
	}
}
