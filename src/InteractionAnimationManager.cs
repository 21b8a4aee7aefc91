/*
 * Plays the player's interaction animations on the legacy Animation component. Clip names and
 * speeds come from an InteractionAnimations reference, and each name is checked with
 * AnimationManager.isAnimationKeyOk before use. Scratch and eat can each run as start, middle and
 * end stages; the start and middle methods return times the caller can use to schedule the next
 * stage. Most play methods first cancel pending Invokes here and in AnimationManager, so a queued
 * backToIdle from playFocusAnimation cannot override a newer animation.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationManager))]
public class InteractionAnimationManager : MonoBehaviour {

	/// <summary>
	/// Awake reads this without a null check, so it must be assigned.
	/// </summary>
	public InteractionAnimations interaction;
	
	private AnimationManager animationManager;
	

	/// <summary>
	/// Applies the speed multipliers once to each scratch and eat clip that exists, skipping
	/// missing names.
	/// </summary>
	void Awake () {
		animationManager = gameObject.GetComponent<AnimationManager>();
		if (animationManager.isAnimationKeyOk(interaction.scratchStart)) {
			animation[interaction.scratchStart].speed = interaction.scratchSpeed;
		}
		if (animationManager.isAnimationKeyOk(interaction.scratchMiddle)) {
			animation[interaction.scratchMiddle].speed = interaction.scratchSpeed;
		}
		if (animationManager.isAnimationKeyOk(interaction.scratchEnd)) {
			animation[interaction.scratchEnd].speed = interaction.scratchSpeed;
		}
		if (animationManager.isAnimationKeyOk(interaction.eatStart)) {
			animation[interaction.eatStart].speed = interaction.eatSpeed;
		}
		if (animationManager.isAnimationKeyOk(interaction.eatMiddle)) {
			animation[interaction.eatMiddle].speed = interaction.eatSpeed;
		}
		if (animationManager.isAnimationKeyOk(interaction.eatEnd)) {
			animation[interaction.eatEnd].speed = interaction.eatSpeed;
		}
	}
	
	/// <summary>
	/// Cancels only AnimationManager's invokes, not this component's.
	/// </summary>
	public void startInteraction() {
		animationManager.endAllInvokes();		
	}
	
	public void playMoveAnimation(float speed, float maxSpeed) {
		endAllInvokes();
		animationManager.playWalkAnimation(speed, maxSpeed);
	}
	
	/// <summary>
	/// Uses RUN_SPEED from the walk stats as the maximum speed, or 1 when there are no stats. Like
	/// the two-argument overload, it cancels a queued backToIdle first.
	/// </summary>
	public void playMoveAnimation(float speed) {
		endAllInvokes();
		float maxSpeed = 1.0f;
		CharacterStats stats = this.gameObject.GetComponent<CharacterStats>();
		if (stats && stats.walkStats) {
			maxSpeed = stats.walkStats.data.RUN_SPEED;
		}		
		animationManager.playWalkAnimation(speed, maxSpeed);
	}
	
	/// <summary>
	/// When divided and all three clips exist, this crossfades into the start clip over a third of
	/// its length and returns that length; a 1.2 s clip gives a 0.4 s fade and returns 1.2.
	/// Otherwise it crossfades to the middle clip or stops, returning defaultCrossfadeTime.
	/// </summary>
	public float playScratchStartAnimation(float defaultCrossfadeTime, float totalTime) {		
		endAllInvokes();
		float startLength = defaultCrossfadeTime;
		if (interaction.isScratchDivided 
			&& animationManager.isAnimationKeyOk(interaction.scratchStart) 
			&& animationManager.isAnimationKeyOk(interaction.scratchEnd) 
			&& animationManager.isAnimationKeyOk(interaction.scratchMiddle)) {
			startLength = animation[interaction.scratchStart].length;								
			animation.CrossFade(interaction.scratchStart, startLength/3.0f);
		}
		else if (animationManager.isAnimationKeyOk(interaction.scratchMiddle)) {
			animation.CrossFade(interaction.scratchMiddle, defaultCrossfadeTime);
		}
		else{
			animation.Stop();
		}
		return startLength;
	}
	
	/// <summary>
	/// When an end stage will follow, the end clip's length is taken off the duration so middle
	/// plus end fit the time given; for example, 5 s with a 1.5 s end clip returns 3.5.
	/// </summary>
	public float playScratchAnimation(bool crossFade, float duration) {
		endAllInvokes();
		if (animationManager.isAnimationKeyOk(interaction.scratchMiddle)) {
			if(crossFade) {
				animation.CrossFade(interaction.scratchMiddle);
			}
			else {
				animation.Play(interaction.scratchMiddle);
			}
		}
		if (interaction.isScratchDivided && animationManager.isAnimationKeyOk(interaction.scratchEnd)) {
			duration -= animation[interaction.scratchEnd].length;
		}		
		return duration;
	}
	
	/// <summary>
	/// The end clip plays only in divided mode.
	/// </summary>
	public void playScratchEndAnimation(bool crossFade, float defaultCrossFadeTime) {
		endAllInvokes();
		if (interaction.isScratchDivided && animationManager.isAnimationKeyOk(interaction.scratchEnd)) {
			if(crossFade) {
				animation.CrossFade(interaction.scratchEnd, defaultCrossFadeTime);
			}
			else {
				animation.Play(interaction.scratchEnd);
			}
		}
	}
	
	/// <summary>
	/// Works like playScratchStartAnimation with the eat clips and isEatDivided.
	/// </summary>
	public float playEatStartAnimation(float defaultCrossfadeTime, float totalTime) {		
		endAllInvokes();
		float startLength = defaultCrossfadeTime;
		if (interaction.isEatDivided 
			&& animationManager.isAnimationKeyOk(interaction.eatStart) 
			&& animationManager.isAnimationKeyOk(interaction.eatEnd) 
			&& animationManager.isAnimationKeyOk(interaction.eatMiddle)) {
			startLength = animation[interaction.eatStart].length;								
			animation.CrossFade(interaction.eatStart, startLength/3.0f);
		}
		else if (animationManager.isAnimationKeyOk(interaction.eatMiddle)) {
			animation.CrossFade(interaction.eatMiddle, defaultCrossfadeTime);
		}
		else {
			animation.Stop();
		}
		return startLength;
	}
	
	/// <summary>
	/// Works like playScratchAnimation with the eat clips.
	/// </summary>
	public float playEatAnimation(bool crossFade, float duration) {
		endAllInvokes();
		if (animationManager.isAnimationKeyOk(interaction.eatMiddle)) {
			if(crossFade) {
				animation.CrossFade(interaction.eatMiddle);
			}
			else {
				animation.Play(interaction.eatMiddle);
			}
		}
		if (interaction.isEatDivided && animationManager.isAnimationKeyOk(interaction.eatEnd)) {
			duration -= animation[interaction.eatEnd].length;
		}		
		return duration;
	}
	
	/// <summary>
	/// Works like playScratchEndAnimation with the eat clips.
	/// </summary>
	public void playEatEndAnimation(bool crossFade, float defaultCrossFadeTime) {
		endAllInvokes();
		if (interaction.isEatDivided && animationManager.isAnimationKeyOk(interaction.eatEnd)) {
			if(crossFade) {
				animation.CrossFade(interaction.eatEnd, defaultCrossFadeTime);
			}
			else {
				animation.Play(interaction.eatEnd);
			}
		}
	}

	
	/// <summary>
	/// CancelInvoke with no argument cancels every pending Invoke on this component, including a
	/// queued backToIdle.
	/// </summary>
	public void endAllInvokes() {
		animationManager.endAllInvokes();
		CancelInvoke();		
	}
	
	public void endAllAnimations() {
		animationManager.endAllAnimations();
		CancelInvoke();		
	}
	
	public void playStartAnimation() {
		endAllInvokes();
		if (animationManager.isAnimationKeyOk(interaction.start)) {
			animation.CrossFade(interaction.start, 0.1f);
		}
	}
	
	/// <summary>
	/// Picks a focus clip at random; the integer Range excludes Count, so every index from 0 to
	/// Count-1 can come up. A null or empty list does nothing, and an unknown clip goes to idle at
	/// once.
	/// </summary>
	public void playFocusAnimation(float baseTime) {
		endAllInvokes();
		string anim = string.Empty;
		if (interaction.focusAnimations != null && interaction.focusAnimations.Count > 0) {
			anim = interaction.focusAnimations[UnityEngine.Random.Range(0, interaction.focusAnimations.Count)];
		}
		else {
			return;
		}
		
		if (animationManager.isAnimationKeyOk(anim)) {
			animation.CrossFade (anim, 0.25f);
			Invoke("backToIdle", animation[anim].length);
		}
		else {
			backToIdle();
		}
	}
	
	/// <summary>
	/// This is the target of Invoke by name in playFocusAnimation, so renaming it breaks that call.
	/// </summary>
	public void backToIdle() {
		playMenuIdleAnimation();
	}
	
	/// <summary>
	/// Unlike most play methods it cancels no invokes, so it can run from one.
	/// </summary>
	public void playMenuIdleAnimation() {
		if (animationManager.isAnimationKeyOk(interaction.menuIdle)) {
			animation.CrossFade(interaction.menuIdle, 0.15f);
		}
	}
	
	public void playSleepAnimation() {
		endAllInvokes();
		if (animationManager.isAnimationKeyOk(interaction.sleep)) {
			animation.CrossFade(interaction.sleep, 0.8f);
		}
	}
	
	/// <summary>
	/// Does not cancel invokes before delegating.
	/// </summary>
	public void playHitAnimation() {
		animationManager.playAttackAnimation();
	}
	
	public AnimationManager getAnimationManager() {
		return animationManager;
	}	
}
