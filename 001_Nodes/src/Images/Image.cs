using System;					// Exception
using System.IO;				// File, FileStream
using System.Drawing;			// Bitmap
using Microsoft.DirectX;				// Vector3, Matrix
using Microsoft.DirectX.Direct3D;				// Device, etc.
using ZenneVio.ImageProcessors;		// ImageProcessor


namespace DACS.Images
{
	/// <summary>
	/// Base for textured quads. It owns a texture, that texture's level-0 surface and a four-vertex
	/// quad. Dispose releases all three and Restore rebuilds them.
	/// </summary>
	public abstract class Image : VideoCardAware, IDisposable
	{
		// Constants
		protected const float m_MIN_LAYER_SIZE = 8;


		// attributes
		protected VertexBuffer m_textureCornerPoints;
		protected Texture m_texture;
		protected Surface m_surface;
		protected readonly string m_fileName;
		protected float m_width;
		protected float m_height;


		// In the non-parameterized member functions we tell the user about
		// how big an image is in calls like Width() and Height(). This is an
		// integer and not 1024x768 like the corner positions. The corner
		// positions are always in the range 0-1024 by 0-768. If this image
		// as created as say, 500x500, then the return values are (500,500)
		// but the vertex coordinates are [0, 500 --> 1024) by  [0 --> 500, 768).
		public Image(float width, float height)
		{
			m_width = width;
			m_height = height;
			m_fileName = null;

			// The casts truncate, so a width of 100.7 gives a 100-texel texture.
			m_texture = NewDACSTexture((int)width, (int)height);
			m_surface = m_texture.GetSurfaceLevel(0);
			// InitBorder is virtual, so a derived override runs here before the derived
			// constructor body.
			InitBorder(width, height);
		}

		public Image(Texture tex)
		{
			// This constructor wraps DX surfaces in ours.
			m_texture = tex;
			m_surface = m_texture.GetSurfaceLevel(0);
			m_width = m_surface.Description.Width;
			m_height = m_surface.Description.Height;
			m_fileName = null;
			
			InitBorder(m_width, m_height);
		}


		// Constructors ---------------------------------------------
		public Image(float width, float height, string fileName) :
			this(width, height, fileName, true)
		{
		}

		/// <summary>
		/// With loadFlag false, no texture, surface or vertex buffer is made. Width() and Height()
		/// then return 0, and Restore treats the null texture as lost.
		/// </summary>
		public Image(float width, float height, string fileName, bool
			loadFlag)
		{
			// The quad uses the caller's size, which can differ from the loaded file's size.
			m_width = width;
			m_height = height;
			m_fileName = fileName;

			if(loadFlag)
			{
				// Reads and decompresses the 24-, 32-, 64-bit BMPs saved by MS
				// Paint. Surfaces are represented in 32-bit so the 64- are
				// sampled down and the 24-bit are sampled up - in either case,
				// we have precision loss or error.
				//
				// Also, MS add's four bytes of NULL padding to the LHS and RHS
				// of the 24-bit scanline. Do *not* give it a .jpeg or say .cal
				// image or it will fail!
				m_texture = TextureLoader.FromFile(m_videoCard, fileName);

				// You have to make a texture.getsurfacelevel(0) or you can't
				// render tex to surface. You'll get RENDER function fails
				// E_fail error. But then, if you try to make by default a
				// RenderToIndexedSurface() without ever calling
				// SetRenderTarget, you'll have the same problem.
				m_surface = m_texture.GetSurfaceLevel(0);

				// Initialize the layer's quad of surfaces.
				InitBorder(width, height);
			}
		}

		public Image(string fileName)
		{
			m_fileName = fileName;

			// Reads and decompresses the 24-, 32-, 64-bit BMPs saved by MS
			// Paint. Surfaces are represented in 32-bit so the 64- are
			// sampled down and the 24-bit are sampled up - in either case,
			// we have precision loss or error.
			//
			// Also, MS add's four bytes of NULL padding to the LHS and RHS
			// of the 24-bit scanline. Do *not* give it a .jpeg or say .cal
			// image or it will fail!
			m_texture = TextureLoader.FromFile(m_videoCard, fileName);

			// You have to make a texture.getsurfacelevel(0) or you can't
			// render tex to surface. You'll get RENDER function fails
			// E_fail error. But then, if you try to make by default a
			// RenderToIndexedSurface() without ever calling SetRenderTarget,
			// you'll have the same problem.
			m_surface = m_texture.GetSurfaceLevel(0);
			
			// The size is taken from the loaded surface.
			m_width = m_surface.Description.Width;
			m_height = m_surface.Description.Height;

			// Initialize the layer's quad of surfaces.
			InitBorder(m_width, m_height);
		}


		public virtual void Dispose()
		{
			// The surface is released before the texture that owns it.
			if(m_textureCornerPoints != null)
				m_textureCornerPoints.Dispose();
			if(m_surface != null)
				m_surface.Dispose();
			if(m_texture != null)
				m_texture.Dispose();
		}
		
		public virtual void Restore()
		{
			// Only rebuilds when the texture is gone. A file-backed image is reloaded from disk;
			// any other image gets a blank texture of the stored size, so drawn content is lost.
			if(m_texture == null || m_texture.Disposed)
			{
				if(m_fileName != null)
					m_texture = TextureLoader.FromFile(m_videoCard,
						m_fileName);
				else
					m_texture = NewDACSTexture((int)m_width, (int)m_height);

				m_surface = m_texture.GetSurfaceLevel(0);
				
				InitBorder(m_width, m_height);
			}
		}

		public void Save(string fileName, ImageFileFormat format)
		{
			if(m_texture != null && !m_texture.Disposed)
			{
				// Allocate a surface from DX.
				int imageWidth = m_surface.Description.Width;
				int imageHeight = m_surface.Description.Height;
				SysMemTexture sysMemTexture;

				// The texture is copied into a system-memory texture first, and the file is
				// written from that copy.
				sysMemTexture = new SysMemTexture(imageWidth, imageHeight);
				try
				{
					sysMemTexture.CopyFrom(this);

					// Save the surface in the requested format.
					GraphicsStream gs = sysMemTexture.AcquireDataAsStream(format);
					Stream s = File.Create(fileName);
					byte[] buffer = new byte[4096];
					int bytesRead;
					// Copies in 4096-byte chunks until Read returns 0.
					while((bytesRead = gs.Read(buffer, 0, 4096)) > 0)
					{
						s.Write(buffer, 0, bytesRead);
					}
					s.Close();
					gs.Close();
				}
				finally
				{
					// Cleanup this mess.
					if(sysMemTexture != null)
						sysMemTexture.Dispose();
				}
			}
		}
		
		public System.Drawing.Bitmap SaveToBitmap()
		{
			System.Drawing.Bitmap bitmap;
			// Returns null when the texture is missing or disposed.
			if(m_texture != null && !m_texture.Disposed)
			{
				// Allocate a surface from DX.
				int imageWidth = m_surface.Description.Width;
				int imageHeight = m_surface.Description.Height;
				SysMemTexture sysMemTexture;

				sysMemTexture = new SysMemTexture(imageWidth, imageHeight);
				try
				{
					sysMemTexture.CopyFrom(this);

					// Save the surface as a PNG.
					GraphicsStream gs = sysMemTexture.AcquireDataAsStream(
						ImageFileFormat.Png);
					// The data goes through a PNG-encoded stream on its way into a Bitmap.
					bitmap = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(gs);
				}
				finally
				{
					// Cleanup
					if(sysMemTexture != null)
						sysMemTexture.Dispose();
				}
			}
			else
				return null;
			return bitmap;
		}

		protected virtual void InitBorder(float width, float height)
		{
			string s;
			// Both sides must be at least 8 pixels, so 7.9 is rejected. The throw happens before
			// any vertex buffer is allocated.
			if(width < m_MIN_LAYER_SIZE || height < m_MIN_LAYER_SIZE)
			{
				s = String.Format("The height and width of each layer " +
					"must be at least {0} pixels.", m_MIN_LAYER_SIZE);
				throw new ApplicationException(s);
			}

			CustomVertex.PositionTextured[] cornerPoints =
				NewTexturedOrthoQuadCCW(width, height);

			// Four vertices, one per corner, drawn elsewhere as a two-triangle fan.
			m_textureCornerPoints = new VertexBuffer(
				typeof(CustomVertex.PositionTextured), 4, m_videoCard,
				Usage.WriteOnly | Usage.Dynamic, CustomVertex.PositionTextured.Format,
				Pool.SystemMemory);

			m_textureCornerPoints.SetData(cornerPoints, 0, LockFlags.None);
		}

		public virtual bool OpaqueAt(int x, int y)
		{
			// Compares the whole packed 32-bit texel value, not a single channel.
			return TexelAt(x, y) > VideoCardAware.m_CLEAR_FOREGROUND_COLOR;
		}

		public uint TexelAt(int x, int y)
		{
			// A disposed texture reads as 0.
			if(m_texture.Disposed)
				return 0;
			else
			{
				bool xIsntOk = x < 0 || !(x < Width());
				bool yIsntOk = y < 0 || !(y < Height());
					
				// If the guy requested a value outside the image, an invisible
				// border is implied.
				if(xIsntOk || yIsntOk)
				{
					// Outside the bounds, the clear colour is returned, so OpaqueAt reports false
					// there.
					return VideoCardAware.m_CLEAR_FOREGROUND_COLOR;
				}
				else
				{
					Rectangle testRect = new Rectangle(x, y, 1, 1);
					// Each call locks and unlocks the texture, so reading many pixels this way
					// costs a lock per pixel.
					uint[,] singleTexel = (uint[,])m_texture.LockRectangle(typeof(uint), 0, testRect, LockFlags.None, 1, 1);
					uint v = singleTexel[0, 0];
					m_texture.UnlockRectangle(0);
					return v;
				}
			}
		}
		
		public string FileName()
		{
			// Used to find the file to keep track of the current layer with
			// so that we can figure out what layer to write out.
			return m_fileName;
		}

		/// <summary>
		/// Truncated to int. Returns 0 while there is no surface.
		/// </summary>
		public virtual int Width()
		{
			// Useful for when we create new layers of a given size and we
			// want to create a filter that operates on some source layer. It's
			// useful to adjust my guess as to width and height of the image
			// the user wants to create. Note that the width and height are
			// structure integers, while the extent of the images on the canvas
			// is specificed in terms of floats ([0..1024) X [768, 0)).
			if(m_surface != null)
				return (int)m_width;
			else
				return 0;
		}

		public virtual int Height()
		{
			// Useful for when we create new layers of a given size and we
			// want to create a filter that operates on some source layer. It's
			// useful to adjust my guess as to width and height of the image
			// the user wants to create. Note that the width and height are
			// structure integers, while the extent of the images on the canvas
			// is specificed in terms of floats ([0..1024) X [768, 0)).
			if(m_surface != null)
				return (int)m_height;
			else
				return 0;
		}

		public void SetImageDataInVideoCard()
		{
			// This is the one function that only derived classes can call,
			// because layers "know" if they are visible are not and in which
			// order to draw themselves per quantum (or frame) interval.
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			m_videoCard.SetTexture(0, m_texture);
			m_videoCard.SetStreamSource(0, m_textureCornerPoints,0);
			m_videoCard.VertexFormat =
				CustomVertex.PositionTextured.Format;
		}

		public void ClearSurface(uint replacementTexel)
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			m_rts.BeginScene(m_surface);
			// Clear takes an int, so the cast keeps the colour's bits; 0xFF000000 becomes a
			// negative int.
			m_videoCard.Clear(ClearFlags.Target, (int)replacementTexel, 1, 0);
			m_rts.EndScene(Filter.None);
		}

		public bool[] GetOpacityMap()
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			// Flat index is y*Width()+x; in a 10-wide image, (3,2) is 23.
			int size = Width() * Height();
			uint[] buf = (uint[])m_texture.LockRectangle(typeof(uint),
				0, LockFlags.None, size);
			bool[] ret = new bool[size];
			for(int i=0; i<size; i++)
			{
				ret[i] = buf[i] > VideoCardAware.m_CLEAR_FOREGROUND_COLOR;
			}
			m_texture.UnlockRectangle(0);
			return ret;
		}

		public void ProcessWith(ImageProcessor processor)
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			int height = Height();
			int width = Width();
			// The ranks are height then width, so data is indexed [y, x]. The texture stays locked
			// while the processor runs.
			uint[,] data = (uint[,])m_texture.LockRectangle(
				typeof(uint), 0, LockFlags.None, height, width);
			processor.Process(data);
			m_texture.UnlockRectangle(0);
		}

		public Microsoft.DirectX.Direct3D.Surface GetSurface()
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			return m_surface;
		}

		/// <summary>
		/// Indexed [y, x]. UnlockSurface must follow before the texture is drawn or locked again.
		/// </summary>
		public uint[,] LockSurface()
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			return (uint[,])m_texture.LockRectangle(typeof(uint), 0,
				LockFlags.None, Height(), Width());
		}

		public void UnlockSurface()
		{
			if(m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			m_texture.UnlockRectangle(0);
		}

		/// <summary>
		/// Everything drawn until EndScene goes to the target's surface.
		/// </summary>
		public static void BeginScene(Image target)
		{
			if(target.m_texture.Disposed)
				throw new Exception("AHHHH! Attempted use of an image " +
					"after disposal!");

			m_rts.BeginScene(target.m_surface);
		}

		public static void EndScene()
		{
			m_rts.EndScene(Filter.None);
		}
	}



	// Thumbnail images are images shown over the stage in the ShowImage's
	// selected and not selected colors.
	public abstract class ThumbnailImage : Image
	{
		/// <summary>
		/// Draws the image at (x, y). When highlighted, the highlight is drawn first and the image
		/// on top.
		/// </summary>
		public abstract void Render(float x, float y, bool highlighted);

		public ThumbnailImage(float width, float height, string fileName) :
			base(width, height, fileName)
		{
		}

		public ThumbnailImage(string fileName) :
			base(fileName)
		{
		}
	}
}
