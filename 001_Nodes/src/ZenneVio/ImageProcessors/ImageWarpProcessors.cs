using System;					// Math


namespace ZenneVio.ImageProcessors
{
	/// <summary>
	/// Each output pixel samples the source on the same ray from the centre, at sqrt(distance) *
	/// m_warpFactor. With factor 20, a pixel 100 px out reads from 200 px out. Samples near or past
	/// the border give opaque white.
	/// </summary>
	public sealed class ImageTimeWarpProcessor : ImageProcessor
	{
		private float m_warpFactor;

		public ImageTimeWarpProcessor()
		{
			// Default strength is 20.
			SetWarpFactor(20);
		}

		public ImageTimeWarpProcessor(float warpFactor)
		{
			SetWarpFactor(warpFactor);
		}

		public void SetWarpFactor(float warpFactor)
		{
			m_warpFactor = System.Math.Abs(warpFactor);
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			// Reads come from this copy so that pixels already written don't feed later ones.
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;

			int halfWidth = width / 2;
			int halfHeight = height / 2;
			float distFromCentre, offsetToSrcPixel, sinA, cosA;
			float offsetX, offsetY, srcX, srcY;
			bool validXCoordFlag, validYCoordFlag, insideOKAreaFlag;
			float x, y;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					x = col - halfWidth;
					y = row - halfHeight;
					distFromCentre = (float)System.Math.Sqrt(x * x + y * y);
					offsetToSrcPixel = (float)System.Math.Sqrt(distFromCentre) *
						m_warpFactor;
					// At the exact centre distFromCentre is 0, so these are NaN. Every comparison
					// below is then false and the pixel is written white.
					sinA = y / distFromCentre;
					cosA = x / distFromCentre;
					offsetX = cosA * offsetToSrcPixel;
					offsetY = sinA * offsetToSrcPixel;
					srcX = halfWidth + offsetX;
					srcY = halfHeight + offsetY;
					// Only samples more than one pixel inside each edge are interpolated.
					validXCoordFlag = srcX > 1 && srcX < width - 2;
					validYCoordFlag = srcY > 1 && srcY < height - 2;
					insideOKAreaFlag = validXCoordFlag && validYCoordFlag;
					dstData[row, col] =	insideOKAreaFlag ?
						(uint)BilinearInterpolationARGB(srcData, srcX,
						srcY, false) : 0xffffffff;
				}
			}
		}
	}


	/// <summary>
	/// Shifts x by a sine of the row and y by a cosine of the column, both with a period of 128
	/// pixels and a peak of m_degreeOfWave.
	/// </summary>
	public sealed class ImageUnderwaterProcessor : ImageProcessor
	{
		private float m_degreeOfWave;

		public ImageUnderwaterProcessor()
		{
			// Default wave strength is 10.
			SetDegreeOfWave(10);
		}

		public ImageUnderwaterProcessor(float degreeOfWave)
		{
			SetDegreeOfWave(degreeOfWave);
		}

		public void SetDegreeOfWave(float degreeOfWave)
		{
			m_degreeOfWave = System.Math.Abs(degreeOfWave);
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;
			double twoPi = 2 * System.Math.PI;		// Need it a lot.
			float offsetX, offsetY, homeX, homeY;
			bool okX, okY;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					offsetX = m_degreeOfWave *
						(float)System.Math.Sin(twoPi * row / 128);
					offsetY = m_degreeOfWave *
						(float)System.Math.Cos(twoPi * col / 128);
					homeX = col + offsetX;
					homeY = row + offsetY;
					okX = homeX >= 1 && homeX <= width - 2;
					okY = homeY >= 1 && homeY <= height - 2;

					// Pixels whose sample falls outside the band keep their own value.
					if(okX && okY)
						dstData[row, col] =
							BilinearInterpolationARGB(srcData, homeX,
							homeY, false);
				}
			}
		}
	}


	public sealed partial class ImageWaterRippleProcessor : ImageProcessor
	{
		// Index of refraction of air.
		private const float m_n1 = +1.00029f;


		// Index of refraction of water at 12C.
		private const float m_n2 = +1.33f;


		// The number of columns in the target texture surface.
		private int m_totalImageCols;
		

		// The number of rows in the target texture surface.
		private int m_totalImageRows;


		// The number of waves in the water.
		private int m_totalWaterWaves;


		// The depth of the water beneath the surface in inches.
		private float m_depthUnderwater;


		/// <summary>
		/// Holds one entry per column, filled by SetParameters; its length fixes the image width
		/// Process accepts.
		/// </summary>
		private float[] m_x;		// Point where a ray hits the bottom.


		public ImageWaterRippleProcessor(int totalImageCols,
			int totalImageRows, int totalWaterWaves, float depthUnderwater)
		{
			SetParameters(totalImageCols, totalImageRows, totalWaterWaves,
				depthUnderwater);
		}

		public ImageWaterRippleProcessor()
		{
			// A 32 x 32 image, 50 waves, depth 50.
			SetParameters(32, 32, 50, 50);
		}
		
		public int GetTotalImageCols()
		{
			return m_totalImageCols;
		}
		
		public int GetTotalImageRows()
		{
			return m_totalImageRows;
		}

		public float GetDepthUnderwater()
		{
			return m_depthUnderwater;
		}

		public int GetTotalWaterWaves()
		{
			return m_totalWaterWaves;
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			// Check to make sure the ranges are doable and the image is the
			// proper size.
			bool wrongSize;
			// m_x was built for the configured size, so any other size is refused instead of being
			// indexed past its end.
			wrongSize = !((dstData.GetUpperBound(1) + 1) == m_totalImageCols);
			wrongSize |= !((dstData.GetUpperBound(0) + 1) == m_totalImageRows);
			if(wrongSize)
			{
				ApplicationException e = new ApplicationException(
					"The image wasn't the proper size for the image " +
					"processor. Either resize the image or reset the " +
					"image processor parameters.");
				throw e;
			}

			// With no waves m_x is the identity, so the image already equals the result.
			if(m_totalWaterWaves == 0)
				return;			// Don't need to adjust the entire image.
			
			// 1 is added below because we haven't computed the last row for
			// a total of total-1 rows. This saves a little time, too.
			for(int cy = 1; cy < m_totalImageRows - 1; cy++)
			{
				// Note that the following loop starts/ends at one to cause
				// the code to never sample outside the texture boundaries.
				for(int cx = 1; cx < m_totalImageCols - 1; cx++)
				{
					int sx1 = (int)m_x[cx];
					int sx2 = sx1 + 1;

					if(sx1 < 0 || sx1 >= m_totalImageCols)
						sx1 = cx - 1;
					if(sx2 < 0 || sx2 >= m_totalImageCols)
						sx2 = cx + 1;

					uint t1 = srcData[cy, sx1];
					uint t2 = srcData[cy, sx2];

					// These are linear weights; they sum to 1 when sx2 is sx1 + 1. For m_x = 4.25,
					// f = 0.25 and g = 0.75, giving three quarters of column 4 plus a quarter of
					// column 5.
					float f = m_x[cx] - sx1;
					float g = sx2 - m_x[cx];
					byte p0 = GetByte3FromUInt32(t1);
					byte p1 = GetByte2FromUInt32(t1);
					byte p2 = GetByte1FromUInt32(t1);
					byte p3 = GetByte0FromUInt32(t1);
					byte q0 = GetByte3FromUInt32(t2);
					byte q1 = GetByte2FromUInt32(t2);
					byte q2 = GetByte1FromUInt32(t2);
					byte q3 = GetByte0FromUInt32(t2);
					// Each byte is blended on its own so channels never carry into each other; the
					// cast truncates.
					byte r0 = (byte)(f * q0 + g * p0);
					byte r1 = (byte)(f * q1 + g * p1);
					byte r2 = (byte)(f * q2 + g * p2);
					byte r3 = (byte)(f * q3 + g * p3);
					uint dstPixel = PackUInt32(r0, r1, r2, r3);
					dstData[cy, cx] = dstPixel;
				}
			}
		}
	}


	/// <summary>
	/// Each row is read shifted left, wrapping around, by an offset that grows by one per row.
	/// </summary>
	public sealed class ImageZigZagProcessor : ImageProcessor
	{
		private int m_zigZagOffset;
		
		public ImageZigZagProcessor()
		{
			// A default zigzag offset of 10 pixels.
			SetZigZagOffset(10);
		}

		public ImageZigZagProcessor(int zigZagOffset)
		{
			SetZigZagOffset(zigZagOffset);
		}
		
		/// <summary>
		/// Zero and negative values are ignored and the old offset is kept; a constructor given one
		/// leaves it at 0.
		/// </summary>
		public void SetZigZagOffset(int zigZagOffset)
		{
			// Neg. zigzag offsets are prohibited.
			if(zigZagOffset > 0)
				m_zigZagOffset = zigZagOffset;
		}

		public override void Process(uint[,] dstData)
		{
			VerifyImageValidity(dstData);
			uint[,] srcData = CopyUIntArray2D(dstData);

			int height = dstData.GetUpperBound(0) + 1;
			int width = dstData.GetUpperBound(1) + 1;

			int zigZag = m_zigZagOffset;

			for(int row = 0; row < height; row++)
			{
				for(int col = 0; col < width; col++)
				{
					// With width 100 and offset 10, column 95 reads column 5.
					int col_source = (col + zigZag) % width;
					int row_source = row;
					dstData[row, col] = srcData[row_source, col_source];
				}
				zigZag++;
			}
		}
	}
}
