/*
 * Turns a list of renderers on or off and can swap their material. When the list is left empty,
 * Start fills it with this object's own renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeRendererProperties : MonoBehaviour {
	public List<Renderer> renderersToChange;
	public bool enabled = true;
	public bool changeMaterial = true;
	public Material newMaterial;

	/// <summary>
	/// Only seeds the list when it is empty, so an inspector-filled list takes precedence over the
	/// object's own renderer.
	/// </summary>
	private void Start()
	{
		if (renderer!=null) {
			if(renderersToChange==null)renderersToChange = new List<Renderer>();
			if(renderersToChange.Count==0)renderersToChange.Add(renderer);
		}
	}

	public void changeRenderers()
	{
		if (renderersToChange!=null && renderersToChange.Count>0) {
			int count = renderersToChange.Count;
			for (int i = 0; i<count; i++) {
				changeRenderer(renderersToChange[i]);
			}
		}
	}

	private void changeRenderer(Renderer rend)
	{
		if(enabled){
			rend.enabled = true;
		}else{
			rend.enabled = false;
		}

		if(changeMaterial){
			rend.material = newMaterial;
		}
	}
}
