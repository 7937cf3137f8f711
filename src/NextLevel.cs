/*
 * Loads the next scene in build order when a touch begins inside this object's GUITexture.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NextLevel : MonoBehaviour
{
	
	 public void Update () {


		if (Input.touchCount > 0)
    { 
            for (int tx = 0; tx < Input.touchCount; tx++)
                {
                Touch touch = Input.GetTouch(tx);
            
                // Every active touch is tested, and only a touch in its Began phase that lands on
                // the texture counts.
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                   { Application.LoadLevel(Application.loadedLevel+1);
                    // Time.timeScale carries across scene loads, so it is reset to 1 in case the
                    // game was paused.
                    Time.timeScale = 1;}
                        
                }
   }        	
	 }
}
