/*
 * A mutable three-component float vector whose static Add, Subtract and CrossProduct write into a
 * caller-supplied output vector instead of returning a new one.
 */
using System;				// Math


namespace ZenneVio.Math
{
	public sealed class Vector3
	{
		// Data
		public float x;
		public float y;
		public float z;


		// Constructors
		public Vector3()
		{
			x = 0; y = 0; z = 0;
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}


		// Functions
		public static float DotProduct(Vector3 lhs, Vector3 rhs)
		{
			return lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
		}

		/// <summary>
		/// Fills n component by component, so n must not be lhs or rhs, or later components read
		/// overwritten values; for example (1,0,0) crossed with (0,1,0) gives (0,0,1).
		/// </summary>
		public static void CrossProduct(Vector3 n, Vector3 lhs, Vector3 rhs)
		{
			n.x = lhs.y * rhs.z - rhs.y * lhs.z;
			n.y = rhs.x * lhs.z - lhs.x * rhs.z;
			n.z = lhs.x * rhs.y - rhs.x * lhs.y;
		}
		
		public bool isZero()
		{
			return x == 0.0f && y == 0.0f && z == 0.0f;
		}

		public void Scale(float factor)
		{
			x *= factor;
			y *= factor;
			z *= factor;
		}

		/// <summary>
		/// A zero vector stays unchanged; otherwise (3,4,0) with newLength 10 has length 5, factor
		/// 2, and becomes (6,8,0).
		/// </summary>
		public void SetLength(float newLength)
		{
			float factor = newLength / Length();
			if(!isZero())
			{
				x *= factor;
				y *= factor;
				z *= factor;
			}
		}

		public float Length()
		{
			return (float)System.Math.Sqrt(DotProduct(this, this));
		}

		public void Normalize()
		{
			float length = Length();
			x /= length;
			y /= length;
			z /= length;
		}

		public static void Add(Vector3 sum, Vector3 lhs, Vector3 rhs)
		{
			sum.x = lhs.x + rhs.x;
			sum.y = lhs.y + rhs.y;
			sum.z = lhs.z + rhs.z;
		}

		public void Add(Vector3 rhs)
		{
			x += rhs.x;
			y += rhs.y;
			z += rhs.z;
		}

		public static void Subtract(Vector3 dif, Vector3 lhs, Vector3 rhs)
		{
			dif.x = lhs.x - rhs.x;
			dif.y = lhs.y - rhs.y;
			dif.z = lhs.z - rhs.z;
		}

		public void Subtract(Vector3 rhs)
		{
			x -= rhs.x;
			y -= rhs.y;
			z -= rhs.z;
		}

		public void ChangeDir3D()
		{
			x = -x;
			y = -y;
			z = -z;
		}
	}
}
