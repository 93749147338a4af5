// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// VertexBuffer and CustomVertex: the quads DACS draws. As nothing is drawn, the buffer keeps no
// vertices.
using System;

namespace Microsoft.DirectX.Direct3D
{
	public class VertexBuffer : IDisposable
	{
		public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage,
			VertexFormats vertexFormat, Pool pool)
		{
		} // VertexBuffer()

		public void SetData(object data, int lockAtOffset, LockFlags flags)
		{
		} // SetData()

		public void Dispose()
		{
		} // Dispose()
	}


	public static class CustomVertex
	{
		// A textured vertex: position and texture coordinates.
		public struct PositionTextured
		{
			// The flexible-vertex-format code of Direct3D: position (0x002) | one texture (0x100).
			public const VertexFormats Format = (VertexFormats)0x102;

			public float X;
			public float Y;
			public float Z;
			public float Tu;
			public float Tv;
		}

		// A coloured vertex: position and ARGB colour.
		public struct PositionColored
		{
			// The flexible-vertex-format code of Direct3D: position (0x002) | diffuse colour (0x040).
			public const VertexFormats Format = (VertexFormats)0x042;

			public float X;
			public float Y;
			public float Z;
			public int Color;
		}
	}
}
