/*
 * Holds a single pressed flag with a getter and setters; pianoKeys uses it so a key is not lowered
 * again while already down.
 */
using UnityEngine;
using System;

[System.Serializable]
public class pressed : MonoBehaviour
{
     public bool isPressed;
     public bool IsPressed () {
		return isPressed;
     }
     public void Press () {
		isPressed = true ;
     }
     public void unPress () {
		isPressed = false ;
	}
     
}
