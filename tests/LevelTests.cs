/*
 * Checks pickups, deaths, level endings and menu buttons by building small scenes, stepping the
 * engine and reading the PlayerCollisions statics, PlayerPrefs, played sounds, clone counts and
 * the loaded level. Coins, apples, squishes, lasers and fire act through head-height trigger
 * boxes, and Finish runs a full level ending for the rating and star tests. The button tests touch
 * screen spots and then check the time scale and the scene that was loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Only objects tagged Untagged are counted, so clones with their own tag, such as yellow
	/// stars, are left out.
	/// </summary>
	static int Named(string name) => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == name);

	[Fact]
	public void CoinAddsFiveLeavesItsEffectForTwoSecondsAndShowsInTheHud()
	{
		PlayerPrefs.SetInt("Coins", 40);
		var hero = Hero();
		new GameObject("hud").AddComponent<GUICOINS>();
		Trigger("coin", "Coin", 1);
		Engine.Run(0.2f);
		// The score of 45 is the stored 40 plus the coin's 5.
		Assert.Equal(45, PlayerCollisions.score);
		Assert.False(GameObject.FindGameObjectsWithTag("Coin").Any());
		Assert.Equal(new[] { "Coins: 45", "Coins: 40" }, GUI.labels);
		Assert.Equal("coin", AudioSource.played.Single().name);
		Engine.Run(1.7f);
		Assert.Equal(1, Named("collecting (Clone)"));
		Engine.Run(0.3f);
		// The collecting effect is still there at 1.9 s and gone by 2.2 s.
		Assert.Equal(0, Named("collecting (Clone)"));
	}

	[Fact]
	public void CoinIsWorthSixWithTheHat()
	{
		PlayerPrefs.SetInt("Hat", 1);
		Hero();
		Trigger("coin", "Coin", 1);
		Engine.Run(0.2f);
		// With the hat, one coin adds 6 and not 5.
		Assert.Equal(6, PlayerCollisions.score);
	}

	[Fact]
	public void AppleCostsALifeAndTenCoinsButNotBelowZeroAndTheLastLifeDies()
	{
		var hero = Hero();
		hero.life = 2;
		PlayerCollisions.score = 4;
		var apple = Trigger("apple", "Apple", 1);
		Engine.Run(0.8f);
		// The apple takes 10 coins, but a score of 4 goes down to 0 and not to -6.
		Assert.Equal((1, 0), (hero.life, PlayerCollisions.score));
		Assert.False(apple);
		Assert.Equal("bite", AudioSource.played.Last().name);
		Trigger("apple", "Apple", hero.transform.position.x + 1);
		Engine.Run(0.8f);
		Assert.Equal(0, hero.life);
		Assert.True(hero.zip.animation["wound"].enabled);
	}

	/// <summary>Runs the hero over the coins into the phone on level 3 (level 1) and through its ending.</summary>
	static PlayerCollisions Finish(int level, int coins)
	{
		Level(level);
		var hero = Hero();
		for (int i = 0; i < coins; i++) Trigger("coin", "Coin", 1 + i);
		Trigger("phone", "phone", coins + 2);
		Engine.Run(3);
		return hero;
	}

	[Fact]
	public void FinishingRatesTheLevelSavesTheCoinsAndOpensTheNextLevel()
	{
		PlayerPrefs.SetInt("Coins", 100);
		var hero = Finish(3, 3);
		// 115 is the stored 100 plus three coins of 5, the rating is 2, and the next level is
		// opened as Acces 4.
		Assert.Equal((2, 115, 4), (PlayerPrefs.GetInt("lvl1"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Acces")));
		Assert.Equal(15, PlayerCollisions.LevelCoins);
		Assert.True(PlayerCollisions.endScene);
		Assert.Equal(new[] { "coin", "coin", "coin", "bite", "win" }, AudioSource.played.Select(c => c.name));
		Assert.Equal(1, Named("screen (Clone)"));
	}

	[Fact]
	public void ReplayingNeverLowersTheRatingNorRaisesAcces()
	{
		PlayerPrefs.SetInt("lvl1", 3);
		PlayerPrefs.SetInt("Acces", 6);
		Finish(3, 1);
		Assert.Equal((3, 6), (PlayerPrefs.GetInt("lvl1"), PlayerPrefs.GetInt("Acces")));
	}

	[Theory]
	[InlineData(3, 5, 3)]
	[InlineData(3, 3, 2)]
	[InlineData(4, 2, 1)]
	[InlineData(3, 0, 1)]
	public void LevelCompleteScreenTurnsItsStarsYellow(int level, int coins, int stars)
	{
		Finish(level, coins);
		Engine.Run(4);
		Assert.Equal(stars, GameObject.FindGameObjectsWithTag("ystar").Length);
		// Each star that is not yellow appears as a bstar clone, so there are 3 minus the yellow
		// count.
		Assert.Equal(3 - stars, Named("bstar (Clone)"));
	}

	[Fact]
	public void ScoreJustBelowTheThreeStarMinimumRatesTwoStars()
	{
		PlayerPrefs.SetInt("Hat", 1);
		Finish(3, 4);
		Engine.Run(4);
		// Four coins at 6 with the hat make 24, one short of the 25 that five plain coins give for
		// three stars.
		Assert.Equal(24, PlayerCollisions.LevelCoins);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("ystar").Length);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl1"));
	}

	[Theory]
	[InlineData(6, "zipi")]
	[InlineData(11, "zippery")]
	public void CageLevelsOpenTheCageAndFreeTheCharacter(int level, string character)
	{
		Level(level);
		var hero = Hero();
		hero.cage = new GameObject("cage");
		hero.Ocage = Engine.Prefab("open cage");
		Trigger("phone", "phone", 1);
		Engine.Run(1);
		Assert.False(hero.cage);
		Assert.Equal(1, Named("open cage (Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt(character));
		// The character is unlocked with the value 0, so the key must exist as well as hold 0.
		Assert.True(PlayerPrefs.HasKey(character));
		Assert.True(PlayerCollisions.endScene);
	}

	[Fact]
	public void SquishOnTheGroundKillsWithTheChosenCharactersEffectButNotInTheAir()
	{
		var hero = Hero();
		Trigger("press", "squish").transform.position = new Vector3(0, 3, 0);
		// The hero jumps and waits at once, so it meets the raised press in the air and survives.
		Input.SetTouches(new Touch(new Vector2(50, 50), TouchPhase.Began), new Touch(new Vector2(750, 50), TouchPhase.Began));
		Engine.Run(0.5f);
		Scenes.Touch(750, 50);
		Engine.Run(1.5f);
		Assert.True(hero);
		// Choosing zipi makes the squish leave the squish1 effect.
		PlayerPrefs.SetInt("zipi", 1);
		Trigger("press", "squish");
		Engine.Run(0.1f);
		Assert.False(hero);
		Assert.Equal(1, Named("squish1 (Clone)"));
		Assert.Equal(0, Time.timeScale);
		// Both counts are whole and not negative, so their product is 1 only when each is exactly
		// 1.
		Assert.Equal(1, Named("RL (Clone)") * Named("MM (Clone)"));
	}

	[Fact]
	public void FallingSquishKillsWithItsEffect()
	{
		var hero = Hero();
		Trigger("press", "Vsquish", 1);
		Engine.Run(0.3f);
		Assert.False(hero);
		Assert.Equal(1, Named("Vsquish (Clone)"));
	}

	[Theory]
	[InlineData("laser", 3, false)]
	[InlineData("fire", 3, false)]
	[InlineData("laser", 12, true)]
	public void LaserAndFireKillTheHeroWhoStaysOnlyOnLevelTwelve(string tag, int level, bool stays)
	{
		Level(level);
		var hero = Hero();
		Trigger(tag, tag, 1);
		Engine.Run(0.3f);
		Assert.Equal(0, hero.life);
		Assert.True(hero.zip.animation["wound"].enabled);
		Engine.Run(0.9f);
		Assert.Equal(1, Named("Death (Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(stays, (bool)hero);
	}

	[Fact]
	public void LaserIsIgnoredOnceTheEndingRuns()
	{
		var hero = Finish(3, 0);
		Trigger("laser", "laser", hero.transform.position.x);
		Scenes.Touch(750, 50);
		Engine.Run(0.5f);
		// During the ending the laser costs no life and the wait-pad touch does not stop the run
		// either.
		Assert.Equal(3, hero.life);
		Assert.Equal(7, hero.rigidbody.velocity.x, 1);
	}

	[Fact]
	public void PauseButtonStopsTimeWithItsButtonsAndResumesOnTheSecondTouch()
	{
		var pause = Scenes.PauseButton().GetComponent<GUIHANDLING>();
		// The touch at (750, 400) lands on the pause button; the paused flag is set one step after
		// time stops.
		Scenes.Touch(750, 400);
		Engine.Step();
		Assert.Equal((0f, 1, 1), (Time.timeScale, Named("RL (Clone)"), Named("MM (Clone)")));
		Engine.Step();
		Assert.True(pause.paused);
		Scenes.Touch(750, 400);
		Engine.Step();
		// A second touch restores time and removes both buttons.
		Assert.Equal((1f, 0, 0), (Time.timeScale, Named("RL (Clone)"), Named("MM (Clone)")));
	}

	[Theory]
	[InlineData("RL", 7)]
	[InlineData("next", 8)]
	[InlineData("MM", 0)]
	public void LevelButtonsLoadTheirSceneAndRestoreTime(string button, int scene)
	{
		Level(7);
		// Time is stopped first, so the assert shows that the button restores it to 1.
		Time.timeScale = 0;
		var go = new GameObject(button);
		if (button == "RL") Scenes.Button<restartlevel>(go, 0, 0);
		if (button == "next") Scenes.Button<NextLevel>(go, 0, 0);
		if (button == "MM") Scenes.Button<mainMenu>(go, 0, 0);
		Scenes.Touch(50, 50);
		Engine.Step();
		Assert.Equal((scene, 1f), (Application.loadedLevel, Time.timeScale));
	}

	[Fact]
	public void GetFullOpensTheStorePageAndTouchPadsQuitOrRestart()
	{
		Scenes.Button<GetFull>(new GameObject("full"), 0, 0);
		Scenes.Button<Joystick>(new GameObject("quit"), 200, 0);
		new GameObject("quitter").AddComponent<TouchQuitter>().QuitJoystick = GameObject.Find("quit").GetComponent<Joystick>();
		Scenes.Touch(50, 50);
		Engine.Step();
		Assert.StartsWith("https://play.google.com/store/apps/details", Application.openedURL);
		Assert.False(Application.quitRequested);
		Scenes.Touch(250, 50);
		Engine.Step();
		// The store button alone does not quit; the quit pad at x 200 does.
		Assert.True(Application.quitRequested);
		var restart = new GameObject("restarter").AddComponent<TouchRestarter>();
		restart.newG = Scenes.Button<Joystick>(new GameObject("new"), 400, 0);
		Scenes.Touch(450, 50);
		Engine.Step();
		// The restart pad loads level 1.
		Assert.Equal(1, Application.loadedLevel);
	}
}
