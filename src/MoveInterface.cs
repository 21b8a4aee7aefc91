using UnityEngine;

/// <summary>
/// What MovementController asks of the script that moves the player's body.
/// </summary>
public interface MoveInterface {
	void setPlayerObject (GameObject playerObject);
	void setWalkingStats (WalkingStats stats);
	void move (Vector2 moveValue, Quaternion cameraRotation);
	void endMove ();
	void jump ();
	void doubleJump ();
	void checkJumpEnd ();
	void startClimb (Ladder ladder);
	void climb (Vector2 move);
}
