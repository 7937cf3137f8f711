/*
 * Runs a side-scrolling character on a rigidbody: FixedUpdate drives it forward along its local x
 * at a set speed, halts it near a wall, and applies its own gravity in place of the engine's.
 * Ground and wall checks are short raycasts sized from the collider extents measured in Start.
 * While grounded, a wait pad or Fire1 stops forward motion and a jump pad or Jump sets an upward
 * speed. OnEndGame disables both pads and this component.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	public Joystick jumpTouchPad;

	public Joystick waitTouchPad;

	private CharacterController character;

	public float speed = 7f;

	public float gravity = 14f;

	public float maxVelocityChange = 10f;

	public bool canJump = true;

	public float jumpHeight = 4.5f;

	public float distToWall;

	private bool grounded;

	public float distToGround;

	public virtual void Awake()
	{
		// Rotation is frozen so collisions cannot tip the body, and built-in gravity is off
		// because FixedUpdate adds its own.
		rigidbody.freezeRotation = true;
		rigidbody.useGravity = false;
	}

	public virtual void Start()
	{
		// Half-height and half-width of the collider, used as ray lengths and offsets by the
		// ground and wall checks.
		distToGround = collider.bounds.extents.y;
		distToWall = collider.bounds.extents.x;
	}

	public virtual void OnEndGame()
	{
		jumpTouchPad.Disable();
		waitTouchPad.Disable();
		enabled = false;
	}

	public virtual bool IsGrounded()
	{
		// Three downward rays at the left edge, centre and right edge, each reaching 0.1 past the
		// collider bottom; a hit on any of them counts as grounded.
		bool leftHit = Physics.Raycast(new Vector3(transform.position.x - distToWall, transform.position.y, transform.position.z), -Vector3.up, distToGround + 0.1f);
		bool centerHit = Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
		bool rightHit = Physics.Raycast(new Vector3(transform.position.x + distToWall, transform.position.y, transform.position.z), -Vector3.up, distToGround + 0.1f);
		if (leftHit)
		{
			return true;
		}
		if (centerHit)
		{
			return true;
		}
		if (rightHit)
		{
			return true;
		}
		return false;
	}

	public virtual bool IsNearWall()
	{
		// The ray starts 0.1 above the collider bottom and points diagonally up and forward in
		// world space, so an obstacle just ahead of the feet sets the speed to zero.
		Vector3 origin = new Vector3(transform.position.x, transform.position.y - distToGround + 0.1f, transform.position.z);
		Vector3 direction = new Vector3(0.5f, 0.5f, 0f);
		return Physics.Raycast(origin, direction, distToWall + 0.5f);
	}

	public virtual void FixedUpdate()
	{
		Vector3 move = new Vector3(1f, 0f, 0f);
		move = transform.TransformDirection(move);
		float currentSpeed = speed;
		if (IsNearWall())
		{
			currentSpeed = 0f;
		}
		move *= currentSpeed;
		Vector3 velocity = rigidbody.velocity;
		if (IsGrounded())
		{
			if (waitTouchPad.IsFingerDown() || Input.GetButton("Fire1"))
			{
				move = Vector3.zero;
			}
			if (canJump && (jumpTouchPad.IsFingerDown() || Input.GetButton("Jump")))
			{
				// The jump replaces the vertical velocity and zeroes z while keeping the current x
				// speed.
				rigidbody.velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), 0f);
			}
		}
		// Only the horizontal difference is applied, capped at maxVelocityChange per step, so
		// steering never cancels a jump or fall.
		Vector3 velocityChange = move - velocity;
		velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
		velocityChange.y = 0f;
		rigidbody.AddForce(velocityChange, ForceMode.VelocityChange);
		// A force in the default mode is divided by mass, so this gives a downward acceleration
		// equal to gravity.
		rigidbody.AddForce(new Vector3(0f, -gravity * rigidbody.mass, 0f));
	}

	public virtual float CalculateJumpVerticalSpeed()
	{
		// Launch speed that reaches jumpHeight under this gravity: sqrt(2 * 4.5 * 14) is about
		// 11.2 with the defaults.
		return Mathf.Sqrt(2f * jumpHeight * gravity);
	}
}
