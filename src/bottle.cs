/*
 * Makes this object's rigidbody kinematic once its x reaches 133.5, which stops physics from
 * moving it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class bottle : MonoBehaviour
{
	 public void Start () {
     
	 }
	
	 public void Update () {
     if(transform.position.x >= 133.5f &&  !gameObject.rigidbody.isKinematic) 
		gameObject.rigidbody.isKinematic = true;
	 }
}
