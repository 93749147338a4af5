// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// SurfaceLoader: encodes a surface's texels, alpha included, as a PNG with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using Microsoft.DirectX;

namespace Microsoft.DirectX.Direct3D
{
	public static class SurfaceLoader
	{
		// The stream starts at position 0. Png is the only ImageFileFormat.
		public static GraphicsStream SaveToStream(ImageFileFormat destFormat, Surface srcSurface)
		{
			int width = srcSurface.Width;
			int height = srcSurface.Height;
			int[] row = new int[width];
			MemoryStream encoded = new MemoryStream();

			using(Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				BitmapData data = image.LockBits(new Rectangle(0, 0, width, height),
					ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				try
				{
					for(int y = 0; y < height; y++)
					{
						Buffer.BlockCopy(srcSurface.Pixels, y * width * 4, row, 0, width * 4);
						Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
					}
				}
				finally
				{
					image.UnlockBits(data);
				}
				image.Save(encoded, ImageFormat.Png);
			}
			return new GraphicsStream(encoded.ToArray());
		} // SaveToStream()
	}
}
