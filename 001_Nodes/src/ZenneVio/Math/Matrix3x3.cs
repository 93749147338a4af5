using System;				// Math


namespace ZenneVio.Math
{
	public sealed class Matrix3x3
	{
		// Data, m_element[row, col].
		private float[,] m_element;


		// Constructors
		public Matrix3x3()
		{
			// A new float array is all zeros, so only the diagonal needs setting.
			m_element = new float[3, 3];
			for(int i = 0; i < 3; i++)
				m_element[i, i] = 1.0f;		// Identity.
		}


		// Functions
		// Rotation about the z axis, turning x towards y.
		public void BecomeRotateZ(float radians)
		{
			float c = (float)System.Math.Cos(radians);
			float s = (float)System.Math.Sin(radians);
			// With pi / 2, (1, 0, 0) maps to (0, 1, 0).
			m_element[0, 0] = c;
			m_element[0, 1] = -s;
			m_element[0, 2] = 0;
			m_element[1, 0] = s;
			m_element[1, 1] = c;
			m_element[1, 2] = 0;
			m_element[2, 0] = 0;
			m_element[2, 1] = 0;
			m_element[2, 2] = 1;
		}

		// result = m * v. result may be v itself.
		public static void Multiply(Vector3 result, Matrix3x3 m, Vector3 v)
		{
			float[,] e = m.m_element;
			// All three rows go into locals before any write. Writing result.x first would change
			// v.x for the later rows when they are the same object.
			float x = e[0, 0] * v.x + e[0, 1] * v.y + e[0, 2] * v.z;
			float y = e[1, 0] * v.x + e[1, 1] * v.y + e[1, 2] * v.z;
			float z = e[2, 0] * v.x + e[2, 1] * v.y + e[2, 2] * v.z;
			result.x = x;
			result.y = y;
			result.z = z;
		}
	}
}
