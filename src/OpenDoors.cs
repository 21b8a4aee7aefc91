/*
 * Opens by playing each listed Animation's default clip forward from the start, and closes by
 * playing it backward from its end. Each action also plays the matching sound when one is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenDoors : MonoBehaviour {

	public List<Animation> animations;
	public AnimationSoundSerialized soundOpen;
	public AnimationSoundSerialized soundClose;

	public void open() {
		if (animations != null) {
			string clipName = string.Empty;
			foreach (Animation a in animations) {
				clipName = a.clip.name;
				a[clipName].speed = 1.0f;
				a[clipName].time = 0.0f;
				a.Play();
			}
		}
		if (soundOpen != null) {
			CharacterSounds.playCustomSound(soundOpen, transform.position);
		}
	}

	public void close() {
		if (animations != null) {
			float clipLength = 0.0f;
			string clipName = string.Empty;
			foreach (Animation a in animations) {
				clipLength = a.clip.length;
				clipName = a.clip.name;
				a[clipName].speed = -1.0f;
				// Starting just short of the end keeps the reversed clip inside its range; a 2 s
				// clip starts at 1.99 s with speed -1 and runs back toward 0.
				a[clipName].time = clipLength - 0.01f;
				a.Play();
			}
		}
		if (soundClose != null) {
			CharacterSounds.playCustomSound(soundClose, transform.position);
		}
	}
}
