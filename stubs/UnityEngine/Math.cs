// A plain stand-in for the Unity engine: vectors, rotations, colours and the math helpers the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 0f ? this / magnitude : zero; }
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>Kept as Euler angles in [0, 360): the scripts only turn things about their axes.</summary>
	public struct Quaternion
	{
		private Vector3 _eulerAngles;

		public static Quaternion identity
		{
			// new Quaternion() here holds zero angles, so it is no turn. In Unity a default
			// quaternion has all four parts zero and is not the identity.
			get { return new Quaternion(); }
		}

		public Vector3 eulerAngles
		{
			get { return _eulerAngles; }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { _eulerAngles = new Vector3(Repeat(x), Repeat(y), Repeat(z)) };
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		/// <summary>Each angle turns the short way round.</summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			var from = a._eulerAngles;
			var to = b._eulerAngles;
			// This blends each Euler angle on its own. Unity's Quaternion.Lerp blends the
			// rotations as quaternions, and the two can differ when more than one angle changes.
			return Euler(from + new Vector3(Delta(from.x, to.x), Delta(from.y, to.y), Delta(from.z, to.z)) * Mathf.Clamp(t, 0f, 1f));
		}

		private static float Delta(float from, float to)
		{
			return Repeat(to - from + 180f) - 180f;
		}

		private static float Repeat(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>Both ends included; reversed ends allowed.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (_random.Next(0x1000001) / (float)0x1000000);
		}

		/// <summary>The max excluded.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? _random.Next(min, max) : min;
		}
	}
}
