/*
 * Draws one line of text with a Direct3D font at the box's world position, in the current painting
 * tool's colour, with an optional password mask and a blinking marker. Setting Text truncates the
 * value and raises TextSet. The font can be rebuilt from fixed tables of names, sizes and styles.
 * CreateStamp renders the text into a texture that becomes the stamp tool's paint medium.
 */
using System;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using System.Windows.Forms;
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.PaintingTools;
using DACS;

namespace DACS.Nodes.MenuComponents
{
	public delegate void TextSetEventHandler();

	public sealed class TextBox : MenuComponent
	{
		/// <summary>
		/// Indexed by m_sizeIndex; m_fontName and m_fontStyle share m_fontIndex, so those two
		/// arrays must stay the same length.
		/// </summary>
		private static float[] m_fontSize =
			new float[]{24, 32, 38};

		private static string[] m_fontName =
			new string[]{"Arial", "Times New Roman", "Georgia", "Impact"};

		private static FontStyle[] m_fontStyle =
			new FontStyle[]{FontStyle.Regular, FontStyle.Regular, FontStyle.Italic, FontStyle.Regular};

		public event TextSetEventHandler TextSet;

		private int m_sizeIndex = 0;      // local size
		private int m_fontIndex = 0;      // local fonttype

		private int m_fontColor;
		private string m_text;
		private Microsoft.DirectX.Direct3D.Font m_dxFont;
		private Rectangle m_drawRect;
		private DrawTextFormat m_TextFormat;
		private char m_PasswordChar;
		private int m_maxCharacters;
		public bool insertionPoint;

		public TextBox(Node parentNode, float localTopLeftX, float localTopLeftY, float width, float height,
			Microsoft.DirectX.Direct3D.Font font, int maxCharacters) : base(parentNode, localTopLeftX, localTopLeftY)
		{
			m_drawRect = new Rectangle((int)localTopLeftX, (int)localTopLeftY, (int)width, (int)height);
			m_dxFont = font;
			m_maxCharacters = maxCharacters;
			m_text = "";
			insertionPoint = true;
		}
		
		//
		// Coping Mechanism
		//
		public string Text
		{
			get
			{
				return m_text;
			}

			set
			{
				// Null becomes an empty string, and longer input is cut to m_maxCharacters, so
				// with a limit of 5, "Hello world" becomes "Hello". TextSet fires on every set,
				// even when the value is unchanged.
				m_text = (value == null) ? "" : (value.Length <= m_maxCharacters) ? value : value.Substring(0, m_maxCharacters);

				if (TextSet != null)
				{
					TextSet();
				}
			}
		}

		public char PasswordChar
		{
			get
			{
				return m_PasswordChar;
			}
			set
			{
				// Accepts only characters from '!' to '~', or 0 to turn masking off; any other
				// character is ignored.
				if (((char)33 <= value && value <= (char)126) || value == 0)
				{
					m_PasswordChar = value;
				}
			}
		}

		public DrawTextFormat TextFormat
		{
			get
			{
				return m_TextFormat;
			}
			set
			{
				m_TextFormat = value;
			}
		}

		public string FontName
		{
			get
			{
				return m_fontName[m_fontIndex];
			}
		}
		
		//
		// Node Functions
		//
		public override void Render()
		{
			// Adding 0.5 before the cast rounds non-negative coordinates to the nearest pixel, so
			// 10.6 becomes 11.
			m_drawRect.X = (int) (WorldCoordTopLeftX() + 0.5f);
			m_drawRect.Y = (int) (WorldCoordTopLeftY() + 0.5f);

			PaintingTool tool;
			tool = World.theWorld.GetCurrentPaintingTool();
			m_fontColor = (int)((tool != null) ? tool.GetCurrentPaintMediumColor() : PaintingTool.DACSBlack);
			// TickCount counts milliseconds, so the marker shows in alternate whole seconds while
			// insertionPoint is true.
			string PointString =  (Environment.TickCount / 1000) % 2 == 0 && insertionPoint ? "*" : "";
			// With a mask set, each character is replaced by the mask character, so the text's
			// length still shows.
			string t = m_PasswordChar == (char)0 ? m_text : "".PadRight(m_text.Length,m_PasswordChar);
			m_dxFont.DrawText(null, t + PointString, DACSEnvironment.Screen.MapRectangleToWindow(m_drawRect), m_TextFormat, m_fontColor);
		}

		public void CreateStamp()
		{
			PaintingTool tool = World.theWorld.GetCurrentPaintingTool();
			m_fontColor = (int)((tool != null) ? tool.GetCurrentPaintMediumColor() : PaintingTool.DACSBlack);
			// The text is drawn into a 1024 by 128 texture cleared to fully transparent black, so
			// only the glyphs are opaque in the stamp.
			Texture t = new Texture (VideoCardAware.m_videoCard,1024,128,1,0,Format.A8R8G8B8, Pool.Managed);
			RenderToSurface r = new RenderToSurface (VideoCardAware.m_videoCard, 1024, 128, Format.A8R8G8B8, false, DepthFormat.Unknown);
			r.BeginScene (t.GetSurfaceLevel (0));
			VideoCardAware.m_videoCard.Clear (ClearFlags.Target, 0x00000000, 1, 0);
			m_dxFont.DrawText(null, m_text, new Point(0,0), m_fontColor);
			r.EndScene(Filter.None);
			World.theWorld.SetStampToolPaintMedium (new TextureImage (t));
			Node.m_toolSizeStamper = 3;
		}
		
		void ResetFont()
		{
			if(m_dxFont != null)
				m_dxFont.Dispose();

			System.Drawing.Font f;
			try
			{
				// If this font can't be created, the system menu font is used instead, so m_dxFont
				// is still rebuilt.
				f = new System.Drawing.Font(m_fontName[m_fontIndex], m_fontSize[m_sizeIndex], m_fontStyle[m_fontIndex]);
			}
			catch
			{
				f = System.Windows.Forms.SystemInformation.MenuFont;
			}

			m_dxFont = new Microsoft.DirectX.Direct3D.Font(VideoCardAware.m_videoCard, f);
		}

		public void SetFontSize(int sizeIndex)
		{
			// An index outside 0 to 2 leaves both the size and the font unchanged.
			bool lowerRange = (sizeIndex >= m_fontSize.GetLowerBound(0));
                        bool upperRange = (sizeIndex <= m_fontSize.GetUpperBound(0));
			if(lowerRange && upperRange)
			{
				m_sizeIndex = sizeIndex;
				ResetFont();
			}
		}

		public void NextFont()
		{
			// Cycles through the four fonts and wraps from index 3 back to 0.
			m_fontIndex++;
			bool lowerRange = (m_fontIndex< m_fontName.GetLowerBound(0));
                        bool upperRange = (m_fontIndex > m_fontName.GetUpperBound(0));
			if(lowerRange || upperRange)
			{
				m_fontIndex = 0;
			}
			ResetFont();
		}

		public override void Dispose()
		{
			m_dxFont.Dispose();

			base.Dispose();
		}

	}
}
