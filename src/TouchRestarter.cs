/*
 * When newG reports a finger down, it destroys this component and loads build index 1; OnEndGame
 * disables newG.
 */
using System;

[System.Serializable]
public class TouchRestarter : UnityEngine.MonoBehaviour{
	public Joystick newG;
	public  TouchRestarter() {
	}
	public virtual void OnEndGame() {
		newG.Disable();
	}
	public virtual void Update() {
		if (newG.IsFingerDown()) {
			UnityEngine.Object.Destroy(this);
			UnityEngine.Application.LoadLevel(1);
		}
	}
	public virtual void Main() {
	}
}
