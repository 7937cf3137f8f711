// Stand-in for the game engine's other components (UnityEngine): camera, GUI texture, animation
// clips, audio (recorded, not played), light, renderer and the assets they hold.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic view, one world unit a pixel, centred on the camera, looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public static Camera main => Engine.Live().Where(o => o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		public Ray ScreenPointToRay(Vector3 position)
		{
			var r = transform.rotation;
			var origin = transform.position + r * Vector3.right * (position.x - Screen.width / 2f) + r * Vector3.up * (position.y - Screen.height / 2f);
			return new Ray(origin, transform.forward);
		}
	}

	/// <summary>A picture on the screen: its position is in screen fractions, pixelInset in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => new Rect(
			transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
			pixelInset.width, pixelInset.height).Contains(screenPosition);
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public bool enabled;
		public WrapMode wrapMode;
		public float length = 1;
		public float time;
	}

	/// <summary>Named clips; Play starts one from its start and stops the others; a Once clip stops itself after its length.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string name)
		{
			var clip = this[name];
			foreach (var other in states.Values) if (other != clip) other.enabled = false;
			if (!clip.enabled) clip.time = 0;
			clip.enabled = true;
		}

		public void Stop(string name) => this[name].enabled = false;
		public bool isPlaying => states.Values.Any(s => s.enabled);

		internal void Advance(float dt)
		{
			foreach (var clip in states.Values.Where(s => s.enabled))
			{
				clip.time += dt;
				if (clip.wrapMode == WrapMode.Once && clip.time >= clip.length) clip.enabled = false;
			}
		}

		internal override Component Clone()
		{
			var copy = (Animation)base.Clone();
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { enabled = s.Value.enabled, wrapMode = s.Value.wrapMode, length = s.Value.length, time = s.Value.time });
			return copy;
		}
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing: the clips it was given are recorded for the host.</summary>
	public class AudioSource : Behaviour
	{
		/// <summary>Host: every clip passed to PlayOneShot, in order.</summary>
		public static List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Clone()
		{
			var copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color, mainTexture = material.mainTexture };
			return copy;
		}
	}
}
