// Stand-ins for Google Analytics (GoogleAnalytics.Client) and Unity Analytics
// (UnityEngine.Cloud.Analytics.UnityAnalytics): plain services that log each hit they are sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics Client = new GoogleAnalytics ();

	public void SendEventHit (string category, string action, string label, int value)
	{
		Debug.Log ("GoogleAnalytics event: " + category + " / " + action + " / " + label + " / " + value);
	}

	public void SendSocialHit (string network, string action, string target)
	{
		Debug.Log ("GoogleAnalytics social: " + network + " / " + action + " / " + target);
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

	public static class UnityAnalytics
	{
		public static AnalyticsResult CustomEvent (string customEventName, IDictionary<string, object> eventData)
		{
			string data = eventData == null ? "" : string.Join (", ", eventData.Select (kv => kv.Key + "=" + kv.Value));
			Debug.Log ("UnityAnalytics event: " + customEventName + " {" + data + "}");
			// Always Ok in this stub; the real CustomEvent can also return NotInitialized,
			// TooManyItems and the other failures.
			return AnalyticsResult.Ok;
		}
	}
}
