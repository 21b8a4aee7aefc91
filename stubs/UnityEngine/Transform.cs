// Stand-in for the Unity engine: the transform hierarchy with real position, rotation and scale math.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentValue; }
			set { SetParent (value, true); }
		}
		public void SetParent (Transform newParent) { SetParent (newParent, true); }
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentValue != null) parentValue.children.Remove (this);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add (this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged (gameObject, !wasActive);
		}
		public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentValue) if (t == p) return true; return false; }

		/// <summary>A child by name, or by a path of names below this one.</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.TransformPoint (localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse (parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale (parentValue.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scale is multiplied axis by axis and applied before the world rotation. This matches
		/// Unity's matrix chain only when no rotation lies between non-uniform scales; otherwise
		/// Unity would shear and this stub does not.
		/// </summary>
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		public void Translate (Vector3 v) { Translate (v, Space.Self); }
		public void Translate (Vector3 v, Space space) { position += space == Space.Self ? TransformDirection (v) : v; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 euler) { Rotate (euler, Space.Self); }
		public void Rotate (Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler (euler);
			if (space == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 axis, float angle) { Rotate (axis, angle, Space.Self); }
		public void Rotate (Vector3 axis, float angle, Space space)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			if (space == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		/// <summary>Unity 4's form: turns around an axis through the object's own position, by radians.</summary>
		public void RotateAround (Vector3 axis, float angle) { Rotate (axis, angle * Mathf.Rad2Deg, Space.World); }
		public void LookAt (Transform target) { LookAt (target.position, Vector3.up); }
		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation (d, worldUp);
		}
	}
}
