/*
 * Keeps the player's rigidbody within z -30 to 58. Crossing either bound freezes all rotation and
 * z position, then snaps z to -30 or 57.5.
 */
using UnityEngine;
using System;

[System.Serializable]
public class lvl6setup : MonoBehaviour
{
	
	 public void Start () {
 
	 }
	 public void Update () {
	 	if(transform.position.z < -30) {
	 	// This component never clears these constraints, so z stays fixed once either bound is
	 	// hit.
	 	rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	 	Vector3 clamped = rigidbody.position;
	 	clamped.z = -30;
	 	rigidbody.position = clamped;}
	 	if(transform.position.z > 58) {
	 		rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
	 		Vector3 clamped = rigidbody.position;
	 		clamped.z = 57.5f;
	 		rigidbody.position = clamped;}
		}
}
