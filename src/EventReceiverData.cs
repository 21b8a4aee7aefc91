/*
 * Pairs a receiver object with a method name for CustomTrigger to message.
 */
using UnityEngine;

[System.Serializable]
public class EventReceiverData
{
	public GameObject receiver;
	
	public string method;
	
	public GameObject sender;
}
