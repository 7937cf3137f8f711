/*
 * Exercises the menu camera's tap handling in scripted scenes. Each test builds boxes named after
 * menu items, taps a world point, steps the engine and then checks the loaded scene, the played
 * clips, the spawned notice clones, the camera position or the saved preferences. The constructor
 * creates a fresh menu camera for every test. TapOnce clears the touches after one step so that a
 * tap is not read again on later frames. Sounds turns the clip log into names so that a test can
 * compare the whole sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Menu component under test; the scroll tests read its transform, and the level-14 test
	/// replaces it with a camera made in that level.
	/// </summary>
	touchi menu;

	public MenuTests()
	{
		menu = Scenes.MenuCamera();
	}

	/// <summary>A tap of one frame on the menu item at this world point.</summary>
	static void TapOnce(float x, float y)
	{
		Scenes.Tap(x, y);
		Engine.Step();
		// Clearing the touches after the step keeps the tap from counting again while the engine
		// runs on. The roll-up and scroll tests rely on this to check that a second tap is
		// ignored.
		Input.SetTouches();
	}

	static string[] Sounds() => AudioSource.played.Select(c => c.name).ToArray();

	[Fact]
	public void LevelTwoOpensOnlyOnceAccesReachesFour()
	{
		Scenes.Box("Level2", 0, 0, 20, 10);
		PlayerPrefs.SetInt("Acces", 3);
		// This tap steps without clearing the touches. With Acces at 3 it must neither load a
		// scene nor play a sound.
		Scenes.Tap(0, 0);
		Engine.Step();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(AudioSource.played);
		// Raising Acces to 4 is enough for Level2 to load scene 4 with the bite clip.
		PlayerPrefs.SetInt("Acces", 4);
		TapOnce(0, 0);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("bite", AudioSource.played[0].name);
	}

	[Theory]
	[InlineData("new game", "newG", 2)]
	[InlineData("Level1", "Untagged", 3)]
	[InlineData("GO", "Untagged", 3)]
	[InlineData("Back", "Untagged", 0)]
	public void MenuItemsLoadTheirScene(string name, string tag, int scene)
	{
		// Level 9 is entered first, so a loaded scene of 0, 2 or 3 can only come from the tap.
		Level(9);
		Scenes.MenuCamera();
		Scenes.Box(name, 0, 0, 20, 10, tag);
		TapOnce(0, 0);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(new[] { "bite" }, Sounds());
	}

	[Fact]
	public void QuitItemQuits()
	{
		Scenes.Box("quit", 0, 0, 20, 10, "quitG");
		TapOnce(0, 0);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RollUpLoadsSceneOneHalfASecondLaterAndIgnoresASecondTap()
	{
		Scenes.Box("roll up", 0, 0, 20, 10);
		TapOnce(0, 0);
		// Timeline: the first tap is at 0 and a second at about 0.2 s. Nothing is loaded at 0.4 s
		// and scene 1 is loaded by 0.5 s. A single bite shows that the second tap started nothing.
		Engine.Run(0.2f);
		TapOnce(0, 0);
		Engine.Run(0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { "bite" }, Sounds());
	}

	[Fact]
	public void LevelsTagShowsTheFullVersionNoticeForTwoAndAHalfSeconds()
	{
		Scenes.Box("more levels", 0, 0, 20, 10, "Levels");
		TapOnce(0, 0);
		Assert.True(GameObject.Find("fullversion (Clone)"));
		Assert.Equal(new[] { "bite", "error" }, Sounds());
		// The notice still exists at 2.4 s and is gone by 2.5 s, with no scene change.
		Engine.Run(2.4f);
		Assert.True(GameObject.Find("fullversion (Clone)"));
		Engine.Run(0.1f);
		Assert.False(GameObject.Find("fullversion (Clone)"));
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Puts Animation components on three models assigned to the menu's character fields and places
	/// their tap boxes at x -30, 0 and 30. The models are returned in that order.
	/// </summary>
	GameObject[] Characters()
	{
		menu.zip = new GameObject("zip model");
		menu.ZipRightPart = new GameObject("zipi model");
		menu.zippery = new GameObject("zippery model");
		var models = new[] { menu.zip, menu.ZipRightPart, menu.zippery };
		foreach (var model in models) model.AddComponent<Animation>();
		Scenes.Box("zip", -30, 0, 20, 10);
		Scenes.Box("zipi", 0, 0, 20, 10);
		Scenes.Box("zippery", 30, 0, 20, 10);
		return models;
	}

	[Fact]
	public void LockedCharacterShowsTheNoticeAndLeavesTheKeysAlone()
	{
		// With no zipi or zippery keys, both the middle and the right character are locked. Each
		// tap plays error and writes no key.
		Characters();
		TapOnce(0, 0);
		TapOnce(30, 0);
		Assert.Equal(2, Sounds().Count(s => s == "error"));
		Assert.True(GameObject.Find("fullversion (Clone)"));
		Assert.False(PlayerPrefs.HasKey("zipi") || PlayerPrefs.HasKey("zippery"));
	}

	[Fact]
	public void ChosenCharacterRunsAndIsSaved()
	{
		var models = Characters();
		// The keys exist, so both characters are unlocked, and zippery starts selected with 1.
		// Tapping zipi at x 0 flips the pair to (1, 0) and makes only the middle model run while
		// the others idle.
		PlayerPrefs.SetInt("zipi", 0);
		PlayerPrefs.SetInt("zippery", 1);
		TapOnce(0, 0);
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("zipi"), PlayerPrefs.GetInt("zippery")));
		Assert.Equal(new[] { false, true, false }, models.Select(m => m.animation["run"].enabled));
		Assert.True(models[0].animation["idle"].enabled && models[2].animation["idle"].enabled);
		// Tapping zip at x -30 sets both keys to 0 and makes the first model run.
		TapOnce(-30, 0);
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("zipi"), PlayerPrefs.GetInt("zippery")));
		Assert.True(models[0].animation["run"].enabled);
	}

	[Fact]
	public void ShopSellsAnItemForItsPrice()
	{
		Scenes.Box("cigar", 0, 0, 20, 10);
		// The cigar costs 300 here: 350 coins leave 50, and Cigar is set to 1.
		PlayerPrefs.SetInt("Coins", 350);
		TapOnce(0, 0);
		Assert.Equal((50, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Cigar")));
		Assert.Equal(new[] { "success" }, Sounds());
	}

	[Fact]
	public void ShopRefusesAnOwnedItemAndTooFewCoinsWithTheirNotices()
	{
		Scenes.Box("hat", 0, 0, 20, 10);
		Scenes.Box("tie", 30, 0, 20, 10);
		PlayerPrefs.SetInt("Coins", 198);
		// Tie is tapped with 198 coins and the touch is held over a 0.1 s run. The test expects
		// the cantafford clone and two error clips.
		Scenes.Tap(30, 0);
		Engine.Run(0.1f);
		Input.SetTouches();
		Assert.True(GameObject.Find("cantafford (Clone)"));
		Assert.Equal(new[] { "error", "error" }, Sounds());
		PlayerPrefs.SetInt("Coins", 500);
		// A Hat key of 0 still counts as owned: the tap shows allreadyhave, keeps 500 coins and
		// writes no Tie key.
		PlayerPrefs.SetInt("Hat", 0);
		TapOnce(0, 0);
		Assert.True(GameObject.Find("allreadyhave (Clone)"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.False(PlayerPrefs.HasKey("Tie"));
		// Both notices are gone within 2.5 s.
		Engine.Run(2.5f);
		Assert.False(GameObject.Find("cantafford (Clone)") || GameObject.Find("allreadyhave (Clone)"));
	}

	[Fact]
	public void ScrollMovesTheCameraAfterItsDelayAndIgnoresASecondScroll()
	{
		Scenes.Box("down", 0, 0, 20, 10);
		Scenes.Box("up", 0, 15, 20, 10);
		TapOnce(0, 0);
		TapOnce(0, 15);
		// Down is tapped, then up. The camera is still at y 0 after 0.5 s and at -115 by 0.6 s, so
		// the move waits out its delay and the up tap is ignored.
		Engine.Run(0.5f);
		Assert.Equal(0, menu.transform.position.y);
		Engine.Run(0.1f);
		Assert.Equal(-115, menu.transform.position.y);
	}

	[Fact]
	public void ScrollIsFasterInSceneFourteen()
	{
		Level(14);
		menu = Scenes.MenuCamera();
		Scenes.Box("up", 0, 0, 20, 10);
		TapOnce(0, 0);
		Engine.Run(0.2f);
		// In level 14 the up scroll reaches 115 within 0.2 s, well before the 0.5 s delay seen in
		// the previous test.
		Assert.Equal(115, menu.transform.position.y);
	}

	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	[Fact]
	public void LevelSelectFillsStarsOfReachedRowsAndLocksTheRest()
	{
		// Builds a level-select prefab whose star, bstar and lock prefabs are tagged so that the
		// instances can be counted. levelStars is given 11 entries.
		var select = Engine.Prefab("level select").AddComponent<starz>();
		select.levelStars = new int[11];
		(select.star = Engine.Prefab("star")).tag = "star";
		(select.bstar = Engine.Prefab("bstar")).tag = "bstar";
		(select.@lock = Engine.Prefab("lock")).tag = "lock";
		// With lvl1 at 2 and no Acces key, instantiating sets Acces to 3 and spawns 2 stars, 1
		// bstar and 9 locks.
		PlayerPrefs.SetInt("lvl1", 2);
		Object.Instantiate(select.gameObject, Vector3.zero, Quaternion.identity);
		Assert.Equal(3, PlayerPrefs.GetInt("Acces"));
		Assert.Equal((2, 1, 9), (Count("star"), Count("bstar"), Count("lock")));
		PlayerPrefs.SetInt("Acces", 9);
		PlayerPrefs.SetInt("lvl7", 3);
		Object.Instantiate(select.gameObject, Vector3.zero, Quaternion.identity);
		// The counts add up over both instances: with Acces at 9 and lvl7 at 3, the second
		// instance adds 5 stars, 16 bstars and 3 locks.
		Assert.Equal((2 + 5, 1 + 16, 9 + 3), (Count("star"), Count("bstar"), Count("lock")));
	}
}
