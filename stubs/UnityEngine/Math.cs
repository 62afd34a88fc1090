// Stand-in for the Unity engine, written for headless runs: vectors, rotations and Mathf.
using System;

namespace UnityEngine
{
	// A point or direction in 3D.
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		// Zero stays zero.
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

		// Axis 0, 1, 2, for the physics code.
		internal float this[int axis]
		{
			get => axis == 0 ? x : axis == 1 ? y : z;
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// A rotation, held simply as euler angles in degrees.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; set; }

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

		// Pitch (x, positive looks down) and yaw (y, from +z toward +x) that face forward.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			float pitch = -MathF.Asin(Math.Clamp(f.y, -1f, 1f)) * 180f / MathF.PI;
			float yaw = MathF.Atan2(f.x, f.z) * 180f / MathF.PI;
			return Euler(new Vector3(pitch, yaw, 0));
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}
}
