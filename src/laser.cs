/*
 * Turns this object toward target each frame until PlayerCollisions.endScene is set, which freezes
 * its aim.
 */
using UnityEngine;
using System;

[System.Serializable]
public class laser : MonoBehaviour
{
	
     public Transform target;
     public void Start () {
		
     }
     
     public void Update () {
			lookAt();
     }
	 public void lookAt() {

        if(!PlayerCollisions.endScene) {

	        Quaternion lookAtTarget = Quaternion.LookRotation(new Vector3 (target.position.x ,target.position.y, target.position.z ) - transform.position);
		    // Slerp clamps t to 1, and Time.deltaTime*1000 reaches 1 for any frame of 1 ms or
		    // more, so the turn is effectively instant.
		    transform.rotation = Quaternion.Slerp(transform.rotation, lookAtTarget, Time.deltaTime * 1000);
    	}
     }
}
