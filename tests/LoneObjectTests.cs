/*
 * Drives the splash and the two test movers one Program.Frame at a time, each test starting from a
 * cleared engine, and checks sizes, the loaded level, positions and animations.
 */
using UnityEngine;
using Xunit;

// The splash and the test movers, each on its one object.
public class LoneObjectTests
{
	public LoneObjectTests()
	{
		Engine.Clear();
		// A time scale of 1 keeps an earlier test from scaling per-frame movement.
		Time.timeScale = 1;
	}

	static Transform Make(string name)
	{
		return new GameObject(name).transform;
	}

	[Fact]
	public void SplashFillsTheScreenHeightThenLoadsTheGame()
	{
		Screen.height = 768;
		var splash = Scenes.Splash();
		Program.Frame();
		Assert.Equal(768, splash.gameObject.guiTexture.pixelInset.height);
		Assert.Equal(750, splash.gameObject.guiTexture.pixelInset.width);
		Assert.Equal("first", Application.levelToLoad);
	}

	[Fact]
	public void RuntestMovesThreeUnitsASecond()
	{
		var mover = Make("runtest");
		mover.gameObject.AddComponent<runtest>();
		for (var i = 0; i < 60; i++) Program.Frame();
		// Sixty frames must bring z to 3, so 0.05 a frame.
		Assert.Equal(3, mover.position.z, 2);
	}

	[Fact]
	public void TestrunIdlesFiveSecondsThenRuns()
	{
		var eric = Make("Eric");
		eric.gameObject.AddComponent<Animation>();
		var mover = Make("testrun");
		mover.gameObject.AddComponent<testrun>().eric = eric;
		Program.Frame();
		Assert.Equal("idle", eric.animation.playing);
		for (var i = 0; i < 295; i++) Program.Frame();
		Assert.Equal(0, mover.position.z);
		// Allows up to ten more frames for the clip to leave idle.
		for (var i = 0; i < 10 && eric.animation.playing == "idle"; i++) Program.Frame();
		Assert.Equal("run B", eric.animation.playing);
		var z = mover.position.z;
		for (var i = 0; i < 10; i++) Program.Frame();
		// Ten running frames add one unit, 0.1 a frame.
		Assert.Equal(z + 1, mover.position.z, 3);
	}
}
