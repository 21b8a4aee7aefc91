using UnityEngine;

public class GPGameServices : MonoBehaviour {

	private static GPGameServices instance;

	private bool listenersAdded;

	/// <summary>
	/// Always creates a new object that survives scene loads and never looks in the scene for an
	/// existing one.
	/// </summary>
	public static GPGameServices Instance
	{
		get{
			if (instance == null)
			{
				GameObject go = new GameObject("GPGameServices");
				instance = go.AddComponent<GPGameServices>();
				DontDestroyOnLoad(go);
				// Listeners are registered at most once for each instance.
				instance.listenersAdded = false;
			}
			return instance;
		}
	}

	public void init()
	{
	}

	public void submitScore(string level, int score)
	{
	}

	private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
	}

	private void loadLeaderboards()
	{
	}

	public void displayLeaderboards()
	{
	}

	//--------------------------------------
	// EVENTS
	//--------------------------------------
	
	private void OnLeaderBoardsLoaded(GooglePlayResult result) 
	{
	}
}
