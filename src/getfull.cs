/*
 * Opens an external page through Application.OpenURL when a touch begins inside this object's
 * GUITexture, and sets Time.timeScale to 1.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GetFull : MonoBehaviour
{
	 public void Update () {
			  if (Input.touchCount > 0)
			    { 
			            for (int tx = 0; tx < Input.touchCount; tx++)
			                {
			                Touch touch = Input.GetTouch(tx);
			            
			                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			                   { Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fullversion");
			                   	  // timeScale persists after leaving the page, so a paused game
			                   	  // resumes at normal speed.
			                   	  Time.timeScale = 1;}
			                   	                        	
			                }
   				}
	 }
}
