/*
 * Drives a physics-based non-player character through behaviour states, each configured by its own
 * stats object that supplies speed, turn speed, animation, audio, kinematic flag and raycast
 * setting. changeState switches states: it cancels every pending Invoke on this component,
 * schedules the periodic distance checks that may switch states again, applies the new state's
 * settings and starts its audio. Each frame Update steers toward goToPosition or the player
 * through Moving, which turns the transform, steers around obstacles with shoulder raycasts and
 * stores desiredVelocity. FixedUpdate then writes that velocity to the Rigidbody, keeping vertical
 * speed for walkers. Timed helpers pick new targets and re-invoke themselves until the next state
 * change cancels them.
 */
using UnityEngine;

/// <summary>
/// A Rigidbody is required because Awake caches it, and changeState and FixedUpdate use it without
/// a null check.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class NPC_AI : MonoBehaviour
{
	#region enums
	public enum AiState{Normal, Follow, Run, RandomRun, Chase, FakeTween, FreeRoam, Idle, Dead, Attack}
	/// <summary>
	/// Only Walking and Flying have their own branches when targets are picked; only Walking has
	/// its velocity written in FixedUpdate and its facing flattened to the horizontal plane.
	/// </summary>
	public enum MovementType{Walking, Swimmyng, Flying,Static, Rotating}
	#endregion

	public float requiredDistanceToChangeTarget = 1.0f;
	/// <summary>
	/// Square of requiredDistanceToChangeTarget, computed once in Start so distance tests can
	/// compare sqrMagnitude without a square root; later edits to the public field have no effect
	/// after Start.
	/// </summary>
	private float requiredSqrDistanceToChangeTarget = 1.0f;
	public float speed= 6.0f;
	public float turnSpeed= 4.0f;
	public float sight= 10.0f;
	/// <summary>
	/// Square of sight, set in Start; with sight 10 the run and chase checks trigger below a
	/// squared distance of 100.
	/// </summary>
	private float sqrSight= 100.0f;
	

	/// <summary>
	/// Written by Moving each frame it steers, read by FixedUpdate and exposed through
	/// DesiredVelocity.
	/// </summary>
	private Vector3 desiredVelocity = Vector3.zero;
	/// <summary>
	/// Tangent direction held across frames while isAvoidingObstacle is true, so the turn away from
	/// a wall continues after the raycasts stop hitting.
	/// </summary>
	private Vector3 desiredDirection = Vector3.forward;

	public MovementType movementType;
	public AiState state;


	public bool modifyAnimationSpeed;

	#region Stats
	public ChasingStatsSerializable chasingStats;
	public AttackStatsSerializable  attackStats;
	public DeadStatsSerializable deadStats;
	public FollowStatsSerializable followStats;
	public FreeroamStatsSerializable freeroamStats;
	public IdleStatsSerializable idleStats;
	public NormalStatsSerializable normalStats;
	public RandomrunStatsSerializable randomrunStats;
	public RunningStatsSerializable runningStats;
	public TweenStatsSerializable tweenStats;
	#endregion

	public RaycastDataSerializable raycastData;
	float timeRaycastsUnlock = -1.0f;

	/// <summary>
	/// Anchor for free-roam targets, captured once in Start.
	/// </summary>
	Vector3 startPosition;
	
	/// <summary>
	/// Inspector speed captured in Start, used as the fallback for any stats object whose own speed
	/// is zero.
	/// </summary>
	private float defaultSpeed;
	
	private float defaultTurnSpeed;
	
	public float timeForUnstuck= 2;
	
	/// <summary>
	/// Current steering target for free roam, follow, fake tween, random run and random run-away;
	/// Update moves toward it.
	/// </summary>
	public Vector3 goToPosition;
	
	public Transform player;
	private bool playerFound;
	
	private Transform myTransform;
	private Rigidbody myRigidbody;
	
	private RaycastHit hit;

	public Collider cargo;

	/// <summary>
	/// Cleared at the start of each Update and set only by Moving, so FixedUpdate writes velocity
	/// only when this frame's state actually steered.
	/// </summary>
	bool correctVelocity;

	float maxTimeOneGoTo = 20;
	float lastGoToChangeTime = 10;

	/// <summary>
	/// Set when Moving starts turning along an obstacle surface; cleared once the turn completes or
	/// on any state change.
	/// </summary>
	bool isAvoidingObstacle;
	/// <summary>
	/// -1 for the first shoulder ray, 1 for the second, 0 for the middle ray; Moving uses it to
	/// pick which way along the hit surface to turn.
	/// </summary>
	int lastHitShoulder;
	private StateAudio currentAudio;

	NpcStateAnimation currentAnimations;

	public AudioSource audioSource; //Mandatory for play sound in mobiles


	bool isUnstucking = false;
	bool isJumpActive = false;
	float nextJumpPossibleTime = 0;

	void Awake()
	{
		myTransform = transform;
		myRigidbody= rigidbody;
	}
	
	void Start()
	{
		// Raycast availability is settled by quality level first, because each state later only
		// ANDs its own flag with this result.
		resetRaycastsEnabled();
		
		if(player == null)
		{
			GameObject go= GameObject.FindGameObjectWithTag("Player");
			if(go != null){
				player= go.transform;
			}
		}
		// E.g. a change distance of 1.5 gives 2.25, compared against squared distances in
		// checkIfTargetIsNear.
		requiredSqrDistanceToChangeTarget = requiredDistanceToChangeTarget*requiredDistanceToChangeTarget;
		// Defaults are captured before setCharacterAndAnimationSpeeds, which needs them to fill
		// zero speeds in the stats objects.
		defaultSpeed = speed;
		defaultTurnSpeed = turnSpeed;


		setCharacterAndAnimationSpeeds ();
		
		startPosition = myTransform.position;
		playerFound = false;
		
		sqrSight = sight*sight;

		// Squared thresholds for the idle and random-run distance checks, computed before
		// changeState so the checks it schedules can use them.
		idleStats.SqrMaxDistance = idleStats.maxDistance * idleStats.maxDistance;
		randomrunStats.SqrRandomRunDistance = randomrunStats.randomRunDistance * randomrunStats.randomRunDistance;
		goToPosition = myTransform.position;

		if (audioSource == null) {
			audioSource = audio;		
		}

		// Applies the state chosen in the inspector, running the same setup as any later switch.
		changeState(state);
	}

	public static string getCappedID(){	
		return "AI";
	}

	public void setPlayerObject(Transform playerNew)
	{
		player = playerNew;
	}

	void setCharacterAndAnimationSpeeds()
	{
		// Each stats object gets the captured defaults so a zero speed in the inspector still
		// moves the character.
		chasingStats.correctSpeedIfZero( defaultSpeed , defaultTurnSpeed );
		runningStats.correctSpeedIfZero( defaultSpeed , defaultTurnSpeed );
		randomrunStats.correctSpeedIfZero( defaultSpeed , defaultTurnSpeed );
		freeroamStats.correctSpeedIfZero( defaultSpeed , defaultTurnSpeed );
		normalStats.correctSpeedIfZero( defaultSpeed , defaultTurnSpeed );
		idleStats.correctSpeedIfZero(defaultSpeed , defaultTurnSpeed );
		tweenStats.correctSpeedIfZero(defaultSpeed , defaultTurnSpeed );
		deadStats.correctSpeedIfZero(defaultSpeed , defaultTurnSpeed );
		attackStats.correctSpeedIfZero(defaultSpeed , defaultTurnSpeed );
		followStats.correctSpeedIfZero(defaultSpeed , defaultTurnSpeed );


		// Animation speeds are only written when modifyAnimationSpeed is set; Normal, Idle and
		// Attack pass their raw speed rather than a relative one.
		changeAnimationSpeed( chasingStats.animationData.STATE_ANIMATION_NAME, chasingStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( runningStats.animationData.STATE_ANIMATION_NAME, runningStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( randomrunStats.animationData.STATE_ANIMATION_NAME, randomrunStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( freeroamStats.animationData.STATE_ANIMATION_NAME, freeroamStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( normalStats.animationData.STATE_ANIMATION_NAME, normalStats.speed );		//FOR NORMAL
		changeAnimationSpeed( idleStats.animationData.STATE_ANIMATION_NAME, idleStats.speed );
		changeAnimationSpeed( tweenStats.animationData.STATE_ANIMATION_NAME, tweenStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( deadStats.animationData.STATE_ANIMATION_NAME, deadStats.getAnimationRelativeSpeed() );
		changeAnimationSpeed( attackStats.animationData.STATE_ANIMATION_NAME, attackStats.speed );	//FOR ATTACK
		changeAnimationSpeed( followStats.animationData.STATE_ANIMATION_NAME, followStats.getAnimationRelativeSpeed() );

	}

	private void resetRaycastsEnabled(){
		int currentQualityLevel = QualitySettings.GetQualityLevel();
		
		// E.g. with minimumQualityToRaycast 2, quality levels 0 and 1 disable obstacle raycasts
		// for every state.
		if( currentQualityLevel >= raycastData.minimumQualityToRaycast )
		{
			raycastData.RaycastsEnabled = true;
			raycastData.RaycastEnabledByQuality= true;
		}
		else
		{
			raycastData.RaycastsEnabled = false;
			raycastData.RaycastEnabledByQuality = false;
		}
	}

	/**
	 * If areEnabled is true and the raycast was enabled for the quality level, the raycast will be enabled. For example, if it was enabled for the quality, but areEnabled if False, the raycast will be disabled.
	 * */
	private void setRaycastEnabledByState( bool areEnabled ){
		// Raycasts run only when both the state and the quality level allow them.
		if( areEnabled && raycastData.RaycastEnabledByQuality )
		{
			raycastData.RaycastsEnabled = true;
		}else
		{
			raycastData.RaycastsEnabled = false;
		}
	}

	public void changeState( AiState newState )
	{
		// Cleared here because CancelInvoke below drops any pending endJump that would otherwise
		// clear it.
		isJumpActive = false;


		if (audioSource == null) {
			audioSource = audio;
		}

		// Stops every repeating or delayed call from the previous state: audio loops, attacks,
		// follow updates, target changes and distance checks.
		CancelInvoke();
		isAvoidingObstacle = false;

		// Leaving a state other than Run, Chase or RandomRun runs the stop toggles;
		// toggleChase(false) calls CancelInvoke, so this must happen before the checks below are
		// scheduled or they would be cancelled too.
		switch(newState)
		{
		case AiState.Run: break;
		case AiState.Chase: break;
		case AiState.RandomRun: break;
		default:
			toggleRun( false, false );
			toggleChase( false );
			break;
		}

		// The run check takes priority: if it applies to the new state, the chase check is not
		// scheduled even when also enabled.
		if( runningStats.runningAwayCheckEnabled &&
		   runningStats.statesWhereCheck.Contains( newState )	)
			InvokeRepeating("checkIfShouldRun", runningStats.checkFrequency, runningStats.checkFrequency);
		else if( chasingStats.chasingCheckEnabled && 
		        chasingStats.statesWhereCheck.Contains( newState )	)
			InvokeRepeating("checkIfShouldChase", chasingStats.checkFrequency, chasingStats.checkFrequency);

		// The first stop check fires after a random delay between 0 and 1 second, so several NPCs
		// switching at once do not all check on the same frame.
		if( idleStats.stopCheckEnabled && 
		   idleStats.statesWhereCheck.Contains( newState )	)
			InvokeRepeating("checkIfShouldStop", UnityEngine.Random.value, idleStats.checkFrequency);

		if( randomrunStats.checkRandomrun && 
		   randomrunStats.statesWhereCheck.Contains( newState ) )
			InvokeRepeating("checkIfShouldChangeToRandom", randomrunStats.checkFrequency, randomrunStats.checkFrequency);
		


		// The state field is updated before the per-state setup because helpers such as
		// changeTargetOnSphere and changeRandomDirection branch on it.
		state = newState;

		switch (newState){
		case AiState.Normal:

			currentAnimations = normalStats.animationData;
			currentAudio = normalStats.audio;
			
			if(normalStats.useAlternateAnimation)
			{
				playAnimation( normalStats.animationData.ALT_ANIMATION_NAME, 1, false, true);
			}
			else
			{
				playAnimation( normalStats.animationData.STATE_ANIMATION_NAME, 1, false, true);
			}
			speed = normalStats.speed;
			turnSpeed = normalStats.turnSpeed;

			myRigidbody.isKinematic = normalStats.isKinematicDefault;

			setRaycastEnabledByState( normalStats.raycastEnabled);

			break;
			
		case AiState.Idle:

			currentAnimations= idleStats.animationData;
			currentAudio = idleStats.audio;

			speed = idleStats.speed;
			turnSpeed = idleStats.turnSpeed;
			
			if(idleStats.useAlternateAnimation)
			{
				playAnimation( idleStats.animationData.ALT_ANIMATION_NAME, 1, false, true);
			}
			else
			{
				playAnimation( idleStats.animationData.STATE_ANIMATION_NAME, 1, false, true);
			}
			myRigidbody.isKinematic = idleStats.isKinematicDefault;

			setRaycastEnabledByState( idleStats.raycastEnabled);
			break;
			
		case AiState.FreeRoam:

			currentAnimations = freeroamStats.animationData;
			currentAudio = freeroamStats.audio;
			
			speed = freeroamStats.speed;
			turnSpeed = freeroamStats.turnSpeed;

			playAnimation(freeroamStats.animationData.STATE_ANIMATION_NAME, freeroamStats.getAnimationRelativeSpeed(), true, true);
			
			// Picks the first roam target immediately; in limited mode Update picks later ones on
			// arrival, otherwise the call re-invokes itself.
			changeTargetOnSphere();
			
			myRigidbody.isKinematic = freeroamStats.isKinematicDefault;
			
			setRaycastEnabledByState( freeroamStats.raycastEnabled);
			break;
			
		case AiState.Chase:


			currentAnimations = chasingStats.animationData;
			currentAudio = chasingStats.audio;
			
			speed = chasingStats.speed;
			turnSpeed = chasingStats.turnSpeed;
			
			// Plays the chase animation and drops any cargo; if chasing is disabled it returns
			// without playing anything.
			toggleChase(true);
			
			myRigidbody.isKinematic = chasingStats.isKinematicDefault;
			
			setRaycastEnabledByState( chasingStats.raycastEnabled);
			break;
			
		case AiState.FakeTween:

			currentAnimations = tweenStats.animationData;
			currentAudio = tweenStats.audio;
			
			speed = tweenStats.speed;
			turnSpeed = tweenStats.turnSpeed;
			
			myRigidbody.isKinematic = tweenStats.isKinematicDefault;
			
			setRaycastEnabledByState( tweenStats.raycastEnabled);
			
			if (tweenStats.fakePath != null)
			{
				// Starts from the path point nearest the current position rather than the path's
				// first point.
				tweenStats.FakePathPoint = tweenStats.fakePath.getNearestPoint(myTransform.position);
				goToPosition = tweenStats.fakePath.getPoint(tweenStats.FakePathPoint);
				playAnimation(tweenStats.animationData.STATE_ANIMATION_NAME, tweenStats.getAnimationRelativeSpeed(), true, true);
			}
			else
			{
				// Without a path the NPC falls back to Idle; the return skips the audio setup
				// below, which the nested call has already done for Idle.
				changeState(AiState.Idle);
				return;
			}
			break;
		case AiState.Attack:

			currentAudio = attackStats.audio;
			currentAnimations = attackStats.animationData;

			speed = attackStats.speed;
			turnSpeed = attackStats.turnSpeed;

			myRigidbody.isKinematic = attackStats.isKinematicDefault;

			playAnimation(attackStats.animationData.STATE_ANIMATION_NAME, attackStats.getAnimationRelativeSpeed(), false, true);
			
			setRaycastEnabledByState( attackStats.raycastEnabled);

			if( attackStats.isAttackTimeLimited )
			{
				// Schedules the switch to stateToChangeAfterTime after attackMaxTime seconds; a
				// state change before then cancels it.
				Invoke("endAttackAfterTime", attackStats.attackMaxTime);
			}		
			// The first attack fires immediately; repeated attacks follow every timeBetweenAttacks
			// seconds.
			attack();
			if( attackStats.performAttackRecursively)
			{
				InvokeRepeating("attack", attackStats.timeBetweenAttacks, attackStats.timeBetweenAttacks);
			}
			break;
			
		case AiState.Follow:

			currentAnimations = followStats.animationData;
			currentAudio = followStats.audio;
			
			speed = followStats.speed;
			turnSpeed = followStats.turnSpeed;
			
			myRigidbody.isKinematic  = followStats.isKinematicDefault;
			
			playAnimation(followStats.animationData.STATE_ANIMATION_NAME, followStats.getAnimationRelativeSpeed(),true, true);
			
			// Picks a follow point now, then refreshes it every constantFollowFrequency seconds.
			changeFollowPoint();
			
			InvokeRepeating("changeFollowPoint", followStats.constantFollowFrequency, followStats.constantFollowFrequency);

			setRaycastEnabledByState( followStats.raycastEnabled);
			break;
			
			
		case AiState.Run:

			currentAnimations = runningStats.animationData;
			currentAudio = runningStats.audio;
			
			speed= runningStats.speed;
			turnSpeed = runningStats.turnSpeed;
			
			myRigidbody.isKinematic  = runningStats.isKinematicDefault;

			toggleRun( true , false );

			setRaycastEnabledByState( runningStats.raycastEnabled);

			break;
			
			
		case AiState.RandomRun:

			currentAnimations = randomrunStats.animationData;
			currentAudio = randomrunStats.audio;
			
			speed= randomrunStats.speed;
			turnSpeed = randomrunStats.turnSpeed;
			
			playAnimation(randomrunStats.animationData.STATE_ANIMATION_NAME, randomrunStats.getAnimationRelativeSpeed(), true, false);
			
			// Sets the first random target and starts the self-rescheduling direction changes.
			changeRandomDirection();
			
			myRigidbody.isKinematic = randomrunStats.isKinematicDefault;
			
			setRaycastEnabledByState( randomrunStats.raycastEnabled);
			break;
			
		case AiState.Dead:

			currentAnimations = deadStats.animationData;
			currentAudio = deadStats.audio;
			
			speed = deadStats.speed;
			turnSpeed = deadStats.turnSpeed;
			
			setRaycastEnabledByState( deadStats.raycastEnabled);
			
			myRigidbody.isKinematic = deadStats.isKinematicDefault;
			
			// Dropping cargo enables its collider, gives it a Rigidbody if it has none and
			// unparents it so it falls freely.
			if(cargo != null)
			{
				cargo.enabled = true;
				
				if (cargo.gameObject.GetComponent<Rigidbody>() == null)
				{
					cargo.gameObject.AddComponent<Rigidbody>();
				}
				cargo.transform.parent = null;
			}
			
			break;
		}

		if( currentAudio.playAudio )
		{
			if( currentAudio.playRepeatedly  )
			{
				if( currentAudio.playInRandomFrequency)
				{
					// Random-frequency audio uses a self-rescheduling Invoke because
					// InvokeRepeating only supports a fixed interval.
					playAudioRecursively();
				}
				else
				{
					// Fixed-frequency audio plays at once, then every defaultFrequency seconds
					// until the next state change.
					InvokeRepeating( "playCurrentStateAudio" , 0 , currentAudio.defaultFrequency );
				}
			}
			else
			{
				playCurrentStateAudio();
			}		
		}
	}

	public void playCurrentStateAudio()
	{
		// With an AudioSource the clip plays through it; otherwise the position overload is used.
		if(audioSource != null)
		{
			currentAudio.playStateAudio(audioSource);
		}else
		{
			currentAudio.playStateAudio( myTransform.position );
		}
	}

	public void playAudioRecursively()
	{
		playCurrentStateAudio();

		float nextPlayTime = currentAudio.defaultFrequency;
		
		if( currentAudio.playInRandomFrequency )
		{
			// Uniform delay between the bounds; e.g. min 2, max 6 and a random value of 0.5 give 4
			// seconds.
			nextPlayTime = UnityEngine.Random.value * (currentAudio.maxFrequency - currentAudio.minFrequency) + currentAudio.minFrequency;
		}
		Invoke( "playAudioRecursively" , nextPlayTime);
	}

	public void attack(){
		if(attackStats.attackReceiver != null){
			// The message carries this GameObject as its argument.
			Send( attackStats.attackReceiver , attackStats.attackFunctionName);
		}
	
		if( attackStats.shoudPlayAlternateAnimationOnAttack )
		{
			playAnimation(attackStats.animationData.ALT_ANIMATION_NAME, 1, false, true,0.1f);
			// Returns to the state animation once the alternate clip's length has elapsed; an
			// unknown clip name gives length 0, so the switch back is immediate.
			Invoke("backToBasicAnimation", getAnimationLength (attackStats.animationData.ALT_ANIMATION_NAME));
		}
	}

	public void backToBasicAnimation()
	{
		playAnimation(attackStats.animationData.STATE_ANIMATION_NAME, 1, false, true,0.1f);
	}
	
	public Vector3 DesiredVelocity
	{
		get 
		{
			return desiredVelocity;
		}
	}
	
	void Update ()
	{
		// Reset every frame so states that do not call Moving (Normal, Idle, Attack) leave the
		// Rigidbody velocity alone.
		correctVelocity = false;
		switch(state)
		{
		case AiState.Normal:

			if(normalStats.isFacingPlayer)
			{
				facePlayer(true);
			}
			break;

		case AiState.Dead:
			// Dead returns before any steering, so the Rigidbody is left to physics.
			return;

		case AiState.Idle:
			if(idleStats.isFacingPlayer)
			{
				facePlayer(true);
			}
			break;
			
		case AiState.FreeRoam:
			if( freeroamStats.isFreeRoamSphereLimited &&
			   checkIfTargetIsNear() )
			{
				changeTargetOnSphere();
			}
			
			Moving( (goToPosition-myTransform.position).normalized, speed );
			break;
			
		case AiState.Chase:
			
			// With catch-on-collision set, catching happens only through OnCollisionEnter;
			// otherwise coming within the catch distance triggers it.
			if( !chasingStats.isCatchOnCollision && checkIfChaseTargetIsNear() )
			{
				catchTarget();
			}else
			{
				Moving( (player.position-myTransform.position).normalized, chasingStats.speed );
			}
			break;
		case AiState.Attack:
			
			if(attackStats.shouldFaceWhenAttacking)
			{
				faceTarget();
			}
			break;
		case AiState.FakeTween:
			
			if( checkIfTargetIsNear() )
			{
				getNextPointOnPath();
			}
			Moving( (goToPosition-myTransform.position).normalized, tweenStats.speed );
			break;
		case AiState.Follow:

			// A jump starts only when the follow point is higher than jumpHeightThreshold above
			// the NPC, the random cooldown has passed, jumping is enabled and no jump is in
			// progress.
			if(goToPosition.y > myTransform.position.y + followStats.jumpHeightThreshold &&
			   Time.time > nextJumpPossibleTime &&
			   followStats.jumpPossible &&
			   !isJumpActive)
			{
				jump(followStats.jumpVeloMin,followStats.jumpVeloMax,followStats.jumpMinTimeRange,followStats.jumpMaxTimeRange);
			}



			// TempFollowSpeed is recomputed by changeFollowPoint so the NPC roughly covers the gap
			// in one refresh interval.
			Moving( (goToPosition-myTransform.position).normalized, followStats.TempFollowSpeed );
			break;
		case AiState.Run:
			if (player == null){
				return;
			}
			
			if (runningStats.isRunRandom)
			{
				Moving( ( goToPosition-myTransform.position).normalized, runningStats.speed );
			}else
			{
				// Non-random running heads straight away from the player.
				Moving( (myTransform.position-player.position).normalized, runningStats.speed );
			}
			break;
		case AiState.RandomRun:
			Moving( (goToPosition-myTransform.position).normalized, randomrunStats.speed );
			break;
		}
	}



	public void jump( float minVelo, float maxVelo, float minTime, float maxTime )
	{
		Vector3 iVelo = myRigidbody.velocity;
		// Adds a random upward boost to the current velocity instead of replacing it, so
		// horizontal motion continues.
		iVelo.y += Random.Range(minVelo,maxVelo);
		myRigidbody.velocity = iVelo;

		isJumpActive = true;

		// E.g. a range of 2 to 4 seconds allows the next jump between 2 and 4 seconds from now.
		nextJumpPossibleTime = Time.time + Random.Range(minTime,maxTime);

		// isJumpActive stays set for one second regardless of when the NPC lands.
		Invoke("endJump",1.0f);
	}

	public void endJump()
	{
		isJumpActive = false;
	}

	public void faceTarget( ){
		
		Vector3 direction = player.position - myTransform.position;
		
		if(movementType == MovementType.Walking)
		{
			direction.y=0;		// Keep the head height
		}
		
		myTransform.forward = direction;
	}
	
	void getNextPointOnPath()
	{
		// The path object decides what follows the current index; only the index and target are
		// stored here.
		tweenStats.FakePathPoint = tweenStats.fakePath.getNextPoint(tweenStats.FakePathPoint);
		goToPosition= tweenStats.fakePath.getPoint(tweenStats.FakePathPoint);
	}

	void FixedUpdate ()
	{
		
		// Kinematic bodies are moved by the transform alone, so no velocity is written.
		if (myRigidbody.isKinematic)
		{
			return;
		}
		
		if (correctVelocity )
		{
			if(movementType == MovementType.Walking)
			{
				// Keeps the current vertical speed so gravity and jumps still act while horizontal
				// velocity follows the steering.
				desiredVelocity.y= myRigidbody.velocity.y;
				myRigidbody.velocity = desiredVelocity;
			}
		}		
	}

	public bool raycastObstacles( Vector3 dir, out RaycastHit hitInfo , bool useMiddleRay)
	{
		// Sideways axis for placing the two shoulder rays; all rays are cast along the current
		// forward, so dir only sets this offset.
		Vector3 perp = Vector3.Cross(dir, myTransform.up);
		
		// Shoulder origins sit shoulderMultiplier to each side and enemyHeight above the pivot;
		// the middle origin is halfway between them.
		Vector3 hitPos1 = myTransform.position- perp*raycastData.shoulderMultiplier+ myTransform.up*raycastData.enemyHeight;
		Vector3 hitPos2 = myTransform.position+ perp*raycastData.shoulderMultiplier+ myTransform.up*raycastData.enemyHeight;
		
		Vector3 hitPos3 = (hitPos1+hitPos2)/2;
		
		
		// Rays are tried in order and the first one that hits decides the result; later rays are
		// not cast.
		if (Physics.Raycast(hitPos1,myTransform.forward , out hitInfo, raycastData.rayDistance , (int)raycastData.navigationMask))
		{
			Debug.DrawLine(hitPos1,hit.point,Color.red);
			
			// A hit on a layer in navigationDisabledMask is not treated as an obstacle; e.g. layer
			// 8 tests bit value 256. Such a hit returns false without trying the remaining rays.
			if ((1<<hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value)==0)
			{
				lastHitShoulder = -1;
				return true;
			}
		} else if (Physics.Raycast(hitPos2,myTransform.forward , out hitInfo, raycastData.rayDistance, (int)raycastData.navigationMask ))
		{
			Debug.DrawLine(hitPos2,hit.point,Color.red);
			
			if ((1<<hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value)==0)
			{
				lastHitShoulder = 1;
				return true;
			}
		} else if (useMiddleRay && Physics.Raycast(hitPos3,myTransform.forward , out hitInfo, raycastData.rayDistance, (int)raycastData.navigationMask))
		{
			Debug.DrawLine(hitPos2,hit.point,Color.blue);
			
			if ((1<<hitInfo.collider.gameObject.layer & raycastData.navigationDisabledMask.value)==0)
			{
				lastHitShoulder = 0;
				return true;
			}
		}
		else
		{
			Debug.DrawRay(hitPos1,myTransform.forward * raycastData.rayDistance,Color.yellow);
			Debug.DrawRay(hitPos2,myTransform.forward * raycastData.rayDistance,Color.yellow);
			if(useMiddleRay)
			{
				Debug.DrawRay(hitPos3,myTransform.forward * raycastData.rayDistance,Color.yellow);
			}
			return false;
		}
		return false;
	}

	void Moving( Vector3 lookDirection , float desiredSpeed){
		
		// Steering is horizontal: the look direction is flattened before blending.
		lookDirection.y = 0;

		// Blends a fraction turnSpeed times deltaTime toward the wanted direction; e.g. turnSpeed
		// 4 at 0.02 s per frame turns 8 percent of the way each frame.
		Vector3 targetDirection = Vector3.Slerp(myTransform.forward, lookDirection, turnSpeed * Time.deltaTime);
		
		bool alHitsAreBlocked = true;
		float otherAngle;
		
		if (isAvoidingObstacle)
		{
			// While avoiding, the NPC keeps turning toward the stored tangent and ignores the
			// raycasts until the remaining angle is smaller than one frame's turn.
			otherAngle= Vector3.Angle(myTransform.forward, desiredDirection);
			
			if (otherAngle < turnSpeed*Time.deltaTime)
			{
				targetDirection = desiredDirection;
				alHitsAreBlocked = true;
				isAvoidingObstacle = false;
			}else
			{
				alHitsAreBlocked= false;
				targetDirection = Vector3.Slerp(myTransform.forward,desiredDirection ,Time.deltaTime * turnSpeed * Mathf.Rad2Deg/otherAngle);
			}
		}
		else if (raycastData.RaycastsEnabled && raycastObstacles(targetDirection, out hit, raycastData.shouldUseMiddleRay))
		{
			
			if (raycastObstacles(myTransform.forward, out hit ,raycastData.shouldUseMiddleRay))
			{
				alHitsAreBlocked = false;
				targetDirection = myTransform.forward;
				
				// The sign of the cross product picks which way along the surface to turn, based
				// on which shoulder hit; middle-ray hits turn the same way as the second shoulder.
				if (lastHitShoulder == -1)
				{
					lookDirection = Vector3.Cross(myTransform.up, hit.normal);
					
				}else
				{
					lookDirection = Vector3.Cross(hit.normal ,myTransform.up);
				}
				
				Debug.DrawLine(myTransform.position, myTransform.position+lookDirection*5, Color.red);
				
				isAvoidingObstacle = true;
				
				desiredDirection = lookDirection;
				
				otherAngle= Vector3.Angle(myTransform.forward, desiredDirection);
				if (otherAngle < turnSpeed*Time.deltaTime)
				{
					targetDirection = desiredDirection;
					alHitsAreBlocked = true;
					isAvoidingObstacle = false;
				}else
				{
					targetDirection = Vector3.Slerp(myTransform.forward,desiredDirection ,Time.deltaTime * turnSpeed * otherAngle/360);
				}
				
			}
		}

		targetDirection.y = 0;
		Quaternion targetRotation = Quaternion.LookRotation ( targetDirection ) ;
		myTransform.rotation= targetRotation;
		// Speed always follows the new facing, not the wanted direction, so the NPC moves forward
		// while turning.
		desiredVelocity = myTransform.forward * desiredSpeed;
		
		if (state == AiState.Chase){
			float angleForDir = Vector3.Angle(targetDirection,lookDirection);
			
			if(angleForDir>45){
				// Close to the target, within about 1.41 times the catch distance, a sharp turn
				// slows the NPC by the cosine of the angle; e.g. 60 degrees halves the speed.
				if((player.position - myTransform.position).sqrMagnitude < 2*chasingStats.requiredSqrDistanceToCatchTarget)
					desiredVelocity = myTransform.forward * desiredSpeed * Mathf.Cos(angleForDir*Mathf.Deg2Rad);
			}
		}
		
		// Tells FixedUpdate that desiredVelocity is fresh for this frame.
		correctVelocity = true;
	}

	public void chaseObject(Transform newTarget)
	{
		player= newTarget;
	}

	public void chaseObject()
	{
		changeState(AiState.Chase);
	}

	public void catchTarget()
	{
		if (state==AiState.Chase)
		{
			
			if (chasingStats.catchReceiver != null)
			{
				Send(chasingStats.catchReceiver, chasingStats.catchFunctionName);
			}
			// If the configured follow-up state is Chase the NPC keeps chasing, and with
			// distance-based catching the message is sent again every frame the target stays in
			// range.
			if (chasingStats.stateToChangeAfterCatch != AiState.Chase)
			{
				changeState(chasingStats.stateToChangeAfterCatch);
			}
		}
	}
	
	public void endAttackAfterTime(){
		changeState(attackStats.stateToChangeAfterTime);
	}	

	void Send(GameObject receiver_, string fn){
		if (string.IsNullOrEmpty(fn))
		{
			return;
		}
		
		if (receiver_ == null) 
		{
			// A null receiver sends the message to this GameObject; DontRequireReceiver avoids an
			// error when no method matches.
			receiver_ = gameObject;
		}
		
		receiver_.SendMessage(fn, gameObject, SendMessageOptions.DontRequireReceiver);
	}
	
	private void checkIfShouldChase()
	{
		// Both flags must be on; the schedule alone does not guarantee chasing is allowed.
		if(!chasingStats.chasingEnabled || !chasingStats.chasingCheckEnabled)
			return;
		
		if( (player.position - myTransform.position).sqrMagnitude < sqrSight)
		{
			changeState( AiState.Chase);
		}
	}

	private void checkIfShouldRun()
	{
		if(!runningStats.runningAwayCheckEnabled || !runningStats.runningAwayEnabled)
			return;
		
		if( (player.position - myTransform.position).sqrMagnitude < sqrSight)
		{
			changeState( AiState.Run );
		}
	}

	public bool isAnimationKeyOk( string animationName )
	{
		// Rejects null or empty names and names the Animation component does not contain, so
		// callers can pass unset clip names safely.
		if(animationName==null || animationName== string.Empty)
		{
			return false;
		}
		
		if(animation[animationName] == null)
		{
			return false;
		}
		return true;
	}

	public float getAnimationLength( string name )
	{
		if( isAnimationKeyOk(name ) )
		{
			return animation[name].length;
		}
		return 0;
	}
	
	public void changeAnimationSpeed(string name , float characterSpeed , float baseSpeed)
	{
		if(modifyAnimationSpeed && isAnimationKeyOk(name ))
		{
			// Scales playback by the ratio of movement speed to the clip's base speed; e.g. 6 over
			// 3 plays at double speed.
			animation[name].speed = characterSpeed/baseSpeed;
		}
	}

	public void changeAnimationSpeed(string name , float animationSpeed)
	{
		if(modifyAnimationSpeed && isAnimationKeyOk(name ))
		{
			animation[name].speed = animationSpeed;
		}
	}
	
	public void playAnimation(string name ,float speed , bool modifySpeed, bool crossFade , float crossFadeTime)
	{
		if(isAnimationKeyOk(name ))
		{
			// The clip speed is changed only when both the component-wide flag and the per-call
			// flag are set.
			if(modifyAnimationSpeed)
			{
				if(modifySpeed)
				{
					animation[name].speed = speed;
				}
			}
			if(crossFade)
				animation.CrossFade(name ,crossFadeTime);
			else
				animation.Play( name );
		}
	}
	
	public void playAnimation(string name ,float speed , bool modifySpeed, bool crossFade)
	{
		if(isAnimationKeyOk(name ))
		{
			if(modifyAnimationSpeed)
			{
				if(modifySpeed)
				{
					animation[name].speed = speed;
				}
			}
			if(crossFade)
				animation.CrossFade(name);
			else
				animation.Play( name );
		}
	}

	public void changeFollowPoint()
	{
 
		// Without an explicit follow target the player is adopted; with neither, the NPC goes Idle
		// and no point is set.
		if ( followStats.followObject == null)
		{
			if ( player != null)
			{
				followStats.followObject= player;
			}else
			{
				changeState( AiState.Idle );
				return;
			}
		}
		
		bool hasRigidbody= false;
		
		if(followStats.adjustForObjectSpeed)
		{
			followStats.FollowRigidboby = followStats.followObject.rigidbody;
			
			if (followStats.FollowRigidboby != null)
			{
				hasRigidbody = true;
			}
		}

		if(movementType == MovementType.Walking)
		{
			if( followStats.randomFollow)
			{
				Vector2 rand = UnityEngine.Random.insideUnitCircle;
				// Walkers get a point on a flat circle of followRandomRadius around the target.
				goToPosition = followStats.followObject.position + new Vector3(rand.x, 0, rand.y).normalized*followStats.followRandomRadius;
			}else
			{
				goToPosition = followStats.followObject.position;
			}
			if (hasRigidbody) {
				// Leads a moving target by its velocity over one refresh interval, scaled
				// randomly; e.g. velocity (2,0,0), interval 0.5 and factor 1 add 1 unit along x.
				goToPosition += UnityEngine.Random.Range( followStats.followForwardMin,followStats.followForwardMax) * followStats.FollowRigidboby.velocity * followStats.constantFollowFrequency;
			}
		}
		if( movementType == MovementType.Flying )
		{
			if( followStats.randomFollow)
			{
				Vector3 rand = UnityEngine.Random.insideUnitSphere;
				// Unlike the walking case the sphere offset is not normalised, so flyers pick any
				// point inside the radius, not on its surface.
				goToPosition = followStats.followObject.position + rand*followStats.followRandomRadius;
			}else
			{
				goToPosition = followStats.followObject.position;
			}
		}

		
		float dist = (goToPosition - myTransform.position).magnitude;		
		// Speed needed to reach the point in one refresh interval; e.g. 6 units with a 2 second
		// interval gives 3 units per second.
		followStats.TempFollowSpeed = dist/followStats.constantFollowFrequency;
		
		if(animation[followStats.animationData.STATE_ANIMATION_NAME] != null && modifyAnimationSpeed)
		{	
			// The animation ratio is set before the cap below, so it reflects the uncapped speed.
			animation[followStats.animationData.STATE_ANIMATION_NAME].speed = followStats.TempFollowSpeed/followStats.speed;
		}
		
		if(followStats.TempFollowSpeed > followStats.followMaxSpeed)
		{
			followStats.TempFollowSpeed = followStats.followMaxSpeed;
		}
	}

	private void checkIfShouldChangeToRandom()
	{
		// Switches to RandomRun once the player is farther than randomRunDistance.
		if ( (player.position - myTransform.position).sqrMagnitude > randomrunStats.SqrRandomRunDistance )
		{
			changeState( AiState.RandomRun );
		}
	}
	
	private void checkIfShouldStop()
	{
		// Switches to Idle once the player is farther than maxDistance.
		if  ( (player.position - myTransform.position).sqrMagnitude > idleStats.SqrMaxDistance )
		{
			changeState( AiState.Idle );
		}
	}
	
	private bool checkIfTargetIsNear()
	{
		if(movementType == MovementType.Walking)
		{
			// For walkers this permanently sets the target's height to the NPC's own, so the
			// arrival test is horizontal only.
			goToPosition.y = myTransform.position.y;
		}
		if( (myTransform.position - goToPosition).sqrMagnitude < requiredSqrDistanceToChangeTarget)
		{
			return true;
		}
		 return false;
	}
	
	private bool checkIfChaseTargetIsNear()
	{
		if( (myTransform.position - player.position).sqrMagnitude < chasingStats.requiredSqrDistanceToCatchTarget)
		{
			return true;
		}
		return false;
	}
	
	public void die()
	{
		changeState( AiState.Dead );
	}


	public void toggleChase( bool willChase ) 
	{
		if (willChase)
		{
			if( !chasingStats.chasingEnabled )
			{
				return;
			}
			
			if(cargo != null)
			{
				cargo.enabled= true;
				
				if (cargo.gameObject.GetComponent<Rigidbody>() == null)
				{
					cargo.gameObject.AddComponent<Rigidbody>();
				}
				cargo.transform.parent= null;
			}
			playAnimation(chasingStats.animationData.STATE_ANIMATION_NAME,1,false, true);
		}else
		{
			// With false this cancels every pending Invoke, not only chase-related ones.
			CancelInvoke();
		}
	}

	public void toggleRun( bool willRun, bool isRandom )
	{
		// Only the true branch does anything; toggleRun(false, ...) has no effect.
		if (willRun)
		{
			if( !runningStats.runningAwayEnabled )
			{
				return;
			}
			
			if(cargo != null)
			{
				cargo.enabled = true;
				
				if (cargo.gameObject.GetComponent<Rigidbody>() == null)
				{
					cargo.gameObject.AddComponent<Rigidbody>();
				}
				cargo.transform.parent = null;
			}
			// The clip speed is the running speed divided by the clip's base speed, applied only
			// if modifyAnimationSpeed is set.
			playAnimation( runningStats.animationData.STATE_ANIMATION_NAME, runningStats.speed/runningStats.animationData.baseSpeed, true, true);

			if(isRandom)
			{
				changeRandomDirection();
			}else
			{
				// A pending run-away timer is cancelled before a new one starts, so only one
				// changeRandomRunAwayDirection loop runs; the state checks changeState scheduled stay.
				CancelInvoke("changeRandomRunAwayDirection");
				if(runningStats.isRunRandom)
				{
					changeRandomRunAwayDirection();
				}
			}
		}
	}



	public void changeTargetOnSphere()
	{
		if(movementType== MovementType.Walking)
		{
			Vector2 rand = UnityEngine.Random.insideUnitCircle;
			if(state == AiState.FreeRoam)
			{
				if(freeroamStats.isFreeRoamSphereLimited)
				{
					// Limited roaming picks a point exactly on the edge of the circle around
					// startPosition; Update picks the next one on arrival.
					goToPosition = startPosition + new Vector3(rand.x, 0, rand.y).normalized*freeroamStats.freeRoamLimitDistance;
				}
				else
				{
					goToPosition = startPosition + new Vector3(rand.x, 0, rand.y).normalized*freeroamStats.runRandomRadius;
					// Unlimited roaming retargets on a timer, a uniform delay between
					// runRandomMinTime and runRandomMaxTime.
					Invoke ("changeTargetOnSphere", freeroamStats.runRandomMinTime + UnityEngine.Random.value*(freeroamStats.runRandomMaxTime-freeroamStats.runRandomMinTime));
				}
				
			}
		}
		else if ( movementType == MovementType.Flying ) {
			Vector3 rand = UnityEngine.Random.insideUnitSphere;
			// Flyers pick any point inside the sphere around startPosition, with no timer and no
			// state check.
			goToPosition = startPosition + rand*freeroamStats.freeRoamLimitDistance;
		}
	}
	
	public void changeRandomDirection()
	{
		if (state == AiState.RandomRun)
		{
			if(movementType == MovementType.Walking ) 
			{
				// The target lies at the distance covered in runRandomMaxTime at this speed; e.g.
				// 3 seconds at speed 4 puts it 12 units away in a random horizontal direction.
				goToPosition = myTransform.position + new Vector3(UnityEngine.Random.value-0.5f, 0, UnityEngine.Random.value-0.5f).normalized*randomrunStats.runRandomMaxTime*randomrunStats.speed;
			}else if (movementType == MovementType.Flying)
			{
				goToPosition = myTransform.position + new Vector3(UnityEngine.Random.value-0.5f, UnityEngine.Random.value-0.5f, UnityEngine.Random.value-0.5f).normalized*randomrunStats.runRandomMaxTime*randomrunStats.speed;
			}
			
			// Re-invokes itself only while the state is RandomRun, so leaving the state ends the
			// loop even apart from CancelInvoke.
			Invoke("changeRandomDirection", UnityEngine.Random.value*(randomrunStats.runRandomMaxTime - randomrunStats.runRandomMinTime) + randomrunStats.runRandomMinTime);
			
		}else if( state== AiState.FreeRoam && !freeroamStats.isFreeRoamSphereLimited)
		{
			if( movementType == MovementType.Walking)
			{
				goToPosition = myTransform.position + new Vector3(UnityEngine.Random.value-0.5f, 0, UnityEngine.Random.value-0.5f).normalized*freeroamStats.runRandomMaxTime*freeroamStats.speed;
			}else if (movementType == MovementType.Flying)
			{
				goToPosition = myTransform.position + new Vector3(UnityEngine.Random.value-0.5f, UnityEngine.Random.value-0.5f, UnityEngine.Random.value-0.5f).normalized*freeroamStats.runRandomMaxTime*freeroamStats.speed;
			}
			
			Invoke("changeRandomDirection", UnityEngine.Random.value*(freeroamStats.runRandomMaxTime - freeroamStats.runRandomMinTime) + freeroamStats.runRandomMinTime);
		}
	}
	
	public void changeRandomRunAwayDirection()
	{
		if(movementType== MovementType.Walking)
		{
			Vector2 rand = UnityEngine.Random.insideUnitCircle;
			// Target is one radius directly away from the player plus one radius in a random
			// horizontal direction; with radius 5 it lands between 0 and 10 units from the NPC.
			goToPosition = myTransform.position + (myTransform.position - player.position).normalized*runningStats.runRandomRadius + new Vector3(rand.x, 0, rand.y).normalized*runningStats.runRandomRadius;
		}else if ( movementType==MovementType.Flying) {
			Vector3 rand = UnityEngine.Random.insideUnitSphere;
			goToPosition = myTransform.position + (myTransform.position - player.position).normalized*runningStats.runRandomRadius + rand*runningStats.runRandomRadius;
		}
		
		// Re-invokes itself after a random delay until CancelInvoke in changeState or toggleRun
		// stops it.
		Invoke("changeRandomRunAwayDirection",UnityEngine.Random.value*(runningStats.runRandomMaxTime - runningStats.runRandomMinTime)+runningStats.runRandomMinTime);
	}

	void OnCollisionEnter( Collision col)
	{
		// Collisions catch the player in any state, but catchTarget only acts while chasing.
		if ( col.transform == player )
		{
			catchTarget() ;
		}
	}
	
	void facePlayer(bool isImmediate)
	{
		if (player == null)
			return;
		
		Vector3 targetDirection = player.position - myTransform.position;
		
		if(movementType == MovementType.Walking)
		{
			targetDirection.y = 0; 		//Keep the head vertical
		}
		
		if(!isImmediate)
		{
			// Non-immediate facing turns a fraction turnSpeed times deltaTime of the way each
			// call.
			targetDirection= Vector3.Slerp(myTransform.forward, targetDirection, Time.deltaTime*turnSpeed);
		}
		
		myTransform.forward = targetDirection;
	}

	void tryToUnstuck(){

		isUnstucking = true;

		timeRaycastsUnlock = Time.time + timeForUnstuck;
	}

	void endUnstucking()
	{
		timeRaycastsUnlock = -1;
		isUnstucking = false;
	}
}
