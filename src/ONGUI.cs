/*
 * Runs a level-complete screen. Awake reads PlayerCollisions.LevelCoins, spawns the panel, a left
 * pause-menu piece and three grey stars, then uses the scene's build index to start one coroutine
 * that turns one, two or three stars yellow. Each coroutine replaces a grey star by destroying it
 * and spawning ystar at its spot, left first, then right, then center. OnGUI separately draws
 * PlayerCollisions.score near the top right on each GUI pass.
 */
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class ONGUI : UnityEngine.MonoBehaviour{
	public UnityEngine.GameObject ystar;
	public UnityEngine.GameObject bstar;
	public UnityEngine.GameObject LevelCompletePanel;
	public UnityEngine.GameObject PauseMenuLeft;
	public UnityEngine.GUISkin guiskin;
	/// <summary>
	/// This is a copy of LevelCoins taken once in Awake; the stars rate this value, while the label
	/// shows PlayerCollisions.score.
	/// </summary>
	public int score;
	/// <summary>
	/// The grey star instances are held as object, so the coroutines cast them back to
	/// UnityEngine.Object before destroying them.
	/// </summary>
	public object LeftStar;
	public object RightStar;
	public object CenterStar;
	public  ONGUI() {
	}
	public virtual void OnGUI() {
		UnityEngine.GUI.skin = guiskin;
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 160, 25, 150, 40), "Coins: " + PlayerCollisions.score);
	}
	public virtual void Awake() {
		score = PlayerCollisions.LevelCoins;
		UnityEngine.Object.Instantiate(LevelCompletePanel, new UnityEngine.Vector3(0.47f, 0.3f, 0), transform.rotation);
		UnityEngine.Object.Instantiate(PauseMenuLeft, new UnityEngine.Vector3(0.03f, 0.3f, 0), transform.rotation);
		// The grey stars are created before the rating branches so the coroutines have them to
		// replace.
		CenterStar = UnityEngine.Object.Instantiate(bstar, new UnityEngine.Vector3(0.550f, 0.900f, 1), transform.rotation);
		LeftStar = UnityEngine.Object.Instantiate(bstar, new UnityEngine.Vector3(0.4f, 0.8f, 1), transform.rotation);
		RightStar = UnityEngine.Object.Instantiate(bstar, new UnityEngine.Vector3(0.7f, 0.8f, 1), transform.rotation);
		// Each level sets a one-star maximum, a two-star range up to its three-star minimum, and
		// that minimum, as PlayerCollisions rates it. On levels not listed, all stars stay grey.
		if (UnityEngine.Application.loadedLevel == 3) {
			// On level 3, a score of 10 gives one star, 11 to 24 gives two, and 25 or more gives
			// three; the ranges do not overlap, so exactly one coroutine starts.
			if (score <= 10) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 25 && score > 10) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 25) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		// Level 4 has the same one-star cap of 10 as level 3, but three stars need 35.
		if (UnityEngine.Application.loadedLevel == 4) {
			if (score <= 10) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 35 && score > 10) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 35) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 5) {
			if (score <= 15) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 40 && score > 15) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 40) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 6) {
			if (score <= 15) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 35 && score > 15) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 35) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 7) {
			if (score <= 25) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 55 && score > 25) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 55) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 8) {
			if (score <= 25) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 45 && score > 25) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 45) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 9) {
			if (score <= 40) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 70 && score > 40) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 70) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		// Level 11 uses the same limits as level 9, and the checks can run in any order because
		// only one build index matches.
		if (UnityEngine.Application.loadedLevel == 11) {
			if (score <= 40) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 70 && score > 40) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 70) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 10) {
			// Level 10: 0 gives one star, 1–9 gives two, and 10 or more gives three.
			if (score <= 0) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 10 && score > 0) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 10) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
		if (UnityEngine.Application.loadedLevel == 12) {
			// On level 12, 7 or less gives one star, 8 to 19 gives two, and 20 or more gives
			// three.
			if (score <= 7) {
				StartCoroutine_Auto(OneStar());
			}
			if (score < 20 && score > 7) {
				StartCoroutine_Auto(TwoStars());
			}
			if (score >= 20) {
				StartCoroutine_Auto(ThreeStars());
			}
		}
	}
	public virtual IEnumerator OneStar() {
		// WaitForSeconds counts scaled time, so these delays stop while Time.timeScale is 0.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) LeftStar);
		// The yellow star takes the grey one's x and y, with z 0 rather than the grey star's 1.
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.400f, 0.800f, 0), transform.rotation);
		// The printed number marks which rating ran.
		UnityEngine.MonoBehaviour.print("1");
	}
	/// <summary>
	/// Repeats OneStar's left-star step, then fills the right star 1.5 s later, at 2 s after Awake.
	/// </summary>
	public virtual IEnumerator TwoStars() {
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) LeftStar);
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.400f, 0.800f, 0), transform.rotation);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) RightStar);
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.700f, 0.800f, 0), transform.rotation);
		UnityEngine.MonoBehaviour.print("2");
	}
	/// <summary>
	/// Fills the left, right and center stars at 0.5, 2 and 3.5 s after Awake.
	/// </summary>
	public virtual IEnumerator ThreeStars() {
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) LeftStar);
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.400f, 0.800f, 0), transform.rotation);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) RightStar);
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.700f, 0.800f, 0), transform.rotation);
		yield return new UnityEngine.WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy((UnityEngine.Object) CenterStar);
		UnityEngine.Object.Instantiate(ystar, new UnityEngine.Vector3(0.550f, 0.900f, 0), transform.rotation);
		UnityEngine.MonoBehaviour.print("3");
	}
	public virtual void Main() {
	}
}
