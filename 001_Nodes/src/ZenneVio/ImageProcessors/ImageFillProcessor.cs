using System;					// ArgumentException


namespace ZenneVio.ImageProcessors
{
	// The paint bucket. The region to fill is looked for in the source
	// image (all the art layers combined, as the child sees them): it is
	// every pixel that can be reached from the seed (x, y) through left,
	// right, up and down steps without meeting a pixel whose colour is
	// more than m_COLOR_TOLERANCE away from the seed pixel's colour. The
	// paint medium is then laid over those pixels of the target image (the
	// foreground layer), tiled from the top left of the canvas.
	public sealed class ImageFillProcessor
	{
		// Largest difference in any of the A, R, G, B channels (0-255)
		// between a pixel and the seed pixel for the pixel to be filled.
		// A little slack lets the fill cover slightly uneven areas.
		private const int m_COLOR_TOLERANCE = 32;

		private int m_x;			// Seed column.
		private int m_y;			// Seed row.
		private DACS.Images.TextureImage m_paintMedium;

		public ImageFillProcessor(int x, int y,
			DACS.Images.TextureImage paintMedium)
		{
			if(paintMedium == null)
				throw new ArgumentNullException("paintMedium");
			m_x = x;
			m_y = y;
			m_paintMedium = paintMedium;
		}

		public void Process(uint[,] source, uint[,] target)
		{
			if(source == null)
				throw new ArgumentNullException("source");
			if(target == null)
				throw new ArgumentNullException("target");

			// Dimension 0 is rows (height) and dimension 1 is columns (width), in both images.
			int height = source.GetUpperBound(0) + 1;
			int width = source.GetUpperBound(1) + 1;
			if(target.GetUpperBound(0) + 1 != height ||
				target.GetUpperBound(1) + 1 != width)
				throw new ArgumentException("The source and target images " +
					"must be the same size.");

			// A click outside the canvas fills nothing.
			if(m_x < 0 || m_x >= width || m_y < 0 || m_y >= height)
				return;

			// The region comes from the source only. The target is written only inside the region.
			bool[,] region = FindRegion(source, width, height);

			uint[,] medium = m_paintMedium.LockSurface();
			try
			{
				int mediumHeight = medium.GetUpperBound(0) + 1;
				int mediumWidth = medium.GetUpperBound(1) + 1;
				// An empty medium paints nothing, and the finally block still unlocks it.
				if(mediumHeight == 0 || mediumWidth == 0)
					return;

				for(int row = 0; row < height; row++)
				{
					// The tiling is anchored at the canvas corner, not at the seed. With a 64-row
					// medium, canvas row 130 uses medium row 2.
					int mediumRow = row % mediumHeight;
					for(int col = 0; col < width; col++)
					{
						if(region[row, col])
							target[row, col] = Over(
								medium[mediumRow, col % mediumWidth],
								target[row, col]);
					}
				}
			}
			finally
			{
				m_paintMedium.UnlockSurface();
			}
		}

		// Marks the pixels of the region around the seed. Uses an explicit
		// stack; a pixel is marked when pushed, so it is pushed only once.
		private bool[,] FindRegion(uint[,] source, int width, int height)
		{
			bool[,] region = new bool[height, width];
			// width * height entries are always enough, because each pixel is marked as it is
			// pushed and so is pushed at most once.
			int[] stack = new int[width * height];	// row * width + col
			int top = 0;
			// Every pixel is compared with the seed colour, not with its neighbour. A slow
			// gradient therefore cannot carry the fill past the tolerance.
			uint seed = source[m_y, m_x];

			region[m_y, m_x] = true;
			stack[top++] = m_y * width + m_x;

			while(top > 0)
			{
				int index = stack[--top];
				int row = index / width;
				// With width 100, index 250 is row 2, column 50.
				int col = index - row * width;

				if(col > 0 && !region[row, col - 1] &&
					IsSimilar(source[row, col - 1], seed))
				{
					region[row, col - 1] = true;
					stack[top++] = index - 1;
				}
				if(col < width - 1 && !region[row, col + 1] &&
					IsSimilar(source[row, col + 1], seed))
				{
					region[row, col + 1] = true;
					stack[top++] = index + 1;
				}
				if(row > 0 && !region[row - 1, col] &&
					IsSimilar(source[row - 1, col], seed))
				{
					region[row - 1, col] = true;
					stack[top++] = index - width;
				}
				if(row < height - 1 && !region[row + 1, col] &&
					IsSimilar(source[row + 1, col], seed))
				{
					region[row + 1, col] = true;
					stack[top++] = index + width;
				}
			}
			return region;
		}

		private static bool IsSimilar(uint texel, uint seed)
		{
			// The shifts 0, 8, 16 and 24 are blue, green, red and alpha, and all four must be
			// close. A seed red of 100 accepts 68 to 132.
			for(int shift = 0; shift <= 24; shift += 8)
			{
				int a = (int)((texel >> shift) & 0xff);
				int b = (int)((seed >> shift) & 0xff);
				if(a - b > m_COLOR_TOLERANCE || b - a > m_COLOR_TOLERANCE)
					return false;
			}
			return true;
		}

		// Lays paint over a texel of the target ("over" compositing with
		// straight, not premultiplied, alpha). Opaque paint simply replaces
		// the texel; fully transparent paint leaves it alone.
		private static uint Over(uint paint, uint texel)
		{
			uint paintAlpha = paint >> 24;
			// Over a fully transparent texel, the paint is used exactly as it is.
			if(paintAlpha == 0xff || (texel >> 24) == 0)
				return paint;
			if(paintAlpha == 0)
				return texel;

			float pa = paintAlpha / 255.0f;
			float ta = (texel >> 24) / 255.0f;
			// With paint alpha 0.5 over target alpha 0.5, oa is 0.75, which is stored as 191.
			float oa = pa + ta * (1 - pa);
			uint result = (uint)(oa * 255 + 0.5f) << 24;
			for(int shift = 0; shift <= 16; shift += 8)
			{
				float pc = (paint >> shift) & 0xff;
				float tc = (texel >> shift) & 0xff;
				// oa is above 0 here because paintAlpha is not 0, so the division is defined.
				float oc = (pc * pa + tc * ta * (1 - pa)) / oa;
				uint channel = (uint)(oc + 0.5f);
				if(channel > 255)
					channel = 255;
				result |= channel << shift;
			}
			return result;
		}
	}
}
