using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine, with the game's static state as at launch.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		PlayerCollisions.score = 0;
		PlayerCollisions.LevelCoins = 0;
		PlayerCollisions.endScene = PlayerCollisions.endSceneDie = PlayerCollisions.SpiderDieScene = false;
	}

	/// <summary>Loads a level index with no scene builder, as a level the test then builds.</summary>
	protected static void Level(int index)
	{
		Application.LoadLevel(index);
		Engine.Step();
	}

	/// <summary>The hero (Scenes.Hero) at the origin on a long ground.</summary>
	protected static PlayerCollisions Hero()
	{
		Scenes.Box("ground", 0, -1, 200, 1);
		return Scenes.Hero(0, 0).GetComponent<PlayerCollisions>();
	}

	/// <summary>A trigger at head height, out of the runner's wall ray; at x 0 the hero stands in it.</summary>
	protected static GameObject Trigger(string name, string tag = "Untagged", float x = 0) => Scenes.Box(name, x, 0.9f, 1, 1, tag, true);
}
