/*
 * Once PlayerCollisions.endScene is set, pushes this body once toward negative x and plays
 * SuccessSound.
 */
using UnityEngine;

public class zippery : MonoBehaviour {

	public bool once = false;
	public AudioClip SuccessSound;
	public void Update () {
		if(PlayerCollisions.endScene && once == false)
		{
		
		rigidbody.AddForce(-600,0,0);
		once = true;
		audio.PlayOneShot(SuccessSound);	
		}
	}
}
