/*
 * Copies parts of one image into a bitmap: rectangles through a single scaled GDI+ DrawImage call,
 * polygons pixel by pixel. Both paths skip a mask color. The rectangle path does this through the
 * color key in MASK_ATTRS, and the polygon path by comparing each pixel with MASK_CLR. The polygon
 * path tests each pixel of the polygon's bounding box with an even-odd crossing test and drops
 * writes that fall outside the destination.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace DACS.Nodes.Projects
{
	public class PrintUtilities
	{
		private static readonly Color MASK_CLR = Color.FromArgb(0xFF, 0xCE, 0xE2, 0xFF);

		private static readonly ImageAttributes MASK_ATTRS = new ImageAttributes();
		
		private PrintUtilities()
		{
		}

		static PrintUtilities()
		{
			// Colors from the first argument up to MASK_CLR form the key range, which DrawImage
			// leaves transparent.
			MASK_ATTRS.SetColorKey(Color.FromArgb(0xFF, 0xC5, 0xDC, 0xFF), MASK_CLR); 
		}

		public static void CopyRectangleSubregion(Bitmap dest, Image source, Point destPoint, Rectangle sourceRect, 
			float scale)
		{
			Graphics g = Graphics.FromImage(dest);

			// The destination size is the source size times scale, truncated: 15 pixels at 0.5
			// becomes 7.
			g.DrawImage(source, new Rectangle(destPoint.X, destPoint.Y, (int)(sourceRect.Width * scale), 
				(int)(sourceRect.Height * scale)), 
				sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, MASK_ATTRS);
			g.Dispose();
		}

		public static void CopyRectangleSubregion(Bitmap dest, Image source, Point destPoint, Rectangle sourceRect)
		{
			CopyRectangleSubregion(dest, source, destPoint, sourceRect, 1f);
		}

		public static void CopyPolygonSubregion(Bitmap dest, Image source, Point destPoint, Point[] sourcePolygon, 
			float scale)
		{
			// Ceiling rounds the scaled size up, so 101 pixels at 0.5 gives 51.
			Bitmap scaledBitmap = new Bitmap(source, (int)Math.Ceiling(source.Width * scale), 
				(int)Math.Ceiling(source.Height * scale));

			// The offset places the polygon's first vertex on destPoint. For example, vertex (10,
			// 20) with destPoint (0, 0) sends pixel (12, 25) to (2, 5).
			int offsetX = -sourcePolygon[0].X + destPoint.X;
			int offsetY = -sourcePolygon[0].Y + destPoint.Y;
			Rectangle boundRect = GetMinimumBoundingRectangle(sourcePolygon);
			Rectangle destRect = new Rectangle(0, 0, dest.Width, dest.Height);

			for (int i = boundRect.Y; i < boundRect.Y + boundRect.Height; ++i)
				for (int j = boundRect.X; j < boundRect.X + boundRect.Width; ++j)
					if (IsPointInPolygon(sourcePolygon, j, i))
					{
						Color clr = scaledBitmap.GetPixel(j, i);
						// Pixels that exactly match MASK_CLR are skipped, and writes outside dest
						// are dropped.
						if (clr != MASK_CLR && destRect.Contains(j + offsetX, i + offsetY))
						{
							dest.SetPixel(j + offsetX, i + offsetY, clr);
						}
					}

			scaledBitmap.Dispose();
		}
	
		public static void DisposeAll(Bitmap[] bitmaps)
		{
			foreach (Bitmap bitmap in bitmaps)
				bitmap.Dispose();
		}

		/// <summary>
		/// Even-odd test: each edge whose half-open y-span contains y and whose crossing lies to
		/// the right of x flips the result. The half-open span counts a shared vertex once and
		/// excludes horizontal edges, so the integer division never has a zero denominator.
		/// </summary>
		private static bool IsPointInPolygon(Point[] vertices, int x, int y)
		{
			int i, j, result = 0;
			for (i = 0, j = vertices.Length - 1 ; i < vertices.Length ; j = i++) 
			{
				if ((vertices[i].Y <= y && y < vertices[j].Y) || (vertices[j].Y <= y && y < vertices[i].Y))
				{
					if (x < (vertices[j].X - vertices[i].X) * (y - vertices[i].Y) / (vertices[j].Y - vertices[i].Y) 
						+ vertices[i].X)
					{
						result = 1 - result;
					}
				}
			}

			return (result != 0);
		}

		private static Rectangle GetMinimumBoundingRectangle(Point[] vertices)
		{
			int minX = int.MaxValue;
			int maxX = int.MinValue;
			int minY = int.MaxValue;
			int maxY = int.MinValue;

			foreach (Point pt in vertices)
			{
				if (pt.X < minX)
					minX = pt.X;
				if (pt.X > maxX)
					maxX = pt.X;
				if (pt.Y < minY)
					minY = pt.Y;
				if (pt.Y > maxY)
					maxY = pt.Y;
			}

			// The +1 counts both end pixels: x from 2 to 5 gives a width of 4.
			return new Rectangle(minX, minY, maxX - minX + 1, maxY - minY + 1);
		}
	}
}
