/*
 * Drives a legacy Animation component from the clip names and tuning held in WalkAnimations. Walk,
 * run, jump, climb and attack calls play clips at once, while idle runs as a chain of steps
 * scheduled with Invoke by method name (idle, then a random idle or a change to a second idle,
 * then back). Most entry points call CancelInvoke first, so a new action drops whatever idle or
 * jump step was pending. isPlayingAttackAnimation blocks walk, run and idle until
 * endAttackAnimation clears it, and the idle steps stop themselves while MoveState.Instance
 * reports moving or flying.
 */
using UnityEngine;
using System.Collections.Generic;

public class WalkAnimations : MonoBehaviour
{
	/// <summary>
	/// When true, InitializeScale multiplies the walk, run and climb base speeds by the character
	/// scale.
	/// </summary>
	public	bool		shouldAdjustAnimationsForScale;
	
	public	string 		idle;
	
	/// <summary>
	/// When true, idle has two phases: the idle loop, then the idle1To2 transition, then the idle2
	/// loop.
	/// </summary>
	public	bool		isIdleDivided=false;
	/// <summary>
	/// When true, the wait before the change to idle2 is random within
	/// idleChangeMinTimeRange..idleChangeMaxTimeRange; otherwise it is one length of the idle clip.
	/// </summary>
	public bool			isIdleChangedAfterRandomTime;
	public string 		idle1To2;
	public	string 		idle2;
	
	public	bool		isIdleWithRandom;
	public	bool		isIdle2WithRandom;
	/// <summary>
	/// Range for the random delay before a random idle clip; with min 2, max 6 and Random.value 0.5
	/// the delay is 0.5*4+2 = 4 seconds.
	/// </summary>
	public	float		idleMinTimeRange;
	public	float		idleMaxTimeRange;
	public	float		idleChangeMinTimeRange;
	public	float		idleChangeMaxTimeRange;
	/// <summary>
	/// Picked with Random.Range(0, Count) while in phase one (randomIdles2 in phase two), so a list
	/// needs at least one entry when its random flag is set.
	/// </summary>
	public List<string>	randomIdles1;
	public List<string>	randomIdles2;
	
	public	bool						 isWalkDivided=false;
	/// <summary>
	/// Used only when isWalkDivided is set: each entry's clip is chosen by the ratio of current
	/// speed to maximum speed.
	/// </summary>
	public	List<MovementAnimationSerialized>	movementAnimations;
	public 	string 						walk;
	public	string		 				run;
	/// <summary>
	/// Clip playback rate is speed divided by this value, so at speed 4 with base 2 the walk plays
	/// at double rate.
	/// </summary>
	public 	float 						walkBaseSpeed=2;
	public 	float 						runBaseSpeed=4;
	
	public	string 		jump;//JUMP ANIMATION (IF ISJUMPDIVIDED FALSE
	public	bool		isJumpDivided;//MAIN JUMPING CONTROL
	public 	string 		jumpStart;
	public 	string 		jumpFly;
	public 	string 		jumpFly2;
	public 	string 		jumpLand;
	public	string		doubleJump;
	
	public bool				isClimbDivided;
	public string			climbStart;	//START CLIMB ANIMATION
	public	string			climbMiddle;//MIDDLE CLIMB ANIMATION, LOOPED (IF isClimbDivided==false, this is the default animation)
	public	string			climbEnd;	//CLIMBING END ANIMATION (TO IDLE OR WALK)
	public	float			climbBaseSpeed=1;
	
	public bool						isAttackAnimRandom;//IF TRUE RANDOM, IF FALSE ATTACKANIMATIONS[0]
	public List<string>	attackAnimations;//LIST OF ATTACK ANIMATIONS
	
	
	
};//END OF CLASS

public class AnimationManager : MonoBehaviour
{
	public WalkAnimations	walking;
	public bool				animationLocked;
	/// <summary>
	/// Set true only when idle2 actually starts; it decides which random list is used and which
	/// loop endRandomIdle returns to.
	/// </summary>
	bool					isIdlePhase2;//INNER CONTROL FOR PHASE2 IDLE ANIMATION
		
	public bool				isPlayingAttackAnimation;//WHEN THIS IS ACTIVATED NO OTHER ANIMATION CAN BE PLAYED
	
	public void	InitializeScale(float scale)
	{
		if(walking!=null && walking.shouldAdjustAnimationsForScale)
		{
			// Each call multiplies again, so calling it twice compounds: scale 0.5 applied twice
			// turns walk base 2 into 0.5.
			adjustAnimationsForScale(scale);
		}
	}

	public void	adjustAnimationsForScale(float scale)
	{
		walking.climbBaseSpeed*=scale;
		walking.runBaseSpeed*=scale;
		walking.walkBaseSpeed*=scale;
	}//END OF ADJUST ANIMATIONS FOR SCALE
	
	public void playWalkAnimation(float speed,float maxSpeed)
	{
		if(isPlayingAttackAnimation)
			return;
		
		// Cancels any pending idle or jump step so the chain cannot override the walk clip later.
		CancelInvoke();
		
		if(walking.isWalkDivided)
		{
			// Speed 3 with max 6 gives 0.5, which matches an entry with minimum 0.25 and maximum
			// 0.5; the minimum is exclusive and the maximum inclusive.
			float speedPercentage=speed/maxSpeed;
			
			
			for(int i=0;i<walking.movementAnimations.Count;i++)
			{
				if(speedPercentage>walking.movementAnimations[i].characterSpeedMinimum && 
				speedPercentage<=walking.movementAnimations[i].characterSpeedMaximum && 
				isAnimationKeyOk(walking.movementAnimations[i].animationName))
				{
					// Each matching entry plays at speed divided by its own base rate, e.g. speed
					// 3 over base 1.5 plays at 2x.
					animation[walking.movementAnimations[i].animationName].speed =speed/walking.movementAnimations[i].baseAnimationSpeed;
						animation.CrossFade(walking.movementAnimations[i].animationName);
						
				}
			}//END OF FOR EACH ANIMETION TO COMPARE SPEED
		}
		else
		{
			if(isAnimationKeyOk(walking.walk))
			{
				animation[walking.walk].speed=speed/walking.walkBaseSpeed;
				animation.CrossFade(walking.walk);
			}
		}
		
	}//END OF WALK ANIMATION
	
	public void playJumpAnimation()
	{
		CancelInvoke();
		// Jumping overrides an attack: the flag is cleared and the pending endAttackAnimation is
		// dropped by CancelInvoke above.
		isPlayingAttackAnimation=false;
		
		if(walking.isJumpDivided)
		{
			if(isAnimationKeyOk(walking.jumpStart))
			{
				animation.CrossFade(walking.jumpStart,0.04f);
			}
			
			// The flying loop starts once the start clip's length has passed; playJumpEndAnimation
			// cancels this if landing comes first.
			Invoke("playJumpFlyingAnimation",animation[walking.jumpStart].length);
		}
		else
		{
			if(isAnimationKeyOk(walking.jump))
			{
				animation.CrossFade(walking.jump,0.08f);
			}
		}
		
		
	}//END OF JUMP ANIMATION
	
	public void playJumpEndAnimation()
	{
		if(walking.isJumpDivided)
		{
			CancelInvoke("playJumpFlyingAnimation");
			if(isAnimationKeyOk(walking.jumpLand))
			{
				animation.Play(walking.jumpLand);
				// Idle is scheduled 0.02 s before the landing clip ends so its crossfade starts
				// just before landing finishes.
				Invoke("playIdleAnimation",animation[walking.jumpLand].length-0.02f);
			}
			else
			{
				playIdleAnimation();
			}
		}
		else
		{
			playIdleAnimation();
		}
	}//END OF PLAYJUMPENDANIMATION
	
	public void playJumpFlyingAnimation()
	{
		if(isAnimationKeyOk(walking.jumpFly))
		{
			animation.Play(walking.jumpFly);
		}
	}//END OF JUMPFLYINGANIMATION
	
	
	/// <summary>
	/// Unlike playIdleAnimation, this neither checks the attack flag nor cancels or schedules any
	/// idle steps.
	/// </summary>
	public void playSimpleIdleAnimation()
	{
		if(isAnimationKeyOk(walking.idle))
		{
			animation.CrossFade(walking.idle);
		}
	}//END OF IDLEANIMATION
	
	public void playIdleAnimation()
	{
		if(isPlayingAttackAnimation)
			return;
		
		CancelInvoke();
		
		if(isAnimationKeyOk(walking.idle))
		{
			animation.CrossFade(walking.idle);
		}
		
		if(walking.isIdleDivided)
		{
			isIdlePhase2=false;
			float time=1;
			// Random delay before a random idle, between idleMinTimeRange and idleMaxTimeRange.
			float endTime=(Random.value)*(walking.idleMaxTimeRange-walking.idleMinTimeRange)+walking.idleMinTimeRange;
			if(walking.isIdleChangedAfterRandomTime)
			{
				time=((Random.value)*(walking.idleChangeMaxTimeRange-walking.idleChangeMinTimeRange)+walking.idleChangeMinTimeRange);
			}
			else
			{
				time=animation[walking.idle].length;
			}
			// A random idle is scheduled only if it would come before the phase change; with
			// endTime 3 and time 5 it plays at 3 s, otherwise the change runs at time.
			if(walking.isIdleWithRandom && (endTime<time))
			{
				Invoke("playRandomIdle",endTime);
			}
			else
			{
				Invoke("playIdleChange",time);
			}
		}
		else
		{
			if(walking.isIdleWithRandom)
			{
				float time=(Random.value)*(walking.idleMaxTimeRange-walking.idleMinTimeRange)+walking.idleMinTimeRange;
				Invoke("playRandomIdle",time);
			}
		}
	}//END OF IDLE ANIMATION
	
	public void playIdleChange()
	{
		CancelInvoke();
		// Stopping here ends the idle chain; it resumes only when playIdleAnimation is called
		// again.
		if(MoveState.Instance.isMoving || MoveState.Instance.isFlying)
				return;
		
		
		if(isAnimationKeyOk(walking.idle1To2))
		{
			animation.Play(walking.idle1To2);
			// idle2 starts when the transition clip has played once; without a valid transition
			// clip it starts at once.
			Invoke("playIdle2",animation[walking.idle1To2].length);
		}
		else
		{
			playIdle2();
		}
		
	}//END OF PLAY IDLE CHANGE
	
	public void playIdle2()
	{
		CancelInvoke();
		if(MoveState.Instance.isMoving || MoveState.Instance.isFlying)
			return;
		
		if(isAnimationKeyOk(walking.idle2))
		{
			animation.CrossFade(walking.idle2);
			isIdlePhase2=true;
		}
		
		// In phase two, random idles repeat only when isIdle2WithRandom is set.
		if(walking.isIdle2WithRandom)
		{
			float time=(Random.value)*(walking.idleMaxTimeRange-walking.idleMinTimeRange)+walking.idleMinTimeRange;
			Invoke("playRandomIdle",time);
		}
	}//END OF PLAY IDLE 2
	
	public void playRandomIdle()
	{
		CancelInvoke();
		if(MoveState.Instance.isMoving || MoveState.Instance.isFlying)
				return;
		
		int index=0;
		if(isIdlePhase2)
		{
			// Random.Range with ints excludes the maximum, so a count of 3 yields 0, 1 or 2.
			index=Random.Range(index,walking.randomIdles2.Count);
			if(isAnimationKeyOk(walking.randomIdles2[index]))
			{
				animation.Play(walking.randomIdles2[index]);
				Invoke("endRandomIdle",animation[walking.randomIdles2[index]].length);
			}
		}
		else
		{
			index=Random.Range(index,walking.randomIdles1.Count);
			
			if(isAnimationKeyOk(walking.randomIdles1[index]))
			{
				animation.Play(walking.randomIdles1[index]);
				Invoke("endRandomIdle",animation[walking.randomIdles1[index]].length);
			}
		}
	}//END OF PLAY RANDOM
	
	/// <summary>
	/// Returns to the loop of the current phase after a random clip and schedules the next step.
	/// </summary>
	public void endRandomIdle()
	{
		CancelInvoke();
		if(MoveState.Instance.isMoving || MoveState.Instance.isFlying)
				return;
		
		// In phase two without isIdle2WithRandom nothing is crossfaded or scheduled here.
		if(isIdlePhase2)
		{
			if(walking.isIdle2WithRandom)
			{
				float time=(Random.value)*(walking.idleMaxTimeRange-walking.idleMinTimeRange)+walking.idleMinTimeRange;
				Invoke("playRandomIdle",time);
				animation.CrossFade(walking.idle2);
			}
		}
		else
		{
			if(walking.isIdleWithRandom)
			{
				float time=(Random.value)*(walking.idleMaxTimeRange-walking.idleMinTimeRange)+walking.idleMinTimeRange;
				// With a divided idle the next step after a random clip is the phase change, and
				// the random time computed above is replaced.
				if(walking.isIdleDivided)
				{
					if(walking.isIdleChangedAfterRandomTime)
					{
						time=((Random.value)*(walking.idleChangeMaxTimeRange-walking.idleChangeMinTimeRange)+walking.idleChangeMinTimeRange);
					}
					else
					{
						time=animation[walking.idle].length;
					}
					Invoke("playIdleChange",time);
					animation.CrossFade(walking.idle);
				}
				else
				{
					animation.CrossFade(walking.idle);
					Invoke("playRandomIdle",time);
				}
			}
		}
	}//END OF END RANDOM IDLE
	
	public void playRunAnimation(float speed,float maxSpeed)
	{
		if(isPlayingAttackAnimation)
			return;
		
		// Unlike playWalkAnimation, this does not cancel pending invokes.
		if(isAnimationKeyOk(walking.run))
		{
			animation[walking.run].speed=speed/walking.runBaseSpeed;
			animation.CrossFade(walking.run);
		}
	}//END OF RUN ANIMATION
	
	/// <summary>
	/// Every play method checks a name here first: true only for a non-empty name the Animation
	/// component holds a state for.
	/// </summary>
	public bool isAnimationKeyOk(string animationName)
	{
		if(animationName==null || animationName==string.Empty)
			return false;
		if(animation[animationName]==null)
			return false;
		
		return true;
	}//END OF ISANIMATIONOK
	
	/// <summary>
	/// Returns how long the caller can expect the start to take: the clip length, faded in over a
	/// third of it (0.9 s clip gives a 0.3 s fade), or defaultTime when there is no start clip.
	/// </summary>
	public float playClimbStartAnimation(float defaultTime)
	{
		CancelInvoke();
		
		if(walking.isClimbDivided && isAnimationKeyOk(walking.climbStart))
		{
			float lenght=animation[walking.climbStart].length;
			animation.CrossFade(walking.climbStart,lenght/3f);
			return lenght;
		}
		else
		{
			if(isAnimationKeyOk(walking.climbMiddle))
				animation.CrossFade(walking.climbMiddle,defaultTime);
			else
				animation.CrossFade(walking.walk,defaultTime);
		}
		return defaultTime;
	}//END OF CLIMB START ANIMATION
	
	/// <summary>
	/// crossFade false only updates the playback rate, so the caller can change climb speed without
	/// starting a new fade.
	/// </summary>
	public void playClimbAnimation(float speed,bool crossFade)
	{
		CancelInvoke();
		if(isAnimationKeyOk(walking.climbMiddle))
		{
			animation[walking.climbMiddle].speed=speed/walking.climbBaseSpeed;
			if(crossFade)
				animation.CrossFade(walking.climbMiddle);
		}
	}//END OF CLIMB ANIMATION
	
	/// <summary>
	/// Returns the end clip's length when one is played, otherwise defaultTime used for the fade
	/// back to idle.
	/// </summary>
	public float playClimbEndAnimation(float defaultTime)
	{
		CancelInvoke();
		if(walking.isClimbDivided && isAnimationKeyOk(walking.climbEnd))
		{
			float lenght=animation[walking.climbEnd].length;
			animation.Play(walking.climbEnd);
			return lenght;
		}
		else
		{
			animation.CrossFade(walking.idle,defaultTime);
		}
		return defaultTime;
	}//END OF CLIMB END ANIMATION
	
	public void playAttackAnimation()
	{
		if(walking.isAttackAnimRandom)
		{
			
			int count=walking.attackAnimations.Count;
			// The count is reused as the index: a list of 3 gives 0, 1 or 2.
			count=Random.Range(0,count);
			
			if(isAnimationKeyOk(walking.attackAnimations[count]))
			{
				actualPlayAttackAnimation(walking.attackAnimations[count]);
			}
		}
		else
		{
			if(isAnimationKeyOk(walking.attackAnimations[0]))
			{
				actualPlayAttackAnimation(walking.attackAnimations[0]);
			}
		}
	}//END OF RANDOM ATTACK ANIMATION
	
	/// <summary>
	/// The index comes from the caller and is not range-checked here.
	/// </summary>
	public void playAttackAnimation(int index)
	{
			if(isAnimationKeyOk(walking.attackAnimations[index]))
			{
				actualPlayAttackAnimation(walking.attackAnimations[index]);
			}
	}
	
	public void actualPlayAttackAnimation(string animName)
	{
		CancelInvoke();
		
		isPlayingAttackAnimation=true;
		animation.CrossFade(animName,0.08f);
		
		// endAttackAnimation is scheduled 0.003 s before the clip ends, and until then walk, run
		// and idle calls return early.
		Invoke("endAttackAnimation",animation[animName].length-0.003f);
	}//END OF ATTACK ANIMATION
	
	public void endAttackAnimation()
	{
		// The flag must be cleared first because playIdleAnimation returns immediately while it is
		// set.
		isPlayingAttackAnimation=false;
		playIdleAnimation();
	}//END OF ENDATTACK ANIMATION
	
	public void endAllAnimations()
	{
		// Drops every pending idle, jump or attack step before stopping all clips.
		CancelInvoke();
		animation.Stop();
	}//END OF END ALL ANIMATIONS
	
	public void endAllInvokes()
	{
		CancelInvoke();
	}//END OF END ALL INVOKES

};//END OF CLASS
