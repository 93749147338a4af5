using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using DACS.Images;

namespace DACS.Nodes.MenuComponents.Buttons
{
	/// <summary>
	/// KeyboardOffsetButtonLetter -- makes two images, background and key top
	/// </summary>
	public sealed class KeyboardOffsetButtonLetter : Button
	{
		/// <summary>
		/// Raised with the key's letter on each click; stays null until something subscribes.
		/// </summary>
		public event KeyPressEventHandler KeyPress; // fire and forget events from here, so subscribers need to know the ch
		private char m_keyLetter;          // The letter we can print
		private float m_offsetX;           // Place it ...
		private float m_offsetY;           // Place it ...

		/************************************
		 * PURPOSE: constructor for KeyboardOffsetButton class
		 *          sets postions and images for key down state
		 ************************************/
		public KeyboardOffsetButtonLetter( Node parentNode, float localTopLeftX, float localTopLeftY,
			float offsetX, float offsetY, char keyLetter, string bkgdButtonFilePath ) :
			base( parentNode, localTopLeftX, localTopLeftY )
		{
			m_buttonImage = new TextureImage[2];
			m_buttonImage[ 0 ] = new TextureImage( bkgdButtonFilePath ); // Down Image
			// The keytop goes in slot 1 so Render draws it over the background.
			m_buttonImage[ 1 ] = new TextureImage( KeyboardSupport.keytopFilePath( keyLetter ) ); // the Letter
			m_offsetX = offsetX;
			m_offsetY = offsetY;
			m_keyLetter = keyLetter;
			Click += new ButtonClickEventHandler( handleClickFireKeyPress );
			KeyPress = null;
		}

		/************************************
		 * PURPOSE: When key clicked, fire the event
		 ************************************/
		private void handleClickFireKeyPress()
		{
			// With no subscribers the event is null, and invoking it would throw.
			if( KeyPress != null )
			{
				KeyPress( this, m_keyLetter );
			}
		}

		/// <summary>
		/// return the Key's letter
		/// </summary>
		public char KeyLetter
		{
			get { return m_keyLetter; }
		}

		/// <summary>
		/// This has some ahriness to it, coz it can change the size of the repeated keyboard image aferwards
		/// use caution with the string so use is symetrical with KeyboardSupport.keytopFilePath(fontInfo, kbdChar)
		/// </summary>
		/// <param name="fontInfo"></param>
		public void setKeytopImage( string fontInfo, char kbdChar )
		{
			string filepath = KeyboardSupport.keytopFilePath( fontInfo, kbdChar );
			// Reloads only when the path changes, so repeated calls with the same font and letter
			// reuse the loaded texture.
			if( m_buttonImage[ 1 ] == null || filepath != m_buttonImage[ 1 ].FileName() )
			{
				if( m_buttonImage[ 1 ] != null )
				{
					// The old texture is disposed before its slot is replaced, so it is not left
					// alive.
					m_buttonImage[ 1 ].Dispose();
				}
				m_buttonImage[ 1 ] = new TextureImage( filepath ); // the image
			}
		}
		#region Render for Button
		/************************************
		 * PURPOSE: renders the button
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
			// Background first, letter second; both shift by the same offset when pressed.
			m_buttonImage[ 0 ].SafeRender( x, y ); // Down Image
			m_buttonImage[ 1 ].SafeRender( x, y ); // the Letter
		}
		#endregion
	} // end of class DACS.Nodes.MenuComponents.Buttons.KeyboardOffsetButtonLetter
} // end of namespace DACS.Nodes.MenuComponents.Buttons
