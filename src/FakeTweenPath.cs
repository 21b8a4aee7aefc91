using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A looped path of points that an NPC in the FakeTween state walks along.
/// </summary>
public class FakeTweenPath : MonoBehaviour {

	public List<Transform> points = new List<Transform> ();

	public Vector3 getPoint (int index) {
		return points.Count == 0 ? transform.position : points[index].position;
	}

	/// <summary>The point after the given one; the last leads back to the first.</summary>
	public int getNextPoint (int index) {
		return points.Count == 0 ? 0 : (index + 1) % points.Count;
	}

	public int getNearestPoint (Vector3 position) {
		int nearest = 0;
		for (int i = 1; i < points.Count; i++) {
			if ((points[i].position - position).sqrMagnitude < (points[nearest].position - position).sqrMagnitude) {
				nearest = i;
			}
		}
		return nearest;
	}
}
