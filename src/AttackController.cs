/*
 * Runs a character's attack: attack() enforces a cooldown, starts the attack clip through
 * AnimationManager, plays a sound at most once per minTimeBetweenSounds (optionally delayed), then
 * resolves the hit by type. For the Hand type a forward sphere cast finds a rigidbody, which is
 * pushed with a mass-scaled force and handed to its points components. setPlayerObject must run
 * first, since the stats, the AnimationManager and the player layer all come from it.
 */
using UnityEngine;

#region serialization
/// <summary>
/// Tuning that AttackController reads through AttackStats.stats.
/// </summary>
[System.Serializable]
public class AttackPlayerStatsSerial 
{
	public 	AttackStats.AttackType 	type;
	
	public	float					range;
	public	float					timeBetweenAttacks;
	public	float					force;
	public	float					attackSphereRadius;
	
	public bool 			playAttackSound;
	public float 			attackSoundDelay				=0;
	
	[SerializeField]
	public AnimationSoundSerialized	soundOnAttack;
	public	float					minTimeBetweenSounds=2;
	
}//END OF CLASS
#endregion

public class AttackController : MonoBehaviour
{
	public bool					attackAutomatic;
	public bool 				attackOnCollision=false;
	public bool 				rayDistanceToAutoAttack=false;
	
	AttackStats 				stats;
	public LayerMask 			layersToHit;
	AnimationManager 			playerAnimation;
	float 						lastAttack;
	float 						lastSound;
	
	RaycastHit 					hit;
	
	 
	int							playerLayer;
	
	public float		forceToVolumeFactor=150;
	
	public	void	attack()
	{
		// With last attack at 10 s and 0.5 s between attacks, calls before 10.5 s are ignored.
		if(lastAttack+stats.stats.timeBetweenAttacks>Time.time)
			return;
		
		lastAttack=Time.time;
		
		playerAnimation.playAttackAnimation();
		
		
		//PLAY SOUND
		if(stats.stats.playAttackSound && stats.stats.soundOnAttack!=null && lastSound+stats.stats.minTimeBetweenSounds<Time.time)
		{
			if(stats.stats.attackSoundDelay>0)
			{
				Invoke("playAttackSound",stats.stats.attackSoundDelay);
			}
			else
			{
				playAttackSound();
			}
			// Set when the sound is scheduled, so a delayed sound still counts from the attack
			// time.
			lastSound=Time.time;
		}
		
		
		//SELECT ATTACK TYPE
		switch(stats.stats.type)
		{
		case AttackStats.AttackType.Hand:
			handHit();
			break;
		}//END OF MELEE ATTACK
	}//END OF ATTACK
	
	public void handHit()
	{
		Vector3 	dir				=			stats.transform_.forward;
		if(Physics.SphereCast(stats.transform_.position,stats.stats.attackSphereRadius,dir,out hit,stats.stats.range,(int)layersToHit))
		{
			
			// The push goes into the hit surface, opposite its normal.
			dir				=			-hit.normal;
				if(hit.rigidbody!=null)
				{
						proceedAttackOnObject(hit.rigidbody.gameObject,dir);
				}
			
		}
	}//END OF HANDHIT
	
	public void proceedAttackOnObject(GameObject obj, Vector3 hitDirection)
	{
		
		Rigidbody hitDynamic=obj.rigidbody;
		// The push always has at least 0.1 upward so the target is lifted slightly.
		if(hitDirection.y<0.1f)
			hitDirection.y=0.1f;
		
		// The points velocity is force over forceToVolumeFactor: force 300 with factor 150 gives
		// 2.
		float velocity=stats.stats.force/forceToVolumeFactor;
		
		if(hitDynamic!=null)
		{
			addForceToTarget(hitDynamic,hitDirection,stats.stats.force);
			
			tryToAddPoints(obj,velocity);
		}
		velocity*=Random.Range(1.01f,3f);
		
		CustomCollision customCollision=hitDynamic.gameObject.GetComponent<CustomCollision>();
		if(customCollision !=null)
		{
			customCollision.processCustomCollision();
			
		}

	}//END OF PROCESS HIT
	
	
	
	void tryToAddPoints(GameObject obj,float velocity)
	{
		// A PointsOnCollision component takes priority; a plain Points component only plays a
		// sound.
		PointsOnCollision ptsCol=obj.GetComponent<PointsOnCollision>();
		if(ptsCol!=null)
		{
			processPoints(ptsCol,velocity);
		}
		else
		{
			Points ptsOnly=obj.GetComponent<Points>();
			if(ptsOnly!=null)
			{
				processPoints(ptsOnly,velocity);
			}
		}
	}//END OF TRY TO ADD POINTS
	
	void processPoints(PointsOnCollision pts,float velocity)
	{
		pts.playSoundVelocity(velocity);
		// Tests whether the attacker's layer bit is in the mask: layer 8 gives 1<<8 = 256, which
		// must also be set in the mask.
		if((1 << playerLayer & pts.instantPointsMask.value)!=0)
		{
			
			pts.crashObject(velocity);
		}
		else if((1 << playerLayer & pts.conditionalPointsMask.value)!=0)
		{
			if(velocity>pts.minVelocityToConditionalPoints)
			{
				pts.crashObject(velocity);
			}
		}
	}//END OF PROCESS POINTS
	void processPoints(Points pts,float velocity)
	{
		pts.playSoundVelocity(velocity);
	}//END OF PROCESS POINTS
	
	void addForceToTarget(Rigidbody tmpRigidbody,Vector3 hitDirection,float force)
	{
		// Force scales with mass: below 0.25 it is multiplied by the mass, from 0.25 to 1 it is
		// unchanged, above 1 by the mass capped at 10; force 300 on mass 5 gives 1500.
		float calculatedForce		=stats.stats.force;

		if(tmpRigidbody.mass<0.25)
			calculatedForce			*=tmpRigidbody.mass;
		else if(tmpRigidbody.mass>10)
			calculatedForce			*=10;
		else if(tmpRigidbody.mass>1)
			calculatedForce			*=tmpRigidbody.mass;

		tmpRigidbody.AddForce(hitDirection*calculatedForce);
	}
	
	public void playAttackSound()
	{
		CharacterSounds.playCustomSound(stats.stats.soundOnAttack,stats.transform_.position);
	}//END OF PLAY ATTACK SOUND
	
	public void setPlayerObject(GameObject playerObject)
	{
		playerAnimation=playerObject.GetComponent<AnimationManager>();
		stats=playerObject.GetComponent<CharacterStats>().attackStats;
		playerLayer=playerObject.layer;
	}
	
}//END OF CLASS
