// Stand-in for the Unity engine (4.x API): objects, game objects and components, plainly, for a
// console host. Nothing is drawn; the scripts' own logic runs on this.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		static int nextId = 1;
		int id = nextId++;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }
		public override bool Equals (object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode () { return id; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }

		public static void Destroy (Object o) { Destroy (o, 0f); }
		public static void Destroy (Object o, float t) { if (!IsNull (o)) Engine.ScheduleDestroy (o, t); }
		public static void DestroyImmediate (Object o) { if (!IsNull (o)) Engine.DestroyNow (o); }
		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate (Object original) { return Engine.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original, null, null); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (Object o in FindObjectsOfType (type)) return o;
			return null;
		}
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Engine.AllObjects ()) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType (go)) found.Add (go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c)) found.Add (c);
			}
			return found.ToArray ();
		}
		public static T[] FindObjectsOfType<T> () where T : Object { return Array.ConvertAll (FindObjectsOfType (typeof (T)), o => (T)o); }

		internal Object MemberwiseCopy () { Object copy = (Object)MemberwiseClone (); copy.id = nextId++; return copy; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		internal bool isPrefab;
		bool activeSelfValue = true;
		Transform transformValue;

		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transformValue = new Transform ();
			transformValue.Attach (this);
			components.Add (transformValue);
			Engine.Register (this);
		}
		public GameObject (string name, params Type[] types) : this (name) { foreach (Type t in types) AddComponent (t); }

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && !destroyed && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActiveChanged (this, !was);
		}
		public void SetActiveRecursively (bool value) { SetActive (value); foreach (Transform t in transform) t.gameObject.SetActiveRecursively (value); }
		public bool CompareTag (string t) { return tag == t; }

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.Attach (this);
			components.Add (c);
			// Unity adds the types named by RequireComponent before the new component, so they
			// come ahead of it in the list; this stub attaches and lists the new component first
			// and adds the required ones after it.
			if (type.GetCustomAttributes (typeof (RequireComponent), true) is RequireComponent[] reqs)
				foreach (RequireComponent r in reqs)
					foreach (Type t in new[] { r.m_Type0, r.m_Type1 })
						if (t != null && GetComponent (t) == null) AddComponent (t);
			Engine.ComponentAdded (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (string className) { return AddComponent (Engine.FindType (className)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType (c) && !c.destroyed) return c;
			return null;
		}
		/// <summary>
		/// This takes any T, interfaces included, whereas Unity 4 limits T to Component types.
		/// </summary>
		public T GetComponent<T> () { foreach (Component c in components) if (c is T t && !c.destroyed) return t; return default (T); }
		public Component GetComponent (string type) { Type t = Engine.FindType (type); return t == null ? null : GetComponent (t); }
		public Component[] GetComponents (Type type) { return components.FindAll (c => type.IsInstanceOfType (c) && !c.destroyed).ToArray (); }
		public T[] GetComponents<T> () { List<T> l = new List<T> (); foreach (Component c in components) if (c is T t && !c.destroyed) l.Add (t); return l.ToArray (); }
		public T GetComponentInChildren<T> () { T[] all = GetComponentsInChildren<T> (false); return all.Length > 0 ? all[0] : default (T); }
		public Component GetComponentInChildren (Type type) { foreach (Component c in GetComponentsInChildren<Component> (false)) if (type.IsInstanceOfType (c)) return c; return null; }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> l = new List<T> ();
			CollectInChildren (l, includeInactive, true);
			return l.ToArray ();
		}
		void CollectInChildren<T> (List<T> l, bool includeInactive, bool top)
		{
			if (!includeInactive && !activeInHierarchy && !(top && isPrefab)) return;
			foreach (Component c in components) if (c is T t && !c.destroyed) l.Add (t);
			foreach (Transform child in transform) child.gameObject.CollectInChildren (l, includeInactive, false);
		}
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			return Array.FindAll (GetComponentsInChildren<Component> (includeInactive), c => type.IsInstanceOfType (c));
		}
		public T GetComponentInParent<T> ()
		{
			// Unity returns components only from active game objects here, but this walk checks
			// neither activity nor enabled state.
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T> (); if (c != null) return c; }
			return default (T);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver (this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for (Transform t = transform; t != null; t = t.parent) any |= Engine.Deliver (t.gameObject, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage (string methodName) { BroadcastMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string methodName, object value) { BroadcastMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { BroadcastMessage (methodName, null, options); }
		public void BroadcastMessage (string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject go in Engine.Hierarchy (this)) if (go.activeInHierarchy) any |= Engine.Deliver (go, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError ("BroadcastMessage " + methodName + " has no receiver!");
		}

		/// <summary>By name, or by a path of names ("Panel/Label", "/Root/Child"); active objects only.</summary>
		public static GameObject Find (string name)
		{
			bool rooted = name.StartsWith ("/");
			string[] parts = name.Trim ('/').Split ('/');
			foreach (GameObject go in Engine.AllObjects ()) {
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
				if (i < 0 && (!rooted || t == null)) return go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag (tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> l = new List<GameObject> ();
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws a UnityException.
			foreach (GameObject go in Engine.AllObjects ()) if (go.activeInHierarchy && go.tag == tag) l.Add (go);
			return l.ToArray ();
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal virtual void Attach (GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag (string t) { return owner.tag == t; }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Camera camera { get { return owner.camera; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public Component GetComponent (string type) { return owner.GetComponent (type); }
		public Component[] GetComponents (Type type) { return owner.GetComponents (type); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public Component GetComponentInChildren (Type type) { return owner.GetComponentInChildren (type); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return owner.GetComponentsInChildren<T> (includeInactive); }
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false) { return owner.GetComponentsInChildren (type, includeInactive); }
		public T GetComponentInParent<T> () { return owner.GetComponentInParent<T> (); }

		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
		public void SendMessage (string methodName, SendMessageOptions options) { owner.SendMessage (methodName, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { owner.SendMessage (methodName, value, options); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards (methodName, value, options); }
		public void BroadcastMessage (string methodName) { owner.BroadcastMessage (methodName); }
		public void BroadcastMessage (string methodName, object value) { owner.BroadcastMessage (methodName, value); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { owner.BroadcastMessage (methodName, options); }
		public void BroadcastMessage (string methodName, object value, SendMessageOptions options) { owner.BroadcastMessage (methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				Engine.EnabledChanged (this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine> ();
		internal List<Engine.Invocation> invocations = new List<Engine.Invocation> ();

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { invocations.Add (new Engine.Invocation { method = methodName, due = Time.time + time, rate = -1f }); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { invocations.Add (new Engine.Invocation { method = methodName, due = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke () { invocations.Clear (); }
		public void CancelInvoke (string methodName) { invocations.RemoveAll (i => i.method == methodName); }
		public bool IsInvoking () { return invocations.Count > 0; }
		public bool IsInvoking (string methodName) { return invocations.Exists (i => i.method == methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Start (this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod (GetType (), methodName);
			if (m == null) { Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object result = m.Invoke (this, m.GetParameters ().Length == 1 ? new[] { value } : null);
			return result is IEnumerator e ? Engine.Start (this, e, methodName) : null;
		}
		public void StopCoroutine (string methodName) { foreach (Engine.Routine r in routines.ToArray ()) if (r.methodName == methodName) r.Stop (); }
		public void StopCoroutine (IEnumerator routine) { foreach (Engine.Routine r in routines.ToArray ()) if (r.root == routine) r.Stop (); }
		public void StopCoroutine (Coroutine routine) { routine?.routine.Stop (); }
		public void StopAllCoroutines () { foreach (Engine.Routine r in routines.ToArray ()) r.Stop (); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal Engine.Routine routine; }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// Unity's attribute also has a third constructor and field for a third required type; this
		/// stub holds two, so AddComponent adds at most two required types per attribute.
		/// </summary>
		public Type m_Type0, m_Type1;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent (Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	[AttributeUsage (AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// Unity keeps min and max as public fields; this stub discards both arguments.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	[AttributeUsage (AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	[AttributeUsage (AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu (string name) { } }
	[AttributeUsage (AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
