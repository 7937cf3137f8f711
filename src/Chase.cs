/*
 * Moves a rigidbody enemy toward target each physics step and picks its action by distance: at
 * runs or farther it walks at speed 3, between hits and runs it runs at speed 15, and at hits or
 * closer it attacks. Unity gravity is turned off in Awake and replaced by a force in FixedUpdate.
 * An attack lunges the child zip at the player, calls GetsAte on PlayerCollisions, and starts
 * eatsound, which opens the GUIHANDLING menu. When PlayerCollisions.SpiderDieScene is set, it
 * stops and is parked at a fixed point.
 */
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Chase : UnityEngine.MonoBehaviour{
	public bool wait;
	private UnityEngine.CharacterController character;
	public UnityEngine.GameObject menu;
	public float gravity;
	public float maxVelocityChange;
	public bool canJump;
	public float jumpHeight;
	public float distToWall;
	private bool grounded;
	public float distToGround;
	public UnityEngine.GameObject zip;
	public UnityEngine.Transform target;
	public float Distance;
	public float Distance1;
	public bool alive;
	public float runs;
	public float hits;
	public object myOriginalPosition;
	public object myOriginalRotation;
	public bool attacked;
	public UnityEngine.AudioClip eatsPlayer;
	public  Chase() {
		gravity = 14f;
		maxVelocityChange = 10f;
		canJump = true;
		jumpHeight = 4.5f;
		alive = true;
		runs = 30;
		hits = 3;
	}
	public virtual void Awake() {
		// Frozen rotation keeps collisions from tipping the body, so its facing is set only by
		// lookAt.
		GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
		GetComponent<UnityEngine.Rigidbody>().useGravity = false;
	}
	public virtual void Start() {
		// These are half-extents of the collider bounds: distToGround is half the height and
		// distToWall half the width, and they size and offset the raycasts below.
		distToGround = GetComponent<UnityEngine.Collider>().bounds.extents.y;
		distToWall = GetComponent<UnityEngine.Collider>().bounds.extents.x;
	}
	public virtual bool IsGrounded() {
		// Three downward rays start at the left edge, the center and the right edge, and a hit
		// from any one of them counts as grounded.
		bool leftHit = UnityEngine.Physics.Raycast(new UnityEngine.Vector3(transform.position.x - distToWall, transform.position.y, transform.position.z), -UnityEngine.Vector3.up, distToGround - .5f);
		bool centerHit = UnityEngine.Physics.Raycast(transform.position, -UnityEngine.Vector3.up, distToGround - .5f);
		bool rightHit = UnityEngine.Physics.Raycast(new UnityEngine.Vector3(transform.position.x + distToWall, transform.position.y, transform.position.z), -UnityEngine.Vector3.up, distToGround - .5f);
		return leftHit || centerHit || rightHit;
	}
	public virtual bool IsNearWall() {
		UnityEngine.RaycastHit hit;
		UnityEngine.Vector3 forward = transform.TransformDirection(UnityEngine.Vector3.forward);
		UnityEngine.Debug.DrawRay(transform.position, forward * 50, UnityEngine.Color.green);
		// This is a 5-unit forward ray, and objects tagged Player are ignored so the target itself
		// does not stop the chase or trigger a jump.
		return UnityEngine.Physics.Raycast(transform.position, forward, out hit, 5) && hit.collider.gameObject.tag != "Player";
	}
	public virtual bool IsCloseToWall() {
		UnityEngine.RaycastHit hit;
		UnityEngine.Vector3 forward = transform.TransformDirection(UnityEngine.Vector3.forward);
		// This ray reaches 6.5 units, farther than IsNearWall's 5, so the jump animation starts
		// before chase applies the jump speed.
		return UnityEngine.Physics.Raycast(transform.position, forward, out hit, 3 + 3.5f) && hit.collider.gameObject.tag != "Player";
	}
	public virtual void FixedUpdate() {
		if (target) {
			// Distance1 is horizontal only, because the target's height is replaced with this
			// object's own.
			Distance1 = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(target.position.x, transform.position.y, target.position.z), transform.position);
		}
		if (target) {
			Distance = UnityEngine.Vector3.Distance(target.position, transform.position);
		}
		else {
			Distance = 0;
		}
		if (PlayerCollisions.SpiderDieScene) {
			zip.GetComponent<UnityEngine.Animation>().Stop("walk");
			zip.GetComponent<UnityEngine.Animation>().Stop("run");
			alive = false;
		}
		if (alive) {
			if (!zip.GetComponent<UnityEngine.Animation>().isPlaying && this != null) {
				zip.GetComponent<UnityEngine.Animation>().Play("idle");
			}
			if (target) {
				lookAt();
			}
			// With runs 30 and hits 3, a target 10 away (9 horizontally) gets chase(15, 2); at 40
			// it gets chase(3, 1) below; at 2 it gets attack.
			if (!(Distance >= runs) && !(Distance <= hits) && !(Distance1 <= 3)) {
				chase(15, 2);
			}
			else {
				zip.GetComponent<UnityEngine.Animation>().Stop("run");
			}
			if (!(Distance < runs)) {
				chase(3, 1);
			}
			else {
				zip.GetComponent<UnityEngine.Animation>().Stop("walk");
			}
			if (!(Distance > hits) && target) {
				attack();
			}
			else if (attacked) {
				// This is reached only with attacked true, so attack has already saved the pose
				// that ate restores.
				ate();
			}
		}
		else {
			// While not alive, the body is pinned at this point each step and gets no gravity
			// force.
			transform.position = new UnityEngine.Vector3(350, 30, 0);
		}
		if (alive) {
			// A force of gravity times mass gives a downward acceleration equal to gravity, 14 by
			// default, whatever the mass.
			GetComponent<UnityEngine.Rigidbody>().AddForce(new UnityEngine.Vector3(0, -gravity * GetComponent<UnityEngine.Rigidbody>().mass, 0));
		}
	}
	public virtual void chase(float speed, int anim) {
		if (anim == 1 && !zip.GetComponent<UnityEngine.Animation>()["jump"].enabled) {
			zip.GetComponent<UnityEngine.Animation>().Play("walk");
		}
		if (anim == 2 && !zip.GetComponent<UnityEngine.Animation>()["jump"].enabled) {
			zip.GetComponent<UnityEngine.Animation>().Play("run");
		}
		// The target is forward velocity at speed, or zero when IsNearWall, and the difference
		// from the current velocity is applied as a direct velocity change.
		UnityEngine.Vector3 targetVelocity = UnityEngine.Vector3.forward;
		targetVelocity = transform.TransformDirection(targetVelocity);
		float targetSpeed = speed;
		if (IsNearWall()) {
			targetSpeed = 0;
		}
		targetVelocity *= targetSpeed;
		UnityEngine.Vector3 velocity = GetComponent<UnityEngine.Rigidbody>().velocity;
		if (IsGrounded()) {
			if (IsCloseToWall() && !zip.GetComponent<UnityEngine.Animation>()["jump"].enabled) {
				zip.GetComponent<UnityEngine.Animation>().Play("jump");
			}
			if (IsNearWall()) {
				// With the defaults the jump speed is sqrt(2 × 4.5 × 14) ≈ 11.2, enough to rise
				// jumpHeight under the custom gravity.
				GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);
			}
		}
		UnityEngine.Vector3 velocityChange = targetVelocity - velocity;
		// For example, aiming for 15 from rest gives a change of 15, clamped to 10 this step; y is
		// zeroed so jumps and gravity keep the vertical motion.
		velocityChange.x = UnityEngine.Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
		velocityChange.z = UnityEngine.Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
		velocityChange.y = 0;
		GetComponent<UnityEngine.Rigidbody>().AddForce(velocityChange, UnityEngine.ForceMode.VelocityChange);
	}
	public virtual void lookAt() {
		UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(new UnityEngine.Vector3(target.position.x, transform.position.y, target.position.z) - transform.position);
		transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 6);
	}
	public virtual void attack() {
		if (!attacked) {
			// The pose is saved only on the first attack frame, so later frames, which move zip,
			// do not overwrite the resting pose.
			myOriginalRotation = zip.transform.eulerAngles;
			myOriginalPosition = zip.transform.localPosition;
		}
		zip.GetComponent<UnityEngine.Animation>().Play("attack2");
		UnityEngine.Vector3 player = target.position;
		player.y = transform.position.y;
		float dist = UnityEngine.Vector3.Distance(player, zip.transform.position);
		UnityEngine.Quaternion targetRotation = UnityEngine.Quaternion.LookRotation(player - zip.transform.position);
		zip.transform.rotation = UnityEngine.Quaternion.Slerp(zip.transform.rotation, targetRotation, UnityEngine.Time.deltaTime * 6);
		// Zip slides along its local left at four times the distance per second, so it closes
		// faster when it is farther away.
		zip.transform.Translate(UnityEngine.Vector3.left * UnityEngine.Time.deltaTime * dist * 4);
		if (!attacked) {
			// Started once, eatsound waits 0.7 s, plays eatsPlayer, waits 1 s more, then calls
			// menu on GUIHANDLING, which sets menuPop.
			StartCoroutine_Auto(eatsound());
		}
		attacked = true;
		target.gameObject.GetComponent<PlayerCollisions>().GetsAte();
	}
	public virtual IEnumerator eatsound() {
		yield return new UnityEngine.WaitForSeconds(0.7f);
		GetComponent<UnityEngine.AudioSource>().PlayOneShot(eatsPlayer);
		yield return new UnityEngine.WaitForSeconds(1);
		menu.GetComponent<GUIHANDLING>().menu();
	}
	public virtual void ate() {
		zip.transform.eulerAngles = (UnityEngine.Vector3)myOriginalRotation;
		zip.transform.localPosition = (UnityEngine.Vector3)myOriginalPosition;
	}
	public virtual float CalculateJumpVerticalSpeed() {
		return UnityEngine.Mathf.Sqrt(2 * jumpHeight * gravity);
	}
	public virtual void Main() {
	}
}
