using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Replaces one material slot on each mapped renderer when the quality level is at least
/// minQualityToSwap, and can later restore the materials it saved. A SwapShaderController registers
/// itself here so that this swapper can ask it to replace the swapper in its list.
/// </summary>
public class SwapShader : MonoBehaviour {
	
	[System.Serializable]
	public class RendererMapping{
		public Renderer targetRenderer;
		public Material newMaterial;
		/// <summary>
		/// Index into the renderer's materials array; it must be less than that array's length.
		/// </summary>
		public int materialToSwap;
	}

	public int minQualityToSwap;
	
	/// <summary>
	/// The original arrays, saved on the first Swap in the same order as rendererMappings; Revert
	/// matches them to renderers by index.
	/// </summary>
	List<Material[]> baseMaterials = new List<Material[]>();

	public List<RendererMapping> rendererMappings;
	
	SwapShaderController swapController;
	
	public void Swap()
	{
		if(QualityController.Instance.QualityLevel < minQualityToSwap){
			return;
		}
		
		if(baseMaterials == null)
			baseMaterials = new List<Material[]>();
		
		// Filled only while empty, so repeated swaps keep the first set of originals.
		if(baseMaterials.Count == 0)
			foreach(RendererMapping rendererMapping in rendererMappings)
				baseMaterials.Add(rendererMapping.targetRenderer.materials);
		
		foreach(RendererMapping rendererMapping in rendererMappings)
		{
			// With three materials and materialToSwap at 1, the result is the old material 0, the
			// new material, and the old material 2.
			Material[] newMat = new Material[rendererMapping.targetRenderer.materials.Length];
			
			newMat[rendererMapping.materialToSwap] = rendererMapping.newMaterial;
			
			StaticHelpers.Log("Swap " + gameObject.name);
			
			for(int i=0; i<newMat.Length; ++i)
				if (i != rendererMapping.materialToSwap)
					newMat[i] = rendererMapping.targetRenderer.materials[i];
			
			rendererMapping.targetRenderer.materials = newMat;
		}
	}
	
	public void Revert()
	{
		if(QualityController.Instance.QualityLevel < minQualityToSwap){
			return;
		}
		
		// Before any Swap the list is empty, so nothing is restored.
		for(int i = 0; i < baseMaterials.Count; i++)
		if(rendererMappings[i].targetRenderer != null)
			rendererMappings[i].targetRenderer.materials = baseMaterials[i];
	}
	
	/// <summary>
	/// Asks the registered controller to put newSwapper in place of this one; without a controller,
	/// nothing happens.
	/// </summary>
	public void swapInController(SwapShader newSwapper){
		
		if(swapController != null){
			swapController.swapSwapShaders(this,newSwapper);
		}
	}
	
	public void registerController(SwapShaderController swapContr){
		swapController = swapContr;
	}
	
	public SwapShaderController SwapController{
		get{ return swapController; }
	}
}
