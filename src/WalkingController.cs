/*
 * Moves a player rigidbody by walking, jumping and ladder climbing, with shared flags kept in
 * MoveState.Instance. setPlayerObject and setWalkingStats must both be called first: Update does
 * nothing without a rigidbody, and move does nothing without stats. move turns 2D input into
 * rotation and a desired horizontal velocity, which Update applies each frame. jump and doubleJump
 * add vertical speed or force, and checkJumpEnd ends the jump once a downward capsule cast or the
 * grounded flag confirms ground. Climbing is a timed sequence in which Invoke of changeClimbState
 * moves through entry, active climbing driven by climb, an exit phase toward the ladder's
 * goToPoint, and endClimb.
 */
using UnityEngine;

public class WalkingController : MonoBehaviour, MoveInterface {

	Transform playerTransform;
	Rigidbody playerRigidbody;
	AnimationManager playerAnimation;
	
	Collider playerCollider;
	
	/// <summary>
	/// Only x and z are written by move; Update keeps the rigidbody's own vertical speed.
	/// </summary>
	public Vector3 desiredVelocity;
	
	WalkingStats stats;
	
	/// <summary>
	/// Set by jump and cleared by doubleJump, so each jump allows at most one double jump.
	/// </summary>
	bool canDoubleJumpNow;
	public bool controlWhenMidAir;
	public bool isJumpByForce;
	
	RaycastHit hit;
	public LayerMask jumpableMask;
	
	public bool shouldConsiderCameraRotation = true;
	
	public bool shouldLimitRotationWhenMovingBackwards = true;
	/// <summary>
	/// Forward input below this value counts as moving backwards, and the turn rate is then scaled
	/// by movingBackwardsMultiplier.
	/// </summary>
	public float movingBackwardsStep = -0.5f;
	public float movingBackwardsMultiplier = 0.25f;
	
	Ladder activeLadder;
	bool isClimbActive = false;
	bool isClimbFinishing = false;
	float climbStateTime = 0f;
	float climbStateStartTime = 0f;
	/// <summary>
	/// Position at the start of a timed climb phase; the corrected points are ladder points shifted
	/// by the player's offset from climbCentralPoint.
	/// </summary>
	Vector3 climbStartPoint;
	Vector3 climbStartCorrected;
	Vector3 climbStartCorrectedPlayersBase;
	Vector3 climbEndCorrected;
	
	Vector3 climbStartRotationEuler;
	Vector3 climbDesiredRotationEuler;
	
	public float minTimeBetweenJumps = 0.1f;
	public float maxTimeToDoubleJump = 0.2f;
	public float maxJumpTimeAfterCollision = 2f;
	
	public bool isJumpTimeLimited = true;
	public bool isJumpGroundLimited = true;
	
	public bool dontRaycastIfGrounded = true;
	
	public float maxFyingSpeedProportion = 0.9f;
	public float maxFlyingSpeedBase = 1f;
	
	public bool useAccelerationWalking = true;
	public float acceleration = 2.0F;
	
	public bool useAccelerationJumping = false;
	/// <summary>
	/// Last forward speed in world units, used by move to ramp up speed.
	/// </summary>
	public float prevMove = 0f;
	
	void Start()
	{
		desiredVelocity = Vector3.zero;
	}

	void Update()  
	{
		if (playerRigidbody == null) {
			return;	
		}
		
		if (MoveState.Instance.currentMoveState == MoveState.moveState.Climb) {
			if (!isClimbActive) {
				if (isClimbFinishing) {
					// Exit phase: elapsed time over the end animation's length gives 0 to 1, so
					// 0.5 s into a 1 s animation puts the player halfway to goToPoint, keeping the
					// start pitch and roll with the current yaw.
					float proportion = (Time.time - climbStateStartTime) / climbStateTime;
					
					Vector3 resPosition = climbStartPoint + (activeLadder.goToPoint.position - climbStartPoint) * proportion;
					
					playerTransform.position = resPosition;
					
					Vector3 rotation = climbStartRotationEuler;
					rotation.y = playerTransform.rotation.eulerAngles.y;
					playerTransform.eulerAngles = rotation;
					
				} else {
					// Entry phase: the same time fraction slides the player from where the climb
					// began to climbStartCorrectedPlayersBase.
					float proportion = (Time.time - climbStateStartTime) / climbStateTime;
					Vector3 resPosition = climbStartPoint + (climbStartCorrectedPlayersBase - climbStartPoint) * proportion;
					
					playerTransform.position = resPosition;
				}
			}
			
			// Returning here keeps walking velocity from being applied during any climb phase.
			return;
		}
		
		if (MoveState.Instance.currentMoveState == MoveState.moveState.Walk && MoveState.Instance.isMoving) {
			if (!MoveState.Instance.isFlying) {
				Vector3 resultVelocity = desiredVelocity;
				// The current vertical speed is kept so gravity and jumps go on, and the velocity
				// is written only when there is horizontal input.
				resultVelocity.y = playerRigidbody.velocity.y;
				if (resultVelocity.x != 0 || resultVelocity.z != 0) {
					playerRigidbody.velocity = resultVelocity;
				}
			} else if (controlWhenMidAir) {
				if (isJumpByForce) {
					
					Vector3 horizontalVelocity = playerRigidbody.velocity;
					horizontalVelocity.y = 0f;
					
					// Squared horizontal speed over squared RUN_SPEED. With RUN_SPEED 10 and a
					// speed of 5 this is 0.25, so the force is 3 * maxFlyingSpeedBase *
					// desiredVelocity * mass / 0.45. The force shrinks as speed rises and stops
					// once the ratio exceeds maxFlyingSpeedBase.
					float currentSpeed = horizontalVelocity.sqrMagnitude / (stats.data.RUN_SPEED * stats.data.RUN_SPEED);
					
					if (currentSpeed <= maxFlyingSpeedBase && currentSpeed != -0.2f) {
						playerRigidbody.AddForce(3 * maxFlyingSpeedBase * desiredVelocity * playerRigidbody.mass / (currentSpeed + 0.2f));
					}
				} else {
					Vector3 resultVelocity = desiredVelocity;
					resultVelocity.y = 0f;
					resultVelocity.y = playerRigidbody.velocity.y;
					if (resultVelocity.x != 0 || resultVelocity.z != 0) {
						playerRigidbody.velocity = resultVelocity;
					}
				}
			}
			
		}
	}
	
	public void move(Vector2 moveValue, Quaternion cameraRotation) {
		if (stats == null) {
			return;	
		}
		
		Vector2 newMoveValue = moveValue;

		if (shouldConsiderCameraRotation) {
			float cameraRotationY = cameraRotation.eulerAngles.y;
			float playerRotationY = playerTransform.rotation.eulerAngles.y;
			
			// Rotates the input by the yaw difference so it is taken relative to the camera. With
			// player yaw 90 and camera yaw 0, input (0,1) becomes (-1,0).
			float angleBetweenPlayerAndCamera = (playerRotationY - cameraRotationY) * Mathf.Deg2Rad;
			
			newMoveValue.x = moveValue.x * Mathf.Cos(angleBetweenPlayerAndCamera) - moveValue.y * Mathf.Sin(angleBetweenPlayerAndCamera);
			newMoveValue.y = moveValue.x * Mathf.Sin(angleBetweenPlayerAndCamera) + moveValue.y * Mathf.Cos(angleBetweenPlayerAndCamera);
		}
		
		// The public acceleration is replaced by stats.data.ACCELERATION when that is positive.
		if ((useAccelerationWalking && !MoveState.Instance.isFlying) || (useAccelerationJumping && MoveState.Instance.isFlying)) {
			
			if (stats.data.ACCELERATION > 0f) {
				acceleration = stats.data.ACCELERATION;
			}
			
			float moveValueZ = newMoveValue.y * stats.data.RUN_SPEED;
			
			// The ramp applies only when speeding up in the same direction. With prevMove 4, a
			// target of 10, acceleration 2 and deltaTime 0.5, the result is 5. From rest or on
			// reversal the product is at most 0, so the target is taken at once.
			if (Mathf.Abs(moveValueZ) > Mathf.Abs(prevMove) && prevMove * moveValueZ > 0) {
				// Accelerate
				float targetMove = moveValueZ;
				moveValueZ = prevMove + Mathf.Sign(targetMove) * acceleration * Time.deltaTime;
				if (Mathf.Abs(moveValueZ) > Mathf.Abs(targetMove)) {
					moveValueZ = targetMove;	// don't overshoot target direction
				}
			}
			
			// Converted back to an input fraction so turning, velocity and animation below use the
			// ramped value.
			newMoveValue.y = moveValueZ / stats.data.RUN_SPEED;
			prevMove = moveValueZ;			
		}

		// With the defaults, forward input below -0.5 turns at a quarter of the normal rate.
		if (shouldLimitRotationWhenMovingBackwards && newMoveValue.y < movingBackwardsStep) {
			playerTransform.RotateAround(Vector3.up, newMoveValue.x * Time.deltaTime * stats.data.ROTATE_SPEED * movingBackwardsMultiplier);
		} else {
			playerTransform.RotateAround(Vector3.up, newMoveValue.x * Time.deltaTime * stats.data.ROTATE_SPEED);
		}
		// Uses the facing after the turn above, scaled by RUN_SPEED.
		Vector3 forwardTranslation = playerTransform.forward * newMoveValue.y * stats.data.RUN_SPEED;
		desiredVelocity.x = forwardTranslation.x;
		desiredVelocity.z = forwardTranslation.z;
				
		
		// On the ground, zero input clears isMoving, plays idle and returns. In the air isMoving
		// is always set, so mid-air control in Update keeps running.
		if (!MoveState.Instance.isFlying) {
			if (newMoveValue != Vector2.zero) {	
				playerAnimation.playWalkAnimation(newMoveValue.y * stats.data.RUN_SPEED, stats.data.RUN_SPEED);
			} else {
				MoveState.Instance.isMoving = false;		
				playerAnimation.playIdleAnimation();
				return;
			}
		}
			
		MoveState.Instance.isMoving = true;
	}
	
	/// <summary>
	/// Stops horizontal motion at once but keeps the current vertical speed.
	/// </summary>
	public void endMove()
	{
		desiredVelocity.x = 0;
		desiredVelocity.z = 0;
		Vector3 result = desiredVelocity;
		result.y = playerRigidbody.velocity.y;
		playerRigidbody.velocity = result;
		
		MoveState.Instance.isMoving = false;
	}		
	
	/// <summary>
	/// Records lastJumpTime, which gates canJump, canDoubleJump and checkJumpEnd, and opens the
	/// double-jump window.
	/// </summary>
	public void jump() {
		if (canJump()) {
			if (isJumpByForce) {
				playerRigidbody.AddForce(Vector2.up * stats.data.JUMP_SPEED);
			} else {
				Vector3 resultVelocity = playerRigidbody.velocity;
				resultVelocity.y += stats.data.JUMP_SPEED;
				playerRigidbody.velocity = resultVelocity;
			}
			MoveState.Instance.lastJumpTime = Time.time;
			MoveState.Instance.lastJumpCollisionTime = MoveState.Instance.lastJumpTime;
			
			MoveState.Instance.isFlying = true;
			playerAnimation.playJumpAnimation();

			canDoubleJumpNow = true;
		}
	}
	
	public void doubleJump() {
		if (canDoubleJump()) { 
			canDoubleJumpNow = false;
			if (isJumpByForce) {
				playerRigidbody.AddForce(Vector2.up * stats.data.DOUBLE_JUMP_SPEED);
			} else {
				Vector3 resultVelocity = playerRigidbody.velocity;
				resultVelocity.y += stats.data.DOUBLE_JUMP_SPEED;
				playerRigidbody.velocity = resultVelocity;
			}
		}
	}
	
	bool canJump() {
		// A jump within minTimeBetweenJumps of the last one is refused. When ground-limited, the
		// grounded flag is enough if dontRaycastIfGrounded is set; otherwise the capsule cast must
		// hit.
		if (isJumpTimeLimited && Time.time < MoveState.Instance.lastJumpTime + minTimeBetweenJumps) {
			return false;
		}
		if (isJumpGroundLimited) {
			if (dontRaycastIfGrounded && MoveState.Instance.IsGrounded) {
				return true;
			}
			
			return getJumpCapsuleCast();
		}
		return true; 
	}
	
	bool canDoubleJump() {
		// After a jump at t = 10 with maxTimeToDoubleJump 0.2, a double jump is accepted only
		// before t = 10.2, and only once.
		return canDoubleJumpNow && stats.data.canDoubleJump && Time.time < MoveState.Instance.lastJumpTime + maxTimeToDoubleJump; 
	}
	
	public void checkJumpEnd() {
		if (Time.time < MoveState.Instance.lastJumpTime + minTimeBetweenJumps) {
			// If called too soon, it reschedules itself for just past the minimum interval. For a
			// jump at 5.00, a call at 5.04 and a minimum of 0.1, it waits 0.061 s, and the extra
			// 0.001 makes the time test pass.
			Invoke ("checkJumpEnd", minTimeBetweenJumps - Time.time + MoveState.Instance.lastJumpTime + 0.001f);
			return;
		}
		if (!isJumpGroundLimited || ((dontRaycastIfGrounded && MoveState.Instance.IsGrounded) || getJumpCapsuleCast())) {
			jumpEnd();	
		}
	}
	
	/// <summary>
	/// Acts only while flying; clearing horizontal desired velocity stops air motion until the next
	/// move call.
	/// </summary>
	public void jumpEnd() {
		if (MoveState.Instance.isFlying) {
			MoveState.Instance.isFlying = false;
			playerAnimation.playJumpEndAnimation();
			desiredVelocity.x = 0;
			desiredVelocity.z = 0;
		}
		
	}
	
	bool getJumpCapsuleCast() {
		// The capsule's two centres lie either side of stats.transform_ along its forward axis, or
		// its up axis when vertical, scaled by the player's local scale, and it is cast downward
		// against jumpableMask. The radius is scaled by y only in the horizontal layout.
		Vector3 pointA = stats.transform_.position + stats.transform_.forward * stats.data.sphereColliderFrontUpDistance * playerTransform.localScale.z;
		Vector3 pointB = stats.transform_.position - stats.transform_.forward * stats.data.sphereColliderFrontUpDistance * playerTransform.localScale.z;
		float maxDistance = stats.data.sphereColliderRaycastDistance * playerTransform.localScale.y;
		float radius = stats.data.sphereColliderRadius;
		if (stats.data.isSphereColliderVertical) {
				pointA = stats.transform_.position + stats.transform_.up * stats.data.sphereColliderFrontUpDistance * playerTransform.localScale.y;
			pointB = stats.transform_.position - stats.transform_.up * stats.data.sphereColliderFrontUpDistance * playerTransform.localScale.y;
		} else {
			radius *= playerTransform.localScale.y;
		}
		if (Physics.CapsuleCast(pointA, pointB, radius, -Vector3.up, out hit, maxDistance, jumpableMask)) {
			return true;
		} else {
			return false;
		}
	}
	
	public void setPlayerObject(GameObject playerObject) {
		playerTransform = playerObject.transform;
		playerRigidbody = playerObject.rigidbody;
		playerAnimation = playerObject.GetComponent<AnimationManager>();
		playerCollider = playerObject.collider;
	}
	
	public void setWalkingStats(WalkingStats wStats) {
		stats = wStats;
	}
	
	/// <summary>
	/// There are three entry cases. After the start animation it sets climbing active. When active,
	/// it starts the exit phase, plays the end animation and schedules itself again. When called at
	/// the end of that phase it calls endClimb.
	/// </summary>
	public void changeClimbState() {
		if (isClimbActive) {
			isClimbFinishing = true;
			isClimbActive = false;
			
			climbStateStartTime = Time.time;
			climbStateTime = playerAnimation.playClimbEndAnimation(0.1f);
			climbStartPoint = playerTransform.position;
			
			Invoke("changeClimbState", climbStateTime);
			
		} else {
			if (!isClimbFinishing) {
				isClimbActive = true;
			} else {
				isClimbFinishing = false;
				endClimb();
			}
		}
	}
	
	public void startClimb(Ladder ladder) {
		MoveState.Instance.isClimbing = true;
		
		activeLadder = ladder;
		
		MoveState.Instance.isFlying = false;
		
		// Adding the player's offset from climbCentralPoint makes that point, not the pivot, line
		// up with the ladder's start and end.
		climbStartCorrected = ladder.startPoint.position + (playerTransform.position - stats.climbCentralPoint.position);
		climbStartCorrectedPlayersBase = climbStartCorrected;
		
		climbEndCorrected = ladder.endPoint.position + (playerTransform.position - stats.climbCentralPoint.position);
		
		// If the player is already above the start, the base moves along the ladder by (playerY -
		// startY) / (endY - startY). With start y 0, end y 10 and player y 2, it moves 20% toward
		// the end.
		if (playerTransform.position.y > climbStartCorrectedPlayersBase.y) {
			climbStartCorrectedPlayersBase += (climbEndCorrected - climbStartCorrected) * (playerTransform.position.y - climbStartCorrected.y) / (climbEndCorrected.y - climbStartCorrected.y); 
		}

		isClimbActive = false;
		isClimbFinishing = false;
		
		playerRigidbody.velocity = Vector3.zero;
	
		climbStateStartTime = Time.time;
		// Collider and gravity are off so the transform-driven climb is not disturbed by physics.
		playerCollider.enabled = false;
		playerRigidbody.useGravity = false;
		
		climbStartRotationEuler = playerTransform.rotation.eulerAngles;
		climbDesiredRotationEuler = activeLadder.transform.rotation.eulerAngles;
		
		// Turning to the ladder changes the offset from climbCentralPoint, so the corrected points
		// are computed again.
		if (activeLadder.correctRotation) {	
			playerTransform.eulerAngles = climbDesiredRotationEuler;
			
			climbStartCorrected = ladder.startPoint.position + (playerTransform.position - stats.climbCentralPoint.position);
			
			climbEndCorrected = ladder.endPoint.position + (playerTransform.position - stats.climbCentralPoint.position);
			climbStartCorrectedPlayersBase = climbStartCorrected;
			
			if (playerTransform.position.y > climbStartCorrectedPlayersBase.y) {
				climbStartCorrectedPlayersBase += (climbEndCorrected - climbStartCorrected) * (playerTransform.position.y - climbStartCorrected.y) / (climbEndCorrected.y - climbStartCorrected.y); 
			}
		}
		
		// The length returned for the animation is both the entry interpolation time and the delay
		// before changeClimbState.
		climbStateTime = playerAnimation.playClimbStartAnimation(0.1f);
		climbStartPoint = playerTransform.position;
		
		Invoke("changeClimbState", climbStateTime);
	} 
	
	public void endClimb() {
		MoveState.Instance.isClimbing = false;
		
		CancelInvoke("changeClimbState");
		// After releasing the ladder and restoring collider, gravity and walk state, move with
		// zero input clears isMoving, plays idle when grounded and resets prevMove when the ramp
		// is on.
		activeLadder.desactivate(0.4f);
		activeLadder = null;
		playerCollider.enabled = true;
		
		Vector3 rotation = climbStartRotationEuler;
		rotation.y = playerTransform.rotation.eulerAngles.y;
		playerTransform.eulerAngles = rotation;
		
		MoveState.Instance.currentMoveState = MoveState.moveState.Walk;
		
		playerRigidbody.useGravity = true;
		move(Vector2.zero, Quaternion.identity);

	}
	
	/// <summary>
	/// Acts only during the active phase. Input y times CLIMB_SPEED moves the player along
	/// ClimbDirection per second. Going above the end starts the exit phase, and dropping below the
	/// start ends the climb at once.
	/// </summary>
	public void climb(Vector2 move) {
		if (!isClimbActive) {
			return;	
		}
		
		playerTransform.position += move.y * stats.data.CLIMB_SPEED * activeLadder.ClimbDirection * Time.deltaTime;
		playerAnimation.playClimbAnimation(move.y * stats.data.CLIMB_SPEED, true);
		
		if (playerTransform.position.y > climbEndCorrected.y) {
			CancelInvoke("changeClimbState");
			changeClimbState();
		} else if (playerTransform.position.y < climbStartCorrected.y) {
			CancelInvoke("changeClimbState");
			endClimb();
		}
	}
}
