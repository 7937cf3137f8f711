/*
 * Keeps the "speed" animation running by playing it again whenever it stops.
 */
using UnityEngine;
using System;

[System.Serializable]
public class animate : MonoBehaviour
{
	 public void Update () {
        if(!animation["speed"].enabled)
        	animation.Play("speed");
   
	 }
}
