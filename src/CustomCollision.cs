using UnityEngine;

/// <summary>
/// A hook on an object the player can hit: each hit sends the chosen message to the receiver, or
/// only the first hit when onlyOnce is set.
/// </summary>
public class CustomCollision : MonoBehaviour {

	public GameObject receiver;
	public string functionName;
	public bool onlyOnce = false;

	private bool processed = false;

	public void processCustomCollision () {
		if (onlyOnce && processed) {
			return;
		}
		processed = true;
		receiver.SendCustomMessage (functionName, gameObject);
	}
}
