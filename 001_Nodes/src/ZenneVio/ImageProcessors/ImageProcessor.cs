using System;					// ArgumentException, Math


namespace ZenneVio.ImageProcessors
{
	// Base of every image processor. An image is a [row, col] array of
	// ARGB texels (0xAARRGGBB) and Process() changes it in place.
	public abstract class ImageProcessor
	{
		/// <summary>
		/// The array passed in is changed in place.
		/// </summary>
		public abstract void Process(uint[,] data);

		protected static void VerifyImageValidity(uint[,] data)
		{
			if(data == null)
				throw new ArgumentNullException("data",
					"The image processor was given no image.");
			// GetLength of 0 in either dimension is rejected, so width and height are at least 1
			// in every processor.
			if(data.GetLength(0) == 0 || data.GetLength(1) == 0)
				throw new ArgumentException("The image processor was " +
					"given an empty image.", "data");
		}

		protected static uint[,] CopyUIntArray2D(uint[,] data)
		{
			if(data == null)
				return null;
			// Clone copies the texels, not references. A processor reads the untouched copy while
			// writing data, so pixels it has already changed are not read back.
			return (uint[,])data.Clone();
		}

		// Samples src at the fractional position (x, y), where x is the
		// column and y the row, blending the four nearest texels channel by
		// channel. Positions outside the image wrap around to the other
		// side when wrapFlag is set (as for a tiled texture), and are
		// clamped to the nearest edge texel otherwise.
		protected static uint BilinearInterpolationARGB(uint[,] src, float x,
			float y, bool wrapFlag)
		{
			int height = src.GetUpperBound(0) + 1;
			int width = src.GetUpperBound(1) + 1;

			// Floor, not a cast, so -0.5 gives x0 -1 and fx 0.5. For x 2.25, x0 is 2 and the right
			// column weighs 0.25.
			int x0 = (int)System.Math.Floor(x);
			int y0 = (int)System.Math.Floor(y);
			float fx = x - x0;			// Weight of the right column.
			float fy = y - y0;			// Weight of the bottom row.
			int x1 = x0 + 1;
			int y1 = y0 + 1;

			if(wrapFlag)
			{
				// x0 and x1 are wrapped or clamped separately. At the last column, x1 becomes 0
				// when wrapping, or stays on the last column when clamping.
				x0 = WrapIndex(x0, width);
				x1 = WrapIndex(x1, width);
				y0 = WrapIndex(y0, height);
				y1 = WrapIndex(y1, height);
			}
			else
			{
				x0 = ClampIndex(x0, width);
				x1 = ClampIndex(x1, width);
				y0 = ClampIndex(y0, height);
				y1 = ClampIndex(y1, height);
			}

			uint t00 = src[y0, x0];
			uint t01 = src[y0, x1];
			uint t10 = src[y1, x0];
			uint t11 = src[y1, x1];

			float w00 = (1 - fx) * (1 - fy);
			float w01 = fx * (1 - fy);
			float w10 = (1 - fx) * fy;
			float w11 = fx * fy;

			uint result = 0;
			// Alpha is blended like the colours, with straight (not premultiplied) channels.
			for(int shift = 24; shift >= 0; shift -= 8)
			{
				float v = w00 * ((t00 >> shift) & 0xff) +
					w01 * ((t01 >> shift) & 0xff) +
					w10 * ((t10 >> shift) & 0xff) +
					w11 * ((t11 >> shift) & 0xff);
				uint channel = (uint)(v + 0.5f);
				if(channel > 255)
					channel = 255;
				result |= channel << shift;
			}
			return result;
		}

		protected static byte GetByte0FromUInt32(uint value)
		{
			return (byte)(value & 0xff);
		}

		protected static byte GetByte1FromUInt32(uint value)
		{
			return (byte)((value >> 8) & 0xff);
		}

		protected static byte GetByte2FromUInt32(uint value)
		{
			return (byte)((value >> 16) & 0xff);
		}

		protected static byte GetByte3FromUInt32(uint value)
		{
			return (byte)((value >> 24) & 0xff);
		}

		// b3 is the highest byte (alpha), b0 the lowest (blue).
		protected static uint PackUInt32(byte b3, byte b2, byte b1, byte b0)
		{
			return ((uint)b3 << 24) | ((uint)b2 << 16) | ((uint)b1 << 8) |
				(uint)b0;
		}

		/// <summary>
		/// C# % keeps the sign of i, so -1 % 10 is -1, and adding size turns it into 9. size must
		/// be above 0.
		/// </summary>
		private static int WrapIndex(int i, int size)
		{
			i %= size;
			return i < 0 ? i + size : i;
		}

		private static int ClampIndex(int i, int size)
		{
			if(i < 0)
				return 0;
			if(i >= size)
				return size - 1;
			return i;
		}
	}


	// Twists the picture around its centre: the closer a pixel is to the
	// centre, the further it is turned. Outside the swirl circle nothing
	// changes.
	public sealed class ImageSwirlProcessor : ImageProcessor
	{
		// How far the centre is turned, in radians.
		private float m_twistAngle;

		public ImageSwirlProcessor()
		{
			// Default: the centre turns one and a half times around.
			m_twistAngle = (float)(3 * System.Math.PI);
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;

			float halfWidth = width / 2.0f;
			float halfHeight = height / 2.0f;
			// A 200 x 100 image gets a radius of 50, so the swirl touches the shorter sides only.
			float radius = System.Math.Min(halfWidth, halfHeight);
			float x, y, dist, fraction, angle, sinA, cosA, srcX, srcY;
			bool validXCoordFlag, validYCoordFlag;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					x = col - halfWidth;
					y = row - halfHeight;
					dist = (float)System.Math.Sqrt(x * x + y * y);
					if(dist >= radius)
						continue;		// Outside the swirl.

					// The twist fades out smoothly towards the rim.
					fraction = (radius - dist) / radius;
					// Squaring the fraction makes the twist fall off faster. At the centre the
					// angle is 3 * PI, and halfway out it is 3 * PI / 4.
					angle = m_twistAngle * fraction * fraction;
					sinA = (float)System.Math.Sin(angle);
					cosA = (float)System.Math.Cos(angle);
					// Each output pixel takes its colour from the position rotated by angle
					// (inverse mapping), so no output pixel is left unset.
					srcX = halfWidth + x * cosA - y * sinA;
					srcY = halfHeight + x * sinA + y * cosA;
					// Keeping the source within width - 2 and height - 2 means both neighbours
					// that bilinear reads lie inside the image. Pixels whose source falls outside
					// keep their colour.
					validXCoordFlag = srcX >= 0 && srcX <= width - 2;
					validYCoordFlag = srcY >= 0 && srcY <= height - 2;
					if(validXCoordFlag && validYCoordFlag)
						dstData[row, col] = BilinearInterpolationARGB(srcData,
							srcX, srcY, false);
				}
			}
		}
	}


	// Shows the picture as if it were wrapped around a ball seen from the
	// front: the middle bulges out (is magnified) and the rim of the ball
	// is squeezed. Outside the ball nothing changes.
	public sealed class ImageSphereProcessor : ImageProcessor
	{
		// Radius of the ball as a fraction of half the smaller image side.
		private float m_radiusFactor;

		public ImageSphereProcessor()
		{
			// At 1.0 the ball touches the shorter sides of the image.
			m_radiusFactor = 1.0f;
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;

			float halfWidth = width / 2.0f;
			float halfHeight = height / 2.0f;
			float radius = System.Math.Min(halfWidth, halfHeight) *
				m_radiusFactor;
			double halfPi = System.Math.PI / 2;
			float x, y, dist, srcDist, scale, srcX, srcY;
			bool validXCoordFlag, validYCoordFlag;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					x = col - halfWidth;
					y = row - halfHeight;
					dist = (float)System.Math.Sqrt(x * x + y * y);
					// The centre is skipped because scale would be 0/0 there.
					if(dist >= radius || dist == 0)
						continue;		// Outside the ball, or its centre.

					// A point seen at dist from the centre lies on the ball
					// at the arc asin(dist / radius); the picture is laid
					// on the ball by arc length, so it is sampled there.
					srcDist = radius * (float)(System.Math.Asin(dist / radius) /
						halfPi);
					scale = srcDist / dist;
					srcX = halfWidth + x * scale;
					srcY = halfHeight + y * scale;
					validXCoordFlag = srcX >= 0 && srcX <= width - 2;
					validYCoordFlag = srcY >= 0 && srcY <= height - 2;
					if(validXCoordFlag && validYCoordFlag)
						dstData[row, col] = BilinearInterpolationARGB(srcData,
							srcX, srcY, false);
				}
			}
		}
	}


	// Turns the picture into its photographic negative: red, green and blue
	// are inverted, alpha is kept.
	public sealed class ImageNegativeProcessor : ImageProcessor
	{
		public ImageNegativeProcessor()
		{
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;
			uint texel;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					texel = dstData[row, col];
					// Fully transparent texels are left as they are, so a
					// cleared foreground keeps its clear colour.
					if((texel & 0xff000000) != 0)
						dstData[row, col] = texel ^ 0x00ffffff;
				}
			}
		}
	}


	// Turns the picture into a line drawing: where any channel (alpha
	// included) changes by more than the threshold across a pixel, that
	// pixel becomes an opaque black line; everywhere else becomes white,
	// keeping its alpha, so transparent areas stay transparent.
	public sealed class ImageEdgeDetectionProcessor : ImageProcessor
	{
		private const uint m_EDGE_COLOR = 0xff000000;		// Opaque black.
		private const uint m_PLAIN_RGB = 0x00ffffff;		// White.

		// Smallest change in a channel (0-255) that counts as an edge.
		private int m_threshold;

		public ImageEdgeDetectionProcessor(int threshold)
		{
			// A negative threshold acts like its positive value.
			m_threshold = System.Math.Abs(threshold);
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;

			for(int row = 0; row < height; row++)
			{
				// Neighbours beyond the border repeat the border pixel.
				int up = row > 0 ? row - 1 : row;
				int down = row < height - 1 ? row + 1 : row;

				for(int col = 0; col < width; col++)
				{
					int left = col > 0 ? col - 1 : col;
					int right = col < width - 1 ? col + 1 : col;

					uint tl = srcData[up, left];
					uint tc = srcData[up, col];
					uint tr = srcData[up, right];
					uint ml = srcData[row, left];
					uint mr = srcData[row, right];
					uint bl = srcData[down, left];
					uint bc = srcData[down, col];
					uint br = srcData[down, right];

					bool edgeFlag = false;
					// Channels are checked blue, green, red, then alpha, and the check stops at
					// the first one over the threshold.
					for(int shift = 0; shift <= 24 && !edgeFlag; shift += 8)
					{
						// Sobel operator, divided by 4 so that a step of
						// height h gives a gradient of h.
						int gx = Channel(tr, shift) + 2 * Channel(mr, shift) +
							Channel(br, shift) - Channel(tl, shift) -
							2 * Channel(ml, shift) - Channel(bl, shift);
						int gy = Channel(bl, shift) + 2 * Channel(bc, shift) +
							Channel(br, shift) - Channel(tl, shift) -
							2 * Channel(tc, shift) - Channel(tr, shift);
						double gradient = System.Math.Sqrt((double)gx * gx +
							(double)gy * gy) / 4;
						edgeFlag = gradient > m_threshold;
					}

					if(edgeFlag)
						dstData[row, col] = m_EDGE_COLOR;
					else
						dstData[row, col] = (srcData[row, col] & 0xff000000) |
							m_PLAIN_RGB;
				}
			}
		}

		private static int Channel(uint texel, int shift)
		{
			return (int)((texel >> shift) & 0xff);
		}
	}
}
