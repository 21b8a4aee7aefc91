// Stand-in for the Unity engine's player loop: the scene table the host fills, the lifecycle
// messages, Invoke, coroutines, destruction and level loading, run frame by frame on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host fills the scene and prefab tables, then drives play with LoadNow and Frame.
	/// Components added while a scene, prefab or clone is being built are held in deferred and
	/// woken only after the build ends. Each Frame call advances the clock, drains the Start queue,
	/// sends the other messages by reflection, and steps Invoke timers and coroutines. It then
	/// handles timed destroys and any level load that was requested during the frame.
	/// </summary>
	public static class Engine
	{
		/// <summary>Seconds a frame advances the clock (unscaled).</summary>
		public const float FrameTime = 1f / 30f;

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<string> sceneOrder = new List<string> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>> ();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour> ();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>> ();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo> ();
		static List<Component> deferred;
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		static bool pendingAdditive;

		/// <summary>Frames run since the start.</summary>
		public static int FrameCount { get; private set; }
		public static bool QuitRequested { get; internal set; }

		// ---- the host's scene table ----

		public static void AddScene (string name, Action build) { if (!scenes.ContainsKey (name)) sceneOrder.Add (name); scenes[name] = build; }
		public static void AddPrefab (string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove (path); }

		internal static GameObject Prefab (string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue (path, out prefab) && prefab != null) return prefab;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue (path, out build)) return null;
			List<Component> outer = deferred;
			deferred = new List<Component> ();
			prefab = build ();
			deferred = outer;
			prefab.isPrefab = true;
			prefab.keepOnLoad = true;
			prefabs[path] = prefab;
			return prefab;
		}

		/// <summary>Forgets every object and all engine state; the scene table stays.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			foreach (GameObject go in prefabs.Values) if (go != null) go.destroyed = true;
			objects.Clear (); prefabs.Clear (); startQueue.Clear (); timedDestroys.Clear ();
			deferred = null; pendingLevel = null; pendingOperation = null; QuitRequested = false; FrameCount = 0;
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			Time.ResetClock ();
			Input.Reset ();
			PlayerPrefs.Reload ();
		}

		// ---- objects ----

		internal static void Register (GameObject go) { objects.Add (go); }
		public static IEnumerable<GameObject> AllObjects ()
		{
			foreach (GameObject go in objects.ToArray ()) if (!go.destroyed) yield return go;
		}
		public static IEnumerable<GameObject> Roots ()
		{
			foreach (GameObject go in AllObjects ()) if (go.transform.parent == null && !go.isPrefab) yield return go;
		}
		internal static List<GameObject> Hierarchy (GameObject root)
		{
			List<GameObject> l = new List<GameObject> { root };
			for (int i = 0; i < l.Count; i++) foreach (Transform c in l[i].transform) l.Add (c.gameObject);
			return l;
		}
		static IEnumerable<MonoBehaviour> Behaviours (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
		}

		public static Type FindType (string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type t = a.GetType (name) ?? a.GetType ("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// ---- messages ----

		internal static MethodInfo FindMethod (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methodCache.TryGetValue (key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters ().Length <= 1 && !candidate.IsGenericMethod) { m = candidate; break; }
			methodCache[key] = m;
			return m;
		}

		/// <summary>Calls a method by name, as Unity's messages do; an exception is logged and play goes on.</summary>
		internal static bool Call (MonoBehaviour mb, string name, object value, bool withValue)
		{
			MethodInfo m = FindMethod (mb.GetType (), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = null;
			if (ps.Length == 1) {
				if (!withValue) return false;
				object v = value;
				Type want = ps[0].ParameterType;
				if (v == null && want.IsValueType) v = Activator.CreateInstance (want);
				else if (v is IConvertible && !want.IsInstanceOfType (v) && typeof (IConvertible).IsAssignableFrom (want)) v = Convert.ChangeType (v, want, System.Globalization.CultureInfo.InvariantCulture);
				args = new[] { v };
			}
			try {
				object result = m.Invoke (m.IsStatic ? null : mb, args);
				if (result is IEnumerator e && !mb.destroyed) Start (mb, e, null);
			} catch (TargetInvocationException ex) {
				Debug.LogException (ex.InnerException);
			} catch (ArgumentException) {
				Debug.LogError ("Failed to call function " + name + " of class " + mb.GetType ().Name + ": the argument does not fit");
			}
			return true;
		}
		internal static bool Deliver (GameObject go, string name, object value)
		{
			bool any = false;
			foreach (MonoBehaviour mb in Behaviours (go)) if (Call (mb, name, value, true)) any = true;
			return any;
		}

		// ---- lifecycle ----

		internal static void ComponentAdded (Component c)
		{
			if (deferred != null) { deferred.Add (c); return; }
			Wake (c);
		}
		static void Wake (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed || mb.awoken || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Call (mb, "Awake", null, false);
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable (mb);
		}
		static void Enable (MonoBehaviour mb)
		{
			Call (mb, "OnEnable", null, false);
			if (!mb.started && !startQueue.Contains (mb)) startQueue.Add (mb);
		}
		internal static void ActiveChanged (GameObject go, bool nowActive)
		{
			foreach (GameObject g in Hierarchy (go)) {
				if (!g.activeSelf) continue;
				foreach (MonoBehaviour mb in Behaviours (g)) {
					if (nowActive) {
						if (!mb.awoken) Wake (mb);
						else if (mb.enabled) Enable (mb);
					} else if (mb.awoken) {
						mb.routines.ForEach (r => r.done = true);
						mb.routines.Clear ();
						if (mb.enabled) Call (mb, "OnDisable", null, false);
					}
				}
			}
		}
		internal static void EnabledChanged (Behaviour b, bool nowEnabled)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
			if (nowEnabled) Enable (mb); else Call (mb, "OnDisable", null, false);
		}

		// ---- destruction ----

		internal static void ScheduleDestroy (Object o, float delay) { timedDestroys.Add (new KeyValuePair<Object, float> (o, Time.time + delay)); }
		internal static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go) {
				if (go.activeInHierarchy) ActiveChanged (go, false);
				List<GameObject> all = Hierarchy (go);
				foreach (GameObject g in all)
					foreach (MonoBehaviour mb in Behaviours (g)) if (mb.awoken) Call (mb, "OnDestroy", null, false);
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
				foreach (GameObject g in all) {
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove (g);
				}
			} else if (o is Component c) {
				// Unity logs an error when asked to destroy a Transform. Here the call returns and
				// does nothing.
				if (c is Transform) return;
				if (c is MonoBehaviour mb && mb.awoken) {
					mb.routines.ForEach (r => r.done = true);
					if (mb.enabled && mb.gameObject.activeInHierarchy) Call (mb, "OnDisable", null, false);
					Call (mb, "OnDestroy", null, false);
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				o.destroyed = true;
			}
		}

		// ---- Instantiate ----

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) { Object copy = original.MemberwiseCopy (); copy.destroyed = false; copy.name = original.name + "(Clone)"; return copy; }

			Dictionary<object, object> map = new Dictionary<object, object> ();
			List<Component> outer = deferred;
			deferred = new List<Component> ();
			List<Component> copies = new List<Component> ();
			foreach (GameObject g in Hierarchy (source)) {
				GameObject c = new GameObject (g == source ? g.name + "(Clone)" : g.name) { tag = g.tag, layer = g.layer };
				if (!g.activeSelf) c.SetActive (false);
				map[g] = c;
				map[g.transform] = c.transform;
				c.transform.localPosition = g.transform.localPosition;
				c.transform.localRotation = g.transform.localRotation;
				c.transform.localScale = g.transform.localScale;
				if (g != source) c.transform.SetParent ((Transform)map[g.transform.parent], false);
				foreach (Component comp in g.components) {
					if (comp is Transform || comp.destroyed) continue;
					Component copy = (Component)comp.MemberwiseCopy ();
					copy.Attach (c);
					if (copy is MonoBehaviour mb) {
						mb.awoken = mb.started = false;
						mb.routines = new List<Routine> ();
						mb.invocations = new List<Invocation> ();
					}
					c.components.Add (copy);
					map[comp] = copy;
					copies.Add (copy);
				}
			}
			// Repoint walks every instance field, public or private, serialized or not. Unity's
			// Instantiate copies and remaps only the fields it serializes, and leaves other fields
			// at their defaults.
			foreach (Component copy in copies) Repoint (copy, copy.GetType (), map, 0);
			GameObject root = (GameObject)map[source];
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			deferred = outer;
			foreach (Component copy in copies) ComponentAdded (copy);
			return (Object)map[original];
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof (Object), typeof (Component), typeof (Behaviour), typeof (MonoBehaviour), typeof (Transform), typeof (GameObject) };

		/// <summary>Points references into the copied hierarchy at the copies, as Instantiate does.</summary>
		static void Repoint (object target, Type type, Dictionary<object, object> map, int depth)
		{
			if (depth > 4) return;
			for (Type t = type; t != null && !engineBases.Contains (t) && t != typeof (object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly) continue;
					object v = f.GetValue (target);
					object nv = Remap (v, f.FieldType, map, depth);
					if (!ReferenceEquals (v, nv)) f.SetValue (target, nv);
				}
			}
		}
		static object Remap (object v, Type declared, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v is Delegate) return v;
			object mapped;
			if (v is Object) return map.TryGetValue (v, out mapped) ? mapped : v;
			if (v is Array arr && arr.Rank == 1) {
				Array copy = (Array)arr.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), arr.GetType ().GetElementType (), map, depth + 1), i);
				return copy;
			}
			Type vt = v.GetType ();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition () == typeof (List<>)) {
				IList src = (IList)v, copy = (IList)Activator.CreateInstance (vt);
				foreach (object e in src) copy.Add (Remap (e, vt.GetGenericArguments ()[0], map, depth + 1));
				return copy;
			}
			if (vt.IsClass && vt.IsSerializable && vt.Assembly != typeof (object).Assembly) {
				object copy = typeof (object).GetMethod ("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (v, null);
				Repoint (copy, vt, map, depth + 1);
				return copy;
			}
			return v;
		}

		// ---- coroutines and Invoke ----

		public class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator root;
			internal string methodName;
			internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			internal object waitingOn;
			internal float resumeAt;
			internal bool done;
			internal void Stop () { done = true; owner.routines.Remove (this); }
		}
		public class Invocation { internal string method; internal float due; internal float rate; }

		internal static Coroutine Start (MonoBehaviour mb, IEnumerator e, string methodName)
		{
			Routine r = new Routine { owner = mb, root = e, methodName = methodName };
			r.stack.Push (e);
			Coroutine handle = new Coroutine { routine = r };
			if (!mb.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				r.done = true;
				return handle;
			}
			mb.routines.Add (r);
			Step (r);
			return handle;
		}
		static bool Ready (Routine r, bool endOfFrame)
		{
			object w = r.waitingOn;
			if (w == null) return !endOfFrame;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= r.resumeAt;
			if (w is Coroutine c) return c.routine.done;
			if (w is AsyncOperation op) return op.isDone;
			if (w is WWW www) return www.isDone;
			return true;
		}
		static void Step (Routine r)
		{
			while (!r.done) {
				IEnumerator top = r.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception ex) {
					Debug.LogException (ex);
					more = false;
					r.stack.Clear ();
				}
				if (!more) {
					if (r.stack.Count > 0) r.stack.Pop ();
					if (r.stack.Count == 0) { r.done = true; r.owner.routines.Remove (r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push (nested); continue; }
				r.waitingOn = y;
				if (y is WaitForSeconds ws) r.resumeAt = Time.time + ws.seconds;
				return;
			}
		}
		static void RunRoutines (MonoBehaviour mb, bool endOfFrame)
		{
			foreach (Routine r in mb.routines.ToArray ())
				if (!r.done && Ready (r, endOfFrame)) { r.waitingOn = null; Step (r); }
		}
		static void RunInvocations (MonoBehaviour mb)
		{
			foreach (Invocation i in mb.invocations.ToArray ()) {
				if (i.due > Time.time || !mb.invocations.Contains (i)) continue;
				if (i.rate > 0f) i.due += i.rate; else mb.invocations.Remove (i);
				if (!Call (mb, i.method, null, false)) Debug.LogError ("Trying to Invoke method: " + mb.GetType ().Name + "." + i.method + " couldn't be called.");
			}
		}

		// ---- the frame ----

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && go.activeInHierarchy) foreach (MonoBehaviour mb in Behaviours (go)) l.Add (mb);
			return l;
		}
		static void RunStarts ()
		{
			while (startQueue.Count > 0) {
				MonoBehaviour mb = startQueue[0];
				startQueue.RemoveAt (0);
				if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				Call (mb, "Start", null, false);
			}
		}
		static void Each (string message)
		{
			foreach (MonoBehaviour mb in Live ()) if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call (mb, message, null, false);
		}

		/// <summary>Runs one frame: Start, FixedUpdate, physics, Update, animations, Invoke and coroutines,
		/// LateUpdate, OnGUI, end of frame, destruction and a requested level load.</summary>
		public static void Frame ()
		{
			Time.Advance (FrameTime);
			FrameCount++;
			RunStarts ();
			// FixedUpdate and Physics.Step run exactly once per Frame call, with the frame's
			// delta. Unity runs them on its fixed timestep instead, which can mean zero or several
			// times in one frame.
			Each ("FixedUpdate");
			Physics.Step (Time.deltaTime);
			Each ("Update");
			foreach (Animation a in Object.FindObjectsOfType<Animation> ()) if (a.enabled) a.Step (Time.deltaTime);
			foreach (MonoBehaviour mb in Live ()) if (!mb.destroyed) { RunInvocations (mb); RunRoutines (mb, false); }
			RunStarts ();
			Each ("LateUpdate");
			// This calls OnGUI once per frame. Unity calls it once for each GUI event, so at least
			// for layout and for repaint, and therefore several times per frame.
			Each ("OnGUI");
			GUI.pressed = null;
			foreach (MonoBehaviour mb in Live ()) if (!mb.destroyed) RunRoutines (mb, true);
			foreach (KeyValuePair<Object, float> d in timedDestroys.ToArray ())
				if (d.Value <= Time.time) { timedDestroys.Remove (d); DestroyNow (d.Key); }
			Input.EndFrame ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				AsyncOperation op = pendingOperation;
				pendingLevel = null; pendingOperation = null;
				LoadNow (level, pendingAdditive);
				if (op != null) { op.progress = 1f; op.isDone = true; }
			}
		}

		// ---- levels ----

		internal static AsyncOperation RequestLevel (string name, bool additive)
		{
			if (!scenes.ContainsKey (name)) {
				Debug.LogError ("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation ();
			}
			pendingLevel = name;
			pendingAdditive = additive;
			pendingOperation = new AsyncOperation ();
			return pendingOperation;
		}
		public static bool HasScene (string name) { return scenes.ContainsKey (name); }
		internal static string SceneName (int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null; }

		/// <summary>Loads a scene from the table at once: what was not kept goes, the scene is built,
		/// its objects wake, and every script hears OnLevelWasLoaded.</summary>
		public static void LoadNow (string name, bool additive = false)
		{
			if (!additive)
				foreach (GameObject root in Roots ()) if (!root.keepOnLoad) DestroyNow (root);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneOrder.IndexOf (name);
			List<Component> outer = deferred;
			deferred = new List<Component> ();
			scenes[name] ();
			List<Component> built = deferred;
			deferred = outer;
			foreach (Component c in built) Wake (c);
			foreach (MonoBehaviour mb in Live ()) if (mb.awoken && !mb.destroyed) Call (mb, "OnLevelWasLoaded", Application.loadedLevel, true);
		}
	}
}
