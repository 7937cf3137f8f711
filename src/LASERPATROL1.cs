/*
 * Moves the object along world x at speed units per second each frame; a negative speed moves it
 * left and zero holds it.
 */
using System;

[System.Serializable]
public class LASERPATROL1 : UnityEngine.MonoBehaviour{
	public float speed;
	public  LASERPATROL1() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		transform.position = new UnityEngine.Vector3(transform.position.x + speed * UnityEngine.Time.deltaTime, transform.position.y, transform.position.z);
	}
	public virtual void Main() {
	}
}
