/*
 * Advances a Splash component through simulated time in small steps, checking that its backgrounds
 * swap around five seconds and that its level is requested around eight.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void SplashSwapsItsBackgroundsAfterFiveSecondsAndAsksForItsLevelAfterEight ()
	{
		var first = new GameObject ("Background");
		var second = Hidden ("Background2");
		Engine.Place<Splash> ("Splash", s => { s.background = first; s.background2 = second; s.LevelName = "MainMenu"; });
		Engine.Run (4.9f);
		Assert.True (first.activeSelf);
		Engine.Run (0.2f);
		Assert.False (first.activeSelf);
		Assert.True (second.activeSelf);
		// The clock totals 7.9 seconds after this run, so no level has been loaded yet; the next
		// 0.3 seconds bring it to 8.2.
		Engine.Run (2.8f);
		Assert.Null (Application.loadedLevelName);
		Engine.Run (0.3f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
