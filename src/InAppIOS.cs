/*
 * Holds only a private static flag; both constructors have empty bodies.
 */
using UnityEngine;

public class InAppIOS
{
	private static bool eventsRegistered;

	public InAppIOS()
	{
	}

	static InAppIOS()
	{
	}
}
