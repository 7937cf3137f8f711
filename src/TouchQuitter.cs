/*
 * Quits the application on any frame where QuitJoystick reports a finger down; OnEndGame disables
 * that joystick.
 */
using System;

[System.Serializable]
public class TouchQuitter : UnityEngine.MonoBehaviour{
	public Joystick QuitJoystick;
	public  TouchQuitter() {
	}
	public virtual void OnEndGame() {
		QuitJoystick.Disable();
	}
	public virtual void Update() {
		if (QuitJoystick.IsFingerDown()) {
			UnityEngine.Application.Quit();
		}
	}
	public virtual void Main() {
	}
}
