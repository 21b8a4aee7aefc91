// Stand-in for Everyplay (video replays): recording keeps its state and never captures; thumbnails
// are blank placeholders; playing the last recording is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
	public delegate void ReadyForRecordingDelegate (bool enabled);
	public delegate void RecordingStartedDelegate ();
	public delegate void RecordingStoppedDelegate ();
	public delegate void ThumbnailReadyAtFilePathDelegate (string filePath);

	/// <summary>The service is ready as soon as someone listens: it says so to each new listener.</summary>
	public static event ReadyForRecordingDelegate ReadyForRecording { add { value (true); } remove { } }
	public static event RecordingStartedDelegate RecordingStarted;
	public static event RecordingStoppedDelegate RecordingStopped;
	public static event ThumbnailReadyAtFilePathDelegate ThumbnailReadyAtFilePath;

	static bool recording, paused;
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object> ();

	/// <summary>
	/// Always true here; the real Everyplay answers according to what the device supports.
	/// </summary>
	public static bool IsRecordingSupported () { return true; }
	public static bool IsPaused () { return paused; }
	public static void SetMaxRecordingMinutesLength (int minutes) { }
	public static void SetDisableSingleCoreDevices (bool disable) { }
	public static void SetMetadata (string key, object value) { metadata[key] = value; }
	public static void StartRecording () { recording = true; paused = false; Debug.Log ("Everyplay: recording"); if (RecordingStarted != null) RecordingStarted (); }
	public static void StopRecording () { recording = paused = false; if (RecordingStopped != null) RecordingStopped (); }
	public static void PauseRecording () { paused = recording; }
	public static void ResumeRecording () { paused = false; }
	public static void PlayLastRecording () { Debug.Log ("Everyplay: playing the last recording"); }
	public static void ShowWithPath (string path) { Debug.Log ("Everyplay: showing " + path); }
	public static void TakeThumbnail () { if (ThumbnailReadyAtFilePath != null) ThumbnailReadyAtFilePath ("thumbnail.png"); }
	/// <summary>
	/// Never reads the file and never calls error; the real call loads the thumbnail saved at path.
	/// </summary>
	public static void LoadThumbnailFromFilePath (string path, Action<Texture2D> success, Action<string> error) { success (new Texture2D (1, 1) { name = path }); }
}
