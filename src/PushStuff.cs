/*
 * Lets a CharacterController push rigidbodies tagged "push". Landing on one drives it down with a
 * force scaled by weight; any other contact pushes it along the controller's velocity times
 * pushPower.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PushStuff : MonoBehaviour
{
	public float	pushPower;
	 public float	weight;
	 
	 public PushStuff() {	
		pushPower = 2.0f;
		weight = 6;
	}

	 public void OnControllerColliderHit (ControllerColliderHit hit) 
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		Vector3 forceV3;
		
		// no rigidbody, or not a pushable object
		if (body == null || body.isKinematic || hit.collider.gameObject.tag != "push")
			return;
		
		// A y below -0.3 means the controller is moving mostly downward onto the body; with weight
		// 6 the force is (0, -60, 0).
		if (hit.moveDirection.y < -0.3f) 
			forceV3 = new Vector3 (0, -0.5f, 0) * 20 * weight;
		else
			forceV3 = hit.controller.velocity * pushPower;
		
		// Apply the push
		body.AddForceAtPosition (forceV3, hit.point);
	}
}
