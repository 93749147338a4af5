using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.MenuComponents.Buttons
{
	/// <summary>
	/// Subscribers get the button as sender along with its letter, so one handler can serve every
	/// key on a keyboard.
	/// </summary>
	public delegate void KeyPressEventHandler(object sender, char keyLetter);

	/// <summary>
	/// KeyboardButton -- offset button that draws its key letter with a font over the background image
	/// </summary>
	public sealed class KeyboardButton : Button
	{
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
		
		public event KeyPressEventHandler KeyPress; // fire and forget events from here, so subscribers need to know the ch
    private Microsoft.DirectX.Direct3D.Font m_dxFont;
    private Rectangle m_drawRect;
    private char m_keyLetter;          // The letter we can print
    private float m_offsetX;           // Place it ...
    private float m_offsetY;           // Place it ...

		/************************************
		 * PURPOSE: constructor for KeyboardButton class
		 *          sets positions, image, key letter and font for key down state
		 ************************************/
		public KeyboardButton( Node parentNode, float localTopLeftX, float localTopLeftY,
			float offsetX, float offsetY, char keyLetter, DACS.Images.TextureImage buttonImage,
			Microsoft.DirectX.Direct3D.Font font ) :
			base( parentNode, localTopLeftX, localTopLeftY )
		{
			// Only one image is kept. The down state is shown by shifting this image by the
			// offsets in Render, not by swapping in a second image.
			m_buttonImage = new DACS.Images.TextureImage[1];
			m_buttonImage[ 0 ] = buttonImage; // Down Image
			// The static default is copied here, so a later change to DefaultPressSfx only reaches
			// buttons built after it.
			PressSfx = DefaultPressSfx;
			m_offsetX = offsetX;
			m_offsetY = offsetY;
			m_keyLetter = keyLetter;
			m_dxFont = font;
			// The text rectangle matches the image size. Its position is filled in on every
			// Render.
			m_drawRect = new Rectangle( 0, 0, buttonImage.Width(), buttonImage.Height() );
			Click += new ButtonClickEventHandler( handleClickFireKeyPress );
			KeyPress = null;
		}

		/************************************
		 * PURPOSE: When key clicked, fire the event
		 ************************************/
		private void handleClickFireKeyPress()
		{
			// The event fires only when someone has subscribed.
			if( KeyPress != null )
			{
				KeyPress( this, m_keyLetter );
			}
		}

		/************************************
		 * PURPOSE: renders the button and its key letter
		 ************************************/
		override public void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();
			if ( m_currState == Button.State.Down )
			{
				x += m_offsetX;
				y += m_offsetY;
			}

			// Rounds to the nearest pixel, so 10.6 becomes 11 and the letter follows the shifted
			// image.
			m_drawRect.X = ( int )( x + 0.5f );
			m_drawRect.Y = ( int )( y + 0.5f );

			m_buttonImage[0].SafeRender( x, y ); // Down Image
			if( m_dxFont != null )
			{
				m_dxFont.DrawText( null, m_keyLetter.ToString(), DACSEnvironment.Screen.MapRectangleToWindow( m_drawRect ), DrawTextFormat.Center | DrawTextFormat.VerticalCenter, System.Drawing.Color.Black.ToArgb() );
			}
		}
	}
}
