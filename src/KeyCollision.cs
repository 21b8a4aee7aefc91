/*
 * When something enters the trigger on a masked layer, and with the required tag if one is set,
 * this key counts one use on its spawner. It then sends each configured message with this object
 * as the argument, destroys the listed objects, activates the interaction and destroys itself. A
 * spawner left unset in the inspector is looked up on the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyCollision : MonoBehaviour {

	public LayerMask collisionMask;

	// tag
	public bool tagRequired;
	public string tagIfRequired;

	public GameObject eventReceiver;
	public string methodName;

	public Interaction keyInteraction;

	public List<EventReceiverData> otherObjectsToCall;

	public RandomSpawner spawner;

	public List<GameObject> objectsToDestroyOnCollect;

	public bool isActive = true;

	public void OnTriggerEnter ( Collider col ) {
		int obstacleLayer = col.gameObject.layer;
		Transform parent = this.transform.parent;

		// Bit test of the other object's layer against the mask; layers outside it, and other tags
		// when a tag is required, are ignored.
		if ( ( 1 << obstacleLayer & collisionMask.value ) != 0 && ( !tagRequired || col.gameObject.tag == tagIfRequired ) ) {

			// A parent without a RandomSpawner leaves the field null, so the lookup is tried again
			// on the next qualifying hit.
			if ( spawner == null && parent != null) {	
				spawner = parent.gameObject.GetComponent<RandomSpawner>();
			
			}
			if ( spawner ) {
				spawner.addUsedCount ( 1 );
			}

			if ( eventReceiver != null ) {

				StaticHelpers.SendCustomMessage( eventReceiver, methodName, gameObject );

			}

			if ( otherObjectsToCall != null ) {
				for ( int i = 0, count = otherObjectsToCall.Count; i < count; ++i ) {
					// Null list entries are skipped, but an entry's receiver and method are passed
					// on unchecked.
					if ( otherObjectsToCall[ i ] != null ) {
						StaticHelpers.SendCustomMessage( otherObjectsToCall[ i ].receiver, otherObjectsToCall[ i ].method, gameObject );
					}
				}
			}

			if ( objectsToDestroyOnCollect != null && objectsToDestroyOnCollect.Count > 0 ) {
				for ( int i = 0; i < objectsToDestroyOnCollect.Count; ++i ) {
					if ( objectsToDestroyOnCollect[ i ] != null  ) {
						Destroy( objectsToDestroyOnCollect[i] );
					}
				}
			}

			if ( keyInteraction != null ) {
				keyInteraction.activateInteraction();
			}

			// This comes last, so every message above still receives this live gameObject as its
			// argument.
			Destroy ( gameObject );
		}
	}
}
