/*
 * Plays a footstep sound from a group chosen by the ground type, either through an assigned
 * AudioSource or as a capped sound at the object's position.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour {
	
	public enum GroundType {
		Floor,
		Grass,
		Ground
	}
	
	public GroundType groundType;
	
	private Transform _transform;
	
	public bool useAudioSource;
	public AudioSource audioSource_;
	public float volume = 1f;

	void Start()
	{
		_transform = transform;
		// Falls back to this object's AudioSource. If there is none, playFootstepSound takes the
		// capped path even with useAudioSource set.
		if(audioSource_ == null)audioSource_ = audio;
	}

	public void playFootstepSound(){
		// Starts from the floor group and switches only for Grass or Ground.
		string groupToPlay = GAMESounds.footstepsFloorGroup;
		if (groundType == GroundType.Grass) {
			groupToPlay = GAMESounds.footstepsGrassGroup;
		} else if (groundType == GroundType.Ground) {
			groupToPlay = GAMESounds.footstepsGroundGroup;
		}
		
		if(audioSource_ != null && useAudioSource)SoundManager.PlaySFX(audioSource_, SoundManager.LoadFromGroup(groupToPlay), false, 0.0f, volume, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
		else SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(groupToPlay),GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() * volume,  SoundManager.GetPitchSFX(), _transform.position);
	}
}
