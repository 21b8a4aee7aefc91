/*
 * Forwards close and open requests to each EyeWink in the eyes list, in list order; a null list
 * does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraEyes : MonoBehaviour
{
	public List<EyeWink> eyes;

	public void closeEyes()
	{
		if (this.eyes != null)
		{
			foreach (EyeWink eye in this.eyes)
			{
				eye.closeEyes();
			}
		}
	}

	public void openEyes()
	{
		if (this.eyes != null)
		{
			foreach (EyeWink eye in this.eyes)
			{
				eye.openEyes();
			}
		}
	}
}
