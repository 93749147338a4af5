// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// Texture: one level of real 32-bit ARGB texels (uint 0xAARRGGBB), row-major, pitch = width.
// LockRectangle() hands out a copy in the shape asked for; UnlockRectangle() writes it back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Microsoft.DirectX.Direct3D
{
	// The parameter type of Device.SetTexture().
	public abstract class BaseTexture
	{
		internal BaseTexture()
		{
		} // BaseTexture()
	}


	public class Texture : BaseTexture, IDisposable
	{
		private int m_width;
		private int m_height;
		private uint[] m_pixels;			// Shared with the surfaces of GetSurfaceLevel().
		private bool m_disposed;

		private Array m_locked;				// The array handed out by LockRectangle(), or null.
		private Rectangle m_lockedRect;		// The texels it covers.


		// A blank texture: every texel 0 (transparent black). Levels, usage, format and pool are
		// accepted as given: there is one level, of A8R8G8B8.
		public Texture(Device device, int width, int height, int numLevels, Usage usage, Format format, Pool pool)
		{
			m_width = width;
			m_height = height;
			m_pixels = new uint[width * height];
		} // Texture()

		// A texture of the bitmap's size and pixels, alpha included.
		public Texture(Device device, Bitmap image, Usage usage, Pool pool)
		{
			m_width = image.Width;
			m_height = image.Height;
			m_pixels = new uint[m_width * m_height];

			int[] row = new int[m_width];
			BitmapData data = image.LockBits(new Rectangle(0, 0, m_width, m_height),
				ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				for(int y = 0; y < m_height; y++)
				{
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, m_width);
					Buffer.BlockCopy(row, 0, m_pixels, y * m_width * 4, m_width * 4);
				}
			}
			finally
			{
				image.UnlockBits(data);
			}
		} // Texture()

		public Surface GetSurfaceLevel(int level)
		{
			return new Surface(m_width, m_height, m_pixels);
		} // GetSurfaceLevel()

		// Locks the whole texture. typeLock is always typeof(uint). Ranks {h, w} give a uint[h, w]
		// indexed [y, x]; ranks {n} give a row-major uint[n].
		public Array LockRectangle(Type typeLock, int level, LockFlags flags, params int[] ranks)
		{
			return LockRectangle(typeLock, level, new Rectangle(0, 0, m_width, m_height), flags, ranks);
		} // LockRectangle()

		// Locks the texels of rect, as above: element [0, 0] (or [0]) is texel (rect.X, rect.Y).
		public Array LockRectangle(Type typeLock, int level, Rectangle rect, LockFlags flags, params int[] ranks)
		{
			if(ranks.Length == 2)
				m_locked = new uint[ranks[0], ranks[1]];
			else
				m_locked = new uint[ranks[0]];
			m_lockedRect = rect;
			TransferLocked(false);
			return m_locked;
		} // LockRectangle()

		public void UnlockRectangle(int level)
		{
			if(m_locked != null)
			{
				TransferLocked(true);
				m_locked = null;
			}
		} // UnlockRectangle()

		public bool Disposed
		{
			get { return m_disposed; }
		} // Disposed

		public void Dispose()
		{
			m_disposed = true;
		} // Dispose()


		// Copies between the texels and the locked array: into the array, or back when toTexels.
		// Elements that fall outside the texture are left alone.
		private void TransferLocked(bool toTexels)
		{
			uint[,] grid = m_locked as uint[,];
			uint[] flat = m_locked as uint[];
			int rows, columns;
			if(grid != null)
			{
				rows = grid.GetLength(0);
				columns = grid.GetLength(1);
			}
			else
			{
				columns = Math.Max(m_lockedRect.Width, 1);
				rows = (flat.Length + columns - 1) / columns;
			}

			for(int y = 0; y < rows; y++)
			{
				int ty = m_lockedRect.Y + y;
				if(ty < 0 || ty >= m_height)
					continue;
				for(int x = 0; x < columns; x++)
				{
					int tx = m_lockedRect.X + x;
					if(tx < 0 || tx >= m_width)
						continue;
					int t = ty * m_width + tx;
					if(grid != null)
					{
						if(toTexels)
							m_pixels[t] = grid[y, x];
						else
							grid[y, x] = m_pixels[t];
					}
					else
					{
						int i = y * columns + x;
						if(i >= flat.Length)
							break;
						if(toTexels)
							m_pixels[t] = flat[i];
						else
							flat[i] = m_pixels[t];
					}
				}
			}
		} // TransferLocked()
	}
}
