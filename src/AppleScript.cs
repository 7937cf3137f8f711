/*
 * Once shrink is called, each frame shrinks the object uniformly and destroys it when its x scale
 * drops below zero.
 */
using System;

[System.Serializable]
public class AppleScript : UnityEngine.MonoBehaviour{
	public bool shrinking;
	public int shrinkSpeed;
	public  AppleScript() {
		shrinkSpeed = 5;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		if (shrinking) {
			// At speed 5, a scale of 1 goes negative after about 0.2 s.
			transform.localScale = transform.localScale - UnityEngine.Vector3.one * UnityEngine.Time.deltaTime * shrinkSpeed;
			if (!(transform.localScale.x >= 0)) {
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	public virtual void shrink() {
		shrinking = true;
	}
	public virtual void Main() {
	}
}
