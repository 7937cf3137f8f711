/*
 * Checks the hero's movement and the zones it runs through. Each test builds the scene with the
 * GameTest helpers, drives it with touches, buttons or trigger boxes, steps the engine and then
 * reads velocities, positions, animation states and static flags. The runs cover jumping and
 * waiting, the Player and nonMoveSS runners, accessories bought through PlayerPrefs, speed and
 * turn zones, lane limits per level, the gasoline and candle pickups, and the two camera scripts.
 * Hero gives a hero at the origin on long ground, and Trigger places a head-height trigger box.
 */
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
	[Fact]
	public void RunsAlongXAndJumpsFromTheJumpPad()
	{
		var hero = Hero();
		Engine.Run(1);
		// After one second the hero runs at 7 along x, and with precision 2 its y must round to
		// 0.00.
		Assert.Equal(7, hero.rigidbody.velocity.x, 1);
		Assert.Equal(0, hero.transform.position.y, 2);
		Assert.True(hero.zip.animation["run"].enabled);
		Scenes.Touch(50, 50);
		Engine.Step();
		// Precision 0 rounds both values to whole numbers, so any vertical speed from about 10.5
		// to 11.5 matches 11.2.
		Assert.Equal(11.2f, hero.rigidbody.velocity.y, 0);
		Engine.Run(0.3f);
		// One touch on the jump pad lifts the hero above y 2 within 0.3 s, and the special
		// animation plays while it is in the air.
		Assert.True(hero.transform.position.y > 2);
		Assert.True(hero.zip.animation["special"].enabled);
	}

	[Fact]
	public void WaitPadAndAWallAheadStopTheRunner()
	{
		var hero = Hero();
		// The wall stands at x 6, ahead of the hero starting at 0.
		Scenes.Box("wall", 6, 0);
		Scenes.Touch(750, 50);
		Engine.Run(0.5f);
		Assert.Equal(0, hero.transform.position.x, 2);
		Assert.True(hero.zip.animation["idle"].enabled);
		// With no arguments all touches are cleared, which lets go of the wait pad.
		Input.SetTouches();
		Engine.Run(1.5f);
		Assert.Equal(0, hero.rigidbody.velocity.x, 2);
		// The runner is stopped against the wall with its x between 4 and 5.
		Assert.InRange(hero.transform.position.x, 4, 5);
	}

	[Fact]
	public void PlayerRunnerWaitsOnFire1AndJumpsOnJump()
	{
		Scenes.Box("ground", 0, -1, 100, 1);
		var body = Scenes.Box("runner", 0, 0);
		body.AddComponent<Rigidbody>();
		var runner = body.AddComponent<Player>();
		// The jump pad sits at screen x 0 and the wait pad at x 700, matching the touch spots used
		// elsewhere.
		runner.jumpTouchPad = Scenes.Button<Joystick>(new GameObject("jump"), 0, 0);
		runner.waitTouchPad = Scenes.Button<Joystick>(new GameObject("wait"), 700, 0);
		// Holding Fire1 keeps the runner at x 0 just as the wait pad does; releasing it starts the
		// run at 7.
		Input.SetButton("Fire1", true);
		Engine.Run(0.5f);
		Assert.Equal(0, body.transform.position.x, 2);
		Input.SetButton("Fire1", false);
		Engine.Run(0.5f);
		Assert.Equal(7, body.rigidbody.velocity.x, 1);
		Input.SetButton("Jump", true);
		Engine.Run(0.2f);
		Assert.True(body.transform.position.y > 1);
	}

	[Fact]
	public void NonMoveSSStartsAtTheSpawnRunsRightAndReturnsAboveTheStartingPlane()
	{
		Scenes.Box("ground", 0, -1, 20, 1);
		new GameObject("PlayerSpawn").transform.position = new Vector3(-5, 0, 0);
		var body = new GameObject("spider");
		body.AddComponent<CharacterController>();
		var runner = body.AddComponent<nonMoveSS>();
		runner.StartingPlane = new GameObject("StartingPlane").transform;
		runner.jumpTouchPad = Scenes.Button<Joystick>(new GameObject("jump"), 0, 0);
		runner.waitTouchPad = Scenes.Button<Joystick>(new GameObject("wait"), 700, 0);
		Engine.Run(1);
		// The runner starts from the spawn at -5 and covers 4 to 5 units in one second.
		Assert.InRange(body.transform.position.x, -1.5f, -0.5f);
		Assert.Equal(0, body.transform.position.y, 1);
		// Moving the starting plane up to y 100 sends the runner back to it.
		runner.StartingPlane.position = new Vector3(0, 100, 0);
		float highest = 0;
		// y is read before each step, so the state after the 500th step is never read.
		for (int i = 0; i < 500; i++, Engine.Step()) highest = System.Math.Max(highest, body.transform.position.y);
		// The highest point must lie 4 to 5 above the plane's y of 100.
		Assert.InRange(highest, 104, 105);
	}

	[Fact]
	public void TieHatAndCigarSitOnTheirBonesAndTheTieGivesAFourthLife()
	{
		// The purchases are stored before the hero is built, so they are applied at its start.
		PlayerPrefs.SetInt("Tie", 1);
		PlayerPrefs.SetInt("Hat", 1);
		PlayerPrefs.SetInt("Cigar", 1);
		var hero = Hero();
		Engine.Step();
		// The hero starts with 3 lives (see the laser test in the level tests); the tie makes it
		// 4.
		Assert.Equal(4, hero.life);
		Assert.Equal("head", GameObject.Find("Tie (Clone)").transform.parent.name);
		Assert.Equal("head", GameObject.Find("Hat (Clone)").transform.parent.name);
		Assert.Equal("mouth_End", GameObject.Find("Cigar (Clone)").transform.parent.name);
	}

	/// <summary>
	/// Each row gives the zone name, its tag, and the x and z velocities expected. lvl4speed is
	/// Untagged, so it is matched by its name.
	/// </summary>
	[Theory]
	[InlineData("left", "left", -180, 0)]
	[InlineData("right", "right", 180, 0)]
	[InlineData("lvl4speed", "Untagged", -190, 0)]
	[InlineData("up", "up", 0, 120)]
	[InlineData("down", "down", 0, -120)]
	public void SpeedZonesSetTheVelocity(string name, string tag, float x, float z)
	{
		var hero = Hero();
		Trigger(name, tag);
		// 0.04 s is enough for the hero to enter the trigger it stands in and for the zone to set
		// the velocity.
		Engine.Run(0.04f);
		// The tuple is compared exactly, so the zone must set these values and not add to them.
		Assert.Equal((x, z), (hero.rigidbody.velocity.x, hero.rigidbody.velocity.z));
	}

	[Fact]
	public void SprintAddsToTheRunAndDecaysToZero()
	{
		var hero = Hero();
		Trigger("sprint", "sprint");
		Engine.Run(0.4f);
		// 0.4 s into the sprint the x speed must lie between 80 and 122.
		Assert.InRange(hero.rigidbody.velocity.x, 80, 122);
		Engine.Run(1.2f);
		Assert.Equal(0, hero.sprint);
		// Once the sprint has decayed to 0 the run is back at exactly 7, and it stays there.
		Assert.Equal(7, hero.rigidbody.velocity.x, 3);
		Engine.Run(0.5f);
		Assert.Equal(7, hero.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void SjumpThrowsTheHeroUpWithASprint()
	{
		var hero = Hero();
		Trigger("Sjump", "Sjump");
		Engine.Run(0.04f);
		Assert.InRange(hero.sprint, 25, 30);
		Assert.InRange(hero.rigidbody.velocity.y, 55, 61);
	}

	[Fact]
	public void BedJumpThrowsTheHeroOnToLaneThirty()
	{
		var bed = Hero();
		Trigger("bed", "SBedjump");
		Engine.Run(0.04f);
		// The x speed must be exactly 20 and the hero placed on the lane at z 30.
		Assert.Equal((20f, 30f), (bed.rigidbody.velocity.x, bed.transform.position.z));
		Assert.InRange(bed.rigidbody.velocity.y, 50, 55);
	}

	[Fact]
	public void TurnZonesTurnTheRunBackAndForth()
	{
		var hero = Hero();
		Trigger("turn", "turn");
		Engine.Run(0.5f);
		Assert.True(hero.moveleft);
		Assert.Equal(-7, hero.rigidbody.velocity.x, 1);
		// The turnRight zone is placed one unit toward -x, so the hero, now running left, runs
		// into it.
		Trigger("turnRight", "Untagged", hero.transform.position.x - 1);
		Engine.Run(0.2f);
		Assert.False(hero.moveleft);
		Assert.Equal(7, hero.rigidbody.velocity.x, 1);
	}

	[Fact]
	public void PosZeroAndTheLevelSixLimitHoldTheLane()
	{
		// Level 6 is loaded first, so the level-six lane limit of ±15 is in force.
		Level(6);
		var hero = Hero();
		hero.transform.position = new Vector3(0, 0, 1);
		// The zone is placed at the hero's z of 1 so the hero stands in it; the hero is then
		// snapped to z 0 and frozen on z.
		Trigger("pos 0").transform.position = new Vector3(0, 0.9f, 1);
		Engine.Step();
		Assert.Equal(0, hero.transform.position.z);
		Assert.True(hero.rigidbody.constraints.HasFlag(RigidbodyConstraints.FreezePositionZ));
		hero.transform.position = new Vector3(0, 0, 20);
		Engine.Step();
		Assert.Equal(15, hero.transform.position.z);
		hero.transform.position = new Vector3(0, 0, -20);
		Engine.Step();
		Assert.Equal(-15, hero.transform.position.z);
	}

	[Fact]
	public void LevelFiveRunsLeftAndLevelSetupsHoldTheirZLimits()
	{
		var hero = Hero();
		hero.gameObject.AddComponent<lvl5setup>();
		Engine.Run(1);
		Assert.Equal(-7, hero.rigidbody.velocity.x, 1);
		hero.transform.position = new Vector3(0, 0, 60);
		Engine.Step();
		// lvl5setup caps z at 57.5 above and -15 below; a z of 60 becomes 57.5 after one step.
		Assert.Equal(57.5f, hero.transform.position.z);
		hero.transform.position = new Vector3(0, 0, -20);
		Engine.Step();
		Assert.Equal(-15, hero.transform.position.z);
		var other = Scenes.Box("hero six", 0, 10);
		other.AddComponent<Rigidbody>();
		other.AddComponent<lvl6setup>();
		other.transform.position = new Vector3(0, 10, -40);
		Engine.Step();
		// lvl6setup raises a z of -40 to -30.
		Assert.Equal(-30, other.transform.position.z);
	}

	[Fact]
	public void GasolineComesOnceAndTheCandleStartsTheSpiderSceneOnce()
	{
		var hero = Hero();
		hero.gasoline = Engine.Prefab("gasoline");
		Trigger("gas", "gasoline");
		var candle = Trigger("candle", "Untagged", 3);
		// Without gravity the candle stays at head height and moves only as the scripts push it.
		candle.AddComponent<Rigidbody>().useGravity = false;
		Engine.Run(0.4f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "gasoline (Clone)");
		Assert.True(PlayerCollisions.SpiderDieScene);
		// The candle is set moving at -18 along x, back toward the hero.
		Assert.Equal(-18, candle.rigidbody.velocity.x, 1);
		PlayerCollisions.SpiderDieScene = false;
		Trigger("gas", "gasoline", hero.transform.position.x);
		Engine.Run(0.1f);
		// A second gasoline zone gives no second clone, so gasoline comes once.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "gasoline (Clone)");
		candle.transform.position = hero.transform.position + new Vector3(0, 0.9f, 0);
		Engine.Run(0.1f);
		// Moving the candle onto the hero again does not set the flag a second time.
		Assert.False(PlayerCollisions.SpiderDieScene);
	}

	[Fact]
	public void CameraFollowsTheHeroTheCandleAndFartherOnLevelTwelve()
	{
		var target = new GameObject("target");
		var candle = new GameObject("candle");
		candle.transform.position = new Vector3(50, 0, 0);
		var follow = new GameObject("camera").AddComponent<SmoothFollow2D>();
		follow.Target = target.transform;
		follow.candle = candle.transform;
		Engine.Step();
		// The camera keeps an offset of (-1, 5, -25) from the target at the origin.
		Assert.Equal(new Vector3(-1, 5, -25), follow.transform.position);
		PlayerCollisions.SpiderDieScene = true;
		Engine.Step();
		// While the spider scene runs, the camera follows the candle at x 50 with the same offset.
		Assert.Equal(new Vector3(49, 5, -25), follow.transform.position);
		PlayerCollisions.SpiderDieScene = false;
		Level(12);
		follow = new GameObject("camera").AddComponent<SmoothFollow2D>();
		follow.Target = new GameObject("target").transform;
		Engine.Step();
		// On level 12 a fresh camera keeps a larger offset of (-1, 8, -35).
		Assert.Equal(new Vector3(-1, 8, -35), follow.transform.position);
	}

	[Fact]
	public void CameraOpensTheMenuOnceWhenItHasCaughtUpNearZip()
	{
		var camera = new GameObject("camera");
		var target = new GameObject("zip").transform;
		camera.AddComponent<SmoothFollow2D>().Target = target;
		var ending = camera.AddComponent<onrender>();
		ending.Target = target;
		ending.zip = target.gameObject;
		ending.zipi = new GameObject("zipi");
		ending.zipi.transform.position = new Vector3(100, 0, 0);
		ending.menu = Scenes.PauseButton();
		var menu = ending.menu.GetComponent<GUIHANDLING>();
		Engine.Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		// Once the camera has caught up near zip, time stops and exactly one restart button (RL)
		// is made.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "RL (Clone)");
	}
}
