/*
 * Applies inspector-set gravity and kinematic flags to a list of rigidbodies, then can add a force
 * to non-kinematic bodies and overwrite their velocity; the method is virtual so subclasses can
 * replace the sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeRigidbodyProperties : MonoBehaviour {
    public bool isKinematic;
    public bool useGravity = true;
    public bool addForce;
    public Vector3 forceVector;
    public bool setVelocity;
    public Vector3 velocityVector;
    public List<Rigidbody> rigidbodies;

	public virtual void changeRigidbodyProperties() {
		if (rigidbodies != null && rigidbodies.Count > 0) {
			int count = rigidbodies.Count;
			for (int i = 0; i < count; i++) {
				if(rigidbodies[i] == null)return;
				rigidbodies[i].useGravity = useGravity;
                rigidbodies[i].isKinematic = isKinematic;
                // Force and velocity only act on a body that is non-kinematic after the assignment
                // above, so with isKinematic set both are skipped.
                if (!rigidbodies[i].isKinematic)
                {
                    if (addForce) rigidbodies[i].AddForce(forceVector);
                    if (setVelocity) rigidbodies[i].velocity = velocityVector;
                }

			}
		}

	}

}
