using System;

[System.Serializable]
public class GUIHANDLING : UnityEngine.MonoBehaviour{
	public bool paused;
	public bool menuPop;
	public UnityEngine.GameObject RL;
	public object clone;
	public object clone1;
	public UnityEngine.GameObject MM;
	public  GUIHANDLING() {
	}
	public virtual void Update() {
		if (menuPop) {
			// For the game-over menu, time stops and the same two buttons as the pause menu are
			// spawned once, then the flag is cleared. paused is set so a touch on the pause texture
			// removes this pair rather than spawning a second one.
			UnityEngine.Time.timeScale = 0;
			// These positions are screen fractions: x 0.03 is at the left edge, 0.6 is right of
			// centre, and y 0.3 is low on screen.
			clone = UnityEngine.Object.Instantiate(RL, new UnityEngine.Vector3(0.03f, 0.3f, 0), transform.rotation);
			clone1 = UnityEngine.Object.Instantiate(MM, new UnityEngine.Vector3(0.6f, 0.3f, 0), transform.rotation);
			menuPop = false;
			paused = true;
		}
		if (UnityEngine.Input.touchCount > 0) {
			for (int i = 0; i < UnityEngine.Input.touchCount; i++) {
				UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
				// Only a touch that begins on this object's texture toggles pause, so a held
				// finger does not keep flipping it.
				if (touch.phase == UnityEngine.TouchPhase.Began && this.gameObject.GetComponent<UnityEngine.GUITexture>().HitTest(touch.position)) {
					if (!paused) {
						paused = true;
						UnityEngine.Time.timeScale = 0;
						clone = UnityEngine.Object.Instantiate(RL, new UnityEngine.Vector3(0.03f, 0.3f, 0), transform.rotation);
						clone1 = UnityEngine.Object.Instantiate(MM, new UnityEngine.Vector3(0.6f, 0.3f, 0), transform.rotation);
					}
					else {
						paused = false;
						UnityEngine.Time.timeScale = 1;
						// The clone fields are typed object, so they are cast back for Destroy.
						UnityEngine.Object.Destroy((UnityEngine.Object) clone);
						UnityEngine.Object.Destroy((UnityEngine.Object) clone1);
					}
				}
			}
		}
	}
	public virtual void menu() {
		menuPop = true;
	}
	public virtual void Main() {
	}
}
