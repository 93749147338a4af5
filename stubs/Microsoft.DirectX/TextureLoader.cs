// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// TextureLoader: reads image files (PNG, BMP, ...) with System.Drawing, at their own size (not
// rounded up to powers of two) and with their own alpha. A missing file throws.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.DirectX.Direct3D
{
	public static class TextureLoader
	{
		public static Texture FromFile(Device device, string srcFile)
		{
			CheckExists(srcFile);
			using(Bitmap image = new Bitmap(srcFile))
			{
				return new Texture(device, image, Usage.None, Pool.Managed);
			}
		} // FromFile()

		public static ImageInformation ImageInformationFromFile(string srcFile)
		{
			CheckExists(srcFile);
			using(System.Drawing.Image image = System.Drawing.Image.FromFile(srcFile))
			{
				return new ImageInformation(image.Width, image.Height);
			}
		} // ImageInformationFromFile()


		private static void CheckExists(string srcFile)
		{
			if(!File.Exists(srcFile))
				throw new FileNotFoundException("No image file " + srcFile, srcFile);
		} // CheckExists()
	}


	// What ImageInformationFromFile() reads: the image's size.
	public struct ImageInformation
	{
		private int m_width;
		private int m_height;


		internal ImageInformation(int width, int height)
		{
			m_width = width;
			m_height = height;
		} // ImageInformation()

		public int Width
		{
			get { return m_width; }
		} // Width

		public int Height
		{
			get { return m_height; }
		} // Height
	}
}
