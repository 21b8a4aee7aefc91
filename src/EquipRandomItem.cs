using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Script used to equip a random item with a random quality from a random list. Used by the inventory example.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Each click equips a random item from the first database, with random quality and level.
	/// InvDatabase.list must hold at least one database.
	/// </summary>
	void OnClick ()
	{
		// Clicks do nothing until an equipment target is assigned.
		if (equipment == null) return;

		// Get the list of items from the first database
		List<InvBaseItem> items = InvDatabase.list[0].items;

		// Don't do anything if there aren't any items to play with
		if (items.Count == 0 ) return;

		// Number of quality levels
		int qualityFactor = System.Enum.GetValues(typeof(InvGameItem.Quality)).Length;

		// Randomly select an index
		int index = Random.Range(0, items.Count);

		// Base item that serves as a template
		InvBaseItem baseItem = items[index];

		// Create the new gameItem based on the template
		InvGameItem gameItem = new InvGameItem(index, baseItem);

		// Random quality
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityFactor);

		// Random item level
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel,baseItem.maxItemLevel);
		// Equip the new item
		equipment.Equip(gameItem);
	}
}
