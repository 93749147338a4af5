// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// GraphicsStream: the encoded bytes that SurfaceLoader.SaveToStream() returns, read-only, from
// position 0.
using System;
using System.IO;

namespace Microsoft.DirectX
{
	public class GraphicsStream : Stream
	{
		private MemoryStream m_stream;


		internal GraphicsStream(byte[] data)
		{
			m_stream = new MemoryStream(data, false);
		} // GraphicsStream()

		public override bool CanRead
		{
			get { return m_stream.CanRead; }
		} // CanRead

		public override bool CanSeek
		{
			get { return m_stream.CanSeek; }
		} // CanSeek

		public override bool CanWrite
		{
			get { return false; }
		} // CanWrite

		public override long Length
		{
			get { return m_stream.Length; }
		} // Length

		public override long Position
		{
			get { return m_stream.Position; }
			set { m_stream.Position = value; }
		} // Position

		public override void Flush()
		{
		} // Flush()

		public override int Read(byte[] buffer, int offset, int count)
		{
			return m_stream.Read(buffer, offset, count);
		} // Read()

		public override long Seek(long offset, SeekOrigin origin)
		{
			return m_stream.Seek(offset, origin);
		} // Seek()

		public override void SetLength(long value)
		{
			throw new NotSupportedException("A GraphicsStream is read-only.");
		} // SetLength()

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException("A GraphicsStream is read-only.");
		} // Write()

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				m_stream.Dispose();
			base.Dispose(disposing);
		} // Dispose()
	}
}
