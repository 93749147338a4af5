/*
 * Draws an optional background image and passes every stylus event, and its own render step, to a
 * SliderBar that must be the first child.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.SubMenuComponents;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.MenuComponents
{
	public class Slider : MenuComponent
	{
		protected   TextureImage m_sliderImage;
		public Slider(Node parentNode, float localTopLeftX, float localTopLeftY, string imagePath)
			: base(parentNode, localTopLeftX, localTopLeftY)
		{
			// A null path means no background, and Render and Dispose both check for that.
			m_sliderImage = (imagePath != null)? new TextureImage(imagePath) : null;
		}

		public override void OnStylusUp(float stylusX, float stylusY)
		{
			((SliderBar) m_childNode[0]).OnStylusUp(stylusX, stylusY);
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			((SliderBar) m_childNode[0]).OnStylusDown(stylusX, stylusY);
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{
			((SliderBar) m_childNode[0]).OnStylusMove(stylusX, stylusY);
		}

		public override void Dispose()
		{
			if (m_sliderImage != null)
			{
				m_sliderImage.Dispose();
			}
			base.Dispose();
		}

		/// <summary>
		/// The background is drawn first and the bar second, so the bar appears on top.
		/// </summary>
		public override void Render()
		{
			if (m_sliderImage != null)
			{
				float rp_x = WorldCoordTopLeftX();
				float rp_y = WorldCoordTopLeftY();
				m_sliderImage.SafeRender(rp_x, rp_y);
			}
			((SliderBar)m_childNode[0]).Render();
		}
	}
}
