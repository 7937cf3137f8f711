/*
 * Returns to the scene at build index 0 when a touch begins on this object's GUITexture, and
 * resets Time.timeScale to 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class mainMenu : MonoBehaviour
{

	
	 public void Update () {
			  if (Input.touchCount > 0)
			    { 
			            for (int tx = 0; tx < Input.touchCount; tx++)
			                {
			                Touch touch = Input.GetTouch(tx);
			            
			                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			                   { Application.LoadLevel(0);
			                   	  // timeScale persists across scene loads, so a paused game would
			                   	  // otherwise stay paused in the menu.
			                   	  Time.timeScale = 1;}
			                   	                        	
			                }
   				}
	 }
}
