/*
 * Steers a CharacterController enemy by its distance to target each frame: inside lookAtDistance
 * it turns toward the target, between attacks and lookAtDistance it walks at walkSpeed, between
 * hits and attacks it runs at moveSpeed, and within hits it calls attack, which is empty. Idle
 * plays whenever neither walk nor run is enabled.
 */
using System;

[System.Serializable]
public class FashB : UnityEngine.MonoBehaviour{
	public UnityEngine.Transform target;
	public int lookAtDistance;
	public float attacks;
	public int hits;
	public int moveSpeed;
	public int walkSpeed;
	public int Damping;
	public UnityEngine.CharacterController controller;
	public float gravity;
	public bool alive;
	public float Distance;
	private UnityEngine.Vector3 moveDirection;
	public  FashB() {
		lookAtDistance = 25;
		attacks = 15f;
		hits = 2;
		moveSpeed = 5;
		walkSpeed = 2;
		Damping = 6;
		gravity = 20f;
		alive = true;
		moveDirection = UnityEngine.Vector3.zero;
	}
	public virtual void Update() {
		if (!GetComponent<UnityEngine.Animation>()["walk"].enabled && !GetComponent<UnityEngine.Animation>()["run"].enabled) {
			GetComponent<UnityEngine.Animation>().Play("idle");
		}
		// Distance is measured in full 3D, height included, and target must be assigned.
		Distance = UnityEngine.Vector3.Distance(target.position, transform.position);
		if (alive) {
			if (!(Distance >= lookAtDistance)) {
				lookAt();
			}
			// With the defaults 25, 15 and 2, a target 20 away is faced and walked toward, one 10
			// away is run toward, and one 1 away is only faced and attacked.
			if (!(Distance >= attacks) && !(Distance <= hits)) {
				chase();
			}
			else {
				GetComponent<UnityEngine.Animation>().Stop("run");
			}
			if (!(Distance > hits)) {
				attack();
			}
			if (!(Distance >= lookAtDistance) && !(Distance <= attacks)) {
				walk();
			}
			else {
				GetComponent<UnityEngine.Animation>().Stop("walk");
			}
		}
	}
	public virtual void lookAt() {
		UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(new UnityEngine.Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);
		transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * Damping);
	}
	public virtual void chase() {
		moveDirection = transform.forward;
		moveDirection *= moveSpeed;
		// moveDirection is rebuilt from forward on each call, so its downward part is only this
		// frame's gravity × deltaTime.
		moveDirection.y -= gravity * UnityEngine.Time.deltaTime;
		controller.Move(moveDirection * UnityEngine.Time.deltaTime);
		GetComponent<UnityEngine.Animation>().Play("run");
	}
	public virtual void attack() {
	}
	public virtual void walk() {
		GetComponent<UnityEngine.Animation>().Play("walk");
		moveDirection = transform.forward;
		moveDirection *= walkSpeed;
		moveDirection.y -= gravity * UnityEngine.Time.deltaTime;
		controller.Move(moveDirection * UnityEngine.Time.deltaTime);
	}
	public virtual void Main() {
	}
}
