using System.Collections.Generic;
using UnityEngine;

/// <summary>A level's NPCs and interactions, one of each kind the scripts offer.</summary>
public static partial class Scenes
{
	/// <summary>Around the spawn, at 45 degrees (8 frames of turning), stand four things to scratch: a
	/// piglet carrying an apple (front right), a crate whose fall sends a walker away (front left), a TV
	/// (back right) and a pot (back left). Left, past the map door: a bowl to eat from, and a dog walking
	/// its path that runs when the player comes near. Right, past the next door: a balloon factory. On
	/// the platform: a key that opens the chest's interaction.</summary>
	static void LevelProps (GameflowController flow)
	{
		GameObject level = Object ("Level");

		// the piglet: scratched, it drops dead and lets go of its apple
		NPC_AI piglet = Npc ("Level/Piglet", new Vector3 (1.1f, 0.5f, 1.1f), NPC_AI.AiState.Idle);
		piglet.cargo = Box ("Level/Piglet/Apple", new Vector3 (1.1f, 1.2f, 1.1f), new Vector3 (0.3f, 0.3f, 0.3f));
		piglet.cargo.enabled = false;
		InvokeStateChange dies = Add<InvokeStateChange> ("Level/Piglet/OnScratch");
		dies.npc = piglet;
		dies.newState = NPC_AI.AiState.Dead;
		Scratchable (piglet.gameObject, dies.gameObject, "changeState");
		NPCAnimationSound voice = piglet.gameObject.AddComponent<NPCAnimationSound> ();
		voice.hitSound = new AnimationSoundSerialized { useGroup = true, group = "piglet hit" };
		voice.barkSound = new AnimationSoundSerialized { useGroup = true, group = "piglet oink" };
		SwapNPCMaterial skins = piglet.gameObject.AddComponent<SwapNPCMaterial> ();
		Add<SkinnedMeshRenderer> ("Level/Piglet/Skin");
		skins.maleMaterials = new List<Material> { new Material ((Shader)null) { name = "pink" }, new Material ((Shader)null) { name = "spotted" } };

		// the walker, switched off until the crate falls
		NPC_AI walker = Npc ("Level/Walker", new Vector3 (-8, 0.5f, 6), NPC_AI.AiState.Idle);
		walker.enabled = false;
		walker.freeroamStats.speed = 2f;
		walker.freeroamStats.turnSpeed = 5f;
		walker.raycastData.minimumQualityToRaycast = 1;
		ActivateNPC wakes = walker.gameObject.AddComponent<ActivateNPC> ();
		InvokeStateChange roams = walker.gameObject.AddComponent<InvokeStateChange> ();
		roams.newState = NPC_AI.AiState.FreeRoam;
		ChangeNPCAnimation walks = walker.gameObject.AddComponent<ChangeNPCAnimation> ();
		walks.animationName = "walk";
		Body ("Level/Crate", new Vector3 (-1.1f, 0.5f, 1.1f));
		ActivateNpcsAndRigidbodies crash = Add<ActivateNpcsAndRigidbodies> ("Level/Crate");
		crash.activateNpcs = new List<ActivateNPC> { wakes };
		crash.changeStates = new List<InvokeStateChange> { roams };
		// the crate's fall also sets two balls behind it rolling
		ChangeRigidbodyProperties rolls = Add<ChangeRigidbodyProperties> ("Level/Balls");
		rolls.rigidbodies = new List<Rigidbody> { Body ("Level/Balls/Red", new Vector3 (-8, 0.5f, 8)) };
		rolls.rigidbodies[0].isKinematic = true;
		rolls.setVelocity = true;
		rolls.velocityVector = new Vector3 (0, 0, -2);
		ChangeRigidbodyPropertiesExtended spins = Add<ChangeRigidbodyPropertiesExtended> ("Level/Balls");
		spins.rigidbodies = new List<Rigidbody> { Body ("Level/Balls/Blue", new Vector3 (-9.5f, 0.5f, 8)) };
		spins.rigidbodies[0].isKinematic = true;
		spins.constraints = RigidbodyConstraints.FreezePositionY;
		spins.addForce = true;
		spins.forceVector = new Vector3 (0, 0, -100);
		crash.rigidbodyChangers = new List<ChangeRigidbodyProperties> { rolls, spins };
		crash.animationChanges = new List<ChangeNPCAnimation> { walks };
		CustomCargoStateChange walkAway = Add<CustomCargoStateChange> ("Level/Crate");
		Scratchable (crash.gameObject, crash.gameObject, "changeToWalkAway");

		// the TV: its picture changes; scratched, it breaks
		TVScreen tv = Add<TVScreen> ("Level/TV");
		Body ("Level/TV", new Vector3 (1.1f, 0.5f, -1.1f));
		tv.gameObject.AddComponent<MeshRenderer> ().material = new Material ((Shader)null) { name = "TV screen" };
		// from quality 2 the screen glows
		SwapShader glow = Add<SwapShader> ("Level/TV");
		glow.minQualityToSwap = 2;
		glow.rendererMappings = new List<SwapShader.RendererMapping> { new SwapShader.RendererMapping { targetRenderer = tv.renderer, newMaterial = new Material (Shader.Find ("Glow")) { name = "TV glow" } } };
		Add<SwapShaderController> ("Level/TV").swapShaders = new List<SwapShader> { glow };
		tv.GetComponent<SwapShaderController> ().autoSwap = true;
		tv.changeScreenRepeatRate = 2f;
		tv.tvSound = new AnimationSoundSerialized { useGroup = true, group = "tv noise" };
		Scratchable (tv.gameObject, tv.gameObject, "destroyTV");

		// the pot: scratched, it sounds
		PotInteractionController pots = Add<PotInteractionController> ("Level/Pots");
		pots.hitSound = new AnimationSoundSerialized { useGroup = true, group = "pot hit" };
		pots.crashSound = new AnimationSoundSerialized { useGroup = true, group = "pot crash" };
		Body ("Level/Pot", new Vector3 (-1.1f, 0.5f, -1.1f));
		Add<CallPotInteractionController> ("Level/Pot").potInteractionController = pots;
		Scratchable (GameObject.Find ("Level/Pot"), GameObject.Find ("Level/Pot"), "playSoundHitBottle");

		// the dog walks between two points and runs from a player who comes near
		FakeTweenPath path = Add<FakeTweenPath> ("Level/DogPath");
		path.points = new List<Transform> { Point ("Level/DogPath/A", new Vector3 (-6, 0.5f, -3)), Point ("Level/DogPath/B", new Vector3 (-6, 0.5f, -7)) };
		NPC_AI dog = Npc ("Level/Dog", new Vector3 (-6, 0.5f, -5), NPC_AI.AiState.FakeTween);
		dog.tweenStats.fakePath = path;
		dog.sight = 5f;
		dog.runningStats.runningAwayEnabled = dog.runningStats.runningAwayCheckEnabled = true;
		dog.runningStats.statesWhereCheck.Add (NPC_AI.AiState.FakeTween);
		dog.runningStats.checkFrequency = 0.5f;
		// and calms down once it is 10 units clear of the player
		dog.idleStats.stopCheckEnabled = true;
		dog.idleStats.maxDistance = 10f;
		dog.idleStats.checkFrequency = 0.5f;
		dog.idleStats.statesWhereCheck.Add (NPC_AI.AiState.Run);
		dog.idleStats.isKinematicDefault = true;

		// the bowl: an eat interaction with its sequence and a reward
		Interaction bowl = Add<Interaction> ("Level/Bowl");
		bowl.transform.position = new Vector3 (-7, 1, 0);
		Trigger (bowl.gameObject, Vector3.zero, new Vector3 (2, 2, 2));
		bowl.type = InteractionController.InteractionType.eat;
		bowl.completedText = "belly full!";
		bowl.rewardFirstTime = new RewardData (100, 2);
		bowl.rewardNextTime = new RewardData (20, 0);
		bowl.pointsForCompletion = 250;
		bowl.cinematicFirstTime = bowl.cinematicNextTime = true;
		bowl.cameraHandle = Object ("Level/Bowl/CameraHandle").transform;
		bowl.playerHandle = Object ("Level/Bowl/PlayerHandle").transform;
		InteractionHub hub = Add<InteractionHub> ("Level/Bowl");
		hub.interactionPositions = new List<Transform> { Point ("Level/Bowl/Spot", new Vector3 (-7, 0.5f, 0.5f)), Point ("Level/Bowl/EatSpot", new Vector3 (-7, 0.5f, 0.5f)) };
		USSequencer sequence = Add<USSequencer> ("Level/Bowl/Sequence");
		sequence.Duration = 3f;
		WellFired.CorrectCatInteractionPoint correct = Add<WellFired.CorrectCatInteractionPoint> ("Level/Bowl/Sequence/Correct");
		correct.hub = hub;
		correct.interactionType = InteractionController.InteractionType.eat;
		correct.goFromPointIndex = 0;
		correct.goToPointIndex = 1;
		WellFired.MatchObjectExtended walkIn = Add<WellFired.MatchObjectExtended> ("Level/Bowl/Sequence/WalkIn");
		walkIn.hub = hub;
		walkIn.matchObjectIndex = 1;
		walkIn.AffectedObject = bowl.playerHandle.gameObject;
		walkIn.FireTime = 0.1f;
		walkIn.Duration = 0.5f;
		WellFired.PlayCatAnimation eat = Add<WellFired.PlayCatAnimation> ("Level/Bowl/Sequence/Eat");
		eat.animationType = InteractionAnimations.AnimationType.eat;
		eat.FireTime = 0.6f;
		eat.Duration = 2f;
		bowl.sequence = sequence;

		// the chest: its interaction waits for the key on the platform; it opens a gate and calls the dog
		Interaction chest = Add<Interaction> ("Level/Chest");
		chest.transform.position = new Vector3 (1, 5, 5);
		Trigger (chest.gameObject, Vector3.zero, new Vector3 (1, 1, 1));
		chest.type = InteractionController.InteractionType.mouse;
		chest.ignoreCollision = true;
		chest.completedText = "oh, what's this?";
		chest.rewardFirstTime = new RewardData (0, 5);
		chest.isLevelExlusive = true;
		chest.sendMessageOnStart = true;
		ChangeStateAndMoveLadder gate = Add<ChangeStateAndMoveLadder> ("Level/Gate");
		gate.aiToChange = dog;
		gate.stateToChange = NPC_AI.AiState.Idle;
		gate.interaction = chest;
		gate.finishString = "the gate is open!";
		gate.labelColor = Color.yellow;
		gate.soundLadder = new AnimationSoundSerialized { useGroup = true, group = "gate" };
		gate.soundNPC = new AnimationSoundSerialized { useGroup = true, group = "dog bark" };
		gate.doors = OpenDoorsOn ("Level/Gate/Leaf");
		chest.objectToCallOnStart = gate.gameObject;
		chest.methodName = "proceed";
		KeyCollision key = Add<KeyCollision> ("Level/Key");
		key.transform.position = new Vector3 (0, 5, 6.5f);
		Trigger (key.gameObject, Vector3.zero, new Vector3 (0.5f, 0.5f, 0.5f));
		key.collisionMask = 1 << PlayerLayer;
		key.keyInteraction = chest;
		ChangeRendererProperties light = Add<ChangeRendererProperties> ("Level/Gate/Light");
		light.renderersToChange = new List<Renderer> { Add<MeshRenderer> ("Level/Gate/Light") };
		light.renderersToChange[0].enabled = false;
		light.changeMaterial = false;
		key.otherObjectsToCall = new List<EventReceiverData> { new EventReceiverData { receiver = light.gameObject, method = "changeRenderers" } };

		// knocking things over scores: the crate, the TV and the pot give points when scratched, and
		// the three in a row make the level's combo; the pot breaks
		Combo mess = level.AddComponent<Combo> ();
		mess.comboName = "what a mess!";
		mess.comboID = "mess";
		mess.partialName = "mess";
		mess.requiredItems = 3;
		mess.maxTimeBetweenHits = 5f;
		mess.pointsReward = 500;
		mess.rewardFirstTime = new RewardData (50, 1);
		mess.additionalReceiverData = new ComboReceiverData[0];
		foreach (string thing in new[] { "Level/Crate", "Level/TV", "Level/Pot" }) {
			PointsOnCollision points = Add<PointsOnCollision> (thing);
			points.PointsForMess = 100;
			points.instantPointsMask = 1 << PlayerLayer;
		}
		Add<customFracture> ("Level/Pot").fracturedPrefab = Resources.Load ("Props/BrokenPot") as GameObject;

		// the left lane, past the bowl: a gem spawner, a feather to pick up, a vase on the cargo pile
		// that crashes when bumped (and sends the walker away), a lamp that falls when hit
		GemSpawner gems = Add<GemSpawner> ("Level/GemSpawner");
		gems.gemObject = Resources.Load ("Props/Gem");
		gems.spawnProbability = 1f;
		gems.spawn2Probability = gems.spawn3Probability = 0f;
		gems.spawnPoints = new List<Transform> { Point ("Level/GemSpawner/Point", new Vector3 (-4.8f, 0.5f, 0)) };
		Collectibles feather = Add<Collectibles> ("Level/Feather");
		feather.transform.position = new Vector3 (-8, 0.5f, 0);
		Trigger (feather.gameObject, Vector3.zero, new Vector3 (0.5f, 0.5f, 0.5f));
		Body ("Level/Vase", new Vector3 (-9.5f, 0.5f, 0)).isKinematic = true;
		CargoCollision vase = Add<CargoCollision> ("Level/Vase");
		vase.instantPointsMask = 1 << PlayerLayer;
		vase.crashSound = CargoCollision.CrashSounds.CeramicCrash;
		vase.walkAwayActivate = walkAway;
		Add<customFracture> ("Level/Vase").fracturedPrefab = Resources.Load ("Props/BrokenPot") as GameObject;
		Body ("Level/Lamp", new Vector3 (-11, 1.5f, 0)).isKinematic = true;
		SetRigidbodyOnCollisionExtended lamp = Add<SetRigidbodyOnCollisionExtended> ("Level/Lamp");
		lamp.instantPointsMask = 1 << PlayerLayer;
		lamp.useGravityAfterCollision = true;
		lamp.changeParent = true;
		lamp.callObjects = new ComboReceiverData[0];
		Add<Points> ("Level/Lamp").PointsForMess = 50;

		// the right lane: a coin from a spawner, the balloon factory, the time challenge, a shelf
		// that falls when hit
		RandomSpawner coins = Add<RandomSpawner> ("Level/CoinSpawner");
		coins.transform.position = new Vector3 (4.8f, 0.5f, 0);
		coins.isObjectAPrefab = true;
		coins.objectToSpawn = Resources.Load ("Props/Coin");
		coins.saveInPrefs = true;
		coins.prefsID = "coin";
		coins.isLevelExclusive = true;
		TimeChallengeActivator challenge = Add<TimeChallengeActivator> ("Level/TimeChallenge");
		challenge.transform.position = new Vector3 (9.5f, 1, 0);
		Trigger (challenge.gameObject, Vector3.zero, new Vector3 (1.5f, 2, 2));
		challenge.inner = Object ("Level/TimeChallenge/Ring");
		flow.timeChallengeActivators = new[] { challenge };
		Body ("Level/Shelf", new Vector3 (11, 1.5f, 0)).isKinematic = true;
		SetRigidbodyOnCollision shelf = Add<SetRigidbodyOnCollision> ("Level/Shelf");
		shelf.instantPointsMask = 1 << PlayerLayer;
		shelf.useGravityAfterCollision = true;
		Add<Points> ("Level/Shelf").PointsForMess = 50;

		// behind the vacuum cleaner, a fan blows what enters it away
		RepulseObjects fan = Add<RepulseObjects> ("Level/Fan");
		fan.transform.position = new Vector3 (0, 1, -8);
		Trigger (fan.gameObject, Vector3.zero, new Vector3 (3, 2, 3));
		fan.shouldAddForce = true;
		fan.force = 20f;
		fan.affectedLayersMask = 1 << PlayerLayer;
		fan.activeOnStart = true;
		// its blades turn from quality 1
		Add<SimpleRotate> ("Level/Fan/Blades");
		Add<QualityRotationEnabler> ("Level/Fan/Blades").requiredLevelToRotate = 1;

		// slow motion, the dog's head that follows the camera, the piglet's eyes that the camera
		// closes and opens, and a ladder too small for the smallest character
		Add<TimeController> ("TimeController");
		Add<simpleLookat> ("Level/Dog/Head").target = GameObject.Find ("Cameras/Third/Camera").transform;
		Animation eyes = Add<Animation> ("Level/Piglet/Eyes");
		foreach (string clip in new[] { "open", "close" }) eyes.AddClip (new AnimationClip { name = clip, length = 0.2f, wrapMode = WrapMode.ClampForever }, clip);
		EyeWink wink = Add<EyeWink> ("Level/Piglet/Eyes");
		wink.open = "open";
		wink.close = "close";
		Add<CameraEyes> ("Cameras/Third").eyes = new List<EyeWink> { wink };
		Add<BlockLadderForCharacters> ("Level/Ladder").charactersToDisableLadder = new List<int> { 2 };

		// the balloon factory: walking into its trigger pumps a balloon
		BalloonFactory balloons = Add<BalloonFactory> ("Level/BalloonFactory");
		balloons.transform.position = new Vector3 (6, 0, 0);
		balloons.BalloonPrefab = Resources.Load ("Props/Balloon");
		balloons.spawnPosition = Point ("Level/BalloonFactory/Nozzle", new Vector3 (6, 1.5f, 0));
		balloons.pumpAnimation = new AnimationClip { name = "pump", length = 1f };
		balloons.sound = new AnimationSoundSerialized { useGroup = true, group = "balloon" };
		CustomTrigger pump = Add<CustomTrigger> ("Level/BalloonFactory/Pedal");
		balloons.triggerCollider = Trigger (pump.gameObject, new Vector3 (0, 1, 0), new Vector3 (2, 2, 2));
		pump.triggerMask = 1 << PlayerLayer;
		pump.callObject = balloons.gameObject;
		pump.methodName = "spawnBalloon";
		pump.destroyCollider = false;
		pump.textWhenEntered = "Catch 'em all";
	}

	/// <summary>Tips: near the ladder one shows the first time the player comes by (saved); the first
	/// level of the list also has the tutorial, which plays on the first launch, and a tip at its start.</summary>
	static void LevelTips (GameflowController flow, LevelParams level)
	{
		TipInvoke ladderTip = Add<TipInvoke> ("Level/Tips/Ladder");
		ladderTip.invokeOnStart = false;
		ladderTip.closeTipWithOk = true;
		ladderTip.textLocalizationKey = "walk into the ladder to climb it";
		CustomTrigger nearLadder = Add<CustomTrigger> ("Level/Tips/Ladder");
		nearLadder.transform.position = new Vector3 (0, 1, 1.6f);
		Trigger (nearLadder.gameObject, Vector3.zero, new Vector3 (1, 2, 0.4f));
		nearLadder.triggerMask = 1 << PlayerLayer;
		nearLadder.callObject = ladderTip.gameObject;
		nearLadder.methodName = "invokeTip";
		nearLadder.saveInPrefs = nearLadder.isOneTime = true;
		nearLadder.prefsID = "tip ladder";
		if (!level.isEqual (LevelTable ()[0].levelParams)) return;

		TipInvoke startTip = Add<TipInvoke> ("Level/Tips/Start");
		startTip.closeTipWithOk = true;
		startTip.textLocalizationKey = "Get points by destroying items";
		startTip.invokeAfterMin = startTip.invokeAfterMax = 8f;
		TutorialSingleton tutorial = Add<TutorialSingleton> ("TutorialSingleton");
		tutorial.invokesToDisable = new[] { startTip };
		tutorial.tutorialInfoBoxAnimation = Panel ("TutorialSingleton/InfoBox");
		tutorial.TutorialText = Label ("TutorialSingleton/InfoBox/Text", "");
		tutorial.TutorialTipPosition = tutorial.TutorialText.transform;
		tutorial.BlackBackground = Sprite ("TutorialSingleton/Black", "black");
		tutorial.BlackBackground.enabled = false;
		tutorial.TouchLayer = Button ("TutorialSingleton/TouchLayer", tutorial.gameObject, "nextState").GetComponent<BoxCollider> ();
		tutorial.TouchLayer.enabled = false;
		tutorial.clockRenderer = Add<MeshRenderer> ("TutorialSingleton/Clock");
		tutorial.clockRenderer.enabled = false;
		Interaction combos = Add<Interaction> ("Level/ComboTutorial");
		combos.transform.position = new Vector3 (0, -20, 0);
		Trigger (combos.gameObject, Vector3.zero, Vector3.one);
		combos.type = InteractionController.InteractionType.start;
		combos.ignoreCollision = true;
		combos.startAutomatically = true;
		combos.completedText = "";
		combos.saveToPrefs = false;
		tutorial.comboTutorialinteraction = combos;
	}

	/// <summary>A gem and a gold coin to pick up, and the pieces of a broken pot.</summary>
	static void RegisterProps ()
	{
		Engine.AddPrefab ("Props/Balloon", BalloonPrefab);
		Engine.AddPrefab ("Props/Gem", () => { GameObject gem = Object ("Gem"); Trigger (gem, Vector3.zero, new Vector3 (0.5f, 0.5f, 0.5f)); gem.AddComponent<GemScript> (); return gem; });
		Engine.AddPrefab ("Props/Coin", () => { GameObject coin = Object ("Coin"); Trigger (coin, Vector3.zero, new Vector3 (0.5f, 0.5f, 0.5f)); coin.AddComponent<GoldScript> ().value = GoldScript.GoldValue.value20; return coin; });
		Engine.AddPrefab ("Props/BrokenPot", () => Object ("Broken pieces"));
	}

	static GameObject BalloonPrefab ()
	{
		Rigidbody balloon = Add<Rigidbody> ("Balloon");
		balloon.useGravity = false;
		balloon.gameObject.AddComponent<SphereCollider> ();
		return balloon.gameObject;
	}

	/// <summary>An NPC: its body, animations and a plain setting for every state.</summary>
	static NPC_AI Npc (string path, Vector3 position, NPC_AI.AiState state)
	{
		GameObject go = Object (path);
		go.transform.position = position;
		go.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		go.AddComponent<BoxCollider> ();
		go.AddComponent<AudioSource> ();
		Animation animation = go.AddComponent<Animation> ();
		foreach (string clip in new[] { "idle", "walk", "run", "dead" })
			animation.AddClip (new AnimationClip { name = clip, length = 1f, wrapMode = WrapMode.Loop }, clip);
		NPC_AI npc = go.AddComponent<NPC_AI> ();
		npc.state = state;
		npc.speed = 2f;
		npc.raycastData = new RaycastDataSerializable { navigationMask = 1 };
		npc.normalStats = NpcState<NormalStatsSerializable> ("idle");
		npc.idleStats = NpcState<IdleStatsSerializable> ("idle");
		npc.idleStats.statesWhereCheck = new List<NPC_AI.AiState> ();
		npc.freeroamStats = NpcState<FreeroamStatsSerializable> ("walk");
		npc.chasingStats = NpcState<ChasingStatsSerializable> ("run");
		npc.chasingStats.statesWhereCheck = new List<NPC_AI.AiState> ();
		npc.tweenStats = NpcState<TweenStatsSerializable> ("walk");
		npc.attackStats = NpcState<AttackStatsSerializable> ("idle");
		npc.followStats = NpcState<FollowStatsSerializable> ("walk");
		npc.runningStats = NpcState<RunningStatsSerializable> ("run");
		npc.runningStats.speed = 5f;
		npc.runningStats.statesWhereCheck = new List<NPC_AI.AiState> ();
		npc.randomrunStats = NpcState<RandomrunStatsSerializable> ("run");
		npc.randomrunStats.statesWhereCheck = new List<NPC_AI.AiState> ();
		npc.deadStats = NpcState<DeadStatsSerializable> ("dead");
		return npc;
	}
	static T NpcState<T> (string animation) where T : StateStatsSerializable, new ()
	{
		return new T { animationData = new NpcStateAnimation { STATE_ANIMATION_NAME = animation }, audio = new StateAudio () };
	}

	/// <summary>A thing with a body, that the player's scratch can hit.</summary>
	static Rigidbody Body (string path, Vector3 position)
	{
		GameObject go = Object (path);
		go.transform.position = position;
		go.AddComponent<BoxCollider> ();
		return go.AddComponent<Rigidbody> ();
	}

	/// <summary>A scratch on it sends method to receiver.</summary>
	static void Scratchable (GameObject target, GameObject receiver, string method)
	{
		CustomCollision hit = target.AddComponent<CustomCollision> ();
		hit.receiver = receiver;
		hit.functionName = method;
	}

	static Transform Point (string path, Vector3 position)
	{
		Transform t = Object (path).transform;
		t.position = position;
		return t;
	}

	/// <summary>A door leaf whose opening is an animation.</summary>
	static OpenDoors OpenDoorsOn (string path)
	{
		Animation leaf = Add<Animation> (path);
		leaf.clip = new AnimationClip { name = "open", length = 1f };
		leaf.AddClip (leaf.clip, "open");
		OpenDoors doors = Add<OpenDoors> (path);
		doors.animations = new List<Animation> { leaf };
		doors.soundOpen = new AnimationSoundSerialized { useGroup = true, group = "door open" };
		doors.soundClose = new AnimationSoundSerialized { useGroup = true, group = "door close" };
		return doors;
	}
}
