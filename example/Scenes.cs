using UnityEngine;

/// <summary>
/// The scenes, built in code as the engine would load them: the main menu (0) and level 1 (3),
/// and the parts they are made of. Prefabs and art are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes[0] = MainMenu;
		Engine.Scenes[3] = Level1;
	}

	/// <summary>A camera tagged MainCamera with touchi, looking along +z from z -10 at the menu items.</summary>
	public static void MainMenu()
	{
		MenuCamera();
		Box("Level1", -100, 0, 20, 10);
		Box("Level2", 0, 0, 20, 10);
	}

	/// <summary>Ground, the hero, a camera following it, five coins, one low wall and the phone.</summary>
	public static void Level1()
	{
		Box("ground", 50, -1, 120, 1);
		var hero = Hero(0, 0);
		var camera = new GameObject("Main Camera");
		camera.AddComponent<SmoothFollow2D>().Target = hero.transform;
		for (int i = 0; i < 5; i++) Box("coin", 5 + 3 * i, 0.9f, 1, 1, "Coin", true);
		Box("wall", 25, 0, 1, 1);
		Box("phone", 35, 0.9f, 1, 1, "phone", true);
	}

	/// <summary>A box collider: solid, or a trigger with a tag.</summary>
	public static GameObject Box(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged", bool trigger = false)
	{
		var box = new GameObject(name) { tag = tag };
		box.transform.position = new Vector3(x, y, 0);
		var collider = box.AddComponent<Collider>();
		collider.size = new Vector3(width, height, 4);
		collider.isTrigger = trigger;
		return box;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>A GUITexture of 100 × 100 pixels with its lower left corner at this screen point.</summary>
	public static T Button<T>(GameObject button, float x, float y) where T : Component, new()
	{
		button.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 100, 100);
		return button.AddComponent<T>();
	}

	/// <summary>A touch held at this screen point from the next frame on.</summary>
	public static void Touch(float x, float y) => Input.SetTouches(new Touch(new Vector2(x, y), TouchPhase.Began));

	/// <summary>A touch on the screen point whose ray from the menu camera hits this world point.</summary>
	public static void Tap(float x, float y) => Touch(x + Screen.width / 2f, y + Screen.height / 2f);

	public static touchi MenuCamera()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var menu = camera.AddComponent<touchi>();
		menu.bite = Clip("bite");
		menu.error1 = Clip("error");
		menu.SuccessSound = Clip("success");
		menu.fullversion = Engine.Prefab("fullversion");
		menu.allreadyhave = Engine.Prefab("allreadyhave");
		menu.cantafford = Engine.Prefab("cantafford");
		return menu;
	}

	public static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// The hero: a unit box with Rigidbody, newNonMove and PlayerCollisions, its model "zip" with
	/// the bones items sit on, the jump pad at the screen's lower left, the wait pad at its lower
	/// right, and the pause menu, effects and level complete screen it uses.
	/// </summary>
	public static GameObject Hero(float x, float y)
	{
		var hero = Box("Player", x, y, 1, 1, "Player");
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<AudioSource>();
		var zip = Child(hero, "zip");
		zip.AddComponent<Animation>();
		Child(Child(Child(Child(zip, "sk"), "head"), "mouth"), "mouth_End");
		var runner = hero.AddComponent<newNonMove>();
		runner.zip = zip;
		runner.jumpTouchPad = Button<Joystick>(new GameObject("jump"), 0, 0);
		runner.waitTouchPad = Button<Joystick>(new GameObject("wait"), 700, 0);
		var player = hero.AddComponent<PlayerCollisions>();
		player.zip = zip;
		player.Player = hero;
		player.ESounds = new[] { Clip("coin"), Clip("bite"), Clip("win") };
		player.collecting = Engine.Prefab("collecting");
		player.Death = Engine.Prefab("Death");
		player.squish = Engine.Prefab("squish");
		player.squish1 = Engine.Prefab("squish1");
		player.squish2 = Engine.Prefab("squish2");
		player.Vsquish = Engine.Prefab("Vsquish");
		player.Vsquish1 = Engine.Prefab("Vsquish1");
		player.Vsquish2 = Engine.Prefab("Vsquish2");
		player.TiePrefab = Engine.Prefab("Tie");
		player.HatPrefab = Engine.Prefab("Hat");
		player.CigarPrefab = Engine.Prefab("Cigar");
		player.menu = PauseButton();
		player.screen = LevelCompleteScreen();
		return hero;
	}

	/// <summary>The pause button (GUIHANDLING) at the top right, with its restart (RL) and main menu (MM) buttons.</summary>
	public static GameObject PauseButton()
	{
		var pause = Button<GUIHANDLING>(new GameObject("pause"), 700, 380);
		pause.RL = Engine.Prefab("RL");
		Button<restartlevel>(pause.RL, 0, 0);
		pause.MM = Engine.Prefab("MM");
		Button<mainMenu>(pause.MM, 0, 0);
		return pause.gameObject;
	}

	/// <summary>The screen prefab: ONGUI with its grey and yellow stars (the yellow ones tagged "ystar").</summary>
	public static GameObject LevelCompleteScreen()
	{
		var screen = Engine.Prefab("screen");
		var stars = screen.AddComponent<ONGUI>();
		stars.bstar = Engine.Prefab("bstar");
		stars.ystar = Engine.Prefab("ystar");
		stars.ystar.tag = "ystar";
		stars.LevelCompletePanel = Engine.Prefab("LevelCompletePanel");
		stars.PauseMenuLeft = Engine.Prefab("PauseMenuLeft");
		return screen;
	}
}
