/*
 * Adds an upward force of size force to this rigidbody whenever it collides with anything not
 * tagged "Player".
 */
using UnityEngine;
using System;

[System.Serializable]
public class bounce : MonoBehaviour
{
     public Transform Rotating;
     public float force;
     public void OnCollisionEnter (Collision collision) {

         if(collision.gameObject.tag != "Player")
            rigidbody.AddForce(new Vector3(0,force,0)); 
     }
}
