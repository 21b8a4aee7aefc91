/*
 * Variant that also writes the inspector-set constraints to the bodies and applies force but never
 * sets velocity, so setVelocity has no effect here.
 */
using UnityEngine;

public class ChangeRigidbodyPropertiesExtended : ChangeRigidbodyProperties {

	public RigidbodyConstraints constraints;

	public override void changeRigidbodyProperties() {
		if (rigidbodies != null && rigidbodies.Count > 0) {
			int count = rigidbodies.Count;
			for (int i = 0; i < count; i++) {
				if(rigidbodies[i] == null)return;
				rigidbodies[i].useGravity = useGravity;
				rigidbodies[i].isKinematic = isKinematic;
				rigidbodies[i].constraints = constraints;
                if (addForce && !rigidbodies[i].isKinematic) rigidbodies[i].AddForce(forceVector);
			}
		}
		
	}

}
