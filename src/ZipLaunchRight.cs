/*
 * When PlayerCollisions.endScene turns true, pushes this body once along positive x and plays
 * SuccessSound.
 */
using UnityEngine;

public class ZipLaunchRight : MonoBehaviour {
	
	public bool once = false;
	public AudioClip SuccessSound;
	public void Update () {
		if(PlayerCollisions.endScene && once == false)
		{
			rigidbody.AddForce(600,0,0);
			once = true;
			audio.PlayOneShot(SuccessSound);
			
		}
	}
}
