// Stand-in of the Unity 4 engine: vectors, rotation, matrix, bounds, colour and curves, as far as the game uses them.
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

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public void Set(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public Vector2 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? new Vector2(x / m, y / m) : zero;
			}
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float k) { return new Vector2(a.x * k, a.y * k); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
	}

	/// <summary>Rotation kept as Euler angles in degrees; the 2D game turns only about z.</summary>
	public struct Quaternion
	{
		private Vector3 euler;

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}
	}

	/// <summary>Translation and scale (rotation does not carry in the stand-in).</summary>
	public struct Matrix4x4
	{
		public Vector3 translation;
		public Vector3 scale;

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return new Vector3(p.x * scale.x + translation.x, p.y * scale.y + translation.y, p.z * scale.z + translation.z);
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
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

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	/// <summary>Only the ease-in-out curve: a smooth step between two keys.</summary>
	public class AnimationCurve
	{
		float time0, value0, time1, value1;

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { time0 = timeStart, value0 = valueStart, time1 = timeEnd, value1 = valueEnd };
		}

		public float Evaluate(float time)
		{
			if (time <= time0) return value0;
			if (time >= time1) return value1;
			float t = (time - time0) / (time1 - time0);
			return value0 + (value1 - value0) * t * t * (3f - 2f * t);
		}
	}
}
