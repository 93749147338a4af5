using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.MenuComponents.Buttons
{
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
		 * PURPOSE: When key clicked, fire the event
		 ************************************/
		private void handleClickFireKeyPress()
		{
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
