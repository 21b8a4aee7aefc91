using UnityEngine;

/// <summary>
/// The sounds of the pots and bottles of a level: a hit, and the crash when one breaks, each played
/// where it happened.
/// </summary>
public class PotInteractionController : MonoBehaviour {

	public AnimationSoundSerialized hitSound;
	public AnimationSoundSerialized crashSound;

	public void playSoundHitBottled (Vector3 position) {
		CharacterSounds.playCustomSound (hitSound, position);
	}

	public void playSoundCrashBottle (Vector3 position) {
		CharacterSounds.playCustomSound (crashSound, position);
	}
}
