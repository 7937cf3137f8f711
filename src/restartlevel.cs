/*
 * Reloads the current scene when a touch begins on this object's GUITexture, and resets
 * Time.timeScale to 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class restartlevel : MonoBehaviour
{
	public bool paused;
	 public void Update () {
   
			  if (Input.touchCount > 0)
			    { 
			            for (int tx = 0; tx < Input.touchCount; tx++)
			                {
			                Touch touch = Input.GetTouch(tx);
			            
			                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			                   { Application.LoadLevel(Application.loadedLevel);
			                   		Time.timeScale = 1;}
			                   	                        	
			                }
   				}
	 }
}
