/*
 * Defines Inspector-serializable settings for NPC AI states: a base class with animation, speed,
 * turn speed, audio and flags, subclassed once per state such as attack, chase, follow, idle or
 * tween. StateStatsSerializable converts a movement speed into an animation playback rate through
 * its NpcStateAnimation base speed, and fills speeds left at zero from caller defaults. StateAudio
 * picks a clip from its array and plays it at a position, on a GameObject or through an
 * AudioSource, falling back to its stateSound when the array is empty. Private fields with public
 * properties carry runtime state that Unity does not save.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class NpcStateAnimation
{
    public string STATE_ANIMATION_NAME = string.Empty;

    public float baseSpeed = 1.0f;

    public string ALT_ANIMATION_NAME = string.Empty;

    public float altBaseSpeed = 1.0f;
}

[System.Serializable]
public class RaycastDataSerializable
{
	public bool shouldUseMiddleRay;

    public float rayDistance = 1f;

	public float shoulderMultiplier = 0.4f;

	public float enemyHeight = 0.1f;

	public LayerMask navigationMask;
	public LayerMask navigationDisabledMask;
	public LayerMask sightMask;

    /// <summary>
    /// Private without SerializeField, so Unity skips it: it is false after every load, and only
    /// code setting RaycastsEnabled turns it on.
    /// </summary>
    private bool raycastsEnabled = false;
	public bool RaycastsEnabled
	{
		get{ return this.raycastsEnabled;}
		set{ raycastsEnabled = value;}
	}

	/// <summary>
	/// Likewise not serialized and false after every load.
	/// </summary>
	private bool raycastEnabledByQuality = false;
	public bool RaycastEnabledByQuality
	{
		get{ return this.raycastEnabledByQuality;}
		set{ raycastEnabledByQuality = value;}
	}
	
	public int minimumQualityToRaycast;
}

[System.Serializable]
public class AttackStatsSerializable : StateStatsSerializable
{
    public bool shouldFaceWhenAttacking = true;

    public bool shouldChaseWhenAttacking = false;

    public bool performAttackRecursively = false;

    public float timeBetweenAttacks = 1.0f;

	public bool shoudPlayAlternateAnimationOnAttack = false;

	public bool isAttackRangeLimited;

    public float sqrRange = 1.0f;

	public bool isAttackTimeLimited;

    public float attackMaxTime = 1.0f;

	public NPC_AI.AiState stateToChangeAfterOutOfRange = NPC_AI.AiState.Attack;

	public NPC_AI.AiState stateToChangeAfterTime;

	public GameObject attackReceiver;

	public string attackFunctionName;
}

[System.Serializable]
public class ChasingStatsSerializable : StateStatsSerializable
{
    public bool chasingCheckEnabled = false;
    public float requiredSqrDistanceToCatchTarget = 4;

    public bool chasingEnabled = false;

	public bool isCatchOnCollision = true;

    public float checkFrequency = 1.0f;

    public List<NPC_AI.AiState> statesWhereCheck;

	public NPC_AI.AiState stateToChangeAfterCatch = NPC_AI.AiState.Idle;

	public GameObject catchReceiver;

	public string catchFunctionName;
}

[System.Serializable]
public class DeadStatsSerializable : StateStatsSerializable
{

}

[System.Serializable]
public class FollowStatsSerializable : StateStatsSerializable
{
    public Transform followObject;

    public float followSpeed = 6f;

    public float followMaxSpeed = 12f;

    public bool randomFollow = false;

    public float followRandomRadius = 3.0f;

    public float constantFollowFrequency = 1.0f;

    public bool adjustForObjectSpeed = false;

    public bool jumpPossible = false;

	public float followForwardMax = 1.0f;

	public float followForwardMin = 0.5f;

    public float jumpHeightThreshold = 0.5f;

    public float jumpVeloMin = 3.5f;

    public float jumpVeloMax = 4.0f;

    public float jumpMinTimeRange = 2.5f;

    public float jumpMaxTimeRange = 5.0f;

    /// <summary>
    /// Runtime only: not serialized, so it starts at 0 and must be set through TempFollowSpeed.
    /// </summary>
    private float tempFollowSpeed;
    public float TempFollowSpeed
    {
        get { return this.tempFollowSpeed; }
        set { tempFollowSpeed = value; }
    }

    /// <summary>
    /// Runtime only and null until assigned through FollowRigidboby.
    /// </summary>
    private Rigidbody followRigidboby;
    public Rigidbody FollowRigidboby
    {
        get { return this.followRigidboby; }
        set { this.followRigidboby = value; }
    }
}

[System.Serializable]
public class FreeroamStatsSerializable : StateStatsSerializable
{
    public bool isFreeRoamSphereLimited = false;

    public float freeRoamLimitDistance = 5.0f;

    public float runRandomRadius = 10.0f;

    public float runRandomMaxTime = 3.0f;

    public float runRandomMinTime = 1.0f;

}

[System.Serializable]
public class IdleStatsSerializable : StateStatsSerializable
{

    public bool stopCheckEnabled = false;

    public float maxDistance = 80f;

    public float checkFrequency = 5.0f;

    public List<NPC_AI.AiState> statesWhereCheck;
	
	public bool isFacingPlayer = false;

    /// <summary>
    /// Starts at 80 squared, 6400, matching the default maxDistance, but editing maxDistance does
    /// not recompute it; being private it is also not serialized, so each load starts from 6400
    /// until SqrMaxDistance is set.
    /// </summary>
    private float sqrMaxDistance = 80f * 80f;

    public float SqrMaxDistance
    {
        get { return this.sqrMaxDistance; }
        set { this.sqrMaxDistance = value; }
    }

}

[System.Serializable]
public class NormalStatsSerializable : StateStatsSerializable
{
	public bool isFacingPlayer = false;

}
	
[System.Serializable]
public class RandomrunStatsSerializable : StateStatsSerializable
{
    public bool checkRandomrun = false;

    public float checkFrequency = 5.0f;

    public float randomRunDistance = 30f;

    public List<NPC_AI.AiState> statesWhereCheck;

    /// <summary>
    /// Same pattern: 30 squared, 900, tied only to randomRunDistance's default, and reset to 900 on
    /// each load.
    /// </summary>
    private float sqrRandomRunDistance = 30.0f * 30.0f;

    public float SqrRandomRunDistance
    {
        get { return this.sqrRandomRunDistance; }
        set { this.sqrRandomRunDistance = value; }
    }

    public float runRandomRadius = 10.0f;

    public float runRandomMaxTime = 3.0f;

    public float runRandomMinTime = 1.0f;
}

[System.Serializable]
public class RunningStatsSerializable : StateStatsSerializable
{
    public bool runningAwayEnabled = false;

    public bool runningAwayCheckEnabled = false;

    public float checkFrequency = 1.0f;

    public List<NPC_AI.AiState> statesWhereCheck;

    public bool isRunRandom = false;

    public float runRandomRadius = 10.0f;

    public float runRandomMaxTime = 3.0f;

    public float runRandomMinTime = 1.0f;

}

[System.Serializable]
public class TweenStatsSerializable : StateStatsSerializable
{
	public FakeTweenPath fakePath;

	public int fakePathPoint = 0;

	/// <summary>
	/// Wraps the serialized fakePathPoint, so a value set here is saved with the object, unlike the
	/// private fields above.
	/// </summary>
	public int FakePathPoint
	{
		get{ return this.fakePathPoint;}
		set{ fakePathPoint = value;}
	}
}

[System.Serializable]
public class StateAudio
{
	public bool playAudio = false;

	public bool playRandomAudio = false;

	public bool playRepeatedly = false;

	public bool playInRandomFrequency = false;

	public float minFrequency;
	public float maxFrequency;
	public float defaultFrequency;

	public AudioClip[] audioClips;

	public AnimationSoundSerialized stateSound;

	public bool loop = false;

	public void playStateAudio(Vector3 position)
	{
		if (!playAudio)
			return;
		
		// Index 0 is used unless playRandomAudio is set; the int overload of Random.Range excludes
		// its upper bound, so the index stays within 0 to Length - 1.
		if (audioClips != null && audioClips.Length > 0)
		{
			int clipIndex = 0;
			if (playRandomAudio)
				clipIndex = UnityEngine.Random.Range(0, audioClips.Length);
			
			// A null entry ends the call silently; no other clip is tried.
			if (audioClips[clipIndex] == null)
				return;
			
			// Plays through the capped SFX path at the sound manager's current volume and pitch.
			SoundManager.PlayCappedSFX(audioClips[clipIndex], NPC_AI.getCappedID(), SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX, position);
		}
		else
		{
			// Null or empty clip array: play the serialized stateSound instead.
			CharacterSounds.playCustomSound(this.stateSound, position);
		}
	}

	/// <summary>
	/// Same clip choice as the position overload, but plays on the given GameObject.
	/// </summary>
	public void playStateAudio(GameObject go)
	{
		if (!playAudio)
			return;
		
		if (audioClips != null && audioClips.Length > 0)
		{
			int clipIndex = 0;
			if (playRandomAudio)
				clipIndex = UnityEngine.Random.Range(0, audioClips.Length);
			
			if (audioClips[clipIndex] == null)
				return;
			
			SoundManager.PlaySFX(go, audioClips[clipIndex]);
		}
		else
		{
			CharacterSounds.playCustomSound(this.stateSound, go);
		}
	}

	public void playStateAudio(AudioSource aSource)
	{
		if (!playAudio)
			return;
		
		if (audioClips != null && audioClips.Length > 0)
		{
			int clipIndex = 0;
			if (playRandomAudio)
				clipIndex = UnityEngine.Random.Range(0, audioClips.Length);
			
			if (audioClips[clipIndex] == null)
				return;
			
			SoundManager.PlaySFX(aSource, audioClips[clipIndex]);
		}
		else
		{
			// Only this overload honours loop, and only for the stateSound fallback; array clips
			// go through PlaySFX either way.
			if (loop)
			{
				CharacterSounds.playCustomSoundLoop(this.stateSound, aSource);
			}
			else
			{
				CharacterSounds.playCustomSound(this.stateSound, aSource);
			}
		}
	}

}

[System.Serializable]
public class StateStatsSerializable
{
    public NpcStateAnimation animationData;

    public float speed = 0.0f;

    public float turnSpeed = 0.0f;

	
	public StateAudio audio;

	public bool useAlternateAnimation = false;

	public bool isKinematicDefault = false;

	public bool raycastEnabled = true;

	/// <summary>
	/// Playback rate for the state's own speed field.
	/// </summary>
	public float getAnimationRelativeSpeed()
	{
		return getAnimationRelativeSpeed(speed);
	}

	/// <summary>
	/// Divides the speed by animationData.baseSpeed: speed 3 with baseSpeed 1.5 gives 2. A
	/// baseSpeed of 0 returns the speed unchanged instead of dividing by zero; a null animationData
	/// throws.
	/// </summary>
	public float getAnimationRelativeSpeed(float defaultSpeed)
	{
		float ret = defaultSpeed;
		if (animationData.baseSpeed != 0)
			ret /= animationData.baseSpeed;

		return ret;
	}

    public void correctSpeedIfZero(float defaultSpeed, float defaultTurnSpeed)
    {
        // Exactly 0 means unset: only fields still at zero take the defaults, so Inspector values,
        // even negative ones, are kept.
        if (speed == 0.0f)
            speed = defaultSpeed;
        if (turnSpeed == 0.0f)
            turnSpeed = defaultTurnSpeed;
    }
}
