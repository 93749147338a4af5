using DACS;

using DACS.Images;

namespace DACS.Nodes.MenuComponents.Buttons
{
	/// <summary>
	/// Summary description for OffsetButton.
	/// </summary>
	public sealed class OffsetButton : Button
	{
		/// <summary>
		/// Read once in each constructor, so changing it later leaves existing buttons with their
		/// sound.
		/// </summary>
		static private string m_DefaultPressSfx = null;
		static public string DefaultPressSfx
		{
			get
			{
				return m_DefaultPressSfx;
			}

			set
			{
				m_DefaultPressSfx = value;
			}
		}

		private float m_offsetX;
		private float m_offsetY;
		/// <summary>
		/// Index into m_buttonImage that Render draws; both constructors start it at 0.
		/// </summary>
		private int m_imageIndex;
		/************************************
		 * PURPOSE: constructor for OffsetButton class
		 *          sets positions and images for buttons when down
		 ************************************/
		public OffsetButton(Node parentNode, float localTopLeftX, float localTopLeftY ,
			float offsetX, float offsetY, string fileName) :
			base(parentNode,localTopLeftX,localTopLeftY)
		{
			m_buttonImage = new TextureImage[1];
			m_buttonImage[0] = new TextureImage(fileName);

			PressSfx = DefaultPressSfx;
			
			m_imageIndex = 0;

			m_offsetX = offsetX;
			m_offsetY = offsetY;
		}
		
/************************************
		 * PURPOSE: second possible constructor for OffsetButton class
		 *          sets positions and images for buttons when down
		 ************************************/
		public OffsetButton(Node parentNode, float localTopLeftX, float localTopLeftY ,
			float offsetX, float offsetY, string fileName0, string fileName1) :
			base(parentNode,localTopLeftX,localTopLeftY)
		{
			m_buttonImage = new TextureImage[2];
			m_buttonImage[0] = new TextureImage(fileName0);
			m_buttonImage[1] = new TextureImage(fileName1);

			PressSfx = DefaultPressSfx;
			
			m_imageIndex = 0;

			m_offsetX = offsetX;
			m_offsetY = offsetY;
		}

		/************************************
		 * PURPOSE: allows the button to be toggled from one image to another
		 * RETURNS: NA
		 * NOTES: only used where any image would suffice for a non-image based Tray, for example: this is
		 *	how the DACS 1.0 Mask and Erasure Brush tools work
		 *	REQUIRES: second constructor used indicating there are 2 images
		 ************************************/
		public void ToggleImage()
		{
			// With a single image the index is left alone, so a one-image button keeps drawing
			// image 0.
			if(m_buttonImage.Length == 2)
			{
				// Flips 0 to 1 and 1 to 0; any other value is reset to 0.
				if(m_imageIndex == 0 || m_imageIndex == 1)
					m_imageIndex = (1 - m_imageIndex);
				else
					m_imageIndex = 0;
			}
		}

		/************************************
		 * PURPOSE: forces the button to toggle images
		 * RETURNS: NA 
		 * NOTES: only used where any image would suffice for a non-image based Tray, but now the
		 *ToggleImagesSelect and ToggleImagesSelect1 functions can be called from Command.MenuComponents.Menu
		 *action towards the keyboard tray
		 * SYSTEM RISKS: none
		 * REQUIRES: second constructor used indicating there are 2 images
		 ************************************/
		public void ToggleImageSelect()
		{
			// Sets rather than flips, so calling it twice still shows image 1.
			m_imageIndex = 1;
		}

		/************************************
		 * PURPOSE: forces the button to toggle back images
		 * RETURNS: NA 
		 * NOTES: only used where any image would suffice for a non-image based Tray, but now the
		 *ToggleImagesSelect and ToggleImagesSelect1 functions can be called from Command.MenuComponents.Menu
		 *action towards the keyboard tray
		 * REQUIRES: second constructor used indicating there are 2 images
		 ************************************/
		public void ToggleImageSelect1()
		{
			// Sets rather than flips, so it always returns to the first image.
			m_imageIndex = 0;
		}

		#region Render for Button
		/************************************
		 * PURPOSE: renders the button
		 ************************************/
		override public void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();
			// A pressed button is drawn shifted by the offsets given at construction, e.g. offsets
			// 2 and 2 draw at (x+2, y+2).
			if(m_currState == Button.State.Down)
			{
				x += m_offsetX;
				y += m_offsetY;
			}		
			m_buttonImage[m_imageIndex].SafeRender(x,y);
		}
		#endregion
	}
}
