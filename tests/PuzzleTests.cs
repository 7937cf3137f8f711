/*
 * Checks PUZZLES, whose behavior depends on the loaded level, by touching named pieces to the body
 * it sits on. Build loads the level and creates the floating body and a kinematic brick with
 * ImenseForce. Hit moves a piece onto the body for one step and lifts it back to y 50 unless the
 * puzzle moved it, then runs the engine. Released is the shared success check: the brick is no
 * longer kinematic and moves along z faster than 20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	PUZZLES puzzle;

	/// <summary>Loads the level and puts PUZZLES on a floating body at the origin that its pieces are moved onto.</summary>
	void Build(int level)
	{
		Level(level);
		var body = Scenes.Box("body", 0, 0);
		body.AddComponent<Rigidbody>().useGravity = false;
		puzzle = body.AddComponent<PUZZLES>();
		var brick = new GameObject("brick");
		brick.AddComponent<Rigidbody>().isKinematic = true;
		brick.AddComponent<ImenseForce>();
		puzzle.brick = brick;
	}

	static GameObject Piece(string name, string tag = "Untagged")
	{
		// Pieces start 50 units above the body and carry a Renderer so that color changes can be
		// read.
		var piece = Scenes.Box(name, 0, 50, 1, 1, tag, true);
		piece.AddComponent<Renderer>();
		return piece;
	}

	/// <summary>Puts a piece on the body for a step, then takes it away again unless it sinks away itself.</summary>
	static void Hit(GameObject piece, float seconds = 0.1f)
	{
		piece.transform.position = Vector3.zero;
		Engine.Step();
		// A piece whose y changed during the step, such as a sinking baton, was moved by the
		// puzzle and is left where it went.
		if (piece.transform.position.y == 0) piece.transform.position = new Vector3(0, 50, 0);
		Engine.Run(seconds);
	}

	bool Released => !puzzle.brick.rigidbody.isKinematic && puzzle.brick.rigidbody.velocity.z > 20;

	[Fact]
	public void LevelTwoReleasesTheBrickOnB2ThenB4()
	{
		Build(2);
		// Touching b2 and then b4 releases the brick; touching b1 first prevents this, as the next
		// test shows.
		Hit(Piece("b2"));
		Hit(Piece("b4"));
		Assert.True(Released);
	}

	[Fact]
	public void LevelTwoKeepsTheBrickOnceB1WasTouched()
	{
		Build(2);
		Hit(Piece("b1"));
		Hit(Piece("b2"));
		Hit(Piece("b4"));
		Assert.False(Released);
	}

	[Fact]
	public void LevelFiveBatonsSinkAStepAHitAndTheirCombinationReleasesTheBrick()
	{
		Build(5);
		var baton1 = Piece("baton1");
		var baton2 = Piece("baton2");
		puzzle.BTbutton1 = Piece("button 1");
		puzzle.BTbutton2 = Piece("button 2");
		// After one hit each, b1pos is 2 and b2pos is 3, baton1 has sunk to about -5 and button 1
		// is red. A second hit on baton2 does not release the brick; a third does.
		Hit(baton1, 0);
		Hit(baton2, 1.5f);
		Assert.Equal((2, 3), (puzzle.b1pos, puzzle.b2pos));
		Assert.Equal(-5, baton1.transform.position.y, 0);
		Assert.Equal(Color.red, puzzle.BTbutton1.renderer.material.color);
		Hit(baton2, 1.5f);
		Assert.False(Released);
		Hit(baton2, 0.1f);
		Assert.True(Released);
	}

	[Fact]
	public void LevelSixLightsStartOffAndTurnOnOneByOne()
	{
		Build(6);
		var lights = Enumerable.Range(1, 3).Select(i => new GameObject("spot " + i).AddComponent<Light>()).ToArray();
		(puzzle.Spotlight1, puzzle.Spotlight2, puzzle.Spotlight3) = (lights[0], lights[1], lights[2]);
		// One step sets all three lights to 0; touching light2 then sets only the second light to
		// 4.
		Engine.Step();
		Assert.All(lights, l => Assert.Equal(0, l.intensity));
		Hit(Piece("light2"));
		Assert.Equal(new[] { 0f, 4f, 0f }, lights.Select(l => l.intensity));
	}

	[Fact]
	public void LevelSevenButtonOpensTheCage()
	{
		Build(7);
		puzzle.Cage = new GameObject("cage").transform;
		puzzle.OCage = Engine.Prefab("open cage");
		// Touching b destroys the cage and spawns an open cage clone.
		Hit(Piece("b"));
		Assert.False(puzzle.Cage);
		Assert.True(GameObject.Find("open cage (Clone)"));
	}

	[Fact]
	public void LevelEightBatonsPlaceTheJumpsAndTheBalansoar()
	{
		Build(8);
		puzzle.closet = new GameObject("closet");
		puzzle.closet.AddComponent<Rigidbody>();
		puzzle.SJump = Engine.Prefab("SJump");
		puzzle.SJumpN = Engine.Prefab("SJumpN");
		puzzle.balansoar = new GameObject("balansoar").transform;
		// One piece serves as all three buttons, so their color changes need no extra setup.
		puzzle.BTbutton1 = puzzle.BTbutton2 = puzzle.BTbutton3 = Piece("buttons");
		var baton1 = Piece("baton1");
		// Two baton1 hits place SJump. One baton2 hit and two baton3 hits place SJumpN and move
		// the balansoar to x 568.966.
		Hit(baton1, 1.5f);
		Hit(baton1, 1.5f);
		Assert.True(GameObject.Find("SJump (Clone)"));
		var baton3 = Piece("baton3");
		Hit(Piece("baton2"), 1.5f);
		Hit(baton3, 1.5f);
		Assert.False(GameObject.Find("SJumpN (Clone)"));
		Hit(baton3, 1.5f);
		Assert.True(GameObject.Find("SJumpN (Clone)"));
		Assert.Equal(568.966f, puzzle.balansoar.position.x, 2);
	}

	[Fact]
	public void LevelEightPlateMovesTheClosetToTwoSeventyFiveAndItStopsAtThreeHundred()
	{
		Build(8);
		puzzle.closet = new GameObject("closet");
		puzzle.closet.AddComponent<Rigidbody>().useGravity = false;
		puzzle.closet.transform.position = new Vector3(280, 0, 0);
		var plate = Piece("b2");
		plate.transform.position = Vector3.zero;
		// Resting b2 on the body for 4 s carries the closet from 280 into 274–275, stops it and
		// turns the plate green.
		Engine.Run(4);
		Assert.InRange(puzzle.closet.transform.position.x, 274, 275);
		Assert.Equal(0, puzzle.closet.rigidbody.velocity.x, 3);
		Assert.Equal(Color.green, plate.renderer.material.color);
		// Lifting the plate turns it red, and the closet returns to stop at exactly 299.
		plate.transform.position = new Vector3(0, 50, 0);
		Engine.Run(1.5f);
		Assert.Equal(299, puzzle.closet.transform.position.x);
		Assert.Equal(Color.red, plate.renderer.material.color);
	}

	[Fact]
	public void LevelTenButtonTurnsEveryLaserPatrolToItsNextAxis()
	{
		Build(10);
		var lasers = Enumerable.Range(0, 2).Select(i => new GameObject("laser " + i) { tag = "laserT" }.AddComponent<laserPatrol>()).ToArray();
		// Both lasers start on axis x with speed 10 and range 3.
		foreach (var l in lasers) (l.axis, l.speed, l.PatrolRange) = ("x", 10, 3);
		var button = Piece("button", "button");
		// Each button hit moves every laserT patrol on to the next axis, from x to y to z and back
		// to x.
		foreach (var axis in new[] { "y", "z", "x" })
		{
			Hit(button, 0.2f);
			Assert.All(lasers, l => Assert.Equal(axis, l.axis));
		}
		Assert.Equal(Color.red, button.renderer.material.color);
		Engine.Run(2);
		// After 2 s of settling, 100 steps of x positions must span -3 to 3, the patrol range.
		float lowest = 0, highest = 0;
		for (int i = 0; i < 100; i++, Engine.Step())
			(lowest, highest) = (System.Math.Min(lowest, lasers[0].transform.position.x), System.Math.Max(highest, lasers[0].transform.position.x));
		Assert.Equal((-3, 3), ((int)System.Math.Round(lowest), (int)System.Math.Round(highest)));
	}
}
