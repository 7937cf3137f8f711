// Replacement for the engine's sample touch pad, written from its callers in src/: a pad on an
// object with a GUITexture, held while a current touch lies on that texture.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	/// <summary>True while the pad is enabled and a touch that is down lies on its GUITexture.</summary>
	public bool IsFingerDown()
	{
		if (!enabled) return false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && guiTexture.HitTest(touch.position))
				return true;
		}
		return false;
	}

	/// <summary>Turns the pad off: no finger is down on it from now on.</summary>
	public void Disable()
	{
		enabled = false;
	}
}
