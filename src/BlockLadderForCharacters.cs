/*
 * Removes its own GameObject at start when the selected character id is in
 * charactersToDisableLadder; a null or empty list leaves it in place.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockLadderForCharacters : MonoBehaviour {
	public 	List<int> 	charactersToDisableLadder;
	
	void Start()
	{
		if(charactersToDisableLadder !=null && charactersToDisableLadder.Count>0)
		{
			int characterSelected=PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character);
			if(charactersToDisableLadder.Contains(characterSelected))
			{
				destroyObject();
			}
		}
	}
	
	void destroyObject()
	{
		Destroy(gameObject);
	}
}
