using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LogoIntroTests {
	[Fact]
	public void logoFadesPlaysThePixelLogoAndLoadsTheIntro() {
		Host.start("logo");
		Host.step(1);
		Assert.True(Play.get<ImmersiveMode>("ImmersiveMode").isImmersive);
		Assert.Equal(60, Application.targetFrameRate);
		// After the first frame the game runs immersive at 60 frames per second with the ad zone
		// connected.
		Assert.Contains("ad zone video_zone Interstitial connected", Host.dump(null));
		// The pixel logo is still hidden on frame 291 and shown by frame 371; the intro is loaded
		// by frame 471.
		Host.step(290);
		Assert.False(Play.find("pixelFrame").activeSelf);
		Host.step(80);
		Assert.True(Play.find("pixelFrame").activeSelf);
		Assert.Equal("pixellogo", Play.get<tk2dSpriteAnimator>("pixelFrame/character").CurrentClip.name);
		Host.step(100);
		Assert.Equal("intro", Application.loadedLevelName);
	}

	[Fact]
	public void connectionCheckWithoutAnswerSaysNotConnectedAfterFiveSeconds() {
		// Five seconds at 60 frames per second is 300 frames, so the flag still holds then and
		// drops by frame 302.
		Environment.SetEnvironmentVariable("PING_HOST", "no answer");
		try {
			Host.start("logo");
			AdManager.isConnected = true;
			Host.step(300);
			Assert.True(AdManager.isConnected);
			Host.step(2);
			Assert.False(AdManager.isConnected);
		} finally {
			// Cleared so that later tests ping normally.
			Environment.SetEnvironmentVariable("PING_HOST", null);
		}
	}

	[Fact]
	public void introPlaysEachFrameAfterTheOneBeforeThenTheTitleScreen() {
		Host.start("intro");
		string[] frames = { "knightFrame", "knaveFrame", "wizardFrame", "archerFrame", "tamerFrame", "ninjaFrame", "dragonFrame" };
		int seen = 0;
		float x = Play.find("knightFrame/character").transform.position.x;
		for (int i = 0; i < 3000; i++) {
			Host.step(1);
			if (Application.loadedLevelName != "intro") break;
			if (i == 20) Assert.NotEqual(x, Play.find("knightFrame/character").transform.position.x);
			string active = frames.SingleOrDefault(f => Play.find(f).activeSelf);
			// seen moves only to the very next frame, so a frame shown out of order fails the
			// following assertion.
			if (active != null && Array.IndexOf(frames, active) == seen + 1) seen++;
			if (active != null) Assert.Equal(frames[seen], active);
		}
		Assert.Equal(6, seen);
		Assert.Equal("titleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void tapOrBackSkipsToWhereTheIntroWouldEnd() {
		Host.start("intro");
		Play.run("step 10", "mouse down", "step");
		Assert.Equal("titleScreen", Application.loadedLevelName);
		Host.start("options");
		// An intro opened from options returns to options, both on Escape and when it runs to its
		// end.
		Play.run("load intro", "step 10", "key Escape", "step");
		Assert.Equal("options", Application.loadedLevelName);
		Play.run("load intro", "step 3000");
		Assert.Equal("options", Application.loadedLevelName);
	}

	[Fact]
	public void embersRiseFromBelowAndAreGoneAtTheTop() {
		Host.start("intro");
		UnityEngine.Object.FindObjectOfType<IntroAnimation>().showEmbers();
		Host.step(1);
		EmberBehaviour[] embers = UnityEngine.Object.FindObjectsOfType<EmberBehaviour>();
		Assert.Equal(100, embers.Length);
		// All 100 embers start between y -7 and -4.9 and are gone within 611 frames.
		Assert.All(embers, e => Assert.InRange(e.transform.position.y, -7f, -4.9f));
		float y = embers[0].transform.position.y;
		Host.step(10);
		Assert.True(embers[0].transform.position.y > y);
		Host.step(600);
		Assert.All(embers, e => Assert.False(e));
	}
}
