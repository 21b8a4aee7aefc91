using UnityEngine;

/// <summary>
/// On the first collision that qualifies, sets the rigidbody's isKinematic and useGravity to the
/// configured values. Layers in instantPointsMask qualify at any speed. Layers in
/// conditionalPointsMask qualify only above a minimum relative speed.
/// </summary>
public class SetRigidbodyOnCollision : MonoBehaviour {
	
	public float minVelocityToConditionalPoints = 3f;
	public LayerMask instantPointsMask;
	public LayerMask conditionalPointsMask;
	
	/// <summary>
	/// Squared threshold, so it can be compared with sqrMagnitude without a square root; a minimum
	/// of 3 gives 9.
	/// </summary>
	protected float minVeloSqr;
	
	public bool isKinematicAfterCollision = false;
	public bool useGravityAfterCollision = false;
	public Rigidbody objectRigidbodyToChange;
	
	/// <summary>
	/// Once set, no later collision changes the rigidbody again.
	/// </summary>
	protected bool doneChanges = false;
	
	void Start () {
		minVeloSqr = minVelocityToConditionalPoints * minVelocityToConditionalPoints;
		
		if(objectRigidbodyToChange == null && rigidbody != null){
			objectRigidbodyToChange = rigidbody;
		}
	}
	
	void OnCollisionEnter(Collision col){
		
		if(objectRigidbodyToChange == null){
			return;
		}
		
		// Collisions that happen before the scene is initialized are ignored and do not use up the
		// one change.
		if(GameState.Instance.initializedScene){
			
			float velocity = col.relativeVelocity.sqrMagnitude;
				
			int gmObjectLayer;
			
			if(!doneChanges){
				gmObjectLayer = col.gameObject.layer;
				
				// Shift binds tighter than &, so this tests bit (1 << layer) of the mask; layer 8
				// gives 256.
				if((1 << gmObjectLayer & instantPointsMask.value) != 0){
					
					doneChanges = true;
					
					objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
					objectRigidbodyToChange.useGravity = useGravityAfterCollision;
				}
				else if(((1 << gmObjectLayer & conditionalPointsMask.value) != 0) && (velocity > minVeloSqr)){
					
					doneChanges = true;
					
					objectRigidbodyToChange.isKinematic = isKinematicAfterCollision;
					objectRigidbodyToChange.useGravity = useGravityAfterCollision;
				}
			}
		}
	}
	
	/// <summary>
	/// Lets a subclass run this class's private collision handler.
	/// </summary>
	protected void baseOnCollisionEnter(Collision col){
		OnCollisionEnter(col);
	}
}
