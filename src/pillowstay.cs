/*
 * Reacts to an object named "b2". While it stays inside, it turns green, and the closet is pushed
 * toward -x with force 30 beyond x 275; otherwise its x velocity is cancelled. When b2 leaves, it
 * turns red and the closet is shoved toward +x with force 1400.
 */
using UnityEngine;
using System;

[System.Serializable]
public class pillowstay : MonoBehaviour
{

public GameObject closet;
public void OnTriggerStay(Collider other)
{

   if(other.gameObject.name == "b2")
   {
    other.gameObject.renderer.material.color = Color.green;
    if(closet.transform.position.x > 275) 
    	closet.rigidbody.AddForce(new Vector3(-30, 0, 0));
   else
   		closet.rigidbody.AddForce(new Vector3(-closet.rigidbody.velocity.x , 0, 0), ForceMode.VelocityChange);
   }
		
}
public void OnTriggerExit(Collider other)
{
if(other.gameObject.name == "b2")
{
closet.rigidbody.AddForce(new Vector3(1400, 0, 0));

other.gameObject.renderer.material.color = Color.red;
}
}
}
