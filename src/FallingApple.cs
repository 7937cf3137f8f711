/*
 * Once the object falls below fallpos, it is put back at height initPos with its velocity zeroed,
 * so it falls again in a loop.
 */
using System;

[System.Serializable]
public class FallingApple : UnityEngine.MonoBehaviour{
	public float initPos;
	public float fallpos;
	public  FallingApple() {
	}
	public virtual void Update() {
		if (!(transform.position.y >= fallpos)) {
			transform.position = new UnityEngine.Vector3(transform.position.x, initPos, transform.position.z);
			GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		}
	}
	public virtual void Main() {
	}
}
