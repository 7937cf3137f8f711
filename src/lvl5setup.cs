/*
 * Sets up a player that runs leftward and keeps it inside a z band. Start flags PlayerCollisions
 * to move left, turns the object around and records -90 as its original y rotation. Update snaps
 * the rigidbody back when z leaves the range -15 to 58, and freezes all rotation and z movement.
 */
using UnityEngine;
using System;

[System.Serializable]
public class lvl5setup : MonoBehaviour
{
	
	 public void Start () {
 PlayerCollisions collisions = GetComponent<PlayerCollisions>();
    collisions.moveleft = true;
    // FromToRotation between opposite vectors gives a 180-degree turn.
    transform.localRotation = Quaternion.FromToRotation(Vector3.left, Vector3.right);
    collisions.myOriginalRotation.y = -90;
	 }
	 public void Update () {
	 	if(transform.position.z < -15) {
	 	rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	 	Vector3 clamped = rigidbody.position;
	 	clamped.z = -15;
	 	rigidbody.position = clamped;}
	 	// Past 58 the body is placed at 57.5, half a unit inside, while the lower bound snaps
	 	// exactly to -15; the constraints stay set afterward.
	 	if(transform.position.z > 58) {
	 		rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	 		Vector3 clamped = rigidbody.position;
	 		clamped.z = 57.5f;
	 		rigidbody.position = clamped;}
		}
}
