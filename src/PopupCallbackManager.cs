using UnityEngine;

/// <summary>
/// This class make it possible to callback a function setted in a specific popup system
/// IF, in the setData call for every popup system, the caller passes the below commented functions as parameter
/// </summary>
public class PopupCallbackManager : MonoBehaviour
{

	public GameflowController gameflowController;

	/// <summary>
	/// Popup queues hold these delegates with their args and call them when the player confirms.
	/// </summary>
	public delegate void popupCallbackMethod (params object[] args);

	// Use this for initialization
	void Start ()
	{
		// Falls back to a GameflowController on the same object when none is assigned in the
		// editor.
		if (gameflowController == null) {
			gameflowController = gameObject.GetComponent<GameflowController> ();
		}
	}

	public static void startTimeChallenge (object[] args)
	{
		// Args are matched only by count; the wrong type makes the cast null and the call throw.
		if (args != null && args.Length == 1) {
			GameflowController gC = args [0] as GameflowController;
			gC.startTimeChallengeCount ();
		}
	}

	public static void openLevel (object[] args)
	{
		if (args != null && args.Length == 2) {
			// Order is fixed: level first, controller second.
			LevelParams levelToOpen = args [0] as LevelParams;
			GameflowController gC = args [1] as GameflowController;
			gC.openLevel (levelToOpen, false);
		}
	}

	public static void openLevelWithTimeChallenge (object[] args)
	{
		if (args != null && args.Length == 2) {
			LevelParams levelToOpen = args [0] as LevelParams;
			GameflowController gC = args [1] as GameflowController;
			gC.openLevel (levelToOpen, true);
		}
	}

	public static void abortTimeChallenge (object[] args)
	{
		if (args != null && args.Length == 1) {
			GameflowController gC = args [0] as GameflowController;
			gC.actualExitToMenu ();
		}
	}

	public static void doorAbortTimeChallenge (object[] args)
	{

		if (args != null && args.Length == 1) {
			GameflowController gC = args [0] as GameflowController;
			gC.openDoorLevel ();
		}
	}

	/// <summary>
	/// Args are ignored.
	/// </summary>
	public static void ratemeYesClicked (object[] args)
	{
		RaterController.raterYesClicked ();
	}
}
