/*
 * Keeps a callback with its arguments and invokes it three seconds later. Calls without a callback
 * do nothing.
 */
using UnityEngine;

public class TestDelegateReceiver : MonoBehaviour {

	public void sentCrap(int someCrapData, TestDelegate.callBackMethod callBack = null, params object[] args)
	{
		if (callBack != null)
		{
			this.callBack = callBack;
			this.args = args;
			Invoke("tryToCallBack", 3f);
		}
	}

	private TestDelegate.callBackMethod callBack;
	private object[] args;

	private void tryToCallBack()
	{
		callBack(args);
	}

}
