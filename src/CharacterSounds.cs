/*
 * Plays sounds described by AnimationSoundSerialized and, when playRegularSound is set, keeps
 * replaying regularSounds on a random timer. Start schedules the first playSoundInvoke, and each
 * call schedules the next, so the timer renews itself. The static overloads share one recipe: roll
 * volume and pitch within the ranges, then play a clip from the named group or a random clip from
 * the list.
 */
using UnityEngine;

public class CharacterSounds : MonoBehaviour {
	
	public AnimationSoundSerialized regularSounds;
	public bool playRegularSound;
	public bool randomSoundFrequency = true;
	public float minPeriodBetweenSounds = 10f;
	public float maxPeriodBetweenSounds = 20f;
	public bool requireActiveGameplay = true;
	
	private Transform transform_;

	private void Start()
	{
		transform_ = transform;

		if (playRegularSound) {
			// The wait is drawn from [min, max] by subtracting a random share of the span from the
			// maximum. For max 20, min 10 and Random.value 0.3 this gives 20 - 3 = 17 seconds;
			// without randomSoundFrequency it is the maximum.
			float periodBetweenSound = maxPeriodBetweenSounds;
			if(randomSoundFrequency)periodBetweenSound -= Random.value*(maxPeriodBetweenSounds-minPeriodBetweenSounds);
			Invoke ("playSoundInvoke", periodBetweenSound);
		}
	}

	public void playSoundInvoke()
	{
		// && binds tighter than ||, so this reads as (scene initialized and no cinematic) or
		// gameplay not required. The reschedule below runs either way, so a skipped turn keeps the
		// timer alive.
		if (GameState.Instance.initializedScene && !GameState.Instance.cinematicAcive || !requireActiveGameplay) {
			playCustomSound(regularSounds, transform_.position);
		}

		float periodBetweenSound = maxPeriodBetweenSounds;
		if(randomSoundFrequency)periodBetweenSound -= Random.value*(maxPeriodBetweenSounds-minPeriodBetweenSounds);
		Invoke ("playSoundInvoke", periodBetweenSound);
	}

	/// <summary>
	/// Without the random flags the maximums are used as they are. With randomVolume, min 0.5, max
	/// 1 and Random.value 0.4 give 0.5 + 0.5 * 0.4 = 0.7. With useGroup set the clip list is
	/// ignored and an empty group name plays nothing; with useGroup off, a null or empty list plays
	/// nothing.
	/// </summary>
	public static void playCustomSound(AnimationSoundSerialized sound, Vector3 soundPosition) {
		float finalVolume = sound.maxVolume;
		float finalPitch = sound.maxPitch;
		if(sound.randomVolume)finalVolume = sound.minVolume + (sound.maxVolume - sound.minVolume)*Random.value;
		if(sound.randomPitch)finalPitch = sound.minPitch + (sound.maxPitch - sound.minPitch)*Random.value;
		
		// The rolled values are scaled by the global SFX volume and pitch, and the sound is capped
		// under GAMESounds.CAPPED_ID at the given position.
		if(sound.useGroup){if(sound.group!=null && sound.group!=string.Empty){SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(sound.group),GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() *  finalVolume,  SoundManager.GetPitchSFX() * finalPitch, soundPosition);}}
		else if(sound.clips!=null && sound.clips.Count>0){
			// Random.Range with int bounds excludes the upper bound, so any index from 0 to
			// Count-1 can be picked.
			AudioClip clipToPlay = sound.clips[Random.Range(0, sound.clips.Count)];
			SoundManager.PlayCappedSFX(clipToPlay, GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() * finalVolume, SoundManager.GetPitchSFX() * finalPitch, soundPosition);
		}
	}

	public static void playCustomSound(AnimationSoundSerialized sound,  GameObject go) {

		float finalVolume = sound.maxVolume;
		float finalPitch = sound.maxPitch;
		if(sound.randomVolume)finalVolume = sound.minVolume + (sound.maxVolume - sound.minVolume)*Random.value;
		if(sound.randomPitch)finalPitch = sound.minPitch + (sound.maxPitch - sound.minPitch)*Random.value;
		
		if(sound.useGroup){if(sound.group!=null && sound.group!=string.Empty){SoundManager.PlaySFX(go, SoundManager.LoadFromGroup(sound.group), false, 0.0f,  SoundManager.GetVolumeSFX() *  finalVolume,  SoundManager.GetPitchSFX() * finalPitch, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);}}
		else if(sound.clips!=null && sound.clips.Count>0){
			AudioClip clipToPlay = sound.clips[Random.Range(0, sound.clips.Count)];
			SoundManager.PlaySFX(go, clipToPlay, false, 0.0f, SoundManager.GetVolumeSFX() * finalVolume, SoundManager.GetPitchSFX() * finalPitch, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
		}
	}
	
	/// <summary>
	/// Unlike the position and GameObject one-shot overloads, this overload and both loop overloads
	/// pass the rolled volume and pitch without the global SFX factors.
	/// </summary>
	public static void playCustomSound(AnimationSoundSerialized sound,  AudioSource audioSource_) {
		
		float finalVolume = sound.maxVolume;
		float finalPitch = sound.maxPitch;
		if(sound.randomVolume)finalVolume = sound.minVolume + (sound.maxVolume - sound.minVolume)*Random.value;
		if(sound.randomPitch)finalPitch = sound.minPitch + (sound.maxPitch - sound.minPitch)*Random.value;
		
		if(sound.useGroup){if(sound.group!=null && sound.group!=string.Empty){SoundManager.PlaySFX(audioSource_, SoundManager.LoadFromGroup(sound.group), false, 0.0f, finalVolume, finalPitch, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);}}
		else if(sound.clips!=null && sound.clips.Count>0){
			AudioClip clipToPlay = sound.clips[Random.Range(0, sound.clips.Count)];
			SoundManager.PlaySFX(audioSource_, clipToPlay, false, 0.0f, finalVolume, finalPitch, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
		}
	}

	/// <summary>
	/// Uses the same roll and clip choice as the one-shot versions, but hands the clip to
	/// PlaySFXLoop with looping on.
	/// </summary>
	public static void playCustomSoundLoop(AnimationSoundSerialized sound,  AudioSource audioSource_) {
		
		float finalVolume = sound.maxVolume;
		float finalPitch = sound.maxPitch;
		if(sound.randomVolume)finalVolume = sound.minVolume + (sound.maxVolume - sound.minVolume)*Random.value;
		if(sound.randomPitch)finalPitch = sound.minPitch + (sound.maxPitch - sound.minPitch)*Random.value;
		
		if(sound.useGroup){if(sound.group!=null && sound.group!=string.Empty){SoundManager.PlaySFXLoop(audioSource_, SoundManager.LoadFromGroup(sound.group), true, finalVolume, finalPitch, 0.0f, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);}}
		else if(sound.clips!=null && sound.clips.Count>0){
			AudioClip clipToPlay = sound.clips[Random.Range(0, sound.clips.Count)];
			SoundManager.PlaySFXLoop(audioSource_, clipToPlay, true, finalVolume, finalPitch, 0.0f, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
		}
	}

	public static void playCustomSoundLoop(AnimationSoundSerialized sound,  GameObject go) {
		
		float finalVolume = sound.maxVolume;
		float finalPitch = sound.maxPitch;
		if(sound.randomVolume)finalVolume = sound.minVolume + (sound.maxVolume - sound.minVolume)*Random.value;
		if(sound.randomPitch)finalPitch = sound.minPitch + (sound.maxPitch - sound.minPitch)*Random.value;
		
		if(sound.useGroup){if(sound.group!=null && sound.group!=string.Empty){SoundManager.PlaySFXLoop(go, SoundManager.LoadFromGroup(sound.group), true, finalVolume, finalPitch, 0.0f, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);}}
		else if(sound.clips!=null && sound.clips.Count>0){
			AudioClip clipToPlay = sound.clips[Random.Range(0, sound.clips.Count)];
			SoundManager.PlaySFXLoop(go, clipToPlay, true, finalVolume, finalPitch, 0.0f, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
		}
	}
}
