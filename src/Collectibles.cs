/*
 * Reacts to any collision or trigger contact, whatever touched it: it marks itself collected, can
 * destroy its object and can send a named message.
 */
using UnityEngine;

public class Collectibles : MonoBehaviour
{
	public bool playSound = true;
	public Points.materialType soundOnCollision;
	public int money;
	public bool destroyOnTouch = true;
	public bool singleTouch = true;
	
	public bool customMethod;
	public GameObject target;
	public string functionName;
	public bool includeChildren;
	
	private bool collected;
	
	void OnCollisionEnter() { processCollision(); }

	void OnTriggerEnter() { processCollision(); }

	void processCollision()
	{
		if (singleTouch && collected) return;
		
		// Unity defers Destroy to the end of the frame, so Send below still runs on a live object.
		collected = true;
		
		if(destroyOnTouch)Destroy (gameObject);

		if (customMethod) {
			Send ();
		}
	}

	void Send() {
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		// GetComponentsInChildren includes the target itself, so the target and all its
		// descendants get the message, each with this object as the argument.
		if (includeChildren) {
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, c = transforms.Length; i < c; ++i) {
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			}
		} else {
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
