/*
 * Gives menu buttons a two-state press driven by stylus events and hit-tested against the opaque
 * pixels of image 0. A press moves the button from Up to Down only while it is enabled and the
 * stylus is on an opaque pixel. The release fires Click only if it is also over an opaque pixel,
 * and either way returns the state to Up. Moves fire Rollover and Rollout on entering and leaving
 * the button, switching the shared painting tool off and on. Render draws the image whose index
 * matches the current state.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes;

using DACS.Nodes.MenuComponents;


namespace DACS.Nodes.MenuComponents.Buttons
{
	public delegate void ButtonClickEventHandler();
	public delegate void ButtonRolloverEventHandler();
	public delegate void ButtonRolloutEventHandler();

	/// <summary>
	/// Abstract class to describe a menu button based component
	/// </summary>
	public abstract class Button : MenuComponent
	{
		/// <summary>
		/// Up is 0 and Down is 1. Render uses this value as an index into m_buttonImage, so the
		/// array needs at least two entries once the button can be pressed.
		/// </summary>
		protected enum State {Up, Down};

		private		string				m_PressSfx				= null;
		protected	State				m_currState;
		protected	bool				m_enabled;
		protected	bool				m_stylusOnTop;
		/// <summary>
		/// This class never assigns m_buttonImage. A subclass must fill it before any stylus event
		/// or Render, since every stylus handler reads element 0.
		/// </summary>
		protected	TextureImage[]		m_buttonImage;

		public Button(Node parentNode, float localTopLeftX, float localTopLeftY) : base(parentNode, localTopLeftX, localTopLeftY)
		{
			m_currState		= State.Up;
			m_enabled		= true;
			m_stylusOnTop	= false;

			Click			= null;
			Rollover		= null;
			Rollout			= null;
		}

		public string	PressSfx
		{
			set
			{
				m_PressSfx = value;
			}
			get
			{
				return m_PressSfx;
			}
		}

		public override void Dispose()
		{
			if (m_buttonImage != null)
			{
				for (int i = 0; i < m_buttonImage.Length; i++)
				{
					if (m_buttonImage[i] != null)
					{
						m_buttonImage[i].Dispose();
					}
				}
			}

			base.Dispose();
		}
		
		public void Enable()
		{
			m_enabled = true;
		}

		public void Disable()
		{
			m_enabled = false;
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{
			Cursor	theCursor	= World.theWorld.GetCurrentCursor();
					
			// Converts the stylus point to button-local pixels: stylus plus the cursor hot-point
			// offset, minus the button's world top-left, truncated to int. For example, stylus
			// 100, offset 4 and top-left 80 give 24.
			int		stylusCoordsX  = (int)(stylusX + theCursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
			int		stylusCoordsY  = (int)(stylusY + theCursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());
			bool	wasOnTop	   = m_stylusOnTop;
					// The hit test is the opacity of image 0 at that point, so transparent pixels
					// inside the image's bounds do not count as on top.
					m_stylusOnTop  = m_buttonImage[0].OpaqueAt(stylusCoordsX, stylusCoordsY);

			// Check for initial overlap
			if ((!wasOnTop) && (m_stylusOnTop))
			{
				// Turn off painting
				PaintingTools.PaintingTool.m_enabled = false;

				if (Rollover != null)
				{
					Rollover();
				}
			}
			// Check for stylus moved off top
			if ((wasOnTop) && (!m_stylusOnTop))
			{
				// Turn on painting again if NOT over Palette Tray
				if (World.theWorld.GetCurrentTray() != null)
				{
					// Painting comes back on unless a tray exists and Tray.StylusOnTop is set.
					PaintingTools.PaintingTool.m_enabled = (Tray.StylusOnTop) ? false : true;
				}
				else
				{
					PaintingTools.PaintingTool.m_enabled = true;
				}

				if (Rollout != null)
				{
					Rollout();
				}
			}
		}

		public override void OnStylusUp(float stylusX, float stylusY)
		{
			Cursor	theCursor	= World.theWorld.GetCurrentCursor();
					
			int		stylusCoordsX  = (int)(stylusX + theCursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
			int		stylusCoordsY  = (int)(stylusY + theCursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());
			bool	stylusOnTop	   = m_buttonImage[0].OpaqueAt(stylusCoordsX, stylusCoordsY);

			switch (m_currState)
			{
				case State.Up:
				break;
				case State.Down:
					// Fire up release
					if ((stylusOnTop) && (Click != null))
					{
						// Click needs a press that began on the button while it was enabled and a
						// release over an opaque pixel. A release elsewhere only resets the state.
						// Calling Disable() after the press does not stop the Click, because
						// m_enabled is tested only on stylus down.
						Click();
					}
					// reset state
					m_currState = State.Up;
				break;
			}
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			Cursor	theCursor	= World.theWorld.GetCurrentCursor();
					
			int		stylusCoordsX  = (int)(stylusX + theCursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
			int		stylusCoordsY  = (int)(stylusY + theCursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());
			bool	stylusOnTop	   = m_buttonImage[0].OpaqueAt(stylusCoordsX, stylusCoordsY);

			switch (m_currState)
			{
				case State.Up:
					if ((stylusOnTop) && (m_enabled))
					{
						m_currState = State.Down;
						Sound.Sfx(m_PressSfx);
					}
				break;
				case State.Down:
					// A down that arrives while the button is already Down replays the press
					// sound, without checking position or m_enabled.
					Sound.Sfx(m_PressSfx);
				break;
			}
		}

		public override void Render()
		{
			float topLeftX = WorldCoordTopLeftX();
			float topLeftY = WorldCoordTopLeftY();
			int	  imageIndex = (int)m_currState;

			m_buttonImage[imageIndex].SafeRender(topLeftX, topLeftY);
		}

		////////// EVENT HANDLING ////////////////////////////////////////////////
		public event ButtonClickEventHandler Click;
		public event ButtonRolloverEventHandler Rollover;
		public event ButtonRolloutEventHandler Rollout;
		/////////////////////////////////////////////////////////////////////////
	}
}
