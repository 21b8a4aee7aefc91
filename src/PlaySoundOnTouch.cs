/*
 * Gives touch or UI handlers two ways to play audio through SoundManager: a capped clip loaded
 * from soundGroup, or the named soundToPlay clip without ducking.
 */
using UnityEngine;

public class PlaySoundOnTouch : MonoBehaviour {

	public string soundToPlay;
	public string soundGroup;

	// Use this for initialization
	void Start () {
	
	}

	public void playRandomSoundFromGroup()
	{
		SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundGroup),soundGroup,float.MaxValue,float.MaxValue,new Vector3 ());
	}

	public void playSpecificSound()
	{
		SoundManager.PlaySFX(soundToPlay,false,0f,float.MaxValue,float.MaxValue,new Vector3 (), null, SoundDuckingSetting.DoNotDuck);
	}
}
