/*
 * Resets the saved "Acces" value to 3 at start, which starz reads as only level one unlocked.
 */
using UnityEngine;
using System;

[System.Serializable]
public class acces0 : MonoBehaviour
{
	 public void Start () {
        PlayerPrefs.SetInt("Acces",3);
     
	 }
	 public void Update () {
   
	 }
}
