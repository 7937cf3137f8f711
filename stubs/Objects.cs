// Stand-in for the game engine's scene objects (UnityEngine): objects, components, transforms and
// coroutines. Only what src/ and its host call; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; } = "";
		internal bool destroyed;
		internal virtual bool IsDead => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.IsDead, bNull = b is null || b.IsDead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.IsDead;
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsDead;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>A live copy of a GameObject (a prefab or a scene object) with its children and components, placed at the given pose.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, since any other object makes this cast throw,
			// unlike Unity, where Instantiate also takes a component and returns that component on
			// the copy.
			var copy = ((GameObject)original).Copy(null);
			copy.name = original.name + " (Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only Awake is sent, while Unity also sends OnEnable to each enabled script of the
			// copy.
			foreach (var b in copy.GetComponentsInChildren<MonoBehaviour>()) Engine.Send(b, "Awake");
			return copy;
		}

		/// <summary>Removes a component, or an object with its children, at the end of the frame (or after t seconds).</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj) Engine.destroys.Add((obj, Time.time + t));
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		/// <summary>
		/// Any string is taken as a tag, unlike Unity, which throws when a tag is set that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal bool IsLive => !destroyed && !transform.root.gameObject.isPrefab;

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			// Only Awake is sent, while Unity also sends OnEnable to an enabled script on an
			// active object.
			if (IsLive && c is MonoBehaviour b) Engine.Send(b, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => !c.destroyed && c is T);
		internal IEnumerable<T> GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>()));

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		/// <summary>The live object of that name, or with a path "a/b" the child b of an object a.</summary>
		public static GameObject Find(string path)
		{
			var parts = path.Split('/', 2);
			foreach (var o in Engine.Live())
				if (o.name == parts[0])
				{
					var found = parts.Length == 1 ? o.transform : o.transform.Find(parts[1]);
					if (found) return found.gameObject;
				}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components.Where(c => !(c is Transform) && !c.destroyed)) copy.Attach(c.Clone());
			foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (var child in transform.children) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal override bool IsDead => destroyed || owner is null || owner.destroyed;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public new string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>The component's copy for Instantiate: its fields as they are, on no object yet.</summary>
		internal virtual Component Clone()
		{
			var c = (Component)MemberwiseClone();
			c.owner = null;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		internal bool started;
		internal override Component Clone()
		{
			var c = (Behaviour)base.Clone();
			c.started = false;
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal long frame;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			if (Engine.Resume(c)) Engine.coroutines.Add(c);
			return c;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			// Parent scale is left out of world positions here, unlike Unity, where a parent's
			// localScale also scales its children's local positions.
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Transform root => parentTransform is null ? this : parentTransform.root;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		/// <summary>The child at a path of names, "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.IsDead);
				if (t is null) return null;
			}
			return t;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and nothing is added, unlike Unity, where adding a script also adds
		/// any component it requires that the object lacks.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
