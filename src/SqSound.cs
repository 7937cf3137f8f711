/*
 * Plays the squish clip once on this object's AudioSource each time Sound is called.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SqSound : MonoBehaviour
{
	 public AudioClip squish;
	 public void Sound () {

        audio.PlayOneShot(squish);
     
	 }
}
