using DACS;

using DACS.Images;
using Microsoft.DirectX;

namespace DACS.Nodes.MenuComponents.Buttons
{
	/// <summary>
	/// RolloverButton -- just like Button, but plays a rollover sound effect and speech, and methods to set them
	/// </summary>
	public sealed class RolloverButton : Button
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

		static private string m_DefaultRolloverSfx = null;
		static public string DefaultRolloverSfx
		{
			get
			{
				return m_DefaultRolloverSfx;
			}

			set
			{
				m_DefaultRolloverSfx = value;
			}
		}

		private string m_RolloverSfx = null;
		public string RolloverSfx
		{
			get
			{
				return m_RolloverSfx;
			}

			set
			{
				m_RolloverSfx = value;
			}
		}

		private string m_RolloverSay = null;
		public string RolloverSay
		{
			get
			{
				return m_RolloverSay;
			}

			set
			{
				m_RolloverSay = value;
			}
		}
    
		/************************************
		 * PURPOSE: constructor for Rollover buttons
		 *          sets path for 2 background images up or down
		 ************************************/
		public RolloverButton(Node parentNode, float localTopLeftX, float localTopLeftY, string fileNameUp ,
			string fileNameDown) :
			base(parentNode,localTopLeftX,localTopLeftY)
		{
      // Render picks the image with (int)m_currState, so index 0 must hold the up image and index
      // 1 the down image, matching the State values.
      m_buttonImage = new TextureImage[2];
      m_buttonImage[0] = new TextureImage(fileNameUp);
      m_buttonImage[1] = new TextureImage(fileNameDown);

			// The static defaults are copied at construction, so later changes to them do not
			// reach existing buttons.
			RolloverSfx = DefaultRolloverSfx;
			PressSfx = DefaultPressSfx;

			RolloverSay = null;
		}

		/************************************
		 * PURPOSE: derived from Node class to be called when the stylus moves
		 *          to toggle between the two background buttons and call
		 *          rollin or rollout (not used here but could be simulated
		 *          with same functionality of rollout) AND changes the state
		 *          of the background button from up to down
		 ************************************/
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			// The parent's parent must be the World. The cast throws otherwise.
			Cursor cursor = ((World)m_parentNode.m_parentNode).GetCurrentCursor();
			
			// Converts the stylus position to an image pixel, adding the cursor hot point and
			// rounding, so hits follow opaque pixels instead of the bounding box.
			int imageX = (int)(stylusX + cursor.GetHotPointXOffset() - this.m_topLeftX + 0.5f);
			int imageY = (int)(stylusY + cursor.GetHotPointYOffset() - this.m_topLeftY + 0.5f);

			// The hit test always uses the up image, so both states share one hit shape.
			m_stylusOnTop = m_buttonImage[0].OpaqueAt( imageX, imageY);
			
			switch (m_currState)
			{
				case DACS.Nodes.MenuComponents.Buttons.Button.State.Up:
					// Sound and speech play only on the up-to-down change, not on every move while
					// the stylus stays over the button.
					if (m_stylusOnTop)
					{
						m_currState = DACS.Nodes.MenuComponents.Buttons.Button.State.Down;
						Sound.Sfx(m_RolloverSfx);
						Sound.say(m_RolloverSay);
					}
					break;

				case DACS.Nodes.MenuComponents.Buttons.Button.State.Down:
					if (!m_stylusOnTop)
					{
						m_currState = DACS.Nodes.MenuComponents.Buttons.Button.State.Up;
					}
					break;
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

			int im = (int )m_currState;
			m_buttonImage[im].SafeRender(x,y);
		}
		#endregion		
	}
}
