/*
 * Plays one configured sound, looped or once, through CharacterSounds. It can start on Start,
 * either at once or after playDelay seconds. stopSound cancels a pending start and stops the
 * sound.
 */
using UnityEngine;

public class PlaySimpleSound : MonoBehaviour {
	
	public AudioSource audioSource_;
	
	public bool playOnStart = true;
	public bool playLoop;
	
	public AnimationSoundSerialized sound;
	
	public float playDelay;
	
	void Start () {
		
		if(audioSource_ == null){
			audioSource_ = audio;
		}
		
		if(playOnStart){
			if(playDelay <= 0){
				playSound();
			}
			else{
				// Invoked by name, so the CancelInvoke in stopSound can still cancel this delayed
				// start.
				Invoke("playSound",playDelay);
			}
		}
	}
	
	public void playSound(){
		
		if(sound != null){
			if(audioSource_ != null){
				if(playLoop){
					CharacterSounds.playCustomSoundLoop(sound,audioSource_);
				}
				else{
					CharacterSounds.playCustomSound(sound,audioSource_);
				}
			}
			else{
				
				// Without an AudioSource, CharacterSounds is given this game object instead.
				if(playLoop){
					CharacterSounds.playCustomSoundLoop (sound,this.gameObject);
				}
				else{
					CharacterSounds.playCustomSound (sound,this.gameObject);
				}
			}
		}
	}
	
	public void stopSound(){
		
		CancelInvoke();
		
		if(audioSource_ != null){
			audioSource_.Stop();
		}
		else{
			// Without an AudioSource, stopping destroys the whole game object, not just the sound.
			Destroy(gameObject);
		}
	}
}
