// Stand-in for the Unity engine: vectors, rotations, colours, maths, random numbers, time and the
// error log, handing the maths on to System.Numerics.
using System;
using Num= System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 zero= new Vector3(0, 0, 0), up= new Vector3(0, 1, 0), down= new Vector3(0, -1, 0), forward= new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z) { this.x= x; this.y= y; this.z= z; }

		internal Vector3 (Num.Vector3 v) : this(v.X, v.Y, v.Z) {}

		internal Num.Vector3 num { get { return new Num.Vector3(x, y, z); } }

		public float magnitude { get { return num.Length(); } }

		public Vector3 normalized { get { return magnitude > 0 ? new Vector3(Num.Vector3.Normalize(num)) : zero; } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static float Dot (Vector3 a, Vector3 b) { return Num.Vector3.Dot(a.num, b.num); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.num + b.num); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.num - b.num); }

		public static Vector3 operator * (Vector3 v, float d) { return new Vector3(v.num * d); }

		public static Vector3 operator * (float d, Vector3 v) { return v * d; }

		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		private Num.Quaternion q;

		public static readonly Quaternion identity= new Quaternion { q= Num.Quaternion.Identity };

		// Unity's order: z degrees around z, then x around x, then y around y.
		public static Quaternion Euler (float x, float y, float z) {
			const float toRadians= MathF.PI / 180f;
			return new Quaternion { q= Num.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
		}

		public static Quaternion Inverse (Quaternion rotation) { return new Quaternion { q= Num.Quaternion.Inverse(rotation.q) }; }

		public static Vector3 operator * (Quaternion rotation, Vector3 point) { return new Vector3(Num.Vector3.Transform(point.num, rotation.q)); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r= r; this.g= g; this.b= b; this.a= a; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }

		public static float Clamp01 (float value) { return Math.Clamp(value, 0f, 1f); }
	}

	public static class Random {
		private static readonly System.Random random= new System.Random();

		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float deltaTime= 0.02f;
		public static float fixedDeltaTime= 0.02f;
	}

	public static class Debug {
		public static void LogError (object message) { Console.Error.WriteLine(message); }
	}
}
