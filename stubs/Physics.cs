/*
 * Engine stand-in (not the engine): cameras, colliders and rays. A collider is the box of its
 * transform's position and scale; the main camera looks along its forward axis and maps screen
 * pixels to that view plane (orthographic, orthographicSize world units above and below the
 * centre). CharacterController.Move stops on the colliders below it.
 */
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in (Camera[])FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		void Axes(out Vector3 forward, out Vector3 right, out Vector3 up)
		{
			Vector3 e = transform.eulerAngles * (float)(Math.PI / 180);
			forward = new Vector3((float)(Math.Sin(e.y) * Math.Cos(e.x)), (float)-Math.Sin(e.x), (float)(Math.Cos(e.y) * Math.Cos(e.x)));
			right = new Vector3((float)Math.Cos(e.y), 0, (float)-Math.Sin(e.y));
			up = Vector3.Cross(forward, right);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Axes(out Vector3 forward, out Vector3 right, out Vector3 up);
			Vector3 origin = transform.position + right * ((position.x - Screen.width / 2f) * UnitsPerPixel) + up * ((position.y - Screen.height / 2f) * UnitsPerPixel);
			return new Ray(origin, forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Axes(out Vector3 forward, out Vector3 right, out Vector3 up);
			Vector3 d = position - transform.position;
			return new Vector3(Vector3.Dot(d, right) / UnitsPerPixel + Screen.width / 2f, Vector3.Dot(d, up) / UnitsPerPixel + Screen.height / 2f, Vector3.Dot(d, forward));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }
		Vector3 Half { get { Vector3 s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }

		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		/// Distance along the ray to the box, or -1 when the ray misses it (slab test).
		internal float Intersect(Ray ray)
		{
			double near = 0, far = double.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				double t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return (float)near;
		}
	}

	public class CharacterController : Collider
	{
		/// Moves the object; a move down onto a collider stops on its top and reports CollidedBelow.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 target = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (motion.y < 0)
			{
				float bottom = Min.y, half = transform.position.y - bottom, ground = float.NegativeInfinity;
				foreach (Collider o in (Collider[])FindObjectsOfType(typeof(Collider)))
				{
					if (o == this || !o.enabled || o.isTrigger) continue;
					Vector3 lo = o.Min, hi = o.Max, mine = Min - transform.position + target, mineHi = Max - transform.position + target;
					bool under = mine.x <= hi.x && lo.x <= mineHi.x && mine.z <= hi.z && lo.z <= mineHi.z;
					if (under && hi.y <= bottom + 1e-4f && hi.y >= bottom + motion.y) ground = Math.Max(ground, hi.y);
				}
				if (!float.IsNegativeInfinity(ground)) { target.y = ground + half; flags = CollisionFlags.CollidedBelow; }
			}
			transform.position = target;
			return flags;
		}
	}

	public static class Physics
	{
		/// Hits the nearest enabled collider of an active object on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled) continue;
				float t = c.Intersect(ray);
				if (t >= 0 && t <= distance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
