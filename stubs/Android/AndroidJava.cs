// Stand-in for Unity's Android Java bridge: a Java class name is looked up among the plain
// stand-ins below. The HMS billing and the purchase helper answer unpaid (only a test's own call,
// PurchaseHelper.Complete, reports a payment); the exit bridge ends the program.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidJavaObject
{
	protected readonly string className;
	public AndroidJavaObject (string className) { this.className = className; }

	static readonly Dictionary<string, object> statics = new Dictionary<string, object> ();

	public void SetStatic<T> (string field, T value) { statics[className + "." + field] = value; }
	public T GetStatic<T> (string field)
	{
		object v;
		if (statics.TryGetValue (className + "." + field, out v)) return (T)v;
		if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (className + "." + field);
		return default (T);
	}

	public void CallStatic (string method, params object[] args)
	{
		switch (className + "." + method) {
		case "org.roid.sharp.ILBridge.exit": Debug.Log ("Android: exit"); Application.Quit (); break;
		case "org.roid.hms.billing.HMSBillingManager.payNew": Debug.Log ("HMS billing: " + args[0] + " not paid"); break;
		case "org.roid.purchase.PurchaseHelper.addPurchase": break;
		default: Debug.LogWarning ("AndroidJavaClass: no stand-in for " + className + "." + method); break;
		}
	}
}

public class AndroidJavaClass : AndroidJavaObject
{
	public AndroidJavaClass (string className) : base (className) { }
}

/// <summary>The purchase helper's answer for a paid product: a test's own call.</summary>
public static class PurchaseHelper
{
	public static void Complete (string productId)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("org.roid.purchase.PurchaseHelper");
		GameObject receiver = GameObject.Find (jc.GetStatic<string> ("purchaseObject") ?? "");
		if (receiver != null) receiver.SendMessage (jc.GetStatic<string> ("purchaseFunction"), productId);
	}
}
