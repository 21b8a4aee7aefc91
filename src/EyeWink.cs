/*
 * Plays the legacy animation clip named by open or close on this object.
 */
using UnityEngine;

public class EyeWink : MonoBehaviour
{
	public string open;

	public string close;

	public void closeEyes()
	{
		base.animation.Play(this.close);
	}

	public void openEyes()
	{
		base.animation.Play(this.open);
	}
}
