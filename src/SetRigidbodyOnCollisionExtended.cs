/*
 * Extends the one-time collision change. On a qualifying hit it first moves the object under
 * newParent, if changeParent is set, and sends a message to each configured receiver. It then runs
 * the base handler, which changes the rigidbody and sets doneChanges.
 */
using UnityEngine;

public class SetRigidbodyOnCollisionExtended : SetRigidbodyOnCollision {
	public bool changeParent;
	public Transform newParent;
	public ComboReceiverData[] callObjects;

	void OnCollisionEnter(Collision col){
		if(objectRigidbodyToChange == null){
			return;
		}
		
		// doneChanges is checked here as well, so the reparenting and callbacks happen at most
		// once, together with the rigidbody change.
		if(GameState.Instance.initializedScene && !doneChanges){
			
			float velocity = col.relativeVelocity.sqrMagnitude;
			
			int gmObjectLayer = col.gameObject.layer;
			
			if((1 << gmObjectLayer & instantPointsMask.value) != 0){
				
				if(changeParent){
					transform.parent = newParent;
				}
				
				callAllObjects();
			}
			else if(((1 << gmObjectLayer & conditionalPointsMask.value) != 0) && (velocity > minVeloSqr)){
				
				if(changeParent){
					transform.parent = newParent;
				}
				
				callAllObjects();
			}
			
			// Runs after the callbacks, while doneChanges is still false. It is called for every
			// collision that reaches this point, because the base handler repeats the layer and
			// speed tests itself.
			baseOnCollisionEnter(col);
		}
	}
	
	void callAllObjects(){
		
		if(callObjects.Length > 0){
			for(int i = 0; i < callObjects.Length; i++){
				// Entries without a receiver or a method name are skipped.
				if(callObjects[i].receiver != null && callObjects[i].method != null && callObjects[i].method != string.Empty){
					StaticHelpers.SendCustomMessage(callObjects[i].receiver,callObjects[i].method,gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Detaches the object so that it sits at the scene root.
	/// </summary>
	public void forceChangeParentToRoot(){
		transform.parent = null;
	}
}
