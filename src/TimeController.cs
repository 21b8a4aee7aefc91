/*
 * Ramps Time.timeScale over real time. Freezing goes from 1 down to 0.1 over 0.75 s, and
 * unfreezing goes from 0.1 up to 1 over 0.5 s. The end value is set exactly once the time is up.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	const float SLOW_MO_DURATION_FREEZE = 0.75f;
	const float SLOW_MO_DURATION_UNFREEZE = 0.5f;

	const float MIN_TIME_SCALE = 0.1f;

	float startTime;

	public void slowMoFreezeTime () {
		StopAllCoroutines ();
		StartCoroutine ( slowMo ( true ) );
	}

	public void slowMoUnFreezeTime () {
		StopAllCoroutines ();
		StartCoroutine ( slowMo ( false ) );
	}

	IEnumerator slowMo ( bool FreezeTime ) 
	{
		float duration = SLOW_MO_DURATION_FREEZE;

		if ( !FreezeTime ) {
			duration = SLOW_MO_DURATION_UNFREEZE;
		}
		
		// Shared field: a new request stops the ramp before it, so only the latest writes the
		// time scale.
		startTime = Time.realtimeSinceStartup;
		// Real time is used because scaled time itself slows as the scale drops.
		while( Time.realtimeSinceStartup < startTime + duration )
		{
			if ( FreezeTime ) {
				// Each ramp starts from the fixed end value, not from the current scale. Example:
				// 0.375 s into freezing, the scale is 0.55.
				Time.timeScale = Mathf.Lerp(1, MIN_TIME_SCALE,  ( Time.realtimeSinceStartup - startTime ) / duration);
			} else {
				Time.timeScale = Mathf.Lerp( MIN_TIME_SCALE, 1,  ( Time.realtimeSinceStartup - startTime ) / duration);
			}
			yield return null;
		}  
		
		if ( FreezeTime ) {
			Time.timeScale = MIN_TIME_SCALE;
		} else {
			Time.timeScale = 1;
		}
	}
}
