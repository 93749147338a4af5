using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace SELBEZO.Images 
{
	public sealed class TextureImage: Image 
	{
		public TextureImage(float width, float height):base(width,height) 
		{	
		}

		public TextureImage(float width, float height, string fileName):this(width,height,fileName,true) 
		{
		}
		
		public TextureImage(float width, float height, string fileName, bool loadFlag):base(width,height,fileName,loadFlag) 
		{
		}

		public TextureImage(string fileName):base(fileName) 
		{
		}
		
		public TextureImage(Texture tex):base(tex) 
		{
		}

		public void SafeRender() 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();
			Matrix save = VideoCardAware.m_videoCard.Transform.World;
			VideoCardAware.m_videoCard.Transform.World *= Matrix.Translation(-0.5f, -0.5f, 0.0f);
			try 
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			VideoCardAware.m_videoCard.Transform.World = save;
		}


		public void UnsafeRender() 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			Matrix save = VideoCardAware.m_videoCard.Transform.World;
			VideoCardAware.m_videoCard.Transform.World *= Matrix.Translation(-0.5f, -0.5f, 0.0f);
			try 
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			VideoCardAware.m_videoCard.Transform.World = save;
		}

		public void SafeRender(float x, float y) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();
			VideoCardAware.m_videoCard.Transform.World = Matrix.Translation(x - 0.5f, y - 0.5f, 0.0f );
			try
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
		}

		public void UnsafeRender(float x, float y) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			VideoCardAware.m_videoCard.Transform.World = Matrix.Translation(x - 0.5f, y - 0.5f, 0.0f );
			VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
		}

		public void SafeRender(float tx, float ty, float sx, float sy) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();

			float hw = (this.m_width * 0.5f);
			float hh = (this.m_height * 0.5f);
			Matrix tl = Matrix.Translation(-hw,-hh,0);
			Matrix s = Matrix.Scaling(sx, sy, 1);
			Matrix tr = Matrix.Translation(hw, hh, 0);
			Matrix trans = Matrix.Translation(tx - 0.5f, ty - 0.5f,0);

			VideoCardAware.m_videoCard.Transform.World = tl*s*tr*trans;
			try 
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
		}

		public void SafeRender(float tx, float ty, float sx, float sy, float dRotation, float rx, float ry) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();
			float dr = dRotation;
			float rr = dr * (float)System.Math.PI / 180.0f; // Convert to radians
			VideoCardAware.m_videoCard.Transform.World = Matrix.Translation(-rx, -ry, 0) * Matrix.Scaling(sx, sy, 1) * Matrix.RotationZ(rr) * Matrix.Translation(rx, ry, 0) * Matrix.Translation(tx - 0.5f, ty - 0.5f, 0);
			try
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
		}

		public void UnsafeRender(float tx, float ty, float sx, float sy) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}

			float hw = (this.m_width * 0.5f);
			float hh = (this.m_height * 0.5f);
			Matrix tl = Matrix.Translation(-hw,-hh,0);
			Matrix s = Matrix.Scaling(sx, sy, 1);
			Matrix tr = Matrix.Translation(hw, hh, 0);
			Matrix trans = Matrix.Translation(tx - 0.5f, ty - 0.5f,0);

			VideoCardAware.m_videoCard.Transform.World = tl*s*tr*trans;
			try 
			{
				VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
			catch
			{
				VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2 );
			}
		}

		public void RenderToTarget(TextureImage target) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			VideoCardAware.m_rts.BeginScene( target.m_surface );
			this.SafeRender();
			VideoCardAware.m_rts.EndScene( Filter.None );
		}

		public void RenderToTarget(TextureImage target, float dx, float dy,float rotation) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			VideoCardAware.m_rts.BeginScene( target.m_surface );
			float tx = dx;
			float ty = dy;
			float s = 1.0f;
			float r = rotation;
			float rx = (float)(this.m_width/2.0f);
			float ry = (float)(this.m_height/2.0f);
			this.SafeRender(tx,ty,s,s,r,rx,ry);
			VideoCardAware.m_rts.EndScene( Filter.None );
		}
	}
}
