/*
 * Exposes three parameterless methods that play a configured sound at the object's position
 * through CharacterSounds.playCustomSound. Start caches the transform, so calling them before
 * Start throws on the null transform_.
 */
using UnityEngine;

public class CharacterAnimationSounds : MonoBehaviour {
	public AnimationSoundSerialized scratchSound;
	public AnimationSoundSerialized scratchShortSound;
	public AnimationSoundSerialized crySound;
	
	private Transform transform_;

	private void Start()
	{
		transform_ = transform;
	}

	public void playCrySound() {
		CharacterSounds.playCustomSound(crySound, transform_.position);
	}
	
	public void playScratchShortSound() {
		CharacterSounds.playCustomSound(scratchShortSound, transform_.position);
	}

	public void playScratchSound() {
		CharacterSounds.playCustomSound(scratchSound, transform_.position);
	}
}
