// Plain stand-in for the Unity engine (not Unity's code): the math types that the scripts use,
// computed with System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public float magnitude => MathF.Sqrt(x * x + y * y);

		public void Normalize()
		{
			float length = magnitude;
			this = length > 1e-5f ? new Vector2(x / length, y / length) : new Vector2(0, 0);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 n => new N.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);

		/// <summary>
		/// Any index other than 0 or 1 gives z here, and there is no setter, unlike Unity, which
		/// throws IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;

		public float magnitude => n.Length();

		public void Normalize() => this = magnitude > 1e-5f ? new Vector3(N.Vector3.Normalize(n)) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		internal N.Quaternion n => new N.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		/// <summary>Rotates z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));

		/// <summary>
		/// Only settable here, unlike Unity, whose eulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles { set { this = Euler(value.x, value.y, value.z); } }

		public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.n));

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			N.Vector3 a = N.Vector3.Normalize(from.n), b = N.Vector3.Normalize(to.n);
			float dot = N.Vector3.Dot(a, b);
			if (dot < -0.99999f)
			{
				// Opposite directions: half a turn about any axis square to them.
				N.Vector3 axis = N.Vector3.Cross(N.Vector3.UnitX, a);
				if (axis.LengthSquared() < 1e-6f) axis = N.Vector3.Cross(N.Vector3.UnitY, a);
				return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), MathF.PI));
			}
			N.Vector3 cross = N.Vector3.Cross(a, b);
			return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(cross, 1 + dot)));
		}

		/// <summary>Unity's axes: +z forward, +y up, +x right.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude < 1e-6f) return identity;
			N.Vector3 f = N.Vector3.Normalize(forward.n), right = N.Vector3.Cross(N.Vector3.UnitY, f);
			if (right.LengthSquared() < 1e-6f) return FromToRotation(new Vector3(0, 0, 1), forward);
			right = N.Vector3.Normalize(right);
			N.Vector3 up = N.Vector3.Cross(f, right);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, q.n));
	}

	public struct Matrix4x4
	{
		// System.Numerics multiplies row vectors; the results are those of Unity's column form.
		N.Matrix4x4 m;

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4
		{
			m = N.Matrix4x4.CreateScale(scale.n) * N.Matrix4x4.CreateFromQuaternion(rotation.n) * N.Matrix4x4.CreateTranslation(position.n)
		};

		public Matrix4x4 inverse
		{
			get
			{
				N.Matrix4x4.Invert(m, out N.Matrix4x4 result);
				return new Matrix4x4 { m = result };
			}
		}

		public Vector3 MultiplyVector(Vector3 v) => new Vector3(N.Vector3.TransformNormal(v.n, m));
	}

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
		/// Mathf.Clamp, which does not throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) => random.Next(min, max);

		/// <summary>Both bounds can come up.</summary>
		public static float Range(float min, float max) => min + (max - min) * random.Next(0, (1 << 24) + 1) / (1 << 24);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			direction.Normalize();
			this.direction = direction;
		}
	}
}
