/*
 * Adds three custom uSequencer events for scripted interaction scenes. CorrectCatInteractionPoint
 * and MatchObjectExtended can take their target transforms from an InteractionHub by index when
 * fired, and otherwise use the ones set on the event; CorrectCatInteractionPoint then offsets its
 * target by the player-to-handle distance. PlayCatAnimation plays clips through the shared
 * InteractionController, chaining start, loop and end clips with Invoke for scratch and eat.
 */
using System;
using UnityEngine;
using WellFired;

namespace WellFired
{

	[USequencerFriendlyName("CorrectCatInteractionPoint"), USequencerEvent("EltaTra/Correct Cat Interaction Point")]
	public class CorrectCatInteractionPoint : USEventBase
	{
		public InteractionHub hub;

		public Transform gotoPoint;

		public Transform goFromPoint;

		public InteractionController.InteractionType interactionType;

		/// <summary>
		/// -1 means keep the transform assigned on the event; only an index inside
		/// interactionPositions replaces it.
		/// </summary>
		public int goToPointIndex = -1;

		public int goFromPointIndex = -1;

		public override void EndEvent()
		{
		}

		public override void FireEvent()
		{
			if (this.hub!= null && this.hub.interactionPositions != null)
			{
				if (this.hub.interactionPositions.Count > this.goToPointIndex && this.goToPointIndex >= 0)
				{
					this.gotoPoint = this.hub.interactionPositions[this.goToPointIndex];
				}
				if (this.hub.interactionPositions.Count > this.goFromPointIndex && this.goFromPointIndex >= 0)
				{
					this.goFromPoint = this.hub.interactionPositions[this.goFromPointIndex];
				}
			}
			// For scratch, eat and climb, the target takes goFromPoint's rotation and is shifted
			// by player position minus the matching handle position: target (5,0,5), handle
			// (1,0,2) and player (0,0,0) give (4,0,3). Both points must be set here, and the shift
			// is written to the Transform itself, so each firing moves it again by the current
			// offset.
			if (this.interactionType == InteractionController.InteractionType.scratch)
			{
				this.gotoPoint.rotation = this.goFromPoint.rotation;
				this.gotoPoint.position -= InteractionController.Instance.InteractionStats.interaractionScratchHandle.position;
				this.gotoPoint.position += InteractionController.Instance.PlayerTransform.position;
				return;
			}
			else if (this.interactionType == InteractionController.InteractionType.eat)
			{
				this.gotoPoint.rotation = this.goFromPoint.rotation;
				this.gotoPoint.position -= InteractionController.Instance.InteractionStats.interaractionEatHandle.position;
				this.gotoPoint.position += InteractionController.Instance.PlayerTransform.position;
				return;
			}
			else if (this.interactionType == InteractionController.InteractionType.climb)
			{
				this.gotoPoint.rotation = this.goFromPoint.rotation;
				this.gotoPoint.position -= InteractionController.Instance.InteractionStats.climbCentralPoint.position;
				this.gotoPoint.position += InteractionController.Instance.PlayerTransform.position;
			}
		}

		public override void ProcessEvent(float deltaTime)
		{
		}

		public override void UndoEvent()
		{
		}
	}

	[USequencerFriendlyName("MatchObjectExtended"), USequencerEvent("EltaTra/Match Object Extended")]
	public class MatchObjectExtended : USMatchObjectEvent
	{
		public InteractionHub hub;

		public int matchObjectIndex = -1;

		public override void EndEvent()
		{
			base.EndEvent();
		}

		public override void FireEvent()
		{
			// The index swap happens before base.FireEvent so the base match event uses the hub
			// point; an out-of-range index keeps the assigned objectToMatch.
			if (this.hub!= null && this.hub.interactionPositions != null && this.hub.interactionPositions.Count > this.matchObjectIndex && this.matchObjectIndex >= 0)
			{
				this.objectToMatch = this.hub.interactionPositions[this.matchObjectIndex].gameObject;
			}
			base.FireEvent();
		}

		public override void ProcessEvent(float deltaTime)
		{
			base.ProcessEvent(deltaTime);
		}

		public override void UndoEvent()
		{
			base.UndoEvent();
		}
	}

	[USequencerFriendlyName("PlayCatAnimation"), USequencerEvent("EltaTra/Play Cat Specific Animation")]
	public class PlayCatAnimation : USEventBase
	{
		private float startTime;

		private float currentTimeFromStart;

		public InteractionAnimations.AnimationType animationType;

		public override void EndEvent()
		{
			// Cancels any pending middle or end call, so an event that is cut short stops the
			// chain.
			base.CancelInvoke();
		}

		public override void FireEvent()
		{
			// Only scratch and eat use the returned start length; the other types play one clip
			// and schedule nothing.
			float startDuration = 1f;
			this.startTime = Time.time;
			if (this.animationType == InteractionAnimations.AnimationType.scratch)
			{
				// The start clip's length delays the loop. For example, with Duration 5 and a 1.2
				// s start clip, playScratchMiddle runs at about 1.2 s, asks the loop to fill the
				// remaining 3.8 s, and schedules the end clip after the length it returns.
				startDuration = InteractionController.Instance.InteractionAnimationManager.playScratchStartAnimation(0.1f, base.Duration);
				base.Invoke("playScratchMiddle", startDuration);
				return;
			}
			if (this.animationType == InteractionAnimations.AnimationType.eat)
			{
				startDuration = InteractionController.Instance.InteractionAnimationManager.playEatStartAnimation(0.1f, base.Duration);
				base.Invoke("playEatMiddle", startDuration);
				return;
			}
			if (this.animationType == InteractionAnimations.AnimationType.start)
			{
				InteractionController.Instance.InteractionAnimationManager.playStartAnimation();
				return;
			}
			if (this.animationType == InteractionAnimations.AnimationType.sleep)
			{
				InteractionController.Instance.InteractionAnimationManager.playSleepAnimation();
				return;
			}
			if (this.animationType == InteractionAnimations.AnimationType.hit)
			{
				InteractionController.Instance.InteractionAnimationManager.playHitAnimation();
			}
		}

		private void playEatEnd()
		{
			InteractionController.Instance.InteractionAnimationManager.playEatEndAnimation(true, 0.1f);
		}

		private void playEatMiddle()
		{
			// Measured from FireEvent in scaled time, the same clock Invoke uses.
			this.currentTimeFromStart = Time.time - this.startTime;
			float duration = InteractionController.Instance.InteractionAnimationManager.playEatAnimation(true, base.Duration - this.currentTimeFromStart);
			base.Invoke("playEatEnd", duration);
		}

		private void playScratchEnd()
		{
			InteractionController.Instance.InteractionAnimationManager.playScratchEndAnimation(true, 0.1f);
		}

		private void playScratchMiddle()
		{
			this.currentTimeFromStart = Time.time - this.startTime;
			float duration = InteractionController.Instance.InteractionAnimationManager.playScratchAnimation(true, base.Duration - this.currentTimeFromStart);
			base.Invoke("playScratchEnd", duration);
		}

		public override void ProcessEvent(float deltaTime)
		{
		}

		public override void UndoEvent()
		{
		}
	}
}
