/*
 * Settings for one sound: either a named group or a clip list, with optional random volume and
 * pitch ranges.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnimationSoundSerialized
{
	public bool useGroup;
	public string group;
	public List<AudioClip> clips;
	
	public bool randomVolume;
	public bool randomPitch;
	
	public float maxVolume = 1f;
	public float minVolume = 1f;
	public float maxPitch = 1f;
	public float minPitch = 1f;
}
