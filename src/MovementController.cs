/*
 * Forwards input to the mover (the WalkingController, through MoveInterface) and to the camera,
 * attack and boost controllers, once setPlayerObject has supplied a player. Each call is gated on
 * MoveState: while climbing, moves go to climb; while walking, they go to move; in any other state
 * they are dropped. A boost swaps walkingStats.data for a scaled copy and keeps the original in
 * baseStats. Update puts the original back when the boost time runs out, and
 * removeBoostMovementStats does the same at once.
 */
using UnityEngine;

/// <summary>
/// Turns the player's input into movement: walking or climbing, jumps, the camera, the attack and
/// the boost, each handed to the script that does it for the player object.
/// </summary>
public class MovementController : MonoBehaviour {

	public WalkingController walkingController;
	public CameraController camController;
	public AttackController attackController;
	public BoostController boostController;

	private MoveInterface mover;
	private GameObject playerObject;
	private WalkingStats walkingStats;
	private WalkingStatsSerializable baseStats;
	private float boostEndTime = -1f;

	/// <summary>
	/// setPlayerObject fills mover too if it is still null, so it does not matter whether Awake or
	/// that call runs first.
	/// </summary>
	void Awake () {
		mover = walkingController;
	}

	void Update () {
		// boostEndTime is -1 while no boost runs, so this check only fires after tryStartBoost has
		// set an end time.
		if (boostEndTime > 0f && Time.time >= boostEndTime) {
			restoreStats ();
		}
	}

	public void setPlayerObject (GameObject player) {
		playerObject = player;
		if (mover == null) {
			mover = walkingController;
		}
		// Without CharacterStats, walkingStats keeps its earlier value, which is null for the
		// first player, and startClimb then refuses every ladder.
		CharacterStats stats = player.GetComponent<CharacterStats> ();
		mover.setPlayerObject (player);
		if (stats != null) {
			walkingStats = stats.walkStats;
			mover.setWalkingStats (walkingStats);
		}
		if (attackController != null) {
			attackController.setPlayerObject (player);
		}
		if (boostController != null) {
			boostController.setPlayerObject (player);
		}
		if (camController != null) {
			camController.setTarget (player.transform);
		}
	}

	public bool isPlayer (GameObject go) {
		// Children count, so a trigger touched by a collider on a child of the player's body still
		// counts as the player.
		return playerObject != null && (go == playerObject || go.transform.IsChildOf (playerObject.transform));
	}

	private bool ready {
		get { return playerObject != null && mover != null; }
	}

	private bool climbing {
		get { return MoveState.Instance.currentMoveState == MoveState.moveState.Climb; }
	}

	/// <summary>A rider gets off the vacuum cleaner by moving or jumping, once it lets them.</summary>
	private bool riding {
		get { return MoveState.Instance.parentSwitcher != null && !MoveState.Instance.parentSwitcher.disableSwitcher (); }
	}

	public void tryToMove (Vector2 direction) {
		if (!ready || riding) {
			return;
		}
		if (climbing) {
			mover.climb (direction);
		} else if (MoveState.Instance.currentMoveState == MoveState.moveState.Walk) {
			mover.move (direction, camController != null ? camController.getCameraRotation () : Quaternion.identity);
		}
	}

	public void endMove (Vector2 direction) {
		if (ready && !climbing) {
			mover.endMove ();
		}
	}

	public void tryToJump () {
		if (ready && !climbing && !riding) {
			mover.jump ();
		}
	}

	public void tryToDoubleJump () {
		if (ready && !climbing) {
			mover.doubleJump ();
		}
	}

	public void tryToEndJump () {
		if (ready) {
			mover.checkJumpEnd ();
		}
	}

	public void startClimb (Ladder ladder) {
		if (!ready || walkingStats == null || !walkingStats.data.canClimb) {
			return;
		}
		// The state is set before the mover starts the climb, so tryToMove sends input to climb
		// from this point on.
		MoveState.Instance.currentMoveState = MoveState.moveState.Climb;
		mover.startClimb (ladder);
	}

	public void rotateCamera (Vector2 direction) {
		if (camController != null) {
			camController.rotate (direction);
		}
	}

	public void endCameraRotation (Vector2 direction) {
		if (camController != null) {
			camController.endRotation (direction);
		}
	}

	public void attack () {
		if (ready && !climbing && attackController != null) {
			attackController.attack ();
		}
	}

	/// <summary>A charged boost starts, and the player runs and jumps faster while it lasts.</summary>
	public void tryStartBoost () {
		if (!ready || boostController == null || !boostController.isBoostAvailable ()) {
			return;
		}
		BoostStats boost = playerObject.GetComponent<CharacterStats> ().boostStats;
		boostController.startBoost ();
		// A boost started during another one does not scale the stats again. For example,
		// WALK_SPEED 4 with multiplier 1.5 becomes 6 and stays 6, not 9; only the end time is
		// moved.
		if (walkingStats != null && baseStats == null) {
			// The original data object is kept aside untouched, and a new object carries the
			// boosted values.
			baseStats = walkingStats.data;
			WalkingStatsSerializable boosted = new WalkingStatsSerializable ();
			boosted.WALK_SPEED = baseStats.WALK_SPEED * boost.stats.SPEED_MULTIPLIER;
			boosted.RUN_SPEED = baseStats.RUN_SPEED * boost.stats.SPEED_MULTIPLIER;
			// Only walk, run, jump and double-jump speeds are scaled; every other field is copied
			// as it is.
			boosted.ACCELERATION = baseStats.ACCELERATION;
			boosted.JUMP_SPEED = baseStats.JUMP_SPEED * boost.stats.JUMP_MULTIPLIER;
			boosted.DOUBLE_JUMP_SPEED = baseStats.DOUBLE_JUMP_SPEED * boost.stats.JUMP_MULTIPLIER;
			boosted.ROTATE_SPEED = baseStats.ROTATE_SPEED;
			boosted.canDoubleJump = baseStats.canDoubleJump;
			boosted.canClimb = baseStats.canClimb;
			boosted.CLIMB_SPEED = baseStats.CLIMB_SPEED;
			boosted.isSphereColliderVertical = baseStats.isSphereColliderVertical;
			boosted.sphereColliderFrontUpDistance = baseStats.sphereColliderFrontUpDistance;
			boosted.sphereColliderRadius = baseStats.sphereColliderRadius;
			boosted.sphereColliderRaycastDistance = baseStats.sphereColliderRaycastDistance;
			walkingStats.data = boosted;
		}
		// Each start resets the end time, so a second boost restarts the full duration.
		boostEndTime = Time.time + boost.stats.BOOST_DURATION;
	}

	/// <summary>Ends a boost at once, the player's speeds back to normal.</summary>
	public void removeBoostMovementStats () {
		// endBoost runs only while a boost is timed, but restoreStats always runs, and it changes
		// nothing when no stats were saved.
		if (boostController != null && boostEndTime > 0f) {
			boostController.endBoost ();
		}
		restoreStats ();
	}

	private void restoreStats () {
		boostEndTime = -1f;
		if (walkingStats != null && baseStats != null) {
			walkingStats.data = baseStats;
		}
		// Clearing baseStats lets the next boost take a fresh copy of the current stats.
		baseStats = null;
	}
}
