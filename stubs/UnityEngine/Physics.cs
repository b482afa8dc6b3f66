// Plain stand-in for the Unity engine (not Unity's code): box colliders, rays, rigid bodies and
// cameras, plainly. Contacts are not detected here: the host delivers them.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	/// <summary>An axis-aligned box around the object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		internal bool Meets(Ray ray, out float distance)
		{
			Vector3 middle = transform.position + center;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float from = ray.origin[i], step = ray.direction[i], low = middle[i] - size[i] / 2, high = middle[i] + size[i] / 2;
				if (MathF.Abs(step) < 1e-8f)
				{
					if (from < low || from > high) far = -1;
					continue;
				}
				float t1 = (low - from) / step, t2 = (high - from) / step;
				near = MathF.Max(near, MathF.Min(t1, t2));
				far = MathF.Min(far, MathF.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest collider that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects)
			{
				if (o.GetComponent(typeof(BoxCollider)) is BoxCollider box && box.Meets(ray, out float distance) && distance < nearest)
				{
					nearest = distance;
					hit.collider = box;
					hit.point = ray.origin + ray.direction * distance;
				}
			}
			return hit.collider != null;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public enum ForceMode { VelocityChange }

	/// <summary>The velocity moves a body that isn't kinematic each fixed step.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic) velocity += force;
		}
	}

	/// <summary>A perspective camera looking along its +z.</summary>
	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.camera;

		float HalfHeight => MathF.Tan(fieldOfView * MathF.PI / 360);

		float Aspect => (float) Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector2 point) => new Ray(transform.position, transform.rotation * new Vector3(
			(point.x * 2 / Screen.width - 1) * HalfHeight * Aspect, (point.y * 2 / Screen.height - 1) * HalfHeight, 1));

		/// <summary>For the host: where a point in front of the camera shows on the screen.</summary>
		public Vector2 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector2((local.x / local.z / HalfHeight / Aspect + 1) * Screen.width / 2, (local.y / local.z / HalfHeight + 1) * Screen.height / 2);
		}
	}
}
