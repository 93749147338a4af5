// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// Matrix: a 4x4 matrix in the Direct3D row-vector convention (v' = v * M), so in a * b the
// transform a is applied first.
using System;

namespace Microsoft.DirectX
{
	public struct Matrix
	{
		// Row r, column c is m_rc.
		private float m_11, m_12, m_13, m_14;
		private float m_21, m_22, m_23, m_24;
		private float m_31, m_32, m_33, m_34;
		private float m_41, m_42, m_43, m_44;


		public static Matrix Identity
		{
			get
			{
				Matrix m = new Matrix();
				m.m_11 = 1; m.m_22 = 1; m.m_33 = 1; m.m_44 = 1;
				return m;
			}
		} // Identity

		public static Matrix Translation(float x, float y, float z)
		{
			Matrix m = Identity;
			m.m_41 = x; m.m_42 = y; m.m_43 = z;
			return m;
		} // Translation()

		public static Matrix Scaling(float x, float y, float z)
		{
			Matrix m = Identity;
			m.m_11 = x; m.m_22 = y; m.m_33 = z;
			return m;
		} // Scaling()

		public static Matrix RotationZ(float angle)
		{
			// Turns +X towards +Y by angle radians.
			float c = (float)Math.Cos(angle);
			float s = (float)Math.Sin(angle);
			Matrix m = Identity;
			m.m_11 = c;  m.m_12 = s;
			m.m_21 = -s; m.m_22 = c;
			return m;
		} // RotationZ()

		public static Matrix LookAtRH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
		{
			// The camera's axes in world space: z points from the target back to the eye (right-handed
			// view space looks down -z), x = up cross z, y = z cross x. The matrix moves the eye to the
			// origin and turns those axes onto x, y and z.
			Vector3 z = Normalize(Subtract(cameraPosition, cameraTarget));
			Vector3 x = Normalize(Cross(cameraUpVector, z));
			Vector3 y = Cross(z, x);

			Matrix m = Identity;
			m.m_11 = x.X; m.m_12 = y.X; m.m_13 = z.X;
			m.m_21 = x.Y; m.m_22 = y.Y; m.m_23 = z.Y;
			m.m_31 = x.Z; m.m_32 = y.Z; m.m_33 = z.Z;
			m.m_41 = -Dot(x, cameraPosition);
			m.m_42 = -Dot(y, cameraPosition);
			m.m_43 = -Dot(z, cameraPosition);
			return m;
		} // LookAtRH()

		public static Matrix OrthoRH(float width, float height, float znearPlane, float zfarPlane)
		{
			// Maps x in [-w/2, w/2] and y in [-h/2, h/2] to [-1, 1], and view-space z from -zn to -zf
			// onto depth 0 to 1.
			Matrix m = Identity;
			m.m_11 = 2 / width;
			m.m_22 = 2 / height;
			m.m_33 = 1 / (znearPlane - zfarPlane);
			m.m_43 = znearPlane / (znearPlane - zfarPlane);
			return m;
		} // OrthoRH()

		public static Matrix operator *(Matrix a, Matrix b)
		{
			Matrix m;
			m.m_11 = a.m_11 * b.m_11 + a.m_12 * b.m_21 + a.m_13 * b.m_31 + a.m_14 * b.m_41;
			m.m_12 = a.m_11 * b.m_12 + a.m_12 * b.m_22 + a.m_13 * b.m_32 + a.m_14 * b.m_42;
			m.m_13 = a.m_11 * b.m_13 + a.m_12 * b.m_23 + a.m_13 * b.m_33 + a.m_14 * b.m_43;
			m.m_14 = a.m_11 * b.m_14 + a.m_12 * b.m_24 + a.m_13 * b.m_34 + a.m_14 * b.m_44;

			m.m_21 = a.m_21 * b.m_11 + a.m_22 * b.m_21 + a.m_23 * b.m_31 + a.m_24 * b.m_41;
			m.m_22 = a.m_21 * b.m_12 + a.m_22 * b.m_22 + a.m_23 * b.m_32 + a.m_24 * b.m_42;
			m.m_23 = a.m_21 * b.m_13 + a.m_22 * b.m_23 + a.m_23 * b.m_33 + a.m_24 * b.m_43;
			m.m_24 = a.m_21 * b.m_14 + a.m_22 * b.m_24 + a.m_23 * b.m_34 + a.m_24 * b.m_44;

			m.m_31 = a.m_31 * b.m_11 + a.m_32 * b.m_21 + a.m_33 * b.m_31 + a.m_34 * b.m_41;
			m.m_32 = a.m_31 * b.m_12 + a.m_32 * b.m_22 + a.m_33 * b.m_32 + a.m_34 * b.m_42;
			m.m_33 = a.m_31 * b.m_13 + a.m_32 * b.m_23 + a.m_33 * b.m_33 + a.m_34 * b.m_43;
			m.m_34 = a.m_31 * b.m_14 + a.m_32 * b.m_24 + a.m_33 * b.m_34 + a.m_34 * b.m_44;

			m.m_41 = a.m_41 * b.m_11 + a.m_42 * b.m_21 + a.m_43 * b.m_31 + a.m_44 * b.m_41;
			m.m_42 = a.m_41 * b.m_12 + a.m_42 * b.m_22 + a.m_43 * b.m_32 + a.m_44 * b.m_42;
			m.m_43 = a.m_41 * b.m_13 + a.m_42 * b.m_23 + a.m_43 * b.m_33 + a.m_44 * b.m_43;
			m.m_44 = a.m_41 * b.m_14 + a.m_42 * b.m_24 + a.m_43 * b.m_34 + a.m_44 * b.m_44;
			return m;
		} // operator *()


		// Vector helpers for LookAtRH().
		private static Vector3 Subtract(Vector3 a, Vector3 b)
		{
			return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		} // Subtract()

		private static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		} // Cross()

		private static float Dot(Vector3 a, Vector3 b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		} // Dot()

		private static Vector3 Normalize(Vector3 v)
		{
			float length = (float)Math.Sqrt(Dot(v, v));
			if(length == 0)
				return v;
			return new Vector3(v.X / length, v.Y / length, v.Z / length);
		} // Normalize()
	}
}
