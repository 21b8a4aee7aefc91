// Stand-in for Stan's assets' event dispatcher (UnionAssets.FLE) and singleton base: listeners by
// event name, with or without the event, called when the event is dispatched.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;
		public CEvent (string name, object data) { this.name = name; this.data = data; }
	}

	public class EventDispatcher : MonoBehaviour
	{
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>> ();

		public void addEventListener (string eventName, Action handler) { Listeners (eventName).Add (handler); }
		public void addEventListener (string eventName, Action<CEvent> handler) { Listeners (eventName).Add (handler); }
		public void removeEventListener (string eventName, Action handler) { Listeners (eventName).Remove (handler); }
		public void removeEventListener (string eventName, Action<CEvent> handler) { Listeners (eventName).Remove (handler); }
		List<Delegate> Listeners (string eventName)
		{
			List<Delegate> l;
			if (!listeners.TryGetValue (eventName, out l)) listeners[eventName] = l = new List<Delegate> ();
			return l;
		}

		public void dispatchEvent (string eventName) { dispatchEvent (eventName, null); }
		public void dispatchEvent (string eventName, object data)
		{
			CEvent e = new CEvent (eventName, data);
			foreach (Delegate d in Listeners (eventName).ToArray ()) {
				if (d is Action a) a ();
				else ((Action<CEvent>)d) (e);
			}
		}
	}
}

/// <summary>One instance a type, on an object kept across scene loads.</summary>
public class SA_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : MonoBehaviour
{
	static T single;
	public static T instance {
		get {
			if (single == null) {
				GameObject go = new GameObject (typeof (T).Name);
				DontDestroyOnLoad (go);
				single = go.AddComponent<T> ();
			}
			return single;
		}
	}
}
