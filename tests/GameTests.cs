/*
 * Tests the game's scripts through the host. Each test builds a fresh game scene, steps it a 60th
 * of a second at a time with Program.Frame and Program.Tap, and then checks the objects, the
 * scripts' static state, PlayerPrefs and the console lines. Spawn copies an inactive original in
 * front of the player and switches the copy on. Copies and Original then find the copies and the
 * originals by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out the start's game scene and drives it by frames and taps.
public class GameTests
{
	readonly Scenes s;
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// This point lies outside every button box: the menu buttons cover y 70 to 130 and 270 to 330,
	/// and Pause covers x 870 to 930.
	/// </summary>
	static readonly Vector2 Nowhere = new Vector2(500, 400);

	public GameTests()
	{
		// Console output is captured for Logged. PlayerPrefs is not reset here, so tests that read
		// the scores set them first.
		Console.SetOut(log);
		Engine.Clear();
		Time.timeScale = 1;
		Screen.height = 768;
		s = Scenes.Game();
		// This frame gives every script its Awake, Main and Start, so each test begins on the home
		// menu.
		Program.Frame();
	}

	float Z { get { return s.player.transform.position.z; } }

	void Put(float x, float z) { s.player.transform.position = new Vector3(x, 1.2f, z); }

	static void Run(int frames)
	{
		for (var i = 0; i < frames; i++) Program.Frame();
	}

	static void RunUntil(Func<bool> done)
	{
		// The loop is capped at 2000 frames, about 33 seconds of play, so a condition that never
		// comes fails the assertion instead of looping.
		for (var i = 0; i < 2000 && !done(); i++) Program.Frame();
		Assert.True(done());
	}

	GameObject Spawn(GameObject original, float x, float ahead)
	{
		// Instantiating the transform returns the copy's transform. The 180-degree turn about y
		// makes the copy face -z, towards the player.
		var copy = (Transform)UnityEngine.Object.Instantiate(original.transform, new Vector3(x, 1, Z + ahead), Quaternion.Euler(0, 180, 0));
		copy.active = true;
		return copy.gameObject;
	}

	static GameObject[] Copies(params string[] names)
	{
		// Only the roots of copies carry the (Clone) suffix; their children keep their names.
		return Engine.Objects.Where(go => names.Any(name => go.name == name + "(Clone)")).ToArray();
	}

	int Logged(string line) { return log.ToString().Split('\n').Count(l => l.Trim() == line); }

	// Puts the player at z a and b in turn, each frame one step of the track's spawning.
	void Alternate(float x, float a, float b, int frames, Func<bool> until = null)
	{
		for (var i = 0; i < frames && (until == null || !until()); i++)
		{
			Put(x, i % 2 == 0 ? a : b);
			Program.Frame();
		}
	}

	void Die()
	{
		// A tiger 3 units ahead meets the pelvis box almost at once; one more frame runs after
		// playing drops.
		Spawn(s.tiger, 0, 3);
		RunUntil(() => !PONMenu.playing);
		Program.Frame();
	}

	[Fact]
	public void HomeMenuShowsWithItsMusic()
	{
		Assert.True(s.player.audio.isPlaying && s.player.audio.loop);
		Assert.Same(s.menu.start, s.player.audio.clip);
		Assert.Equal("edge jump up", s.eric.animation.playing);
		Assert.Equal(new[] { "idle" }, s.eric.animation.queued);
		Assert.True(s.menu.camfront.enabled);
		Assert.False(s.menu.camback.enabled);
		Assert.True(s.menu.menu.active);
		Assert.False(s.menu.gamegui.active || s.menu.gameovergui.active || PONMenu.playing);
		Assert.True(PONMenu.home);
		Assert.Equal("0", s.score.text);
		Assert.Equal("0", s.meat.text);
		Assert.Equal(15, myFirstPersonController.forwardSpeed);
		// Integer division: 768 / 16 is 48, and 768 / 25 is 30.
		Assert.Equal(768 / 16, s.score.fontSize);
		Assert.Equal(768 / 25, s.meat.fontSize);
	}

	[Fact]
	public void TapStartsARun()
	{
		var leftover = Spawn(s.car, 3.5f, 50);
		Program.Tap(Nowhere);
		Assert.True(s.menu.pause.active && s.menu.gamegui.active && s.menu.camback.enabled);
		Assert.False(s.menu.menu.active || s.menu.camfront.enabled || s.menu.arm.renderer.enabled);
		Assert.Same(s.menu.tap, s.player.audio.clip);
		Assert.True(PONMenu.playing && PONMenu.first && !PONMenu.home);
		Assert.Equal(0, UpdaterScript.score);
		Assert.Equal("run B", s.eric.animation.playing);
		Assert.DoesNotContain(leftover, Engine.Objects);
		var z = Z;
		Run(60);
		// At 15 units a second, 60 frames of 1/60 second move the player 15 units.
		Assert.Equal(z + 15, Z, 1);
	}

	[Fact]
	public void TrackScoresAndSpawnsAhead()
	{
		Program.Tap(Nowhere);
		RunUntil(() => Z > 31.5f);
		// The score rises 8 for every 2 units run. For example, at z 32.4 it reads 8 * 16 = 128.
		Assert.Equal((8 * (int)(Z / 2)).ToString(), s.score.text);
		Assert.Equal(15.2f, myFirstPersonController.forwardSpeed, 3);
		var hazard = Assert.Single(Copies("car", "lion", "rock", "dog", "tiger", "spider", "jaguar", "cheetah"));
		Assert.Equal(0, hazard.transform.position.x, 2);
		Assert.InRange(hazard.transform.position.z, 118, 121);
		Assert.All(Copies("meat"), meat => Assert.Equal(-3.5f, meat.transform.position.x));
	}

	[Fact]
	public void LaneObstaclesOnlyInOuterLanesAndNotInWater()
	{
		Program.Tap(Nowhere);
		Alternate(0, 40.1f, 80.1f, 20);
		// In the middle lane no lane obstacle spawns at all.
		Assert.DoesNotContain(Engine.Objects, go => go.name.EndsWith("(Clone)"));
		Alternate(3.5f, 40.1f, 80.1f, 20);
		var obstacles = Copies("barricade", "barricade right", "hydrant", "enemy", "trash", "hot dogs right");
		// 20 frames in the right lane give 20 obstacles, one per frame.
		Assert.Equal(20, obstacles.Length);
		Assert.All(obstacles, o => Assert.Equal(3.5f, o.transform.position.x));
		UpdaterScript.water = true;
		Alternate(3.5f, 40.1f, 80.1f, 20);
		// With the water flag set, no further copy appears.
		Assert.Equal(20, Engine.Objects.Count(go => go.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void WaterWaitsTill60SpiderTill250AndStopsTheTrack()
	{
		Program.Tap(Nowhere);
		Alternate(-3.5f, 30.1f, 60.1f, 150);
		Assert.Empty(Copies("water", "green spider"));
		Assert.NotEmpty(Copies("car"));
		Assert.All(Copies("meat"), meat => Assert.Equal(3.5f, meat.transform.position.x));
		// Water is cleared each frame, as leaving it does, so that the spawning goes on.
		Alternate(0, 210.1f, 240.1f, 150, () => UpdaterScript.water = false);
		Assert.Empty(Copies("green spider"));
		Assert.NotEmpty(Copies("water"));
		// Runs until a water copy lies beyond z 2000; after that, 100 more frames add no object.
		Alternate(0, 2010.1f, 2040.1f, 2000, () => Copies("water").Any(w => w.transform.position.z > 2000));
		var spawned = Engine.Objects.ToList();
		Alternate(0, 2010.1f, 2040.1f, 100);
		Assert.All(Engine.Objects, go => Assert.Contains(go, spawned));
	}

	[Theory]
	[InlineData("tiger", "jump")]
	[InlineData("jaguar", "Big_Cat_Bite")]
	[InlineData("cheetah", "Jump")]
	[InlineData("dog", "attack")]
	[InlineData("spider", "Attack")]
	[InlineData("green spider", "Attack")]
	[InlineData("enemy", "Howl")]
	public void AnimalKillsThePlayer(string name, string attack)
	{
		Program.Tap(Nowhere);
		// Each case names the clip the animal must be playing once the run has ended.
		var animal = Spawn(Original(name), 0, 10);
		RunUntil(() => !PONMenu.playing);
		Assert.False(PONMenu.first);
		Assert.Equal("death", s.eric.animation.playing);
		Assert.Equal(attack, animal.animation.playing);
		Assert.NotEmpty(animal.audio.played);
	}

	[Theory]
	[InlineData("tiger", "sit_down", 3, true)]
	[InlineData("jaguar", "Big_Cat_Die", 3, false)]
	[InlineData("cheetah", "Idle_Sit Down", 3, true)]
	[InlineData("dog", "death", 3, false)]
	[InlineData("spider", "Death", 3, false)]
	[InlineData("lion", null, 0, false)]
	[InlineData("enemy", null, 0, false)]
	public void KickKillsTheAnimal(string name, string died, float thrown, bool rolled)
	{
		Program.Tap(Nowhere);
		// Eric playing attack 4 at the contact makes it a kick. Each case gives the animal's death
		// clip, its sideways throw, and whether it is rolled.
		s.eric.animation.Play("attack 4");
		var animal = Spawn(Original(name), 0, 10);
		var from = animal.transform.position;
		// Waits for the animal's first sound, then 10 more frames before checking.
		RunUntil(() => animal.audio.played.Count > 0);
		Run(10);
		Assert.True(PONMenu.playing);
		Assert.Equal(died, animal.animation.playing);
		Assert.Equal(thrown, Math.Abs(animal.transform.position.x), 3);
		// A thrown animal ends 3 units to a side and 20 further along z. The lion and the enemy
		// stay put and play no clip.
		Assert.Equal(from.z + (thrown > 0 ? 20 : 0), animal.transform.position.z, 3);
		// Still facing the player, rolled 60 degrees towards the throw side.
		var roll = rolled ? Math.Sign(animal.transform.position.x) * 60 : 0;
		// The vectors are compared as strings rounded to one decimal, so tiny float error in the
		// rotations does not matter.
		Assert.Equal((Quaternion.Euler(0, 180, roll) * new Vector3(0, 1, 1)).ToString(), (animal.transform.localRotation * new Vector3(0, 1, 1)).ToString());
	}

	[Fact]
	public void LionPouncesThenKnocksThePlayerBack()
	{
		Program.Tap(Nowhere);
		var lion = Spawn(s.lion, 0, 15);
		// This is the pounce child of this copy, not the one under the original lion.
		var pounce = Engine.Objects.Single(go => go.name == "lion pounce" && go.transform.parent == lion.transform);
		RunUntil(() => pounce.animation.playing == "Attack_Start");
		Assert.True(PONMenu.playing);
		Assert.NotEmpty(pounce.audio.played);
		float before;
		do
		{
			before = Z;
			Program.Frame();
		} while (PONMenu.playing);
		// The last frame moves the player 0.25 units (15 / 60), then the knock-back takes off 4.
		Assert.Equal(before + 0.25f - 4, Z, 2);
		Assert.Equal("death", s.eric.animation.playing);
	}

	[Fact]
	public void OtherContactsChangeNothing()
	{
		// Spawned at the player's own z on the home menu, the tiger only causes a log line and
		// starts no animation.
		var atHome = Spawn(s.tiger, 0, 0);
		Program.Frame();
		Assert.Equal(1, Logged("Debug.Log: LYCON TRIGGER tiger(Clone) with Bip01 Pelvis"));
		Assert.Null(atHome.animation.playing);
		Program.Tap(Nowhere);
		Spawn(s.tiger, 0, 50);
		// The dog and the tiger overlap each other, but the dog keeps its box and the run goes on
		// unchanged.
		var dog = Spawn(s.dog, 0, 50);
		Run(2);
		Assert.Equal(1, Logged("Debug.Log: LYCON TRIGGER dog(Clone) with tiger(Clone)"));
		Assert.True(PONMenu.playing && dog.GetComponent<Collider>().enabled);
		Assert.Null(dog.animation.playing);
		Assert.Equal("run B", s.eric.animation.playing);
	}

	[Fact]
	public void KilledDogKillsNoOne()
	{
		Program.Tap(Nowhere);
		s.eric.animation.Play("attack 4");
		var dog = Spawn(s.dog, 0, 5);
		RunUntil(() => dog.transform.position.x != 0);
		Run(10);
		s.eric.animation.Play("run B");
		// The player moves into the kicked dog's lane and runs past it, staying alive, while a
		// second contact line is logged.
		Put(dog.transform.position.x, Z);
		RunUntil(() => Z > dog.transform.position.z + 2);
		Assert.True(PONMenu.playing);
		Assert.Equal(2, Logged("Debug.Log: LYCON TRIGGER dog(Clone) with Bip01 Pelvis"));
	}

	[Fact]
	public void CarDrivesAtThePlayerAndStandsAfterADeath()
	{
		Program.Tap(Nowhere);
		var car = Spawn(s.car, 0, 60);
		var z = car.transform.position.z;
		Run(60);
		// The car comes 15 units closer in 60 frames, and it stays where it is after a death.
		Assert.Equal(z - 15, car.transform.position.z, 2);
		Die();
		z = car.transform.position.z;
		Run(30);
		Assert.Equal(z, car.transform.position.z);
	}

	[Fact]
	public void WaterMakesEricSwimAmongWhales()
	{
		Program.Tap(Nowhere);
		var water = Spawn(s.water, 0, 40);
		UpdaterScript.water = true;
		RunUntil(() => UpdaterScript.swimming);
		Assert.Equal("dive", s.eric.animation.playing);
		Assert.Equal(new[] { "swim" }, s.eric.animation.queued);
		Assert.Equal(1, Logged("Debug.Log: Swim"));
		Assert.Equal(new[] { "man cry" }, water.audio.played.Select(c => c.name));
		Run(20);
		Assert.Equal(new[] { "man cry", "splash" }, water.audio.played.Select(c => c.name));
		RunUntil(() => Copies("whale").Length > 0);
		// The whales form a row 30 units ahead at two different x values, one of them an outer
		// lane.
		var row = Copies("whale").Select(w => w.transform.position).ToArray();
		Assert.Equal(2, row.Select(p => p.x).Distinct().Count());
		Assert.Contains(row, p => Math.Abs(p.x) == 3.5f);
		Assert.All(row, p => Assert.InRange(p.z - Z, 29.5f, 30.5f));
		RunUntil(() => !UpdaterScript.swimming);
		Assert.Equal("dive", s.eric.animation.playing);
		Assert.Equal(new[] { "run B" }, s.eric.animation.queued);
		Assert.False(UpdaterScript.water);
		Program.Frame();
		Assert.Empty(Copies("whale"));
	}

	[Fact]
	public void SpawnedCopiesAreClearedBehindThePlayer()
	{
		Program.Tap(Nowhere);
		var meat = Spawn(Original("meat"), -3.5f, 0);
		var z = meat.transform.position.z;
		// A copy 199 units behind stays and one 201 behind goes. A whale copy stays at 9 behind
		// but not at 11, while the originals are kept.
		Put(0, z + 199);
		Program.Frame();
		Assert.Contains(meat, Engine.Objects);
		Put(0, z + 201);
		Program.Frame();
		Assert.DoesNotContain(meat, Engine.Objects);
		Spawn(s.water, 0, 0);
		Program.Frame();
		Assert.True(UpdaterScript.swimming);
		var whale = Spawn(s.whale, 3.5f, 5);
		Put(0, whale.transform.position.z + 9);
		Program.Frame();
		Assert.Contains(whale, Engine.Objects);
		Put(0, whale.transform.position.z + 11);
		Program.Frame();
		Assert.DoesNotContain(whale, Engine.Objects);
		Assert.Contains(s.whale, Engine.Objects);
		Assert.Contains(s.car, Engine.Objects);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1000000, false)]
	public void GameOverShowsTheScore(int stored, bool record)
	{
		PlayerPrefs.SetInt("High_Score", stored);
		Program.Tap(Nowhere);
		Run(60);
		Die();
		Run(30);
		Assert.False(s.menu.gamegui.active || s.menu.pause.active);
		Assert.True(s.menu.gameovergui.active);
		Assert.Equal("Score :" + UpdaterScript.score, s.goscore.text);
		Assert.Equal("Meat :0", s.gocoin.text);
		Assert.Equal(record, s.menu.hstitle.active);
		Assert.Equal(1, Logged("Debug.Log: gameover"));
	}

	[Fact]
	public void PauseStopsAndResumes()
	{
		Program.Tap(Nowhere);
		Program.Tap(Scenes.Pause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Resume", s.buttons.guiPause.text);
		var z = Z;
		Run(30);
		// With timeScale 0 the engine's deltaTime is 0, so the player does not move.
		Assert.Equal(z, Z);
		Program.Tap(Scenes.Pause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Pause", s.buttons.guiPause.text);
		Run(10);
		Assert.True(Z > z);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1000000)]
	public void HomeStoresTheScores(int stored)
	{
		PlayerPrefs.SetInt("High_Score", stored);
		PlayerPrefs.SetInt("Total_Coin", 5);
		Program.Tap(Nowhere);
		Run(60);
		// The stored total of 5 plus these 3 gives the 8 checked below.
		UpdaterScript.coincount = 3;
		Die();
		var score = UpdaterScript.score;
		Program.Tap(Scenes.Home);
		Assert.True(s.menu.menu.active && PONMenu.home && s.menu.camfront.enabled);
		Assert.False(s.menu.gameovergui.active || s.menu.camback.enabled);
		Assert.Same(s.menu.start, s.player.audio.clip);
		Assert.Equal(1.2f, s.player.transform.position.y);
		Assert.Equal(0, Z);
		Assert.Equal(0, myFirstPersonController.forwardSpeed);
		Assert.Equal(new[] { "idle" }, s.eric.animation.queued);
		Assert.Equal(score, PlayerPrefs.GetInt("This_Score", -1));
		Assert.Equal(3, PlayerPrefs.GetInt("This_Coin_Score", -1));
		Assert.Equal(8, PlayerPrefs.GetInt("Total_Coin", -1));
		Assert.Equal(Math.Max(stored, score), PlayerPrefs.GetInt("High_Score", -1));
		Assert.Equal(Math.Max(stored, score).ToString(), s.highscore.text);
		Assert.Equal("8", s.totalcoin.text);
		// The Android stub prints each call, so this line shows Home reached it once.
		Assert.Equal(1, Logged("Android: com.unity3d.player.UnityPlayer.currentActivity.Launch()"));
	}

	[Fact]
	public void PlayAgainStartsANewRun()
	{
		Program.Tap(Nowhere);
		Run(60);
		Die();
		var score = UpdaterScript.score;
		var tiger = Copies("tiger").Single();
		Program.Tap(Scenes.Play);
		Assert.Equal(score, PlayerPrefs.GetInt("This_Score", -1));
		Assert.True(s.menu.gamegui.active && s.menu.pause.active && PONMenu.playing && !PONMenu.home);
		Assert.False(s.menu.gameovergui.active || UpdaterScript.water || UpdaterScript.swimming);
		Assert.Equal("0", s.meat.text);
		Assert.Equal(15, myFirstPersonController.forwardSpeed);
		Assert.Equal("run B", s.eric.animation.playing);
		// The tiger copy from the last run is gone.
		Assert.DoesNotContain(tiger, Engine.Objects);
		var z = Z;
		Run(60);
		Assert.True(Z > z + 14);
	}

	[Fact]
	public void RateAndLikeOpenTheirPagesAndStartNoRun()
	{
		Program.Tap(Scenes.Rate);
		Program.Tap(Scenes.Like);
		Assert.Equal(1, Logged("Application.OpenURL: market://details?id=YOUR_PACKAGE_ID"));
		Assert.Equal(1, Logged("Application.OpenURL: https://www.facebook.com/examplepage"));
		Assert.True(PONMenu.home);
		Assert.False(PONMenu.playing);
	}

	[Fact]
	public void SecondTouchStartsNoNewRun()
	{
		Program.Tap(Nowhere);
		Run(60);
		var z = Z;
		Program.Tap(Nowhere);
		// A tap during a run neither resets the position nor clears the score.
		Assert.True(Z > z);
		Assert.NotEqual(0, UpdaterScript.score);
	}

	GameObject Original(string name)
	{
		// Single needs exactly one object with this exact name; because copies carry (Clone), this
		// finds the original.
		return Engine.Objects.Single(go => go.name == name);
	}
}
