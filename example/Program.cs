using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the game on the engine stand-in: the main menu, a tap on "Level1", then level 1 run
/// through to its level complete screen, jumping the wall on the way.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Step();
		Scenes.Tap(-100, 0);
		Engine.Step();
		Input.SetTouches();
		for (int frame = 0; frame < 3000 && !GameObject.Find("screen (Clone)"); frame++)
		{
			var hero = GameObject.Find("Player");
			if (hero && hero.transform.position.x > 22 && hero.transform.position.x < 24) Scenes.Touch(50, 50);
			else Input.SetTouches();
			Engine.Step();
		}
		Engine.Run(4);
		Console.WriteLine("Label: " + GUI.labels.Last(l => l.StartsWith("Coins: ")));
		Console.WriteLine("Yellow stars: " + GameObject.FindGameObjectsWithTag("ystar").Length);
		foreach (var key in new[] { "Coins", "lvl1", "Acces" })
			Console.WriteLine($"Saved {key}: {PlayerPrefs.GetInt(key)}");
	}
}
