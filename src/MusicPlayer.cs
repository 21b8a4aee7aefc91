/*
 * Loads a clip by name from Resources/Music into this object's AudioSource and plays it. Setting
 * testPlayMusic restarts the current clip once on the next frame.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {
	
	public string clipName = string.Empty;
	public bool testPlayMusic;
	
	public void playMusic(){
		
		AudioClip clip = Resources.Load("Music/" + clipName) as AudioClip;
		
		audio.clip = clip;
		
		audio.Play();
	}
	
	public void stopMusic(){
		audio.Stop();
	}
	
	void Update(){
		
		if(testPlayMusic){
			audio.enabled = true;
			audio.Stop();
			audio.Play();
			
			// Cleared at once, so the restart happens only once each time the flag is set.
			testPlayMusic = false;
		}
	}
}
