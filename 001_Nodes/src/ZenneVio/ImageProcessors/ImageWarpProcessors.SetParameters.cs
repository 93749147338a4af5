using System;					// Math, ArgumentException


namespace ZenneVio.ImageProcessors
{
	public sealed partial class ImageWaterRippleProcessor : ImageProcessor
	{
		// Steepest slope of the water surface. The wave height is made
		// proportional to the wave length, so the ripples bend the light by
		// the same amount however many waves there are.
		private const float m_MAX_SURFACE_SLOPE = 0.25f;

		// The picture lies on the bottom and is looked at from straight
		// above through rippled water. The surface has totalWaterWaves sine
		// waves across the image width; a vertical ray that meets it is
		// bent (Snell: n1 sin(a1) = n2 sin(a2)) and reaches the bottom a
		// little to the side. m_x[col] is the column where the ray through
		// column col hits the bottom, i.e. where the picture is sampled.
		// The depth is measured in pixels.
		private void SetParameters(int totalImageCols, int totalImageRows,
			int totalWaterWaves, float depthUnderwater)
		{
			if(totalImageCols < 1 || totalImageRows < 1)
				throw new ArgumentException("The image must have at least " +
					"one row and one column.");
			// Zero waves is allowed and gives flat water.
			if(totalWaterWaves < 0)
				throw new ArgumentException("The number of waves can't be " +
					"negative.", "totalWaterWaves");

			m_totalImageCols = totalImageCols;
			m_totalImageRows = totalImageRows;
			m_totalWaterWaves = totalWaterWaves;
			// A negative depth is taken as its magnitude.
			m_depthUnderwater = System.Math.Abs(depthUnderwater);

			m_x = new float[m_totalImageCols];

			// Keep every sample point inside the image, so that a sample
			// and its right neighbour are both real columns.
			float maxX = m_totalImageCols > 1 ?
				(m_totalImageCols - 1) - 0.001f : 0;

			// Wave length is in columns; 32 columns with 4 waves give 8. The amplitude 8 * 0.25 /
			// (2 * pi), about 0.32, makes the steepest slope of the sine exactly
			// m_MAX_SURFACE_SLOPE.
			double waveLength = m_totalWaterWaves > 0 ?
				(double)m_totalImageCols / m_totalWaterWaves : 0;
			double amplitude = waveLength * m_MAX_SURFACE_SLOPE /
				(2 * System.Math.PI);

			for(int col = 0; col < m_totalImageCols; col++)
			{
				if(m_totalWaterWaves == 0)
				{
					m_x[col] = col;		// Flat water bends nothing.
					continue;
				}

				double phase = 2 * System.Math.PI * col / waveLength;

				// Height and slope of the surface above this column.
				double height = amplitude * System.Math.Sin(phase);
				// This is the derivative of the height, amplitude * 2 * pi / waveLength *
				// cos(phase), which reduces to this form.
				double slope = m_MAX_SURFACE_SLOPE * System.Math.Cos(phase);

				// Angle between the ray and the surface normal, in the air
				// and in the water.
				double angleIn = System.Math.Atan(slope);
				// m_n1 / m_n2 is below 1, so the Asin argument stays within -1..1 and angleOut is
				// smaller than angleIn.
				double angleOut = System.Math.Asin(m_n1 / m_n2 *
					System.Math.Sin(angleIn));

				// The ray leaves the vertical by the difference, towards
				// the side the surface rises to.
				double x = col + (m_depthUnderwater + height) *
					System.Math.Tan(angleIn - angleOut);

				if(x < 0)
					x = 0;
				else if(x > maxX)
					x = maxX;
				m_x[col] = (float)x;
			}
		}
	}
}
