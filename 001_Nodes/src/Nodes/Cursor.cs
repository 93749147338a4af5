/*
 * Draws a cursor image whose top-left corner follows the stylus; the image can be swapped at run
 * time.
 */
using DACS.Images;

namespace DACS.Nodes
{
	public sealed class Cursor : Node
	{
		private TextureImage m_cursorImage;

		public Cursor(Node parentNode, float width, float height, string fileName)
			: base(parentNode)
		{
			m_cursorImage = new TextureImage(width, height, fileName);
			m_renderPriority = m_CURSOR_PRIORITY;
		}

		public Cursor(Node parentNode, string fileName)
			: base(parentNode)
		{
			m_cursorImage = new TextureImage(fileName);
			m_renderPriority = m_CURSOR_PRIORITY;
		}
	
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			m_topLeftX = stylusX;
			m_topLeftY = stylusY;
		}

		/// <summary>
		/// Half the image width, rounded down by the shift: a 33-pixel image gives 16.
		/// </summary>
		public float GetHotPointXOffset()
		{
			return (m_cursorImage.Width() >> 1);
		}

		public float GetHotPointYOffset()
		{
			return (m_cursorImage.Height() >> 1);
		}

		/// <summary>
		/// Disposes the old texture before loading the new one at its natural size, even if a
		/// constructor was given a width and height.
		/// </summary>
		public void SetImage(string filePath)
		{
			m_cursorImage.Dispose();
			m_cursorImage = new TextureImage(filePath);
		}

		public override void Render()
		{
			VideoCardAware.m_videoCard.BeginScene();
			m_cursorImage.SafeRender(m_topLeftX, m_topLeftY);
			VideoCardAware.m_videoCard.EndScene();
		}

		public override void Dispose()
		{
			m_cursorImage.Dispose();
		}

		public override void Restore()
		{
			m_cursorImage.Restore();
		}
	}
}
