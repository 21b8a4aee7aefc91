/*
 * Plays a character's clap, hit or bark sound through CharacterSounds. Each sound plays through
 * audioSource_ when one exists; otherwise it plays at the object's position. Any sound left
 * unassigned is skipped silently.
 */
using UnityEngine;

public class NPCAnimationSound : MonoBehaviour {

	public AnimationSoundSerialized clapSound;
	public AnimationSoundSerialized hitSound;
	public AnimationSoundSerialized barkSound;
	
	public AudioSource audioSource_;
	
	Transform transform_;
	
	void Start () {
		
		// The play methods use transform_ when there is no AudioSource, so they depend on Start
		// having run first.
		transform_ = transform;
		
		if(audioSource_ == null){
			// Falls back to the object's own AudioSource; if that is also missing, sounds play at
			// transform_.position.
			audioSource_ = audio;
		}
	}
	
	public void playClapSound(){
		
		if(clapSound == null){
			return;
		}
		
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(clapSound,audioSource_);
		}
		else{
			CharacterSounds.playCustomSound(clapSound,transform_.position);
		}
	}
	
	public void playHitSound(){
		
		if(hitSound == null){
			return;
		}
		
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(hitSound,audioSource_);
		}
		else{
			CharacterSounds.playCustomSound(hitSound,transform_.position);
		}
	}
	
	public void playBarkSound(){
		
		// Only the bark also checks enabled, so a disabled component still plays clap and hit
		// sounds.
		if(barkSound == null || !enabled){
			return;
		}
		
		if(audioSource_ != null){
			CharacterSounds.playCustomSound(barkSound,audioSource_);
		}
		else{
			CharacterSounds.playCustomSound(barkSound,transform_.position);
		}
	}
}
