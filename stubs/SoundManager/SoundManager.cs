// Replacement for the SoundManager audio kit: keeps the state of what plays (clips by name or
// group, on which object, at what volume and pitch), the SFX volume, pitch and mute. Nothing
// sounds; a clip that is named but not loaded is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck, OnlyDuckMusic, OnlyDuckSFX, DuckAll }

public class SoundManager : MonoBehaviour
{
	static SoundManager single;
	public static SoundManager Instance {
		get {
			if (single == null) {
				GameObject go = new GameObject ("SoundManager");
				DontDestroyOnLoad (go);
				single = go.AddComponent<SoundManager> ();
			}
			return single;
		}
	}

	public float volumeSFX = 1f;
	public float pitchSFX = 1f;
	public bool mutedSFX;
	/// <summary>Each clip played, oldest first: its name, the object or capped ID it played on, its volume.</summary>
	public readonly List<string> played = new List<string> ();

	public static float GetVolumeSFX () { return Instance.volumeSFX; }
	public static float GetPitchSFX () { return Instance.pitchSFX; }
	public static float GetPitch () { return Instance.pitchSFX; }
	public static void MuteSFX (bool mute) { Instance.mutedSFX = mute; }
	public static bool IsSFXMuted () { return Instance.mutedSFX; }

	/// <summary>A clip of the named group; the groups' sounds are blank placeholders here.</summary>
	public static AudioClip LoadFromGroup (string group) { return new AudioClip { name = group, length = 1f }; }
	static AudioClip Named (string clipName) { return Resources.Load ("Sounds/" + clipName, typeof (AudioClip)) as AudioClip ?? new AudioClip { name = clipName, length = 1f }; }

	static float Volume (float v) { return v == float.MaxValue ? Instance.volumeSFX : v; }
	static float Pitch (float p) { return p == float.MaxValue ? Instance.pitchSFX : p; }

	static AudioSource Play (AudioSource source, AudioClip clip, bool loop, float volume, float pitch, string where)
	{
		if (clip == null) return source;
		if (source == null) {
			GameObject go = new GameObject ("SFX " + clip.name);
			source = go.AddComponent<AudioSource> ();
			Destroy (go, clip.length > 0f ? clip.length : 1f);
		}
		source.clip = clip;
		source.loop = loop;
		source.volume = Volume (volume);
		source.pitch = Pitch (pitch);
		source.mute = Instance.mutedSFX;
		source.Play ();
		Instance.played.Add (clip.name + " @" + where + " vol " + source.volume.ToString ("0.##"));
		return source;
	}
	static AudioSource SourceOn (GameObject go) { return go.GetComponent<AudioSource> () ?? go.AddComponent<AudioSource> (); }

	/// <summary>
	/// This overload and the others ignore delay, location, runOnEndFunction and the ducking
	/// settings; the real SoundManager waits out the delay, places the sound at location, calls
	/// runOnEndFunction when the clip ends and ducks other audio.
	/// </summary>
	public static AudioSource PlaySFX (string clipName, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default (Vector3), Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (null, Named (clipName), looping, volume, pitch, "scene"); }
	public static AudioSource PlaySFX (AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default (Vector3), Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (null, clip, looping, volume, pitch, "scene"); }
	public static AudioSource PlaySFX (AudioSource source, AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (source, clip, looping, volume, pitch, source == null ? "scene" : source.name); }
	public static AudioSource PlaySFX (GameObject go, AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (SourceOn (go), clip, looping, volume, pitch, go.name); }

	/// <summary>
	/// tillDestroy and maxDuration are ignored, so the loop runs until its source is stopped or
	/// destroyed; the real PlaySFXLoop can end it after maxDuration.
	/// </summary>
	public static AudioSource PlaySFXLoop (AudioSource source, AudioClip clip, bool tillDestroy = true, float volume = float.MaxValue, float pitch = float.MaxValue, float maxDuration = 0f, Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (source, clip, true, volume, pitch, source == null ? "scene" : source.name); }
	public static AudioSource PlaySFXLoop (GameObject go, AudioClip clip, bool tillDestroy = true, float volume = float.MaxValue, float pitch = float.MaxValue, float maxDuration = 0f, Action<AudioSource> runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{ return Play (SourceOn (go), clip, true, volume, pitch, go.name); }

	/// <summary>Plays unless a clip of the same capped ID is still playing.</summary>
	public static AudioSource PlayCappedSFX (AudioClip clip, string cappedID, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default (Vector3))
	{
		AudioSource current;
		if (Instance.capped.TryGetValue (cappedID, out current) && current != null && current.isPlaying && current.gameObject != null && current.gameObject.activeInHierarchy) return current;
		return Instance.capped[cappedID] = Play (null, clip, false, volume, pitch, cappedID);
	}
	public static AudioSource PlayCappedSFX (string clipName, string cappedID, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default (Vector3))
	{ return PlayCappedSFX (Named (clipName), cappedID, volume, pitch, location); }
	readonly Dictionary<string, AudioSource> capped = new Dictionary<string, AudioSource> ();

	public static void StopSFXObject (GameObject go)
	{
		foreach (AudioSource s in go.GetComponents<AudioSource> ()) s.Stop ();
	}
}
