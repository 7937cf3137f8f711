/*
 * At start, in any scene other than 12, switches this object's material texture to zipi or zippery
 * according to saved preferences.
 */
using UnityEngine;
using System;

[System.Serializable]
public class skin : MonoBehaviour
{
	public Texture zipi;
	public Texture zippery;

	 public void Start () {

	 	if(Application.loadedLevel != 12) {

	 	if(PlayerPrefs.HasKey("zipi") && PlayerPrefs.GetInt("zipi")== 1)
	 		gameObject.renderer.material.mainTexture = this.zipi;

        // This check runs after the zipi one, so when both flags are 1, zippery wins.
        if(PlayerPrefs.HasKey("zippery") && PlayerPrefs.GetInt("zippery")== 1)
	 		gameObject.renderer.material.mainTexture = this.zippery;
	}
	
	 }

}
