/*
 * Each call gives every child that has a SkinnedMeshRenderer the next material in the list,
 * wrapping to the first after the last. The index carries over between calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwapNPCMaterial : MonoBehaviour {

	public List<Material> maleMaterials;

	int lastMaterialIndex;
	SkinnedMeshRenderer skinnedMeshRenderer;

	public void swapMaterial () {
		
		for ( int i = 0; i < transform.childCount; ++i ) {
			if ( transform.GetChild ( i ).GetComponent<SkinnedMeshRenderer>() != null ) {
				skinnedMeshRenderer = transform.GetChild ( i ).GetComponent<SkinnedMeshRenderer>();
				skinnedMeshRenderer.material = maleMaterials[ lastMaterialIndex ];
				lastMaterialIndex++;

				// Example: with three materials and two such children, the first call uses 0 and 1
				// and the next uses 2 and 0.
				if ( lastMaterialIndex == maleMaterials.Count) {					
					lastMaterialIndex = 0;
				}

			}
		}
	}
}
