/*
 * Drives single prop scripts through small physics scenes. Body makes a box with a Rigidbody whose
 * gravity can be switched off. Each test attaches a script, sets its public fields and runs the
 * engine for fixed times. It then checks positions, velocities, constraints, colors, textures,
 * played clips or preferences. Several tests check an effect and its exception in one scene, such
 * as a pad that ignores the player or a key that is not pressed twice. The last test redirects
 * Console.Out to capture printed text and restores it before asserting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PropTests : GameTest
{
	static GameObject Body(string name, float x, float y, bool gravity = true)
	{
		var body = Scenes.Box(name, x, y);
		body.AddComponent<Rigidbody>().useGravity = gravity;
		return body;
	}

	[Fact]
	public void BounceIsPushedUpByAnythingButThePlayer()
	{
		var pad = Body("pad", 0, 0, false);
		pad.AddComponent<bounce>().force = 500;
		// The crate starts 1.4 units left of the pad moving at 10, so it reaches the pad within
		// 0.2 s. With force 500 the pad ends up moving upward at about 10.
		Body("crate", -1.4f, 0, false).rigidbody.velocity = new Vector3(10, 0, 0);
		Engine.Run(0.2f);
		Assert.Equal(10, pad.rigidbody.velocity.y, 1);
		var still = Body("still pad", 10, 0, false);
		still.AddComponent<bounce>().force = 500;
		// A second pad ten units to the right is reached the same way by a Player-tagged body and
		// must stay at rest.
		var player = Body("player", 8.6f, 0, false);
		player.tag = "Player";
		player.rigidbody.velocity = new Vector3(10, 0, 0);
		Engine.Run(0.2f);
		Assert.Equal(0, still.rigidbody.velocity.y);
	}

	[Fact]
	public void CylinderSinksOnlyWhenHitFromBelow()
	{
		var cylinder = Scenes.Box("cylinder", 0, 0);
		cylinder.AddComponent<cylPress>();
		// A body falling onto the cylinder leaves it at y 0; only a body rising from 1.4 below
		// moves it down to -2.5.
		Body("lander", 0, 1.4f).rigidbody.velocity = new Vector3(0, -10, 0);
		Engine.Run(0.1f);
		Assert.Equal(0, cylinder.transform.position.y);
		Body("jumper", 0, -1.4f, false).rigidbody.velocity = new Vector3(0, 10, 0);
		Engine.Run(0.1f);
		Assert.Equal(-2.5f, cylinder.transform.position.y);
	}

	[Fact]
	public void PianoKeyGoesDownForASecondAndIsNotPressedTwice()
	{
		var player = Body("player", 0, 0, false);
		player.AddComponent<AudioSource>();
		player.AddComponent<pianoKeys>().music = Enumerable.Range(0, 12).Select(i => Scenes.Clip("note " + i)).ToArray();
		// The key starts on the player at the origin and is at y -1 after one step.
		var key = Scenes.Box("key", 0, 0, 1, 1, "piano", true);
		key.AddComponent<pressed>();
		Engine.Step();
		Assert.Equal(-1, key.transform.position.y);
		// The player moves to the key's lowered height. Over the next half second the key stays
		// down and only one note plays.
		player.transform.position = new Vector3(0, -1, 0);
		Engine.Run(0.5f);
		Assert.Equal(-1, key.transform.position.y);
		Assert.Single(AudioSource.played);
		// After one second in total the key is back at 0 and no longer pressed.
		Engine.Run(0.5f);
		Assert.Equal(0, key.transform.position.y);
		Assert.False(key.GetComponent<pressed>().IsPressed());
	}

	[Fact]
	public void CharacterControllerPushesOnlyPushableBodies()
	{
		Scenes.Box("ground", 0, -1, 100, 1);
		var pusher = new GameObject("pusher");
		pusher.AddComponent<CharacterController>();
		pusher.AddComponent<PushStuff>();
		var runner = pusher.AddComponent<nonMoveSS>();
		// The two joystick buttons fill the fields that nonMoveSS reads; no touches are fed to
		// them.
		runner.jumpTouchPad = Scenes.Button<Joystick>(new GameObject("jump"), 0, 0);
		runner.waitTouchPad = Scenes.Button<Joystick>(new GameObject("wait"), 700, 0);
		runner.StartingPlane = pusher.transform;
		var crate = Body("crate", 2, 0);
		crate.tag = "push";
		var wall = Body("heavy", 20, 0);
		// Within 2 s the push-tagged crate gains an x velocity above 1. After 6 more seconds the
		// untagged body 20 units away still has none.
		Engine.Run(2);
		Assert.True(crate.rigidbody.velocity.x > 1);
		Engine.Run(6);
		Assert.Equal(0, wall.rigidbody.velocity.x);
	}

	[Fact]
	public void ApplesFallAgainAndShrinkAway()
	{
		var apple = Body("apple", 0, 10);
		var falling = apple.AddComponent<FallingApple>();
		(falling.initPos, falling.fallpos) = (10, 0);
		Engine.Run(1.6f);
		Assert.True(apple.transform.position.y > 5);
		var eaten = apple.AddComponent<AppleScript>();
		// shrink halves the scale in about 0.1 s and destroys the apple within 0.3 s; a destroyed
		// Unity object tests false.
		eaten.shrink();
		Engine.Run(0.1f);
		Assert.Equal(0.5f, apple.transform.localScale.x, 1);
		Engine.Run(0.2f);
		Assert.False(apple);
	}

	[Fact]
	public void UnFreezeFreesYOnceItsObjectIsReachedAndTheBottleStopsAtItsPlace()
	{
		var rock = Body("rock", 0, 0);
		rock.rigidbody.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		var release = rock.AddComponent<unFreeze>();
		(release.unfreezingObject, release.unfreezeObjectLocationReach) = (new GameObject("hero").transform, 5);
		// The bottle starts at x 130 moving at 10. After 0.5 s it must be kinematic and between x
		// 133.5 and 134.
		var bottle = Body("bottle", 130, 20, false);
		bottle.AddComponent<bottle>();
		bottle.rigidbody.velocity = new Vector3(10, 0, 0);
		Engine.Run(0.5f);
		Assert.Equal(0, rock.transform.position.y);
		Assert.True(bottle.rigidbody.isKinematic);
		Assert.InRange(bottle.transform.position.x, 133.5f, 134);
		// Moving the hero to x 5 removes FreezePositionY and leaves only Z frozen, so gravity
		// pulls the rock below -0.5.
		release.unfreezingObject.position = new Vector3(5, 0, 0);
		Engine.Run(0.5f);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ, rock.rigidbody.constraints);
		Assert.True(rock.transform.position.y < -0.5f);
	}

	[Fact]
	public void PlatesPushTheClosetBackAndForth()
	{
		var closet = Body("closet", 280, 10, false);
		var pillow = Scenes.Box("pillow", 0, 0, 1, 1, "Untagged", true);
		pillow.AddComponent<pillowstay>().closet = closet;
		var button = Scenes.Box("button", 10, 0, 1, 1, "Untagged", true);
		button.AddComponent<butonlvl6>().closet = closet;
		// The plate is named b2. Resting on the pillow at the origin for 4 s brings the closet
		// from 280 into 274–275 and turns the plate green.
		var plate = Body("b2", 0, 0, false);
		plate.AddComponent<Renderer>();
		Engine.Run(4);
		Assert.InRange(closet.transform.position.x, 274, 275);
		Assert.Equal(Color.green, plate.renderer.material.color);
		// On the button at x 10 the plate turns red at once, and the closet's x velocity is about
		// 28 one step later.
		plate.transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.Equal(Color.red, plate.renderer.material.color);
		Engine.Step();
		Assert.Equal(28, closet.rigidbody.velocity.x, 1);
		// Lifting the plate off the button doubles the closet's velocity to about 56 within 0.04
		// s.
		plate.transform.position = new Vector3(10, 5, 0);
		Engine.Run(0.04f);
		Assert.Equal(56, closet.rigidbody.velocity.x, 1);
	}

	[Fact]
	public void CharactersLaunchOnceWhenTheEndingStarts()
	{
		var right = Body("zipi", 0, 10, false);
		right.AddComponent<AudioSource>();
		right.AddComponent<ZipLaunchRight>().SuccessSound = Scenes.Clip("yay");
		var left = Body("zippery", -5, 10, false);
		left.AddComponent<AudioSource>();
		left.AddComponent<zippery>().SuccessSound = Scenes.Clip("yay");
		// Before endScene is set, neither character moves.
		Engine.Run(0.1f);
		Assert.Equal(0, right.rigidbody.velocity.x);
		PlayerCollisions.endScene = true;
		// Once endScene is set, zipi moves right at 12 and zippery left at 12, and each plays its
		// clip once, for two clips in total.
		Engine.Run(0.5f);
		Assert.Equal((12f, -12f), (right.rigidbody.velocity.x, left.rigidbody.velocity.x));
		Assert.Equal(2, AudioSource.played.Count);
	}

	[Fact]
	public void AnimateKeepsItsClipPlayingAndSkinDressesTheChosenCharacter()
	{
		var sign = new GameObject("sign");
		// A Once clip on the sign is still enabled after 1.5 s, so animate keeps it playing.
		sign.AddComponent<Animation>()["speed"].wrapMode = WrapMode.Once;
		sign.AddComponent<animate>();
		Engine.Run(1.5f);
		Assert.True(sign.animation["speed"].enabled);
		// With both keys at 1, skin picks the zippery texture.
		PlayerPrefs.SetInt("zipi", 1);
		PlayerPrefs.SetInt("zippery", 1);
		var model = new GameObject("model");
		model.AddComponent<Renderer>();
		var dress = model.AddComponent<skin>();
		(dress.zipi, dress.zippery) = (new Texture { name = "zipi" }, new Texture { name = "zippery" });
		Engine.Step();
		Assert.Equal("zippery", model.renderer.material.mainTexture.name);
	}

	[Fact]
	public void SquishSoundPlaysOnItsAnimationEvent()
	{
		var press = new GameObject("press");
		press.AddComponent<AudioSource>();
		var sound = press.AddComponent<SqSound>();
		sound.squish = Scenes.Clip("squish");
		// Sound is called directly, as an animation event would call it, and must play squish
		// exactly once.
		sound.Sound();
		Assert.Equal("squish", AudioSource.played.Single().name);
	}

	[Fact]
	public void ProgressScriptsOpenOrResetTheLevelsAndPrintTheTimeScale()
	{
		PlayerPrefs.SetInt("zipi", 1);
		PlayerPrefs.SetInt("Hat", 1);
		// AllAcces deletes zipi and Hat, sets zippery to 0 and sets Acces to 12.
		// NewBehaviourScript prints the time scale, which is captured here as "time is :1".
		new GameObject("all").AddComponent<AllAcces>();
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		new GameObject("time").AddComponent<NewBehaviourScript>();
		Engine.Step();
		// Console.Out is restored before the assertions, so a failing assertion cannot leave the
		// output redirected.
		Console.SetOut(console);
		Assert.Contains("time is :1", output.ToString());
		Assert.Equal((12, 0), (PlayerPrefs.GetInt("Acces"), PlayerPrefs.GetInt("zippery")));
		Assert.False(PlayerPrefs.HasKey("zipi") || PlayerPrefs.HasKey("Hat"));
		// acces0 sets Acces back to 3.
		new GameObject("reset").AddComponent<acces0>();
		Engine.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("Acces"));
	}
}
