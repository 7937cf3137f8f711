/*
 * Each late frame, places the camera at a fixed offset from the target and aims it there; during
 * the spider death scene it frames the candle instead, and level 12 uses a farther, higher offset.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform candle;
	public Transform Target;
	public float smoothTime = 0.3f;
	
	private Transform thisTransform;
	private Vector2 velocity;
	public int distance = 5;
	
	public void Start() {
		thisTransform = transform;
	}
	
	public void LateUpdate() 
	{
		if (Target && !PlayerCollisions.SpiderDieScene && Application.loadedLevel != 12)
		{
			// With distance 5, the camera sits 1 unit left, 5 up and 25 back from the target.
			transform.position = Target.position + new Vector3(-1, distance, -25);
			transform.LookAt(Target);
		}
		else
		{
			if (PlayerCollisions.SpiderDieScene) 
			{
				transform.position = candle.position + new Vector3(-1, distance, -25);
				transform.LookAt(candle);
			}
			
			// If both the death scene and level 12 apply, this block runs last, so its position
			// wins.
			if (Application.loadedLevel == 12 && Target) 
			{
				transform.position = Target.position + new Vector3(-1, 8, -35);
				transform.LookAt(Target);
			}
		}		
    }
}
