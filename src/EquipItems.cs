using UnityEngine;

/// <summary>
/// Script used to equip the specified items onto the host game object during Start().
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// The list of IDs to equip.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Add the item to game object on Start()
	/// </summary>

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Reuses an existing InvEquipment and adds one only if none exists.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Random.Range with int bounds excludes the maximum, giving 0 to count-1. This relies
			// on the Quality values being consecutive from 0.
			int qualityFactor = System.Enum.GetValues(typeof(InvGameItem.Quality)).Length;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(id);

				if (template != null)
				{
					InvGameItem item = new InvGameItem(id, template);
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityFactor);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel,template.maxItemLevel);
					eq.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}
		// Removes itself even when nothing was equipped, so equipping happens once per object.
		Destroy(this);
	}
}
