using System.Collections.Generic;
using UnityEngine;

/// <summary>The developer scripts: the set-ups `add` drops for those that need their inspector values,
/// and the test scene TEsLoad opens.</summary>
public static partial class Scenes
{
	static void RegisterDeveloper ()
	{
		Engine.AddScene (InHouseAdController.TEST_SCENE_NAME, () => {
			// GAME_FILES_BASE_URL points the backend's file folder at this machine (file:// or a local server)
			string filesBaseUrl = System.Environment.GetEnvironmentVariable ("GAME_FILES_BASE_URL");
			if (!string.IsNullOrEmpty (filesBaseUrl)) BrainCloudStats.filesBaseUrl = filesBaseUrl;
			TestDownloader downloader = Add<TestDownloader> ("TestDownloader");
			downloader.textureToChange = Add<UITexture> ("TestDownloader/Ad");
		});
		Engine.AddPrefab ("Developer/TestDelegate", () => {
			TestDelegate test = Add<TestDelegate> ("TestDelegate");
			test.receiver = Add<TestDelegateReceiver> ("TestDelegate/Receiver");
			return test.gameObject;
		});
		Engine.AddPrefab ("Developer/ExampleScene", () => {
			ExampleScene example = Add<ExampleScene> ("ExampleScene");
			example.gameObject.AddComponent<InAppControllerTalvidex> ();
			example.label1 = Label ("ExampleScene/InApp1", "");
			example.label2 = Label ("ExampleScene/InApp2", "");
			example.label3 = Label ("ExampleScene/InApp3", "");
			example.label4 = Label ("ExampleScene/InApp4", "");
			example.label5 = Label ("ExampleScene/InApp5", "");
			example.label6 = Label ("ExampleScene/InApp6", "");
			example.label7 = Label ("ExampleScene/InApp7", "");
			return example.gameObject;
		});
		Engine.AddPrefab ("Developer/TestTurnLoadinOff", () => {
			Add<TestTurnLoadinOff> ("TestTurnLoadinOff").gameObject.AddComponent<LoadingWaitsForSignal> ();
			return Object ("TestTurnLoadinOff");
		});
		foreach (string example in new[] { "EquipItems", "EquipRandomItem", "UIEquipmentSlot" })
			Engine.AddPrefab ("Developer/" + example, InventoryExample);
	}

	/// <summary>NGUI's inventory example: a database of four items, a character wearing two of them
	/// (EquipItems), a button that equips a random one (EquipRandomItem) and a slot a kind that shows
	/// what is worn there (UIEquipmentSlot).</summary>
	static GameObject InventoryExample ()
	{
		InvDatabase db = Add<InvDatabase> ("Inventory/Database");
		db.items = new List<InvBaseItem> {
			new InvBaseItem { id16 = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon },
			new InvBaseItem { id16 = 1, name = "Shield", slot = InvBaseItem.Slot.Shield },
			new InvBaseItem { id16 = 2, name = "Armor", slot = InvBaseItem.Slot.Body },
			new InvBaseItem { id16 = 3, name = "Boots", slot = InvBaseItem.Slot.Boots }
		};
		InvEquipment equipment = Add<InvEquipment> ("Inventory/Character");
		Add<EquipItems> ("Inventory/Character").itemIDs = new[] { 0, 2 };
		Add<EquipRandomItem> ("Inventory/RandomItem").equipment = equipment;
		Object ("Inventory/RandomItem").AddComponent<BoxCollider> ();
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots }) {
			UIEquipmentSlot shown = Add<UIEquipmentSlot> ("Inventory/Slots/" + slot);
			shown.equipment = equipment;
			shown.slot = slot;
			shown.label = Label ("Inventory/Slots/" + slot + "/Label", "");
		}
		return db.transform.parent.gameObject;
	}
}

/// <summary>Puts the Loading scene in the mode that waits for a signal to close (waitForDestroySignal),
/// so that TestTurnLoadinOff is what closes it.</summary>
public class LoadingWaitsForSignal : MonoBehaviour
{
	void Awake () { if (LoadingController.Instance != null) LoadingController.Instance.waitForDestroySignal = true; }
}
