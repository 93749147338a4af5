// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// Surface: a view of a texture's texels (or of the device's back buffer). Every surface taken from
// a texture shares its texels, so what is written through one is seen through all.
using System;

namespace Microsoft.DirectX.Direct3D
{
	public class Surface : IDisposable
	{
		private int m_width;
		private int m_height;
		private uint[] m_pixels;		// Row-major ARGB, pitch = width; not owned.


		internal Surface(int width, int height, uint[] pixels)
		{
			m_width = width;
			m_height = height;
			m_pixels = pixels;
		} // Surface()

		public SurfaceDescription Description
		{
			get { return new SurfaceDescription(m_width, m_height); }
		} // Description

		public void Dispose()
		{
			// The texels belong to the texture, which lives on.
		} // Dispose()


		internal int Width
		{
			get { return m_width; }
		} // Width

		internal int Height
		{
			get { return m_height; }
		} // Height

		internal uint[] Pixels
		{
			get { return m_pixels; }
		} // Pixels
	}


	// The type of Surface.Description: the size in texels.
	public struct SurfaceDescription
	{
		private int m_width;
		private int m_height;


		internal SurfaceDescription(int width, int height)
		{
			m_width = width;
			m_height = height;
		} // SurfaceDescription()

		public int Width
		{
			get { return m_width; }
		} // Width

		public int Height
		{
			get { return m_height; }
		} // Height
	}
}
