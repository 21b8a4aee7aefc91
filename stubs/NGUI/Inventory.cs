// Replacement for NGUI's inventory example: item templates in databases, game items made from them,
// equipment holding one item a slot, and a slot widget that shows the item it observes.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Boots, Trinket }
	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Common, Fine, Superior, Legendary }
	public Quality quality = Quality.Common;
	public int itemLevel = 1;
	public InvBaseItem baseItem { get; private set; }
	public InvGameItem (int id, InvBaseItem baseItem) { this.baseItem = baseItem; }
	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

/// <summary>A list of item templates; every database in the scene is in list.</summary>
public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase> ();
	public List<InvBaseItem> items = new List<InvBaseItem> ();

	void OnEnable () { list.Add (this); }
	void OnDisable () { list.Remove (this); }

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list) foreach (InvBaseItem item in db.items) if (item.id16 == id) return item;
		return null;
	}
}

/// <summary>One item a slot; equipping puts the item in its template's slot and gives back the one it replaced.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem> ();

	public InvGameItem Equip (InvGameItem item) { return Replace (item.baseItem.slot, item); }
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem (slot);
		if (item == null) items.Remove (slot); else items[slot] = item;
		Debug.Log ("InvEquipment: " + slot + " " + (item == null ? "emptied" : "holds " + item.name));
		return previous;
	}
	public InvGameItem GetItem (InvBaseItem.Slot slot) { InvGameItem item; return items.TryGetValue (slot, out item) ? item : null; }
}

/// <summary>A slot widget: its label shows the name of the item it observes, or nothing.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void Update ()
	{
		if (label == null) return;
		InvGameItem item = observedItem;
		label.text = item == null ? "" : item.name;
	}
}
