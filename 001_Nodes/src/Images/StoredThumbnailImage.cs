/*
 * Draws a thumbnail whose highlight is a second image, loaded from its own file. The highlight is
 * drawn under the thumbnail with the same quad and position, so it matches the thumbnail's size
 * exactly. The highlight texture and its top surface are held alongside the base resources,
 * released in Dispose and reloaded in Restore from the stored file name. Hit testing reads the
 * highlight image's texels, so clicks follow its shape rather than the rectangle.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DACS.Images 
{
	public sealed class StoredThumbnailImage : ThumbnailImage 
	{
		private		Texture m_highlightTexture;
		private		Surface m_highlightSurface;
		/// <summary>
		/// Kept so Restore can reload the highlight once the texture has gone or been disposed.
		/// </summary>
		private		string m_highlightFileName;

		public StoredThumbnailImage(float width, float height, string thumbnailFileName, String highlightFileName):base(width,height,thumbnailFileName)
		{
			this.m_highlightFileName = highlightFileName;
			this.m_highlightTexture = TextureLoader.FromFile(VideoCardAware.m_videoCard,highlightFileName);
			this.m_highlightSurface = this.m_highlightTexture.GetSurfaceLevel(0);
		}

		public StoredThumbnailImage(string thumbnailFileName, String highlightFileName):base(thumbnailFileName)
		{
			this.m_highlightFileName = highlightFileName;
			this.m_highlightTexture = TextureLoader.FromFile(VideoCardAware.m_videoCard,highlightFileName);
			this.m_highlightSurface = this.m_highlightTexture.GetSurfaceLevel(0);
		}
		
		public override void Dispose() 
		{
			if(this.m_highlightSurface != null) 
			{
				this.m_highlightSurface.Dispose();
			}
			if(this.m_highlightTexture != null) 
			{
				this.m_highlightTexture.Dispose();
			}
			base.Dispose();
		}

		public override void Restore() 
		{
			base.Restore();
			// Reloads only when the texture is missing or disposed; a live texture is kept as it
			// is.
			if(this.m_highlightTexture == null || this.m_highlightTexture.Disposed) 
			{
				this.m_highlightTexture = TextureLoader.FromFile(VideoCardAware.m_videoCard,this.m_highlightFileName);
				this.m_highlightSurface = this.m_highlightTexture.GetSurfaceLevel(0);
			}
		}
		
		public override bool OpaqueAt(int x, int y) 
		{
			bool insidex = (x >= 0) && (x < this.Width());
			bool insidey = (y >= 0) && (y < this.Height());
			if(!insidex || !insidey) 
			{
				return false;
			}

			// Locks level 0 as a [Height, Width] array, so indexing is row first: bits[y,x]. The
			// whole 32-bit value is compared, and the lock is released before returning.
			uint[,] bits = (uint[,])this.m_highlightTexture.LockRectangle(typeof(uint),0,LockFlags.None,new int[] { this.Height(), this.Width() });
			bool r = (bits[y,x] > m_CLEAR_FOREGROUND_COLOR);
			this.m_highlightTexture.UnlockRectangle(0);
			return r;
		}

		public override void Render(float x, float y, bool highlighted) 
		{
			VideoCardAware.m_videoCard.Transform.World = Matrix.Translation(x,y,0.0f);
			VideoCardAware.m_videoCard.SetStreamSource(0,this.m_textureCornerPoints,0);
			VideoCardAware.m_videoCard.VertexFormat = CustomVertex.PositionTextured.Format;
			// The highlight is drawn first on the same quad, and then the thumbnail is drawn over
			// it; both use the world translation set above.
			if(highlighted) 
			{
				VideoCardAware.m_videoCard.SetTexture(0,this.m_highlightTexture);
				try
				{
					VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
				}
				catch
				{
					VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
				}
			}
			VideoCardAware.m_videoCard.SetTexture(0,this.m_texture);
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
