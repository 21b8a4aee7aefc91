using UnityEngine;

/// <summary>
/// The graphics quality the scripts scale their work to, and how long a level waits before it
/// starts at that quality.
/// </summary>
public class QualityController : MonoBehaviour {

	private static QualityController instance;

	/// <summary>Seconds before the game starts, one entry a quality level; a slower setting loads longer.</summary>
	public float[] timeToLaunchGame = new float[] { 2f, 1.5f, 1.5f, 1f, 1f, 1f };

	public static QualityController Instance {
		get {
			if (instance == null) {
				GameObject go = GameObject.Find ("QualityController");
				if (go == null) {
					go = new GameObject ("QualityController");
				}
				DontDestroyOnLoad (go);
				instance = go.GetComponent<QualityController> ();
				if (instance == null) {
					instance = go.AddComponent<QualityController> ();
				}
			}
			return instance;
		}
	}

	public int QualityLevel {
		get { return QualitySettings.GetQualityLevel (); }
	}

	public float getTimeToLaunchGame () {
		int level = Mathf.Clamp (QualityLevel, 0, timeToLaunchGame.Length - 1);
		return timeToLaunchGame[level];
	}
}
