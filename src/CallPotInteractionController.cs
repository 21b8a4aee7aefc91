/*
 * Relays crash and hit sound requests to the shared PotInteractionController, using this object's
 * position, cached once in Awake, as the sound origin.
 */
using UnityEngine;

public class CallPotInteractionController : MonoBehaviour
{
	public PotInteractionController potInteractionController;

	private Transform _transform;

	private void Awake()
	{
		this._transform = base.GetComponent<Transform>();
	}

	public void playSoundCrashBottle()
	{
		this.potInteractionController.playSoundCrashBottle(this._transform.position);
	}

	public void playSoundHitBottle()
	{
		this.potInteractionController.playSoundHitBottled(this._transform.position);
	}
}
