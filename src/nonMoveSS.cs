using UnityEngine;

[System.Serializable]
[@RequireComponent(typeof(CharacterController))]
public class nonMoveSS : MonoBehaviour
{
	public Transform StartingPlane;
	
	public Joystick jumpTouchPad;
	public Joystick waitTouchPad;
	
	public float forwardSpeed = 4;
	public float backwardSpeed = 4;
	public float jumpSpeed = 20;
	public float inAirMultiplier = 0.25f; // Limiter for ground speed while jumping
		
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity;
	private bool canJump = true;
	
	public void Start()
	{
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		
		GameObject respawnPoint = GameObject.Find("PlayerSpawn");
		if (respawnPoint) {
			thisTransform.position = respawnPoint.transform.position;
		}
	}
	
	public void OnEndGame() {
		// Disable joystick when the game ends
		jumpTouchPad.Disable();
		waitTouchPad.Disable();
		enabled = false;
	}
	
	public void Update()
    {
        var direction=Vector3.zero;
		// Holding the wait pad or Fire1 stops the run; otherwise the character always moves right.
		if(waitTouchPad.IsFingerDown() || Input.GetButton("Fire1")) {
			if(character.isGrounded){
				direction = Vector3.zero;
			}
		} else {
			direction =Vector3.right * forwardSpeed;
		}
		 
		
		//we are in the air decrease influence
		if (!character.isGrounded) {
			
			
			// Airborne frames add triple gravity to velocity, on top of the gravity added every
			// frame below.
			velocity.y += Physics.gravity.y * Time.deltaTime * 3;
                        
         	direction.x *= inAirMultiplier;
			
		} else {
			var jump =false;
			
			
			//Detect if we are allowed to jump this is for touch interface
			if(!jumpTouchPad.IsFingerDown()) canJump=true;
			
			if( canJump && (jumpTouchPad.IsFingerDown() ||Input.GetButton("Jump"))) {
					jump=true;
                    canJump=false;
			} 
			
			//Apply the jump
			if(jump) { 
				velocity.y = jumpSpeed;
			}
		}
		
		direction += velocity;
		// Gravity is applied even when grounded, so the controller stays pressed down and
		// isGrounded holds.
		direction += Physics.gravity;        
        direction *= Time.deltaTime;
		    
        //Move the controller
		character.Move(direction);
		
		if (character.isGrounded) 
			velocity = Vector3.zero;
		
		//just in case, reset to startingPlane if spider falls off it
		 if(!(thisTransform.position.y > -50)) {
       		thisTransform.position = new Vector3(StartingPlane.position.x, StartingPlane.position.y + 5, StartingPlane.position.z); 			
		}
    }
}
