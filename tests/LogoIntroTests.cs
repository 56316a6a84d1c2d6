using UnityEngine;
using Xunit;

public class LogoIntroTests {
	[Fact]
	public void logoLeadsThroughTheIntroToTheTitleScreen() {
		Host.start("logo");
		Host.step(400);
		Assert.True(AdManager.isConnected);
		Assert.Equal(60, Application.targetFrameRate);
		Host.step(200);
		Assert.Equal("intro", Application.loadedLevelName);
		Host.step(2400);
		Assert.Equal("titleScreen", Application.loadedLevelName);
	}
}
