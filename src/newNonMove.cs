/*
 * Drives an auto-running rigidbody player with touch pads. Each physics step steers it along its
 * local +x at speed plus the PlayerCollisions sprint bonus and stops it at walls. While it is
 * grounded, the wait pad halts it and the jump pad launches it, and the component applies its own
 * gravity. Ground and wall rays are sized from the collider half-extents read in Start. It also
 * picks the zip animation, and never interrupts attack or wound. OnEndGame disables both pads and
 * this component.
 */
using UnityEngine;
using System;

[System.Serializable]
public class newNonMove : MonoBehaviour
{
/// <summary>
/// Set on each grounded step from the wait pad; when true, the x velocity change cancels the
/// current x velocity.
/// </summary>
public bool wait = false;
	// Touch pads for jumping and waiting
    public Joystick jumpTouchPad;
    public Joystick waitTouchPad;

    private CharacterController character;

     public float speed = 7.0f;

     public float gravity = 14.0f;
     /// <summary>
     /// Caps the x velocity change applied in one step, so reaching targetVelocity can take several
     /// steps.
     /// </summary>
     public float maxVelocityChange = 10.0f;
     public bool canJump  = true;
     public float jumpHeight = 4.5f;

	/// <summary>
	/// Collider half-width from Start; it offsets the side ground rays and the wall ray origin.
	/// </summary>
	public float distToWall;

	private bool grounded = false;
	/// <summary>
	/// Collider half-height from Start; the ground rays reach 0.1 beyond it.
	/// </summary>
	public float  distToGround;
	
	public GameObject zip;
	public void Awake ()
     {
         // Built-in gravity is off because FixedUpdate applies its own force, scaled by gravity
         // and mass.
         rigidbody.freezeRotation = true;
         rigidbody.useGravity = false;
     }

    public void Start () {
        distToGround = collider.bounds.extents.y;
        distToWall = collider.bounds.extents.x;
    }      
	
	public void OnEndGame() {
        jumpTouchPad.Disable();
        waitTouchPad.Disable();
        enabled = false;}

    public bool IsGrounded () {
     // Three downward rays at the left edge, centre and right edge; any one hitting within
     // distToGround+0.1 counts as grounded, so standing partly over a ledge still counts.
     bool leftHit = Physics.Raycast(new Vector3(transform.position.x - distToWall ,transform.position.y, transform.position.z), -Vector3.up, distToGround + 0.1f);
     bool centerHit = Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f); 
     bool rightHit = Physics.Raycast(new Vector3(transform.position.x + distToWall,transform.position.y, transform.position.z), -Vector3.up, distToGround + 0.1f); 
            return leftHit || centerHit || rightHit;  
     
     }
    public bool IsNearWall () {
        RaycastHit hit;
        Vector3 fwd;
        Vector3 where;
        // The ray starts just inside the lower leading corner and points 45 degrees up in the
        // facing direction.
        if(GetComponent<PlayerCollisions>().moveleft) {
            fwd = new Vector3(-0.5f,0.5f,0);
            where = new Vector3(transform.position.x - distToWall + 0.1f,transform.position.y - distToGround + 0.1f,transform.position.z);
         }
        else
        {
            fwd = new Vector3(0.5f,0.5f,0);
        where = new Vector3(transform.position.x + distToWall - 0.1f,transform.position.y - distToGround + 0.1f,transform.position.z); }

        // The debug line is drawn 50 units long for visibility, but the cast itself is only 1
        // unit.
        Debug.DrawRay (where, fwd* 50,Color.green);
       // A hit counts as a wall when it is not the player and has no rigidbody; the second cast
       // also treats kinematic rigidbodies as walls.
       if (Physics.Raycast (where, fwd, out hit ,1) && hit.collider.gameObject.tag != "Player" && !hit.collider.gameObject.rigidbody)
        {
        	return true;
        }
        else if(Physics.Raycast (where, fwd, out hit ,1) && hit.collider.gameObject.rigidbody.isKinematic)
        { return true;}
        else 
        {
           return false;
         }

        
     }
 public void FixedUpdate () {
    	bool jump = jumpTouchPad.IsFingerDown();
        bool waitPad = waitTouchPad.IsFingerDown();

    	
        // Calculate how fast we should be moving
        Vector3 targetVelocity = new Vector3 (1, 0, 0);


        // TransformDirection maps local +x to world space, so a rotated player runs the way it
        // faces.
        targetVelocity = transform.TransformDirection(targetVelocity);
        // Example: speed 7 plus a sprint bonus of 3 gives 10, and a wall ahead drops it to 0.
        var targetSpeed = speed +  GetComponent<PlayerCollisions>().getsprint();
        if(IsNearWall())  {
        	targetSpeed = 0;
    	}
    	targetVelocity *= targetSpeed;
        
 
        // Apply a force that attempts to reach our target velocity
        Vector3 velocity = rigidbody.velocity;
       // Jumping, waiting and the run and idle clips apply only on the ground; in the air
       // "special" plays unless attack or wound is running.
       if (IsGrounded())
       {


		  // wait is cleared on every grounded step and set again only while the pad is held, so it
		  // keeps its last value while airborne.
		  wait = false;
       	  if(waitPad)
       	  {
       		targetVelocity = Vector3.zero;
       		wait = true;
       		if(!zip.animation["attack"].enabled && !zip.animation["wound"].enabled)
       			zip.animation.Play("idle");
       	  }
       	  else if(!zip.animation["attack"].enabled && !zip.animation["wound"].enabled && !zip.animation["attack1"].enabled && !zip.animation["special1"].enabled)
        	zip.animation.Play("run");
     
 
          // A jump sets vertical velocity directly and keeps x and z; while the pad is held and
          // the rays still touch ground, it sets the same speed again.
          if (jump) 
              rigidbody.velocity = new Vector3(velocity.x, CalculateJumpVerticalSpeed(), velocity.z);



       }
       else
       {
       		if(!zip.animation["attack"].enabled && !zip.animation["wound"].enabled)
       			zip.animation.Play("special");
       }
            
        // Only x is steered; y is left to gravity and jumps. Example: target 10 and current x
        // velocity 2 give a change of 8, within the default cap of 10.
        Vector3 velocityChange = (targetVelocity - velocity);
        velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange);
        velocityChange.y = 0;
        velocityChange.z = 0;
        // While waiting, the change is exactly -velocity.x, which bypasses the cap so the player
        // stops in one step.
        if(wait)
       		velocityChange.x = -velocity.x;
       	// Steering is skipped during the death and end scenes, but gravity below still applies.
       	if(!PlayerCollisions.SpiderDieScene && !PlayerCollisions.endScene && !PlayerCollisions.endSceneDie)
      	 	rigidbody.AddForce(velocityChange, ForceMode.VelocityChange);

         // A force of mass times gravity gives a constant downward acceleration of gravity, 14 by
         // default.
         rigidbody.AddForce(new Vector3 (0, -gravity * rigidbody.mass, 0));
         

   
         
     }
 
     /// <summary>
     /// From v squared equals 2gh: jumpHeight 4.5 and gravity 14 give sqrt(126), about 11.2 units
     /// per second, which rises about 4.5 units.
     /// </summary>
     public float CalculateJumpVerticalSpeed () {
        return (
            Mathf.Sqrt(2 * jumpHeight * gravity));
     }

     	
    }
