using UnityEngine;

/// <summary>
/// A climbable ladder: the player who walks into its trigger climbs from startPoint to endPoint and
/// steps off at goToPoint. After a climb it stays shut for a moment, so the player does not catch it
/// again at once.
/// </summary>
public class Ladder : MonoBehaviour {

	public Transform startPoint;
	public Transform endPoint;
	public Transform goToPoint;
	public bool correctRotation = true;

	private float activeAgainAt = 0f;

	public Vector3 ClimbDirection {
		get { return (endPoint.position - startPoint.position).normalized; }
	}

	/// <summary>Shuts the ladder for the given seconds.</summary>
	public void desactivate (float time) {
		activeAgainAt = Time.time + time;
	}

	void OnTriggerEnter (Collider other) {
		if (Time.time < activeAgainAt || MoveState.Instance.isClimbing) {
			return;
		}
		MovementController mover = FindObjectOfType<MovementController> ();
		if (mover != null && mover.isPlayer (other.gameObject)) {
			mover.startClimb (this);
		}
	}
}
