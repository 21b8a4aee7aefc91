// Replacement for the uSequencer cut-scene kit (WellFired): a sequence plays the events on its
// child objects over time: each fires at its FireTime, is processed every frame for its Duration,
// then ends; the sequence stops after its Duration.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WellFired
{
	[AttributeUsage (AttributeTargets.Class)]
	public class USequencerFriendlyNameAttribute : Attribute { public USequencerFriendlyNameAttribute (string name) { } }

	[AttributeUsage (AttributeTargets.Class)]
	public class USequencerEventAttribute : Attribute { public USequencerEventAttribute (string path) { } }

	public abstract class USEventBase : MonoBehaviour
	{
		public float FireTime;
		public float Duration;
		public GameObject AffectedObject;
		internal bool fired, ended;

		public abstract void FireEvent ();
		public abstract void ProcessEvent (float runningTime);
		public virtual void EndEvent () { }
		public virtual void StopEvent () { }
		public virtual void UndoEvent () { }
	}

	/// <summary>Moves the affected object onto objectToMatch over the event's duration.</summary>
	public class USMatchObjectEvent : USEventBase
	{
		public GameObject objectToMatch;
		Vector3 startPosition;
		Quaternion startRotation;

		GameObject Target { get { return AffectedObject != null ? AffectedObject : gameObject; } }

		public override void FireEvent ()
		{
			startPosition = Target.transform.position;
			startRotation = Target.transform.rotation;
		}
		public override void ProcessEvent (float runningTime)
		{
			if (objectToMatch == null) return;
			float t = Duration > 0f ? Mathf.Clamp01 (runningTime / Duration) : 1f;
			Target.transform.position = Vector3.Lerp (startPosition, objectToMatch.transform.position, t);
			Target.transform.rotation = Quaternion.Slerp (startRotation, objectToMatch.transform.rotation, t);
		}
		public override void EndEvent () { ProcessEvent (Duration); }
		public override void UndoEvent ()
		{
			Target.transform.position = startPosition;
			Target.transform.rotation = startRotation;
		}
	}
}

public class USSequencer : MonoBehaviour
{
	public float Duration = 1f;
	public bool IsPlaying { get; private set; }
	public float RunningTime { get; private set; }
	public event Action<USSequencer> PlaybackFinished;

	List<WellFired.USEventBase> events = new List<WellFired.USEventBase> ();

	public void Play ()
	{
		events = new List<WellFired.USEventBase> (GetComponentsInChildren<WellFired.USEventBase> (true));
		foreach (WellFired.USEventBase e in events) e.fired = e.ended = false;
		RunningTime = 0f;
		IsPlaying = true;
		Step (0f);
	}

	public void Stop () { IsPlaying = false; }

	void Update ()
	{
		if (IsPlaying) Step (Time.deltaTime);
	}

	void Step (float dt)
	{
		RunningTime += dt;
		foreach (WellFired.USEventBase e in events) {
			if (e == null || e.ended || RunningTime < e.FireTime) continue;
			if (!e.fired) { e.fired = true; e.FireEvent (); }
			float local = RunningTime - e.FireTime;
			if (local >= e.Duration) { e.ended = true; e.EndEvent (); }
			else e.ProcessEvent (local);
		}
		if (RunningTime >= Duration) {
			IsPlaying = false;
			if (PlaybackFinished != null) PlaybackFinished (this);
		}
	}
}
