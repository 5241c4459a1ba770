// Stand-in for Unity's physics (UnityEngine): plain box contacts and raycasts; nothing moves unless the host moves it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		bool kinematic;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag;

		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				kinematic = value;
				if (value)
					velocity = angularVelocity = Vector3.zero;
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		/// <summary>
		/// Only a BoxCollider can report a hit here, and any other collider type returns false,
		/// whereas Unity raycasts against every collider shape.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			BoxCollider box = this as BoxCollider;
			return box != null && box.Hit(ray.origin, ray.direction.normalized, maxDistance, ref hitInfo);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		/// <summary>
		/// The box ignores the transform's rotation and stays axis-aligned, unlike Unity, which
		/// rotates a BoxCollider with its object.
		/// </summary>
		internal Vector3 Min { get { return transform.position + Vector3.Scale(center - size / 2, transform.lossyScale); } }
		internal Vector3 Max { get { return transform.position + Vector3.Scale(center + size / 2, transform.lossyScale); } }

		internal bool Hit(Vector3 o, Vector3 d, float max, ref RaycastHit hit)
		{
			Vector3 lo = Min, hi = Max;
			float near = 0, far = max;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= o[i] > lo[i] && o[i] < hi[i];
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return false;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			if (inside || near > far)
				return false;
			hit = new RaycastHit { point = o + d * near, distance = near };
			return true;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			for (int i = 0; i < 3; i++)
				if (a[i] >= d[i] || c[i] >= b[i])
					return false;
			return true;
		}
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius, suspensionDistance, steerAngle, motorTorque, brakeTorque, rpm;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> list = new List<BoxCollider>();
			foreach (GameObject g in Engine.objects)
				if (g.active && g.GetComponent<BoxCollider>() != null)
					list.Add(g.GetComponent<BoxCollider>());
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			// Trigger colliders are always skipped, whereas Unity by default lets raycasts hit
			// triggers.
			foreach (BoxCollider box in Boxes())
				if (!box.isTrigger && box.Hit(origin, direction.normalized, found ? hitInfo.distance : maxDistance, ref hitInfo))
					found = true;
			return found;
		}

		internal static void Contacts()
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.attachedRigidbody == null && b.attachedRigidbody == null || !a.Overlaps(b))
						continue;
					Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(a, b);
					now.Add(pair);
					bool was = touching.Contains(pair);
					// Solid contacts get only OnCollisionEnter, with no OnCollisionStay or
					// OnCollisionExit afterwards, unlike Unity.
					if (a.isTrigger || b.isTrigger)
						Send(pair, was ? "OnTriggerStay" : "OnTriggerEnter");
					else if (!was)
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			foreach (Tuple<BoxCollider, BoxCollider> pair in touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
					Send(pair, "OnTriggerExit");
			touching = now;
		}

		static void Send(Tuple<BoxCollider, BoxCollider> pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2);
			pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}
	}
}
