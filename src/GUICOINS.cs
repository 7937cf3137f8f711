/*
 * Draws the saved Coins count on every GUI pass, 10 px from the left edge in all scenes except
 * build index 2, where it sits 160 px from the right edge.
 */
using System;

[System.Serializable]
public class GUICOINS : UnityEngine.MonoBehaviour{
	public UnityEngine.GUISkin guiskin;
	public  GUICOINS() {
	}
	public virtual void OnGUI() {
		if (UnityEngine.Application.loadedLevel != 2) {
			UnityEngine.GUI.skin = guiskin;
			// GetInt returns 0 for a missing key, so an absent count shows as Coins: 0.
			if (UnityEngine.PlayerPrefs.GetInt("Coins") != 0) {
				UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, 150, 40), "Coins: " + UnityEngine.PlayerPrefs.GetInt("Coins"));
			}
			else {
				UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, 150, 40), "Coins: 0");
			}
		}
		else {
			UnityEngine.GUI.skin = guiskin;
			if (UnityEngine.PlayerPrefs.GetInt("Coins") != 0) {
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 160, 10, 150, 40), "Coins: " + UnityEngine.PlayerPrefs.GetInt("Coins"));
			}
			else {
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 160, 10, 150, 40), "Coins: 0");
			}
		}
	}
	public virtual void Main() {
	}
}
