/*
 * Test that calls TestDelegateReceiver three times from a coroutine, the last two calls with
 * callbacks that log their arguments. With the receiver's 3-second delay, the call at 1 s logs 99
 * at about 4 s. The call at 5 s logs both arguments at about 8 s.
 */
using UnityEngine;
using System.Collections;

public class TestDelegate : MonoBehaviour {

	public delegate void callBackMethod(params object[] args);

	public TestDelegateReceiver receiver;

	// Use this for initialization
	void Start () {
		StartCoroutine(test());
	}

	IEnumerator test()
	{
		receiver.sentCrap(1);
		yield return new WaitForSeconds(1f);
		object[] args = new object[1];
		args[0] = 99;
		receiver.sentCrap(2, myDelegate, args);
		yield return new WaitForSeconds(4);
		object[] args2 = new object[2];
		args2[0] = " liczba = ";
		args2[1] = 99;
		receiver.sentCrap(3, myDelegateMoreArguments, args2);
	}

	public void myDelegate(object[] test)
	{
		Debug.Log("myDelegate() VALUE : " + test[0].ToString());
	}
	
	public void myDelegateMoreArguments(object[] test)
	{
		Debug.Log("myDelegateMoreArguments() VALUE : " + test[0].ToString() + test[1].ToString());
	}
}
