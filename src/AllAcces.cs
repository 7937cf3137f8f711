/*
 * At start, stores 12 under "Acces", creates "zippery" as 0 only when it is absent, and deletes
 * the "zipi", "Hat", "Cigar" and "Tie" preference keys.
 */
using System;

[System.Serializable]
public class AllAcces : UnityEngine.MonoBehaviour{
	public  AllAcces() {
	}
	public virtual void Start() {
		UnityEngine.PlayerPrefs.SetInt("Acces", 12);
		if (!UnityEngine.PlayerPrefs.HasKey("zipi")) {
			UnityEngine.PlayerPrefs.SetInt("zipi", 0);
		}
		// An existing zippery value is kept across starts.
		if (!UnityEngine.PlayerPrefs.HasKey("zippery")) {
			UnityEngine.PlayerPrefs.SetInt("zippery", 0);
		}
		UnityEngine.PlayerPrefs.DeleteKey("zipi");
		UnityEngine.PlayerPrefs.DeleteKey("Hat");
		UnityEngine.PlayerPrefs.DeleteKey("Cigar");
		UnityEngine.PlayerPrefs.DeleteKey("Tie");
	}
	public virtual void Main() {
	}
}
