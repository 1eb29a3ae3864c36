// Stand-in for UnityEngine's physics components, plainly: box and sphere colliders with world-space
// bounds for the engine's trigger checks; no gravity or collision response. Rigidbody and
// HingeJoint hold their values.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual void WorldBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		/// <summary>Box against box by bounds, sphere against sphere by distance, box against sphere
		/// by the box's point nearest the sphere's centre.</summary>
		internal bool Overlaps(Collider other)
		{
			if (this is SphereCollider s1 && other is SphereCollider s2)
			{
				float r = s1.WorldRadius() + s2.WorldRadius();
				return Vector3.Distance(s1.WorldCenter(), s2.WorldCenter()) <= r;
			}
			if (this is SphereCollider s) return other.TouchesSphere(s);
			if (other is SphereCollider so) return TouchesSphere(so);
			WorldBounds(out Vector3 amin, out Vector3 amax);
			other.WorldBounds(out Vector3 bmin, out Vector3 bmax);
			// A rotated box is tested by the axis-aligned bounds of its eight corners, so it can
			// overlap here where Unity's oriented-box test finds no contact.
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		bool TouchesSphere(SphereCollider s)
		{
			WorldBounds(out Vector3 min, out Vector3 max);
			Vector3 c = s.WorldCenter();
			var nearest = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
			return Vector3.Distance(nearest, c) <= s.WorldRadius();
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void WorldBounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 WorldCenter() => transform.TransformPoint(center);
		internal float WorldRadius()
		{
			Vector3 s = transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Setting this rotates nothing in this stub, while a non-kinematic Unity Rigidbody turns
		/// by it each physics step.
		/// </summary>
		public Vector3 angularVelocity;
	}

	public struct JointLimits
	{
		public float min;
		public float max;
	}

	public class HingeJoint : Component
	{
		public JointLimits limits;
	}
}
