/*
 * Copies a target's position and, optionally, rotation onto this object every frame, in LateUpdate
 * or in Update depending on lateUpdate. The Start and Stop methods only toggle the position and
 * rotation flags, and nothing moves while target is unset.
 */
using UnityEngine;

public class FollowPoint : MonoBehaviour {
	public Transform target;
	public bool shouldFollow=true;//change this in inspector
	/// <summary>
	/// LateUpdate runs after all Update calls, so with this set the follower picks up movement the
	/// target made in the same frame.
	/// </summary>
	public bool lateUpdate=true;
	public bool shouldFollowRotation;
	Transform _transform;
	// Use this for initialization
	void Start () {
		_transform=GetComponent<Transform>();
	}
	void LateUpdate () {
		if(!lateUpdate)
			return;
		if(target)
		{
			if(shouldFollow)
				transform.position=target.transform.position;
			
			if(shouldFollowRotation)
				transform.rotation=target.transform.rotation;
		}
	}//END OF LATEUPDATE
	
	void Update () {
		if(lateUpdate)
			return;
		if(target)
		{
			if(shouldFollow)
				transform.position=target.transform.position;
			
			if(shouldFollowRotation)
				transform.rotation=target.transform.rotation;
		}
	}//END OF UPDATE
	
	public void StartFollowing()
	{
		shouldFollow=true;
	}
	public void StopFollowing()
	{
		shouldFollow=false;
	}
	
	public void StartRotating()
	{
		shouldFollowRotation=true;
	}
	public void StopRotating()
	{
		shouldFollowRotation=false;
	}
	
	public void StartFollowingAll()
	{
		StartFollowing();
		StartRotating();
	}
	public void StopFollowingAll()
	{
		StopFollowing();
		StopRotating();
	}
}//END OF CLASS
