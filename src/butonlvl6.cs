/*
 * When any collider leaves this trigger, the closet rigidbody is pushed along +x with a force of
 * 1400.
 */
using UnityEngine;
using System;

[System.Serializable]
public class butonlvl6 : MonoBehaviour
{

public GameObject closet;

public void OnTriggerExit(Collider other)
{

	closet.rigidbody.AddForce(new Vector3(1400, 0, 0));

}
		
}
