/*
 * Logs Time.timeScale every frame, which shows for instance the 0 that GUIHANDLING sets while
 * paused.
 */
using System;

[System.Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour{
	public  NewBehaviourScript() {
	}
	public virtual void Update() {
		UnityEngine.MonoBehaviour.print("time is :" + UnityEngine.Time.timeScale);
	}
	public virtual void Main() {
	}
}
