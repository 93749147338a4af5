// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// Font: text drawing. DrawText() draws nothing and returns 0.
using System;
using System.Drawing;

namespace Microsoft.DirectX.Direct3D
{
	public class Font : IDisposable
	{
		public Font(Device device, System.Drawing.Font font)
		{
		} // Font()

		public int DrawText(Sprite sprite, string text, Rectangle rect, DrawTextFormat format, int color)
		{
			return 0;
		} // DrawText()

		public int DrawText(Sprite sprite, string text, Point pos, int color)
		{
			return 0;
		} // DrawText()

		public void Dispose()
		{
		} // Dispose()
	}


	// The first parameter of Font.DrawText(); DACS always passes null.
	public sealed class Sprite
	{
		private Sprite()
		{
		} // Sprite()
	}
}
