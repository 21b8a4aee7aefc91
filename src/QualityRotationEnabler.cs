/*
 * Once, in Start, enables a SimpleRotate only if the quality level is at least
 * requiredLevelToRotate; for example, level 1 with a requirement of 2 disables it.
 */
using UnityEngine;

public class QualityRotationEnabler : MonoBehaviour {
	
	public SimpleRotate rotateToDisable;
	
	public int requiredLevelToRotate;
	
	void Start () {
		
		if(rotateToDisable == null){
			rotateToDisable = gameObject.GetComponent<SimpleRotate>();
			if(rotateToDisable == null){
				// With no rotator assigned or found, nothing is changed.
				return;
			}
		}
		
		if(QualityController.Instance.QualityLevel < requiredLevelToRotate){
			rotateToDisable.enabled = false;
		}
		else{
			rotateToDisable.enabled = true;
		}
	}
}
