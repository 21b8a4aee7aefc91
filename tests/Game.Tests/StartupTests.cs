using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void TheSplashScenesFollowOneAnother ()
	{
		Launch ();
		Assert.Equal (SceneManager.preSplashScreen, Application.loadedLevelName);
		session.Frames (1);
		Assert.Equal (SceneManager.splashScreen, Application.loadedLevelName);
		session.Frames (1);
		Assert.Equal (SceneManager.secondSplashScreen, Application.loadedLevelName);
		Assert.Contains ("SplashScreenOnlyLoading--Start", Log);
		Assert.NotNull (GameObject.Find ("GPGameServices"));
	}
}
