// Stand-in for the Unity engine: physics, rendering, audio, animation and camera components. Physics
// moves bodies by their velocity and casts against each collider's box; rendering, animation and audio
// only keep state and never draw or sound.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		/// <summary>
		/// These settings are kept but never read: Physics.Step moves a body along every axis
		/// whatever is frozen here, while Unity holds the flagged axes still.
		/// </summary>
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce (Vector3 force) { AddForce (force, ForceMode.Force); }
		public void AddForce (float x, float y, float z) { AddForce (new Vector3 (x, y, z), ForceMode.Force); }
		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			// Unity gathers forces and applies them at the next physics step; here the velocity
			// changes at once, so a Force of 10 on mass 2 with fixedDeltaTime 0.02 adds 0.1 right
			// away.
			velocity += mode == ForceMode.Force ? force * dt / mass : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / mass : force;
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains (Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
	}

	public class Collider : Component
	{
		bool enabledValue = true;
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		/// <summary>The world box that casts and contacts use.</summary>
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.TransformPoint (LocalCenter), new Vector3 (Mathf.Abs (s.x * LocalSize.x), Mathf.Abs (s.y * LocalSize.y), Mathf.Abs (s.z * LocalSize.z)));
			}
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		protected override Vector3 LocalSize { get { return size; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		/// <summary>
		/// A sphere counts as the cube around it, with side 2*radius, so near its corners it
		/// touches things a Unity sphere would miss.
		/// </summary>
		protected override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		protected override Vector3 LocalSize { get { return new Vector3 (radius * 2f, height, radius * 2f); } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	/// <summary>
	/// Treated as the unit box around its object's transform; Unity collides with the mesh's own
	/// surface.
	/// </summary>
	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int v) { return new LayerMask { value = v }; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool> ();

		/// <summary>One step: bodies that use gravity fall, each body moves by its velocity axis by axis
		/// and stops against the solid boxes it runs into, then the boxes that began or stopped touching
		/// hear OnTriggerEnter/Exit (a trigger among them, and OnTriggerStay while they overlap) or
		/// OnCollisionEnter/Exit.</summary>
		internal static void Step (float dt)
		{
			List<Collider> live = new List<Collider> ();
			Dictionary<Collider, Rigidbody> body = new Dictionary<Collider, Rigidbody> ();
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) if (c.enabled) { live.Add (c); body[c] = c.attachedRigidbody; }
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody> ()) {
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				List<Collider> own = live.FindAll (c => !c.isTrigger && body[c] == rb);
				for (int axis = 0; axis < 3; axis++) {
					float d = rb.velocity[axis] * dt;
					if (d == 0f) continue;
					Vector3 p = rb.transform.position;
					p[axis] += d;
					rb.transform.position = p;
					foreach (Collider c in own)
						foreach (Collider o in live) {
							if (o.isTrigger || body[o] == rb || !Overlap (c.bounds, o.bounds, 0f)) continue;
							p = rb.transform.position;
							p[axis] -= d > 0 ? c.bounds.max[axis] - o.bounds.min[axis] : c.bounds.min[axis] - o.bounds.max[axis];
							rb.transform.position = p;
							Vector3 v = rb.velocity;
							v[axis] = 0f;
							rb.velocity = v;
						}
				}
			}
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool> ();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					Rigidbody ra = body[a], rb = body[b];
					if ((ra == null && rb == null) || ra == rb || !Overlap (a.bounds, b.bounds, 0.01f)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
					now[(a, b)] = trigger;
				}
			// Only triggers hear Stay here; Unity also sends OnCollisionStay every step while two
			// solid colliders keep touching.
			foreach (KeyValuePair<(Collider, Collider), bool> kv in now)
				if (!contacts.ContainsKey (kv.Key)) Tell (kv.Key.Item1, kv.Key.Item2, kv.Value, "Enter");
				else if (kv.Value) Tell (kv.Key.Item1, kv.Key.Item2, true, "Stay");
			// as in the engine, a box switched off, put away or destroyed leaves without a word
			foreach (KeyValuePair<(Collider, Collider), bool> kv in contacts)
				if (!now.ContainsKey (kv.Key) && body.ContainsKey (kv.Key.Item1) && body.ContainsKey (kv.Key.Item2)) Tell (kv.Key.Item1, kv.Key.Item2, kv.Value, "Exit");
			contacts.Clear ();
			foreach (KeyValuePair<(Collider, Collider), bool> kv in now) contacts[kv.Key] = kv.Value;
		}

		static bool Overlap (Bounds a, Bounds b, float margin)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			for (int i = 0; i < 3; i++) if (amin[i] >= bmax[i] + margin || bmin[i] >= amax[i] + margin) return false;
			return true;
		}

		static void Tell (Collider a, Collider b, bool trigger, string phase)
		{
			Tell (a, b, trigger, phase, a.attachedRigidbody, b.attachedRigidbody);
			Tell (b, a, trigger, phase, b.attachedRigidbody, a.attachedRigidbody);
		}
		static void Tell (Collider self, Collider other, bool trigger, string phase, Rigidbody own, Rigidbody others)
		{
			if (self == null || self.gameObject == null) return;
			object argument = trigger ? (object)other : new Collision { collider = other, relativeVelocity = (own == null ? Vector3.zero : own.velocity) - (others == null ? Vector3.zero : others.velocity) };
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			self.gameObject.SendMessage (message, argument, SendMessageOptions.DontRequireReceiver);
			if (own != null && own.gameObject != self.gameObject) own.gameObject.SendMessage (message, argument, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The nearest collider box that a ray of the given radius meets.</summary>
		static bool Cast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int mask)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
				// Triggers are always left out here; with Unity's default query setting, casts do
				// hit triggers.
				if (!c.enabled || c.isTrigger || ((1 << c.gameObject.layer) & mask) == 0) continue;
				Bounds b = c.bounds;
				Vector3 lo = b.min - Vector3.one * radius, hi = b.max + Vector3.one * radius;
				float tmin = 0f, tmax = best; int axis = -1; bool ok = true;
				for (int i = 0; i < 3 && ok; i++) {
					if (Mathf.Abs (d[i]) < 1E-08f) { ok = origin[i] >= lo[i] && origin[i] <= hi[i]; continue; }
					float t1 = (lo[i] - origin[i]) / d[i], t2 = (hi[i] - origin[i]) / d[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					if (t2 < tmax) tmax = t2;
					ok = tmin <= tmax;
				}
				// as the engine does, a collider the cast starts inside is not hit
				if (!ok || tmin > best || axis < 0) continue;
				Vector3 n = Vector3.zero;
				if (axis >= 0) n[axis] = -Mathf.Sign (d[axis]);
				best = tmin; found = true;
				hit = new RaycastHit { point = origin + d * tmin, normal = n, distance = tmin, collider = c };
			}
			return found;
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Cast (origin, 0f, direction, out hit, maxDistance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Cast (origin, 0f, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) { return Cast (origin, 0f, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Cast (origin, 0f, direction, out h, maxDistance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Cast (origin, 0f, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Cast (origin, radius, direction, out hit, maxDistance, layerMask); }
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance) { return Cast (origin, radius, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool CapsuleCast (Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			RaycastHit a, b;
			// Only the spheres at the two ends are swept, so a thin box lying between point1 and
			// point2 that neither end meets is missed, unlike Unity's capsule.
			bool ha = Cast (point1, radius, direction, out a, maxDistance, layerMask), hb = Cast (point2, radius, direction, out b, maxDistance, layerMask);
			hit = ha && (!hb || a.distance <= b.distance) ? a : b;
			return ha || hb;
		}
		public static bool CapsuleCast (Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hit, float maxDistance) { return CapsuleCast (point1, point2, radius, direction, out hit, maxDistance, DefaultRaycastLayers); }
	}

	public class Texture : Object { public int width, height; }
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; name = ""; }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) { }
		/// <summary>
		/// Nothing is decoded: any non-empty data counts as success and width and height keep their
		/// values, whereas Unity reads the PNG or JPG data and resizes the texture.
		/// </summary>
		public bool LoadImage (byte[] data) { return data != null && data.Length > 0; }
	}
	/// <summary>
	/// Always returns a shader in this stub; Unity returns null for a name it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find (string name) { return new Shader { name = name }; } }
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
		public Material (Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
		public Material (Shader shader) { this.shader = shader; name = ""; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] materialList = new Material[0];
		public Material material {
			// Returns the stored Material itself, not a per-renderer copy as Unity does, so
			// editing it changes every renderer given the same object.
			get { if (materialList.Length == 0) materialList = new[] { new Material ((Shader)null) }; return materialList[0]; }
			set { if (materialList.Length == 0) materialList = new Material[1]; materialList[0] = value; }
		}
		public Material[] materials { get { return (Material[])materialList.Clone (); } set { materialList = (Material[])value.Clone (); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object { public float length; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause, however short the clip; Unity clears it when a
		/// non-looping clip ends. PlayOneShot below does nothing.
		/// </summary>
		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip c) { }
		public void PlayOneShot (AudioClip c, float volumeScale) { }
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; public AnimationEvent[] events = new AnimationEvent[0]; }
	/// <summary>A clip's event: at that time of the clip, the function is sent to the animated object.</summary>
	public class AnimationEvent { public float time; public string functionName; }
	public class AnimationState { public string name; public float speed = 1f, time, length = 1f; public WrapMode wrapMode; public AnimationClip clip; }

	/// <summary>Keeps which clip plays, and sends the clip's events as it plays past them (each loop);
	/// nothing moves.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public AnimationClip clip;
		public WrapMode wrapMode;
		string playing;
		float playingUntil, clipTime;
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue (name, out s) ? s : null; } }
		public AnimationClip GetClip (string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public void AddClip (AnimationClip c, string name) { states[name] = new AnimationState { name = name, clip = c, length = c == null ? 1f : c.length, wrapMode = c == null ? WrapMode.Default : c.wrapMode }; }
		public bool isPlaying { get { return playing != null && Time.time < playingUntil; } }
		public bool IsPlaying (string name) { return playing == name && isPlaying; }
		public bool Play () { return clip != null && Play (clip.name); }
		public bool Play (string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			if (playing != name || !isPlaying) clipTime = 0f;
			playing = name;
			playingUntil = Loops (s) ? float.MaxValue : Time.time + s.length / Mathf.Max (Mathf.Abs (s.speed), 0.0001f);
			return true;
		}
		bool Loops (AnimationState s) { return s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop; }
		public void Rewind () { if (playing != null) { clipTime = 0f; Play (playing); } }
		internal void Step (float deltaTime)
		{
			if (!isPlaying) return;
			AnimationState s = this[playing];
			float from = clipTime;
			clipTime += deltaTime * Mathf.Abs (s.speed);
			if (s.clip == null) return;
			foreach (AnimationEvent e in s.clip.events) {
				float t = e.time;
				if (t <= from && Loops (s) && s.length > 0f) t += (Mathf.Floor ((from - t) / s.length) + 1f) * s.length;
				for (; t > from && t <= clipTime; t += s.length) {
					SendMessage (e.functionName, SendMessageOptions.DontRequireReceiver);
					if (!Loops (s) || s.length <= 0f) break;
				}
			}
		}
		public void CrossFade (string name) { Play (name); }
		/// <summary>
		/// There is no blend: fadeLength is ignored and the clip starts at once, as with Play.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { Play (name); }
		public void Stop () { playing = null; }
		public void Stop (string name) { if (playing == name) playing = null; }
		public IEnumerator GetEnumerator () { return states.Values.GetEnumerator (); }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public int cullingMask = -1;
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag ("MainCamera"); return go == null ? null : go.GetComponent<Camera> (); } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool playOnAwake = true;
		public bool loop;
		public float duration = 1f;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
	public class ParticleEmitter : Component { public bool emit; }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		/// <summary>
		/// Unity gives the asset file's raw bytes; here they are the UTF-8 encoding of text, so
		/// binary data does not survive.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes (text ?? ""); } }
	}
}
