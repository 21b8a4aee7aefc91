/*
 * Once changeToWalkAway is called, waits 1.3 s through Invoke and then calls proceedChangeAll on
 * the ActivateNpcsAndRigidbodies component of this same object.
 */
using UnityEngine;

public class CustomCargoStateChange : MonoBehaviour {
	public ActivateNpcsAndRigidbodies changeWalkAway;
	
	// Use this for initialization
	void Start () {
		// Replaces any inspector value, so the component must sit on this object.
		changeWalkAway = GetComponent<ActivateNpcsAndRigidbodies>();
	}
	
	public void changeToWalkAway (){
		
      Invoke("changeWithDelay", 1.3f); 
	}
	
	private void changeWithDelay () {
		changeWalkAway.proceedChangeAll();
	}
}
