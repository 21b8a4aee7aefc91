/*
 * Extends the base game-state flags with time-challenge flags and offers a find-or-create
 * singleton.
 */
using UnityEngine;

public class GameState : GameStateBase {

	public bool timeChallenge;
	public bool timeChallengeFinished;

	public bool timeChallengeStarting;
	public bool parentSwitched;

	private static GameState instance;
	public static GameState Instance
	{
		get{ 
			// First access reuses a GameObject named GameState or creates one. Unlike
			// GCController, this getter does not pass it to DontDestroyOnLoad.
			if( instance == null ) {
				
				//try to find gameObject in scene, if not found create one and add scipt
				GameObject go = GameObject.Find( "GameState" );
				if( go != null )
				{
					GameState scriptToAdd = go.GetComponent<GameState>();
					if( scriptToAdd != null )
					{
						instance = scriptToAdd;
					}
					else 
					{
						instance = go.AddComponent<GameState>();
					}
				}
				else
				{
					go = new GameObject( "GameState" );
					instance = go.AddComponent<GameState>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Overloads rather than overrides the base StartState. It records the mode and clears the four
	/// base flags, leaving the other three flags untouched.
	/// </summary>
	public void StartState(bool isTimeChallenge)
	{
		this.timeChallenge = isTimeChallenge;

		this.activeMainGameplay = false;
		this.initializedScene = false;
		this.cinematicAcive = false;
		this.pausedGame = false;
	}
}
