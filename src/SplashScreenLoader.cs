using UnityEngine;

public class SplashScreenLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows the splash for three seconds before loading the next scene.
		Invoke("startLevel", 3f);
	}
	
	void startLevel()
	{
		// The scene name must match a scene in the build settings.
		Application.LoadLevel("GUI test");
	}
}
