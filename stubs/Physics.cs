// Stand-in for the game engine's physics (UnityEngine): axis-aligned boxes, rigid bodies moved by
// gravity, forces and velocity, solid contacts pushed out, trigger and collision messages, ray
// casts and the character controller. Rotation is not simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
	}

	/// <summary>A box of the given size about the transform's position (plus center); rotation is ignored.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		public bool isTrigger;
		public Bounds bounds => new Bounds(transform.position + center, size);

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		internal Vector3 pendingChange;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			float dt = Engine.FrameTime * Time.timeScale;
			pendingChange += mode == ForceMode.Force ? force / mass * dt
				: mode == ForceMode.Acceleration ? force * dt
				: mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
		/// <summary>
		/// Here the position is dropped and only the force is added. Unity's AddForceAtPosition
		/// also adds a torque when the position is off the centre of mass, and this stub has none
		/// of that.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);

		internal bool Frozen(int axis) => (constraints & (RigidbodyConstraints)(2 << axis)) != 0;
	}

	public class ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public CharacterController controller;
		public Vector3 moveDirection, point;
	}

	/// <summary>A collider moved by Move, stopped by solid colliders: first sideways, then up or down.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion)
		{
			// This velocity is always the requested motion over deltaTime, even when a solid stops
			// the move. Unity's CharacterController.velocity follows the movement actually made.
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			isGrounded = false;
			foreach (var part in new[] { new Vector3(motion.x, 0, motion.z), new Vector3(0, motion.y, 0) })
			{
				transform.position += part;
				foreach (var other in Physics.Solids().Where(c => c.gameObject != gameObject).ToList())
				{
					var push = Physics.PushOut(this, other, null);
					if (push is null) continue;
					if (push.Value.y > 0) isGrounded = true;
					Engine.SendAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit
					{ collider = other, controller = this, moveDirection = part.normalized, point = transform.position - push.Value * 0.5f });
				}
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders() => Engine.Live<Collider>();
		internal static IEnumerable<Collider> Solids() => Colliders().Where(c => !c.isTrigger);

		static bool Overlap(Bounds a, Bounds b)
		{
			for (int i = 0; i < 3; i++)
				if (a.max[i] <= b.min[i] || b.max[i] <= a.min[i]) return false;
			return true;
		}

		/// <summary>Pushes a collider's object out of another along the axis of least overlap (a frozen axis of body excepted); returns the unit normal, or null with no overlap.</summary>
		internal static Vector3? PushOut(Collider mover, Collider other, Rigidbody body)
		{
			Bounds a = mover.bounds, b = other.bounds;
			if (!Overlap(a, b)) return null;
			int axis = -1;
			float least = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float depth = Math.Min(a.max[i], b.max[i]) - Math.Max(a.min[i], b.min[i]);
				if (depth < least && !(body != null && body.Frozen(i))) { least = depth; axis = i; }
			}
			if (axis < 0) return null;
			var normal = Vector3.zero;
			normal[axis] = a.center[axis] >= b.center[axis] ? 1 : -1;
			mover.transform.position += normal * least;
			return normal;
		}

		/// <summary>One fixed step: move the bodies, resolve solid contacts, then send the trigger messages.</summary>
		internal static void Simulate(float dt)
		{
			var now = new HashSet<(Collider, Collider)>();
			foreach (var body in Engine.Live<Rigidbody>().ToList())
			{
				var v = body.velocity + body.pendingChange;
				body.pendingChange = Vector3.zero;
				if (body.isKinematic) continue;
				if (body.useGravity) v += gravity * dt;
				for (int i = 0; i < 3; i++) if (body.Frozen(i)) v[i] = 0;
				body.velocity = v;
				body.position += v * dt;
				foreach (var own in body.gameObject.components.OfType<Collider>().Where(c => !c.isTrigger && !c.IsDead))
					foreach (var other in Solids().Where(c => c.gameObject != body.gameObject && c.attachedRigidbody != body).ToList())
					{
						var normal = PushOut(own, other, body);
						if (normal is null) continue;
						var n = normal.Value;
						if (Vector3.Dot(body.velocity, n) < 0) body.velocity -= n * Vector3.Dot(body.velocity, n);
						now.Add((own, other));
						if (contacts.Contains((own, other)) || contacts.Contains((other, own))) continue;
						var point = own.transform.position - n * 0.5f;
						// Here OnCollisionEnter is sent once, when a pair of solids first touches.
						// Unity also sends OnCollisionStay while they touch and OnCollisionExit
						// when they part, and this stub never sends either.
						Engine.SendAll(own.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point, normal = n } } });
						Engine.SendAll(other.gameObject, "OnCollisionEnter", new Collision { gameObject = own.gameObject, contacts = new[] { new ContactPoint { point = point, normal = -n } } });
					}
			}
			contacts = now;

			var all = Colliders().ToList();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && (Moves(a) || Moves(b)) && Overlap(a.bounds, b.bounds))
						touching.Add((a, b));
				}
			foreach (var (a, b) in touching)
			{
				var message = triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Engine.SendAll(a.gameObject, message, b);
				Engine.SendAll(b.gameObject, message, a);
			}
			foreach (var (a, b) in triggers.Where(p => !touching.Contains(p)).ToList())
				if (!a.IsDead && !b.IsDead)
				{
					Engine.SendAll(a.gameObject, "OnTriggerExit", b);
					Engine.SendAll(b.gameObject, "OnTriggerExit", a);
				}
			triggers = touching;
		}

		static bool Moves(Collider c) => c is CharacterController || c.attachedRigidbody || c.GetComponent<CharacterController>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) =>
			Raycast(origin, direction, out _, maxDistance);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

		/// <summary>The nearest collider, triggers too, that the ray meets within maxDistance; one that holds the origin is not met.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			var d = direction.normalized;
			float best = maxDistance;
			foreach (var c in Colliders())
			{
				Bounds b = c.bounds;
				float enter = 0, exit = float.PositiveInfinity;
				bool inside = true;
				for (int i = 0; i < 3 && enter <= exit; i++)
				{
					if (origin[i] < b.min[i] || origin[i] > b.max[i]) inside = false;
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) exit = -1;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter > best) continue;
				best = enter;
				hitInfo = new RaycastHit { collider = c, point = origin + d * enter, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}
}
