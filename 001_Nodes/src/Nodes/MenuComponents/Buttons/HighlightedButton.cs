/*
 * Draws a button image, with a highlight image underneath it while the stylus is over the button
 * or it is marked Selected. The constructor copies the static defaults into each new instance and
 * hooks the base Rollover and Rollout events to set a private flag that Render reads. Render
 * shifts both images while the button is pressed and sizes them by the current menu and tray.
 */
using DACS;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.MenuComponents.Buttons
{
  public sealed class HighlightedButton : Button
  {
		/// <summary>
		/// The static defaults are read only in the constructor, so changing them later does not
		/// affect buttons that already exist.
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

		static private float m_DefaultOffsetX = 0.0f;
		static public float DefaultOffsetX
		{
			get
			{
				return m_DefaultOffsetX;
			}

			set
			{
				m_DefaultOffsetX = value;
			}
		}

		static private float m_DefaultOffsetY = 0.0f;
		static public float DefaultOffsetY
		{
			get
			{
				return m_DefaultOffsetY;
			}

			set
			{
				m_DefaultOffsetY = value;
			}
		}

		/// <summary>
		/// The 3.0f start value is always replaced in the constructor by DefaultOffsetX, which
		/// starts at 0.
		/// </summary>
		private float m_OffsetX = 3.0f;
		public float OffsetX
		{
			get
			{
				return m_OffsetX;
			}

			set
			{
				m_OffsetX = value;
			}
		}

		private float m_OffsetY = 3.0f;
		public float OffsetY
		{
			get
			{
				return m_OffsetY;
			}

			set
			{
				m_OffsetY = value;
			}
		}

		/// <summary>
		/// Set on rollover and cleared on rollout; Selected shows the highlight even when the
		/// stylus is elsewhere.
		/// </summary>
		private bool m_ShowHighlight = false;
		private bool m_Selected = false;
    public bool Selected
    {
      get
      {
        return m_Selected;
      }

      set
      {
        m_Selected = value;
      }
    }
    
		#region constructor
		/************************************
		 * PURPOSE: constructor for HighlightedButton class
		 *          sets path and location of background images (2, up and down)
		 ************************************/
		public HighlightedButton(Node parentNode, float localTopLeftX, float localTopLeftY, string buttonFileName,
      string highlightFileName) :
			base(parentNode,localTopLeftX,localTopLeftY)
    {
      // Index 0 is the button and index 1 the highlight, an order Render depends on.
      m_buttonImage = new DACS.Images.TextureImage[2];
      m_buttonImage[0] = new DACS.Images.TextureImage(buttonFileName);
      m_buttonImage[1] = new DACS.Images.TextureImage(highlightFileName);
			// The defaults are copied here, so they must be set before any button is built.
			PressSfx = DefaultPressSfx;
			OffsetX = DefaultOffsetX;
			OffsetY = DefaultOffsetY;
			Rollover += new ButtonRolloverEventHandler(HighlightedButton_Rollover);
			Rollout += new ButtonRolloutEventHandler(HighlightedButton_Rollout);
		}
		#endregion
		
		#region Button Events

		#region Rollover
		//================================
		// ROLLOVER(MOUSE ENTER)
		//================================
		private void HighlightedButton_Rollover()
		{
			m_ShowHighlight = true;
		}
		#endregion

		#region Rollout
		//================================
		// ROLLOUT(MOUSE LEAVE)
		//================================
		private void HighlightedButton_Rollout()
		{
			m_ShowHighlight = false;
		}
		#endregion

		#endregion

		#region Render for Button
		/************************************
		 * PURPOSE: renders the button
		 ************************************/
		override public void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();
			// With offsets of 3 and 3, a pressed button at (100, 50) draws at (103, 53).
			if (m_currState == Button.State.Down)
			{
				x += m_OffsetX;
				y += m_OffsetY;
			}

			// The highlight is drawn first so the button image lands on top of it.
			if(m_ShowHighlight || Selected)
			{
				if (World.theWorld.GetCurrentMenu() is GlobalChoiceMenu)
				{
					// Both images get the same size arguments in each branch so the highlight
					// lines up with the button.
					m_buttonImage[1].SafeRender(x, y, 0.865f, 0.65f);
				}
				else if (World.theWorld.GetCurrentTray() is FullscreenEraseTray && World.theWorld.GetCurrentProject().GetCurrentProjectStep().IsPaintable())
				{
					// 625/800 is 0.78125, used for both arguments.
					m_buttonImage[1].SafeRender(x, y, 625f/800f, 625f/800f);
				}
				else
				{
					m_buttonImage[1].SafeRender(x, y);
				}
			}
			
			if (World.theWorld.GetCurrentMenu() is GlobalChoiceMenu)
			{
			    m_buttonImage[0].SafeRender(x, y, 0.865f, 0.65f);
			}
			else if (World.theWorld.GetCurrentTray() is FullscreenEraseTray && World.theWorld.GetCurrentProject().GetCurrentProjectStep().IsPaintable())
			{
				m_buttonImage[0].SafeRender(x, y, 625f/800f, 625f/800f);
			}
			else
			{
				m_buttonImage[0].SafeRender(x, y);
			}
		}
		#endregion
  }
}
