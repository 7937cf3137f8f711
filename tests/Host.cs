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
}
