// Stand-in for the Unity engine (a host program, not rebuilt here): the plain physics that src/ relies
// on. Bodies move in the fixed steps, rest on solid colliders they fall onto, and trigger overlaps send
// OnTriggerEnter. Collider bounds are axis-aligned; rotation is ignored.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		VelocityChange,
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if(isKinematic)
				return;
			velocity += mode == ForceMode.VelocityChange ? force : force * (Host.fixedStep / mass);
		}
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;

		protected abstract Vector3 Size { get; }

		public Bounds bounds { get { return new Bounds(transform.position + transform.rotation * center, Size); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		protected override Vector3 Size { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		protected override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }
	}

	public static class Physics
	{
		internal static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		private static List<T> Live<T>() where T : Component
		{
			return Host.Find<T>().FindAll(component => !(component is Behaviour) || (component as Behaviour).enabled);
		}

		internal static void Step(float step)
		{
			List<Collider> colliders = Live<Collider>();
			foreach(Rigidbody body in Live<Rigidbody>())
			{
				if(body.isKinematic)
					continue;
				if(body.useGravity)
					body.velocity += new Vector3(0, -9.81f, 0) * step;
				Collider own = body.GetComponent<Collider>();
				float lastBottom = own == null ? 0 : own.bounds.min.y;
				body.transform.position += body.velocity * step;
				if(own == null)
					continue;
				foreach(Collider solid in colliders)
				{
					Bounds bounds = own.bounds;
					Bounds other = solid.bounds;
					if(solid.isTrigger || solid == own || body.velocity.y > 0 || lastBottom < other.max.y - 0.05f || !bounds.Intersects(other))
						continue;
					body.transform.position += new Vector3(0, other.max.y - bounds.min.y, 0);
					body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
				}
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach(Collider moving in colliders)
			{
				if(moving.GetComponent<Rigidbody>() == null)
					continue;
				foreach(Collider trigger in colliders)
				{
					if(trigger.isTrigger && trigger != moving && moving.bounds.Intersects(trigger.bounds))
						now.Add(Tuple.Create(moving, trigger));
				}
			}
			foreach(Tuple<Collider, Collider> pair in now)
			{
				if(touching.Contains(pair))
					continue;
				SendTriggerEnter(pair.Item2.gameObject, pair.Item1);
				SendTriggerEnter(pair.Item1.gameObject, pair.Item2);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>
		/// Like Unity's message: every script of the object gets it, disabled ones too.
		/// </summary>
		private static void SendTriggerEnter(GameObject target, Collider other)
		{
			if(!target.activeInHierarchy)
				return;
			foreach(Component component in target.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null)
					behaviour.SendMessageToSelf("OnTriggerEnter", other);
			}
		}

		/// <summary>
		/// Hits solid colliders only; one that holds the origin is not hit, as in Unity.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			foreach(Collider collider in Live<Collider>())
			{
				Bounds bounds = collider.bounds;
				if(collider.isTrigger || bounds.Contains(origin))
					continue;
				double near = 0;
				double far = maxDistance;
				float[] o = { origin.x, origin.y, origin.z };
				float[] d = { direction.x, direction.y, direction.z };
				float[] lo = { bounds.min.x, bounds.min.y, bounds.min.z };
				float[] hi = { bounds.max.x, bounds.max.y, bounds.max.z };
				for(int axis = 0; axis < 3 && near <= far; axis++)
				{
					if(Math.Abs(d[axis]) < 1e-9)
					{
						if(o[axis] < lo[axis] || o[axis] > hi[axis])
							far = -1;
						continue;
					}
					double t1 = (lo[axis] - o[axis]) / d[axis];
					double t2 = (hi[axis] - o[axis]) / d[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(near <= far)
					return true;
			}
			return false;
		}
	}
}
