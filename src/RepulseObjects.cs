/*
 * While activated, each physics step acts on every rigidbody inside the trigger whose layer is in
 * the mask. Depending on the flags, it pushes the body along world -Z by the force, sets its
 * velocity along +Z, or both. Activation happens at Start if activeOnStart is set, or through the
 * public methods.
 */
using UnityEngine;

public class RepulseObjects : MonoBehaviour {

	public bool shouldAddVelocity;
	public float velocityValueToSet;

	public bool shouldAddForce;
	public  float force;

	public LayerMask affectedLayersMask;

	public bool activeOnStart;
	bool	activated;

	void Start () {
		if ( activeOnStart ) {
			activateCollisionHandling();
		}
	}

	public void activateCollisionHandling() {
		activated = true;
	}

	public void deactivateCollisionHandling () {
		activated = false;
	}

	public void OnTriggerStay ( Collider other ) {

		if ( !activated ) {
			return;
		}

		if ( IsInLayerMask( other.gameObject ) ) {

			Rigidbody thisRg = other.rigidbody;

			if ( thisRg != null ) {

				if ( shouldAddForce ) {

					thisRg.AddForce ( -force * Vector3.forward );
				}

				if ( shouldAddVelocity ) {
					// This replaces the whole velocity vector, so any X and Y motion is zeroed.
					thisRg.velocity = Vector3.forward * velocityValueToSet;
				}
			}

		}


	}



	bool IsInLayerMask( GameObject obj ) {
		// Example: an object on layer 8 is affected only if bit value 256 is set in the mask.
		return ( affectedLayersMask.value & 1 << obj.layer ) > 0;

	}



}
