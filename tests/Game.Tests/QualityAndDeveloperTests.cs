/*
 * Checks settings-driven quality switching inside a level, slow-motion timing, and the developer
 * helpers added at run time. Each test launches, loads House_0_0, and asserts on renderer
 * materials, component flags, labels and preferences.
 */
using UnityEngine;
using Xunit;

public class QualityAndDeveloperTests : GameTest
{
	[Fact]
	public void TheQualitySetInTheSettingsSwapsTheShadersAndTurnsTheFan ()
	{
		Launch ();
		Run ("frames 10", "load House_0_0", "wait 5");
		Assert.Equal ("TV screen", GameObject.Find ("Level/TV").GetComponent<Renderer> ().material.name);
		// At the default quality the TV uses its plain material and the fan's rotation component
		// is disabled.
		Assert.False (GameObject.Find ("Level/Fan/Blades").GetComponent<SimpleRotate> ().enabled);

		// Two presses of the quality field, one more than the single press that gives level 1 in
		// the menu tests, switch the TV material to "TV glow" and start the fan.
		Run ("load MainMenu", "frames 3", "press MainMenu/Buttons/Settings", "frames 2", "press Settings/Quality/Field", "press Settings/Quality/Field", "press Settings/Exit", "frames 2");
		Run ("load House_0_0", "wait 5");
		Assert.Equal ("TV glow", GameObject.Find ("Level/TV").GetComponent<Renderer> ().material.name);
		Transform blades = GameObject.Find ("Level/Fan/Blades").transform;
		float before = blades.eulerAngles.y;
		Run ("frames 10");
		// The blades only need to have moved over ten frames; no speed is checked.
		Assert.NotEqual (before, blades.eulerAngles.y);
	}

	[Fact]
	public void SlowMotionReleasedDuringItsRampEndsAtFullSpeed ()
	{
		Launch ();
		// Three frames after the freeze, slow motion is still ramping down, so the release below
		// happens mid-ramp.
		Run ("load House_0_0", "wait 5", "send TimeController slowMoFreezeTime", "frames 3");
		Assert.True (Time.timeScale < 1f);
		Run ("send TimeController slowMoUnFreezeTime", "wait 2");
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void TheDeveloperScriptsStartALevelEquipTheInventoryAndDeleteTheSavedData ()
	{
		Launch ();
		Run ("load House_0_0", "wait 5");
		Assert.Equal ("House_0_0", Application.loadedLevelName);
		Assert.Equal (new LevelParams (PrefsKeys.LevelType.House, 0, 0).makeString (), Levels.Instance.getActiveLevel ().makeString ());

		Run ("add EquipItems", "frames 2");
		// After EquipItems the weapon slot has a label and the shield slot is empty.
		Assert.NotEqual ("", GameObject.Find ("Inventory/Slots/Weapon/Label").GetComponent<UILabel> ().text);
		Assert.Equal ("", GameObject.Find ("Inventory/Slots/Shield/Label").GetComponent<UILabel> ().text);
		// Twenty random items make it likely that a shield or boots appear; the two labels are
		// concatenated so either one is enough.
		for (int i = 0; i < 20; i++) Run ("press Inventory/RandomItem");
		Assert.NotEqual ("", GameObject.Find ("Inventory/Slots/Shield/Label").GetComponent<UILabel> ().text + GameObject.Find ("Inventory/Slots/Boots/Label").GetComponent<UILabel> ().text);

		Assert.True (PlayerPrefs.HasKey ("GOLD"));
		// PrefsDeleter removes saved data, shown here by the GOLD key.
		Run ("add PrefsDeleter");
		Assert.False (PlayerPrefs.HasKey ("GOLD"));
	}
}
