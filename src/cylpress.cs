/*
 * Moves this object down by 2.5 units when something hits it from above.
 */
using UnityEngine;
using System;

[System.Serializable]
public class cylPress : MonoBehaviour
{
	  public void OnCollisionEnter (Collision collision) {

    if (collision.contacts.Length > 0) {
        ContactPoint contact = collision.contacts[0];
        // The first contact counts as from above when its normal lies within 60 degrees of
        // straight up (dot with up over 0.5); each such hit lowers it again.
        if (Vector3.Dot (contact.normal, Vector3.up) > .5f) {
  			Vector3 pressedPos = transform.position;
  			pressedPos.y = transform.position.y - 2.5f;
  			transform.position = pressedPos;
        }
    }
 }
		
}
