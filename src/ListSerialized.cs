/*
 * Each entry ties a clip name to a range of speed fractions and a base rate; ListSerialized only
 * holds such a list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MovementAnimationSerialized
{
	public string					animationName;
	public float					characterSpeedMinimum;
	public float					characterSpeedMaximum;
	public float					baseAnimationSpeed=1;
}

public class ListSerialized : MonoBehaviour {

	public	List<MovementAnimationSerialized>		list;
	
}
