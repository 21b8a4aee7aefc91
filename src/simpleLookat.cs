using UnityEngine;

/// <summary>
/// Turns to face the target every frame after movement; a null target throws.
/// </summary>
public class simpleLookat : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void LateUpdate () {
		transform.LookAt ( target );
	}
}
