// Stand-in for the Prefab Evolution editor tool's script base (PEPrefabScript): the links and
// modifications it keeps for the editor, and hiding its internal objects, which here only switches
// its children off or on.
using System.Collections.Generic;
using UnityEngine;

namespace PrefabEvolution
{
	public class PEPrefabScript : MonoBehaviour
	{
		public List<Object> Links = new List<Object> ();
		public List<Object> Modifications = new List<Object> ();

		public void SetHideInternalObjects (bool hide)
		{
			foreach (Transform child in transform) child.gameObject.SetActive (!hide);
		}
	}
}
