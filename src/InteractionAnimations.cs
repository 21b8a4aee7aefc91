/*
 * Holds the clip names, speeds and division flags that InteractionAnimationManager reads to play
 * the scratch, eat, start, focus, sleep and idle animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteractionAnimations : MonoBehaviour {

	public enum AnimationType {
		eat,
		scratch,
		start,
		sleep,
		hit
	};

	public string scratchStart;
	public string scratchMiddle;
	public string scratchEnd;	
	public bool isScratchDivided = true;
	public float scratchSpeed = 1.0f;
	
	public bool isEatDivided;
	public string eatStart;
	public string eatMiddle;
	public string eatEnd;
	public float eatSpeed = 1.0f;
	
	public string start;
	public List<string> focusAnimations;
	public string sleep;
	public string menuIdle;	
	
}
