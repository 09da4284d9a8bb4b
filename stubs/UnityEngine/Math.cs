// Stand-in for the Unity engine (UnityEngine): vectors, Mathf.PerlinNoise and Random.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Random.value never gives 1 here, since System.Random.NextDouble stays below 1, whereas
	/// Unity's Random.value can return 1.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			float k = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 one { get { return new Vector2(1f, 1f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}
	}

	public static class Mathf
	{
		// Gradient noise: a pseudo-random unit gradient at each lattice point, blended smoothly; 0..1.
		public static float PerlinNoise(float x, float y)
		{
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			float u = Fade(fx), v = Fade(fy);
			float bottom = Lerp(Dot(x0, y0, fx, fy), Dot(x0 + 1, y0, fx - 1f, fy), u);
			float top = Lerp(Dot(x0, y0 + 1, fx, fy - 1f), Dot(x0 + 1, y0 + 1, fx - 1f, fy - 1f), u);
			return 0.5f + 0.5f * Lerp(bottom, top, v);
		}

		static float Dot(int ix, int iy, float dx, float dy)
		{
			unchecked
			{
				int h = ix * 374761393 + iy * 668265263;
				h = (h ^ (h >> 13)) * 1274126177;
				double angle = ((h ^ (h >> 16)) & 1023) * (2.0 * Math.PI / 1024.0);
				return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
			}
		}

		static float Fade(float t)
		{
			return t * t * t * (t * (t * 6f - 15f) + 10f);
		}

		static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }
	}
}
