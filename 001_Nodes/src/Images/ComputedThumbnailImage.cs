/*
 * Draws a thumbnail with an optional highlight that is a plain coloured quad. The quad is scaled
 * about the thumbnail's centre and drawn just before the image, so it shows as a border around it.
 * Each constructor sets the size, the scale factor and the colour, then builds the quad's vertex
 * buffer through InitBorder. Restore rebuilds that buffer after the base resources come back. Hit
 * testing treats the whole rectangle as solid.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
namespace DACS.Images 
{
	public sealed class ComputedThumbnailImage : ThumbnailImage 
	{
		private 	VertexBuffer m_highlightCornerPoints;
		private		float m_highlightSize;
		/// <summary>
		/// Both constructors set this before their own InitBorder call, so the quad built there
		/// uses the caller's colour.
		/// </summary>
		private		uint m_HighlightColor = 0xFFFFFF00;

		public ComputedThumbnailImage(float width, float height, string fileName, uint highlightColor):base(width,height,fileName)
		{
			this.m_highlightSize = 1.1f;
			this.m_width = width;
			this.m_height = height;
			this.m_HighlightColor = highlightColor;
			this.InitBorder(this.m_width,this.m_height);
		}

		public ComputedThumbnailImage(string fileName, uint highlightColor):base(fileName)
		{
			this.m_highlightSize = 1.3f;
			// The size is read from the loaded surface's description, so the base constructor must
			// have created m_surface by this point.
			this.m_width = this.m_surface.Description.Width;
			this.m_height = this.m_surface.Description.Height;
			this.m_HighlightColor = highlightColor;
			this.InitBorder(this.m_width,this.m_height);
		}

		public override void Dispose() 
		{
			if(this.m_highlightCornerPoints != null) 
			{
				this.m_highlightCornerPoints.Dispose();
			}
			base.Dispose();
		}

		public override void Restore() 
		{
			base.Restore();
			this.InitBorder(this.m_width,this.m_height);
		}

		protected override void InitBorder(float width, float height) 
		{
			base.InitBorder(width, height);
			// These are four vertices in the order that DrawPrimitives(TriangleFan, 0, 2) draws as
			// two triangles, all in the highlight colour, and the buffer is sized for exactly
			// these four.
			CustomVertex.PositionColored[] u = VideoCardAware.NewColoredOrthoQuadCCW(width,height,this.m_HighlightColor);
			this.m_highlightCornerPoints = new VertexBuffer(typeof(CustomVertex.PositionColored),4,VideoCardAware.m_videoCard,(Usage.Dynamic | Usage.WriteOnly),(CustomVertex.PositionColored.Format),Pool.SystemMemory);
			this.m_highlightCornerPoints.SetData(u,0,LockFlags.None);
		}

		public override bool OpaqueAt(int x, int y) 
		{
			bool insidex = (x >= 0) && (x < this.Width());
			bool insidey = (y >= 0) && (y < this.Height());
			return insidex && insidey;
		}

		public void SetHighlightDataInVideoCard() 
		{
			VideoCardAware.m_videoCard.SetTexture(0,null);
			VideoCardAware.m_videoCard.SetStreamSource(0,this.m_highlightCornerPoints,0);
			VideoCardAware.m_videoCard.VertexFormat = CustomVertex.PositionColored.Format;
		}

		public void SetHighlightSize(float highlightSize) 
		{
			// Stored as an absolute value, so -1.2 becomes 1.2 and the quad is never mirrored by a
			// negative scale.
			this.m_highlightSize = Math.Abs(highlightSize);
		}

		public override void Render(float x, float y, bool highlighted) 
		{
			Matrix translate = Matrix.Translation(x,y,0.0f);
			if(highlighted) 
			{
				// This scales about the centre. With width 100 and size 1.1, tl moves x to
				// -50..50, s widens that to -55..55, and tr shifts it to -5..105, so 5 units stick
				// out on each side before translate places it.
				float hw = (this.m_width * 0.5f);
				float hh = (this.m_height * 0.5f);
				Matrix tl = Matrix.Translation(-hw,-hh,0);
				Matrix s = Matrix.Scaling(this.m_highlightSize, this.m_highlightSize, 1);
				Matrix tr = Matrix.Translation(hw, hh, 0);

				// Binds the untextured quad; SetImageDataInVideoCard below rebinds the image so
				// the second draw is textured again.
				this.SetHighlightDataInVideoCard();

				VideoCardAware.m_videoCard.Transform.World = tl*s*tr*translate;
				try 
				{
					VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
				}
				catch
				{
					// If DrawPrimitives throws, the same two-triangle fan is drawn again with
					// DrawUserPrimitives.
					VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
				}
			}

			this.SetImageDataInVideoCard();

			VideoCardAware.m_videoCard.Transform.World = translate;
			try
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
		}
	}
}
