/*
 * Checks replay recording and the first-level tutorial and tips. Both tests launch the game more
 * than once and rely on saved preferences carrying over between launches: the replays setting in
 * one, the first-launch flag and the tips already shown in the other.
 */
using UnityEngine;
using Xunit;

public class ReplaysAndTipsTests : GameTest
{
	[Fact]
	public void ALevelIsRecordedOnlyWithReplaysOnAndItsFramePlaysIt ()
	{
		Launch ();
		// Twelve seconds into the level with replays off, nothing is recorded and the pause screen
		// has no replay frame.
		Run ("frames 10", "load House_0_0", "wait 12", "press GUI/Pause", "frames 20");
		Assert.DoesNotContain ("Everyplay: recording", Log);
		Assert.Null (GameObject.Find ("GUI/Replayer/Frame/Panel"));

		Launch ();
		// Turning the checkbox on in settings saves the replays setting before the level is loaded
		// again.
		Run ("frames 10", "press MainMenu/Buttons/Settings", "frames 2", "press Settings/Replays/Checkbox", "press Settings/Exit", "frames 2");
		Assert.True (PrefsKeysMain.getReplaysOn ());
		Run ("load House_0_0", "wait 12");
		Assert.Contains ("Everyplay: recording", Log);
		Run ("press GUI/Pause", "frames 20", "press GUI/Replayer/Frame/Panel/Play", "frames 5");
		Assert.Contains ("Everyplay: playing the last recording", Log);
	}

	[Fact]
	public void TheFirstLevelTeachesTheControlsOnceAndItsTipsShowOnce ()
	{
		Launch ();
		Run ("load Map_0_0", "wait 5");
		// The tutorial's first box is shown with time stopped.
		Assert.Equal ("tutorial joystick", GameObject.Find ("TutorialSingleton/InfoBox/Text").GetComponent<UILabel> ().text);
		Assert.True (Time.timeScale < 0.001f);
		// Six taps on the touch layer take the tutorial to its end, after which time runs and the
		// first-launch flag is cleared.
		for (int i = 0; i < 6; i++) Run ("press TutorialSingleton/TouchLayer", "frames 2");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (PrefsKeysMain.getFirstLaunch ());

		// Walking forward toward the ladder brings up its tip, and its OK button closes it.
		Run ("axis VerticalMain 1", "frames 6", "axis VerticalMain 0", "frames 20");
		Assert.Equal ("walk into the ladder to climb it", GameObject.Find ("GUI/Popups/Tip/GUI/PositioningHelper/TipPanel/Background/Text").GetComponent<UILabel> ().text);
		Run ("press GUI/Popups/Tip/GUI/PositioningHelper/TipPanel/OKAnimation", "frames 20");
		Assert.Null (GameObject.Find ("GUI/Popups/Tip/GUI/PositioningHelper/TipPanel/Background"));

		Launch ();
		Run ("load Map_0_0", "wait 5");
		// On the next launch neither the tutorial nor the ladder tip appears again.
		Assert.Null (GameObject.Find ("TutorialSingleton"));
		Run ("axis VerticalMain 1", "frames 6", "axis VerticalMain 0", "frames 20");
		Assert.Null (GameObject.Find ("GUI/Popups/Tip/GUI/PositioningHelper/TipPanel/Background"));
	}
}
