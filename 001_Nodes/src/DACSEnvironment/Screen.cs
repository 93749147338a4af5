using System.Drawing;

namespace DACSEnvironment
{
	/// <summary>
	/// The 1024 x 768 canvas as it is shown in the main window.
	/// </summary>
	public class Screen
	{
		// A canvas rectangle in the window's client pixels.
		public static Rectangle MapRectangleToWindow(Rectangle canvasRect)
		{
			Size client = DACS.DACSForm.theForm.ClientSize;
			float sx = client.Width / DACS.VideoCardAware.m_CANVAS_WIDTH;
			float sy = client.Height / DACS.VideoCardAware.m_CANVAS_HEIGHT;
			return Rectangle.Round(new RectangleF(canvasRect.X * sx, canvasRect.Y * sy, canvasRect.Width * sx, canvasRect.Height * sy));
		}
	}
}
