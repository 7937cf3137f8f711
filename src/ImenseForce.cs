/*
 * ConditionsMet makes the rigidbody non-kinematic so physics moves it, then pushes it with a force
 * of 1300 along world z.
 */
using System;

[System.Serializable]
public class ImenseForce : UnityEngine.MonoBehaviour{
	public  ImenseForce() {
	}
	public virtual void ConditionsMet() {
		GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
		GetComponent<UnityEngine.Rigidbody>().AddForce(new UnityEngine.Vector3(0, 0, 1300));
	}
	public virtual void Main() {
	}
}
