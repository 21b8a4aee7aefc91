/*
 * Trigger zone that, once activate supplies a GameflowController, reports when an object on
 * playerLayerNumber enters or leaves it. desactivate hides its inner object, disables the collider
 * and makes later triggers be ignored.
 */
using UnityEngine;

public class TimeChallengeActivator : MonoBehaviour {
	
	public static int playerLayerNumber = 15;
	private bool initialized;
	GameflowController gameflow;
	public GameObject inner;
	
	void OnTriggerEnter(Collider col) {
		if(!initialized) {
			return;	
		}
		int layer = col.gameObject.layer;
		if(layer == playerLayerNumber) {
			gameflow.timeChallengeActivatorEntered();	
		}
	}
	
	void OnTriggerExit(Collider col) {
		if(!initialized) {
			return;	
		}
		int layer = col.gameObject.layer;
		if(layer == playerLayerNumber) {
			gameflow.timeChallengeActivatorLeft();	
		}
	}
	
	public void activate(GameflowController gf) {
		
		gameflow = gf;
		initialized = true;
		inner.SetActive(true);
		
		
		collider.enabled = true;
	}
	
	public void desactivate() {
		initialized = false;
		inner.SetActive(false);
		
		collider.enabled = false;
	}

}
