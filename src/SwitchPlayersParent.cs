/*
 * Attaches a player to a moving parent point while it rides on it. When a collider on a layer in
 * playerMask enters the trigger, the player's current walk or jump is stopped and the player is
 * snapped to parentTransform. A FollowPoint then tracks that point's position and rotation, and
 * the rigidbody is made kinematic with all constraints frozen. The component registers itself in
 * MoveState.Instance.parentSwitcher and may schedule a limited number of get-down tips.
 * disableSwitcher, called from elsewhere, reverses this once minTimeToLeave has passed and keeps
 * the trigger off for reenableReEnterAfter seconds.
 */
using UnityEngine;

public class SwitchPlayersParent : MonoBehaviour {
	public LayerMask playerMask;
	public Transform parentTransform;
	private Rigidbody playerRigidbody;
	private GameObject playerObject;
	private Transform playerTransform;
	
	public MovementController moveController;
	public GameGUIController guiController;
	FollowPoint follow;
	
	/// <summary>
	/// Caps how many tips this component shows; each delay before a tip is clamped between
	/// minTipTime and maxTipTime.
	/// </summary>
	public int maxTipCount = 1;
	public float maxTipTime = 10f;
	public float minTipTime = 3f;
	/// <summary>
	/// Earliest Time.time at which disableSwitcher accepts a release, set on entry to Time.time +
	/// minTimeToLeave.
	/// </summary>
	float timeWhenCanDisable;	
	/// <summary>
	/// Pushed to Time.time + maxTipTime each time the tip is shown.
	/// </summary>
	float timeWhenGetDownShowPossible;
	int getDownShownCount = 0;
	

	public float minTimeToLeave = 0.3f;
	
	public float reenableReEnterAfter = 2f;
	
	public int LayerToChange;
	
	/// <summary>
	/// Player's layer before the swap to LayerToChange, restored in disableSwitcher.
	/// </summary>
	int cachedLayer;
	
	void OnTriggerEnter(Collider col) {
		int playerLayer = col.gameObject.layer;
		// Shifting 1 by the layer index gives that layer's bit, so layer 8 gives 256; a nonzero
		// AND means the layer is in playerMask.
		if (((1 << playerLayer) & playerMask.value) != 0) {
			if (moveController == null || guiController == null) {
				return;	
			}
			
			// Drops a pending showGetDownPopup or reenableCollider from an earlier ride before new
			// ones are scheduled.
			CancelInvoke();
			
			StaticHelpers.Log("RoombaEnter");
			
			playerObject = col.gameObject;
			playerTransform = col.transform;
			playerRigidbody = col.rigidbody;		
			
			cachedLayer = playerObject.layer;
			playerObject.layer = LayerToChange;
			
			if (MoveState.Instance.isFlying) {
				moveController.tryToEndJump();
			} else {
				moveController.endMove(Vector2.zero);
			}
			
			 playerTransform.position = parentTransform.position;

			// The FollowPoint is added once and kept; later entries only switch following back on.
			if (follow == null) {
				follow = playerObject.AddComponent<FollowPoint>();
				follow.target = parentTransform;
				follow.lateUpdate = false;
			}
			follow.shouldFollow = true;
			follow.shouldFollowRotation = true;
			
			MoveState.Instance.parentSwitcher = this;
			GameState.Instance.parentSwitched = true;
			
			MoveState.Instance.isGrounded = true;
			
			// Kinematic with gravity off and everything frozen, so physics cannot pull the player
			// away while FollowPoint moves it.
			playerRigidbody.isKinematic = true;
			playerRigidbody.useGravity = false;
			
			playerRigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			if (getDownShownCount < maxTipCount) {
				if (Time.time > timeWhenGetDownShowPossible) {
					Invoke ("showGetDownPopup", minTipTime);
				} else {
					// With the next tip allowed in 1 second, the delay is raised to minTipTime
					// (3); with 20 seconds remaining it is cut to maxTipTime (10).
					float tipTime = timeWhenGetDownShowPossible - Time.time;
					if (tipTime > maxTipTime) {
						tipTime = maxTipTime;
					} else if (tipTime < minTipTime) {
						tipTime = minTipTime;
					}
					Invoke ("showGetDownPopup", tipTime);
				}
			}
			
			timeWhenCanDisable = Time.time + minTimeToLeave;
		}
	}
	
	void showGetDownPopup() {
		guiController.showTip(false, true, Localization.Get("Move or jump to get of the vacuum cleaner"), 4f);
		timeWhenGetDownShowPossible = Time.time + maxTipTime;
		getDownShownCount++;
	}
	
	void OnTriggerExit(Collider col) {
		int playerLayer = col.gameObject.layer;
		if (((1 << playerLayer) & playerMask.value) != 0) {			
		}		
	}

	void reenableCollider() {
		collider.enabled = true;
	}
	
	/// <summary>
	/// Returns false and changes nothing if a controller is missing or the call comes before
	/// timeWhenCanDisable; otherwise it releases the player and returns true.
	/// </summary>
	public bool disableSwitcher() {
		
		if (moveController == null || guiController == null) {
			return false;	
		}

		StaticHelpers.Log("RoombaExit");
		
		if (Time.time < timeWhenCanDisable) {
			return false;
		}
		
		StaticHelpers.Log("RoombaExit CORRECT TIME");
		

		// The trigger stays off so the departing player does not enter again at once;
		// reenableCollider turns it back on after reenableReEnterAfter seconds.
		collider.enabled = false;
		
		playerObject.layer = cachedLayer;
		
		if (playerRigidbody != null) {
			playerRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
			playerRigidbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
			playerRigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			
			playerRigidbody.useGravity = true;
			playerRigidbody.isKinematic = false;
			
		}

		if (follow != null) {
			follow.shouldFollow = false;
			follow.shouldFollowRotation = false;
		}

		if (playerTransform != null) {
			playerTransform.parent = null;
		}
		
		// playerObject and follow are kept, so the same FollowPoint is reused on the next entry.
		playerTransform = null;
		playerRigidbody = null;

		CancelInvoke();
		

		MoveState.Instance.parentSwitcher = null;
		GameState.Instance.parentSwitched = false;
		Invoke("reenableCollider", reenableReEnterAfter);
		return true;
		
	}
}
