/*
 * At wake, plays this object's audio. When sound volume is zero it drops that audio instead and,
 * if music volume is positive, starts the music player unmuted.
 */
using UnityEngine;

public class DJMusicController : MonoBehaviour {

	public MusicPlayer musicPlayer;
	private bool musicOn;

	void Awake () {

		if ( PrefsKeysMain.getMusicVolume () > 0f ) 
		{
			musicOn = true;
		} else {
			musicOn = false;
		}

		if ( PrefsKeysMain.getSoundVolume () == 0 ) {
			if ( musicOn ) {
				turnOffMusic ();
			}
		} else {
			playDJMusic();
		}
	}

	public void turnOffMusic () {
		Destroy ( audio );
		if ( musicOn ) {
			musicPlayer.playMusic ();
			musicPlayer.audio.mute = false;
		}
	}

	public void playDJMusic () {
		audio.Play ();
	}
}
