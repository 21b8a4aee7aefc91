/*
 * Holds the pause, main-gameplay, scene-initialised and cinematic flags. StartState clears all
 * four and logs a warning suggesting a GameState-specific version.
 */
using UnityEngine;

public class GameStateBase : MonoBehaviour {

	public bool pausedGame;
	public bool activeMainGameplay;
	public bool initializedScene;
	public bool cinematicAcive;

	public void StartState()
	{
		
		Debug.LogWarning("GameStateBase: using base class StartState - yu should write it in GameState to customize game start behaviour");

		this.activeMainGameplay = false;
		this.initializedScene = false;
		this.cinematicAcive = false;
		this.pausedGame = false;
	}
	
}
