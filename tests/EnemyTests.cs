/*
 * Checks the enemies by building each scene from bare objects, running the engine for set spans of
 * time and then reading animation states, speeds, positions and shared static flags. The spider
 * chases the hero, stops to jump a wall, and is driven and burnt by the candle scene. FashB idles,
 * walks or runs by distance to its target, and the laser turns to its target until the ending flag
 * is set. The GameTest base constructor starts each test on a reset engine, with the
 * PlayerCollisions statics cleared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>The spider: a 2-unit box with the raised center its model has (its ground rays are half a unit shorter than its half height), and its model "spidy".</summary>
	static Chase Spider(float x, Transform target)
	{
		var spider = new GameObject("spider");
		// With the raised center the box spans y from -0.5 to 1.5, since -0.1 + 0.6 ∓ 1 gives
		// those ends.
		spider.transform.position = new Vector3(x, -0.1f, 0);
		var box = spider.AddComponent<Collider>();
		box.size = new Vector3(2, 2, 2);
		box.center = new Vector3(0, 0.6f, 0);
		spider.AddComponent<Rigidbody>();
		spider.AddComponent<AudioSource>();
		var chase = spider.AddComponent<Chase>();
		chase.zip = Scenes.Child(spider, "spidy");
		chase.zip.AddComponent<Animation>();
		chase.target = target;
		chase.menu = Scenes.PauseButton();
		chase.eatsPlayer = Scenes.Clip("eat");
		return chase;
	}

	/// <summary>
	/// Only the horizontal part counts, so jumping or falling leaves the measure alone; a velocity
	/// of (3, -2, 0) gives 3.
	/// </summary>
	static float Speed(Component c) => new Vector3(c.rigidbody.velocity.x, 0, c.rigidbody.velocity.z).magnitude;

	[Fact]
	public void SpiderWalksFarRunsNearAndEatsTheHero()
	{
		var hero = Hero();
		// This is the touch that keeps the hero at x 0 in the hero tests, so only the spider
		// closes the 33-unit gap.
		Scenes.Touch(750, 50);
		var spider = Spider(-33, hero.transform);
		Engine.Run(0.5f);
		Assert.True(spider.zip.animation["walk"].enabled);
		// With precision 1 both values are rounded to one decimal before comparing, so 2.96 passes
		// as 3.
		Assert.Equal(3, Speed(spider), 1);
		Engine.Run(1.5f);
		Assert.True(spider.zip.animation["run"].enabled);
		Assert.Equal(15, Speed(spider), 1);
		Engine.Run(1.5f);
		Assert.True(spider.attacked);
		// A destroyed object converts to false, so this shows the hero was removed.
		Assert.False(hero);
		Assert.Equal(1, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "Death (Clone)"));
		Engine.Run(1.5f);
		Assert.Equal("eat", AudioSource.played.Last().name);
		// After the eating sound the game is left paused with time stopped.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SpiderStopsWithinFiveOfAWallAndJumpsIt()
	{
		Scenes.Box("ground", 0, -1, 200, 1);
		Scenes.Box("wall", 10, 0);
		var goal = new GameObject("goal").transform;
		goal.position = new Vector3(25, -0.1f, 0);
		var spider = Spider(0, goal);
		// The spider faces +x toward the goal and the wall lying between them.
		spider.transform.rotation = Quaternion.LookRotation(Vector3.right);
		while (spider.transform.position.y < 0.5f) Engine.Step();
		// The spider must stand 4 to 5 short of 9.5, taken as the wall's near side; for example, x
		// 5 gives 4.5.
		Assert.InRange(9.5f - spider.transform.position.x, 4, 5);
		Assert.Equal(0, spider.rigidbody.velocity.x, 1);
		Engine.Run(1);
		Assert.True(spider.transform.position.x > 11);
	}

	[Fact]
	public void CandleSceneStopsTheSpiderAndLightUpBurnsIt()
	{
		// A null target leaves the spider to the candle scene alone.
		var spider = Spider(0, null);
		var candle = new GameObject("candle");
		var cylinder = Scenes.Child(candle, "Cylinder");
		cylinder.transform.position = new Vector3(0, 40, 0);
		new GameObject("bullShit");
		var light = new GameObject("light").AddComponent<LightUp>();
		light.fire = Engine.Prefab("fire");
		light.SJump = Engine.Prefab("SJump");
		PlayerCollisions.SpiderDieScene = true;
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(350, 30, 0), spider.transform.position);
		// Lowering the cylinder from 40 to 31 is what sets off the fire and the rest of the scene.
		cylinder.transform.position = new Vector3(0, 31, 0);
		Engine.Run(1.6f);
		Assert.True(GameObject.Find("fire (Clone)"));
		Assert.Equal("fire", light.tag);
		Engine.Run(1);
		Assert.True(spider.zip.animation["death1"].enabled);
		Engine.Run(2);
		Assert.False(GameObject.Find("bullShit"));
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "SJump (Clone)"));
		// The scene clears the static flag itself once it has finished.
		Assert.False(PlayerCollisions.SpiderDieScene);
	}

	[Fact]
	public void FashBIdlesFarWalksNearerRunsNearAndTurnsToItsTarget()
	{
		Scenes.Box("ground", 0, -1, 200, 1);
		var target = new GameObject("target");
		var enemy = new GameObject("fash");
		enemy.AddComponent<Animation>();
		var fash = enemy.AddComponent<FashB>();
		fash.controller = enemy.AddComponent<CharacterController>();
		fash.target = target.transform;
		enemy.transform.position = new Vector3(-30, 0, 0);
		Engine.Run(0.5f);
		// At 30 units from the target FashB does not move at all.
		Assert.Equal(-30, enemy.transform.position.x);
		Assert.True(enemy.animation["idle"].enabled);
		enemy.transform.position = new Vector3(-20, 0, 0);
		Engine.Run(1);
		Assert.True(enemy.transform.forward.x > 0.9f);
		Assert.True(enemy.animation["walk"].enabled);
		Assert.InRange(enemy.transform.position.x, -19, -18);
		enemy.transform.position = new Vector3(-10, 0, 0);
		Engine.Run(1);
		Assert.True(enemy.animation["run"].enabled);
		// From -10 the run covers about 5 units in one second.
		Assert.Equal(-5, enemy.transform.position.x, 1);
	}

	[Fact]
	public void LaserTurnsOntoItsTargetUntilTheEndingAndThePatrolSlides()
	{
		var target = new GameObject("target").transform;
		target.position = new Vector3(10, 0, 0);
		var beam = new GameObject("laser").AddComponent<laser>();
		beam.target = target;
		var slider = new GameObject("slider").AddComponent<LASERPATROL1>();
		slider.speed = -5;
		Engine.Run(1);
		Assert.Equal(1, beam.transform.forward.x, 3);
		// A speed of -5 slides the patrol 5 units toward -x in one second.
		Assert.Equal(-5, slider.transform.position.x, 3);
		PlayerCollisions.endScene = true;
		target.position = new Vector3(0, 10, 0);
		Engine.Step();
		// With endScene set, the beam keeps its old heading and ignores the target's move upward.
		Assert.Equal(1, beam.transform.forward.x, 3);
	}
}
