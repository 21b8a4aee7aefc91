/*
 * Holds one character's movement tuning in data, plus the cached transform_ used as the
 * capsule-cast origin and climbCentralPoint used to align with ladders, all read by
 * WalkingController.
 */
using UnityEngine;

public class WalkingStats : MonoBehaviour {
	
	public WalkingStatsSerializable data;
	
	public Transform transform_;
	
	public LayerMask groundMask;
	
	public Transform climbCentralPoint;

	void Awake()
	{
		transform_ = transform;
	}
}


[System.Serializable]
public class WalkingStatsSerializable {
			
	public float WALK_SPEED = 2f;	
	
	public float RUN_SPEED = 10f;
	public float ACCELERATION;
	
	public float JUMP_SPEED = 5f;
	public float ROTATE_SPEED = 3f;
	
	public float DOUBLE_JUMP_SPEED = 8f;
	public bool canDoubleJump;
	
	public bool canClimb = true;
	public float CLIMB_SPEED = 3f;
	
	public bool isSphereColliderVertical = false;
	
	/// <summary>
	/// Capsule-cast half-length, radius and downward distance, scaled by the player's local scale
	/// in WalkingController.
	/// </summary>
	public float sphereColliderFrontUpDistance = 1f;
	public float sphereColliderRadius = 1f;
	public float sphereColliderRaycastDistance = 1f;
	
}
