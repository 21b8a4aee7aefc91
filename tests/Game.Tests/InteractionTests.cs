/*
 * Plays the first house level with scripted input: each test loads House_0_0 directly, steers the
 * player with axis values held for set frame counts and a scratch key, then checks the creatures'
 * AI states, the interaction button, sequences and the gold, gems and interaction prefs each
 * interaction saves. The frame counts are tuned to the level layout, so a moved spawn point or
 * object breaks the walking paths.
 */
using UnityEngine;
using Xunit;

public class InteractionTests : GameTest
{
	void StartLevel ()
	{
		Launch ();
		// Loads the level scene directly, skipping menus and loading, and waits for it to settle.
		Run ("load House_0_0", "wait 5");
	}

	void WalkToTheBowl ()
	{
		// Left for 16 frames, then up for 27, stops the player at the bowl; the Dog test reuses it
		// as the way to get close to the dog.
		Run ("axis HorizontalMain -1", "frames 16", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 27", "axis VerticalMain 0", "frames 10");
	}

	NPC_AI Npc (string path) { return GameObject.Find (path).GetComponent<NPC_AI> (); }

	[Fact]
	public void TheDogRunsFromAPlayerWhoComesNearUntilItIsClearAndAScratchedPigletDropsItsApple ()
	{
		StartLevel ();
		Assert.Equal (NPC_AI.AiState.FakeTween, Npc ("Level/Dog").state);
		WalkToTheBowl ();
		Run ("wait 1");
		Assert.Equal (NPC_AI.AiState.Run, Npc ("Level/Dog").state);
		Run ("wait 2");
		Assert.Equal (NPC_AI.AiState.Idle, Npc ("Level/Dog").state);
		// After running, the dog settles in Idle more than 10 units from the player.
		Assert.True (Vector3.Distance (GameObject.Find ("Player").transform.position, Npc ("Level/Dog").transform.position) > 10f);

		StartLevel ();
		// Right for 8 frames reaches the piglet, and H scratches it: it dies and its apple comes
		// loose as a free physics body.
		Run ("axis HorizontalMain 1", "frames 8", "axis HorizontalMain 0", "key H", "frames 5");
		Assert.Equal (NPC_AI.AiState.Dead, Npc ("Level/Piglet").state);
		GameObject apple = GameObject.Find ("Apple");
		Assert.Null (apple.transform.parent);
		Assert.NotNull (apple.GetComponent<Rigidbody> ());
	}

	[Fact]
	public void AScratchedCrateSendsTheWalkerAway ()
	{
		StartLevel ();
		// The walker's AI stays disabled right after the crate is scratched and only wakes about
		// two seconds later, then roams at least one unit in the next two seconds.
		Assert.False (Npc ("Level/Walker").enabled);
		Run ("axis HorizontalMain -1", "frames 8", "axis HorizontalMain 0", "key H", "frames 5");
		Assert.False (Npc ("Level/Walker").enabled);
		Run ("wait 2");
		Assert.True (Npc ("Level/Walker").enabled);
		Assert.Equal (NPC_AI.AiState.FreeRoam, Npc ("Level/Walker").state);
		Vector3 woken = Npc ("Level/Walker").transform.position;
		Run ("wait 2");
		Assert.True (Vector3.Distance (woken, Npc ("Level/Walker").transform.position) > 1f);
	}

	[Fact]
	public void TheBowlsButtonPlaysItsSequenceThenPaysAndSavesIt ()
	{
		StartLevel ();
		WalkToTheBowl ();
		Assert.Equal ("ikona eat", GameObject.Find ("GUI/Interaction/Icon").GetComponent<UISprite> ().spriteName);
		Run ("press GUI/Interaction", "frames 25");
		Assert.True (GameObject.Find ("Level/Bowl/Sequence").GetComponent<USSequencer> ().IsPlaying);
		Assert.Equal ("Level/Bowl/PlayerHandle/Player", Path (GameObject.Find ("Player").transform));
		Assert.True (GameObject.Find ("Player").GetComponent<Animation> ().IsPlaying ("eat"));
		// Mid-sequence gold is 900; when the sequence ends it is 1000 and gems are 10+1+2, and the
		// player is unparented again with the cinematic flag off.
		Assert.Equal (900, PrefsKeysMain.getGold ());

		Run ("wait 4");
		Assert.Equal (1000, PrefsKeysMain.getGold ());
		Assert.Equal (10 + 1 + 2, PrefsKeysMain.getGems ());
		Assert.True (PrefsKeysInteractions.getInteractionFinished ("eat"));
		Assert.Equal (1, PrefsKeysInteractions.getCompletedCount ("eat", 0));
		Assert.Null (GameObject.Find ("Player").transform.parent);
		Assert.False (GameState.Instance.cinematicAcive);
	}

	[Fact]
	public void AnInteractionAlreadyDonePaysItsNextTimeReward ()
	{
		// With the interaction saved as done once and the first launch over, the door out is
		// already enabled and the bowl pays the next-time reward of 20 on top of 900, raising the
		// count to 2.
		PrefsKeysInteractions.setInteractionFinished ("eat", true);
		PrefsKeysInteractions.setCompletedCount ("eat", 1);
		PrefsKeysMain.setFirstLaunch (false);
		StartLevel ();
		Assert.True (GameObject.Find ("Level/DoorOut").GetComponent<Collider> ().enabled);
		WalkToTheBowl ();
		Run ("press GUI/Interaction", "wait 5");
		Assert.Equal (900 + 20, PrefsKeysMain.getGold ());
		Assert.Equal (2, PrefsKeysInteractions.getCompletedCount ("eat", 0));
	}

	[Fact]
	public void TheChestWaitsForItsKey ()
	{
		StartLevel ();
		// Fifty-seven frames up stops just short of the key: with no key there is no interaction
		// button. Six more frames pick up the key, after which the button appears and opens the
		// gate.
		Run ("axis VerticalMain 1", "frames 57", "axis VerticalMain 0", "frames 30");
		Assert.Null (GameObject.Find ("GUI/Interaction"));
		Assert.Null (InteractionController.Instance.activeInteraction);
		Run ("axis VerticalMain 1", "frames 6", "axis VerticalMain 0", "frames 5");
		Assert.Null (GameObject.Find ("Level/Key"));
		Assert.NotNull (GameObject.Find ("GUI/Interaction"));
		Run ("press GUI/Interaction");
		Assert.True (GameObject.Find ("Level/Gate/Leaf").GetComponent<Animation> ().IsPlaying ("open"));
		Run ("wait 2");
		// The chest pays 10+5 gems, saves "mouse" as finished for House_0_0 and leaves the dog
		// Idle.
		Assert.Equal (10 + 5, PrefsKeysMain.getGems ());
		Assert.True (PrefsKeysInteractions.getInteractionFinished ("mouse", new LevelParams (PrefsKeys.LevelType.House, 0, 0)));
		Assert.Equal (NPC_AI.AiState.Idle, Npc ("Level/Dog").state);
	}

	[Fact]
	public void TheBalloonFactoryPumpsABalloonForAPlayerOnItsPedal ()
	{
		StartLevel ();
		Run ("axis HorizontalMain 1", "frames 16", "axis HorizontalMain 0", "axis VerticalMain 1", "frames 30", "axis VerticalMain 0", "frames 10");
		// Standing on the pedal spawns exactly one Rigidbody under the factory; two seconds later
		// the spawned balloon has its pump clip.
		Assert.Equal (1, GameObject.Find ("Level/BalloonFactory").GetComponentsInChildren<Rigidbody> ().Length);
		Run ("wait 2");
		Assert.NotNull (GameObject.Find ("Level/BalloonFactory/Balloon(Clone)").GetComponent<Animation> ().GetClip ("pump"));
	}

	/// <summary>
	/// Builds the hierarchy path by recursing up to the root, e.g. Player under PlayerHandle under
	/// Bowl under Level gives "Level/Bowl/PlayerHandle/Player".
	/// </summary>
	static string Path (Transform t) { return t.parent == null ? t.name : Path (t.parent) + "/" + t.name; }
}
