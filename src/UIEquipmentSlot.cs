using UnityEngine;

/// <summary>
/// Item slot connected to equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Retrieve the equipped item.
	/// </summary>

	override protected InvGameItem observedItem
	{
		// Shows no item when there is no equipment or the slot is empty.
		get { return (equipment != null ? equipment.GetItem(slot) : null); }
	}

	/// <summary>
	/// Inventory is what we will be equipping items to.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item)
	{
		// Without equipment, the given item is returned unchanged.
		if (equipment != null) return equipment.Replace(slot, item);
		return item;
	}
}
