/*
 * Wraps a one-level A8R8G8B8 texture in system memory so that the pixels of an Image can be read
 * back, edited and written again. CopyFrom pulls a render target's surface in, and CopyTo pushes
 * the result back out. AcquireData locks the texture as a [height, width] array, which ReleaseData
 * must then unlock.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DACS.Images
{
	public class SysMemTexture : VideoCardAware, IDisposable 
	{
		private	int m_width, m_height;
		private Texture dxTexture;

		public SysMemTexture(int width, int height) 
		{
			this.m_width = width;
			this.m_height = height;
			dxTexture = new Texture(VideoCardAware.m_videoCard,m_width, m_height,1,Usage.Dynamic,Format.A8R8G8B8,Pool.SystemMemory);
		}

		public void Dispose() 
		{
			dxTexture.Dispose();
		}

		public void CopyFrom(Image tex) 
		{
			VideoCardAware.m_videoCard.GetRenderTargetData(tex.GetSurface(), dxTexture.GetSurfaceLevel(0));
		}

		public void CopyTo(Image tex) 
		{
			VideoCardAware.m_videoCard.UpdateSurface(dxTexture.GetSurfaceLevel(0), tex.GetSurface());
		}

		public uint[,] AcquireData() 
		{
			return (uint[,])this.dxTexture.LockRectangle(typeof(uint),0,LockFlags.None,new int[] { m_height, m_width });
		}

		public GraphicsStream AcquireDataAsStream(ImageFileFormat streamFormat) 
		{
			// Encodes surface level 0 in the given image file format and returns it as a stream.
			return SurfaceLoader.SaveToStream(streamFormat, this.dxTexture.GetSurfaceLevel(0) );
		}

		public void ReleaseData() 
		{
			dxTexture.UnlockRectangle(0);
		}
	}
}
