/*
 * Image that can be edited texel by texel and drawn at a given position, scale or rotation. Each
 * editing method locks the surface, walks rows then columns, and unlocks in a finally block, so an
 * exception does not leave the surface locked. A bool map with one entry per texel, in the same
 * row-major order, lets ReplaceOpaqueTexels and RandomizeOpacity work on a fixed set of texels
 * even after their alpha has changed. The Safe render methods bind this image's vertex data and
 * texture first. The Unsafe ones assume that binding is already in place and only set the world
 * matrix and draw.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DACS.Images 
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

		// Recolours the paint medium: every opaque texel takes the RGB of argb
		// and keeps its own alpha (so soft edges stay soft).
		public void ReplaceOpaqueTexels(uint argb) 
		{
			// The alpha of argb is dropped, because each texel keeps its own.
			uint rgb = argb & 0x00ffffff;
			uint[,] texels = this.LockSurface();
			try 
			{
				int rows = texels.GetLength(0);
				int cols = texels.GetLength(1);
				for(int r = 0; r < rows; r++) 
				{
					for(int c = 0; c < cols; c++) 
					{
						uint t = texels[r,c];
						// Compared as one 32-bit number, so the alpha byte in the top bits weighs
						// most in the result.
						if(t > VideoCardAware.m_CLEAR_FOREGROUND_COLOR) 
						{
							// For example, texel 0x80112233 with argb 0xFFAABBCC becomes
							// 0x80AABBCC.
							texels[r,c] = (t & 0xff000000) | rgb;
						}
					}
				}
			}
			finally 
			{
				this.UnlockSurface();
			}
		}

		// Recolours the texels marked in hasOpacity (the map from GetOpacityMap(),
		// one bool per texel, row-major), which stays valid after RandomizeOpacity
		// has hidden some of them: they all become argb.
		public void ReplaceOpaqueTexels(uint argb, bool[] hasOpacity) 
		{
			// A null map falls back to the alpha-threshold version above.
			if(hasOpacity == null) 
			{
				ReplaceOpaqueTexels(argb);
				return;
			}
			uint[,] texels = this.LockSurface();
			try 
			{
				int rows = texels.GetLength(0);
				int cols = texels.GetLength(1);
				// i tracks the row-major index r * cols + c; if the map is shorter than the
				// surface, the remaining texels are left untouched.
				for(int r = 0, i = 0; r < rows; r++) 
				{
					for(int c = 0; c < cols; c++, i++) 
					{
						if(i < hasOpacity.Length && hasOpacity[i]) 
						{
							// Writes argb whole, alpha included, so texels hidden by
							// RandomizeOpacity become visible again.
							texels[r,c] = argb;
						}
					}
				}
			}
			finally 
			{
				this.UnlockSurface();
			}
		}

		// Tints a textured paint medium: each opaque texel keeps its alpha and its
		// brightness, and takes the hue of argb (channel = colour * luminance / 255).
		public void ColorizeTexels(uint argb) 
		{
			uint cr = (argb >> 16) & 0xff;
			uint cg = (argb >> 8) & 0xff;
			uint cb = argb & 0xff;
			uint[,] texels = this.LockSurface();
			try 
			{
				int rows = texels.GetLength(0);
				int cols = texels.GetLength(1);
				for(int r = 0; r < rows; r++) 
				{
					for(int c = 0; c < cols; c++) 
					{
						uint t = texels[r,c];
						if(t > VideoCardAware.m_CLEAR_FOREGROUND_COLOR) 
						{
							// Luminance uses the 299/587/114 weights, and the largest possible
							// sum, 255 * 1000, fits easily in a uint. For example, grey 0x80808080
							// gives lum 128; argb 0xFFFF0000 then gives red 255*128/255 = 128, so
							// the texel becomes 0x80800000.
							uint lum = (((t >> 16) & 0xff) * 299 + ((t >> 8) & 0xff) * 587 + (t & 0xff) * 114) / 1000;
							texels[r,c] = (t & 0xff000000) | ((cr * lum / 255) << 16) | ((cg * lum / 255) << 8) | (cb * lum / 255);
						}
					}
				}
			}
			finally 
			{
				this.UnlockSurface();
			}
		}

		// Reveal spray: of the texels marked in hasOpacity (see above), shows a
		// random fraction and hides the rest (alpha 0, colour kept), so that each
		// frame paints only a sparse random subset of the medium.
		public void RandomizeOpacity(bool[] hasOpacity, double fraction, System.Random rng) 
		{
			// Without a map or a generator, the surface is not touched.
			if(hasOpacity == null || rng == null) 
			{
				return;
			}
			uint[,] texels = this.LockSurface();
			try 
			{
				int rows = texels.GetLength(0);
				int cols = texels.GetLength(1);
				for(int r = 0, i = 0; r < rows; r++) 
				{
					for(int c = 0; c < cols; c++, i++) 
					{
						if(i < hasOpacity.Length && hasOpacity[i]) 
						{
							uint rgb = texels[r,c] & 0x00ffffff;
							// NextDouble lies in [0,1), so a fraction of 0 hides every marked
							// texel and 1 shows them all, while 0.25 shows about a quarter. Shown
							// texels get full alpha whatever alpha they had before.
							texels[r,c] = (rng.NextDouble() < fraction) ? (0xff000000 | rgb) : rgb;
						}
					}
				}
			}
			finally 
			{
				this.UnlockSurface();
			}
		}

		public void SafeRender() 
		{
			// Every render method here checks the texture first and throws instead of drawing once
			// it has been disposed.
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();
			// Applies a half-pixel shift on top of the current world matrix and restores the saved
			// matrix afterwards, so callers can set their own world transform beforehand and keep
			// it.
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


		/// <summary>
		/// Same as SafeRender() but without binding: the caller must already have bound this
		/// image's vertex data and texture, for example through an earlier Safe call.
		/// </summary>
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
			// Replaces the world matrix outright and leaves it set afterwards. The -0.5 shift
			// lines texel centres up with pixel centres under Direct3D 9 rules.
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
			// Unlike the other render methods, this one has no DrawUserPrimitives retry, so an
			// exception from DrawPrimitives reaches the caller.
			VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, 0, 2 );
		}

		public void SafeRender(float tx, float ty, float sx, float sy) 
		{
			if(this.m_texture.Disposed) 
			{
				throw new Exception("AHHHH! Attempted use of an image after disposal!");
			}
			this.SetImageDataInVideoCard();

			// This scales about the image's centre: with width 64 and sx 2, x spans -32 to 96
			// before the final translation by tx - 0.5.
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
			// The leftmost matrix applies first: move (rx, ry) to the origin, scale, rotate by rr,
			// move back, then translate. The angle arrives in degrees, so 90 becomes PI/2.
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
			// Draws into the target's surface through the shared render-to-surface object.
			// SafeRender() here multiplies by whatever world matrix is current at the time.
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
			// Rotation pivots on this image's centre at scale 1; a 64x32 image, for example, turns
			// about (32, 16).
			float rx = (float)(this.m_width/2.0f);
			float ry = (float)(this.m_height/2.0f);
			this.SafeRender(tx,ty,s,s,r,rx,ry);
			VideoCardAware.m_rts.EndScene( Filter.None );
		}
	}
}
