using Microsoft.DirectX.Direct3D;				// CustomVertex


namespace DACS
{
	public abstract partial class VideoCardAware
	{
		// The corners of a w x h quad at the viewing distance, counter-clockwise
		// from the top-left, for a triangle fan; texture coordinates span [0, 1].
		public static CustomVertex.PositionTextured[] NewTexturedOrthoQuadCCW(float w, float h)
		{
			CustomVertex.PositionTextured[] quad = new CustomVertex.PositionTextured[4];
			// The corners are (0,0), (0,h), (w,h), (w,0). For w 4 and h 2, the texture coordinates
			// are (0,0), (0,1), (1,1), (1,0).
			float[] x = { 0, 0, w, w };
			float[] y = { 0, h, h, 0 };
			for (int i = 0; i < 4; i++)
			{
				quad[i].X = x[i];
				quad[i].Y = y[i];
				quad[i].Z = m_Z_DISTANCE_FROM_CAMERA;
				// A w or h of 0 gives 0/0 here, so Tu or Tv becomes NaN.
				quad[i].Tu = x[i] / w;
				quad[i].Tv = y[i] / h;
			}
			return quad;
		}

		// The same quad in one colour.
		public static CustomVertex.PositionColored[] NewColoredOrthoQuadCCW(float w, float h, uint argb)
		{
			CustomVertex.PositionColored[] quad = new CustomVertex.PositionColored[4];
			CustomVertex.PositionTextured[] corners = NewTexturedOrthoQuadCCW(w, h);
			for (int i = 0; i < 4; i++)
			{
				quad[i].X = corners[i].X;
				quad[i].Y = corners[i].Y;
				quad[i].Z = corners[i].Z;
				// The cast keeps the bits, so an opaque colour such as 0xFF000000 becomes a
				// negative int.
				quad[i].Color = (int)argb;
			}
			return quad;
		}
	}
}
