using UnityEngine;

public class unFreeze : MonoBehaviour {

	public Transform unfreezingObject;
	public float unfreezeObjectLocationReach; 
	public bool frozen = true; //otherwise if start is false, update will free the object
	
	
	// Use this for initialization
	public void Start () {	

	}
	
	// Update is called once per frame
	public void Update () {
			// Checks only while frozen, so the release happens once.
			if (frozen && unfreezingObject)
			if (unfreezingObject.position.x >= unfreezeObjectLocationReach)
			{
				frozen = false;
				// Clears only the Y position lock and keeps every other constraint.
				transform.rigidbody.constraints = transform.rigidbody.constraints & ~RigidbodyConstraints.FreezePositionY;
				
			}
	}
}
