/*
 * Implements an on/off password toggle drawn as a single check mark, in one of two layouts picked
 * by the menu number: 1 is a column of boxes and 0 is a row. A stylus press, shifted by the
 * current cursor's hot-point offsets, is tested against hard-coded screen rectangles, and only the
 * box for the opposite state reacts, so tapping the already checked box does nothing. A state
 * change goes through setPasswordOn or setPasswordOff, which raise the matching event when a
 * handler is attached. Render draws the check at fixed screen coordinates chosen by state, menu
 * number and language, not relative to the control's own position.
 */
namespace DACS.Nodes.MenuComponents 
{
	using Microsoft.DirectX.Direct3D;
	using Microsoft.DirectX;

	public delegate void PasswordChangedEventHandler();

	public sealed class PasswordChoiceControl : MenuComponent
	{
		/// <summary>
		/// state of this password control, let it be on or off
		/// </summary>
		public enum State
		{
			PasswordSetOff,
			PasswordSetOn
		}

		/// <summary>
		/// event that holds off password
		/// </summary>
		public event PasswordChangedEventHandler PasswordOff;
		
		/// <summary>
		/// event that holds on password
		/// </summary>
		public event PasswordChangedEventHandler PasswordOn;

		/// <summary>
		/// Starts as PasswordSetOff; it decides both which hit box is live and where the check is
		/// drawn.
		/// </summary>
		private State m_currState;

		/// <summary>
		/// Picks the layout: 1 uses a fixed X column where Y tells on from off, 0 uses a fixed Y
		/// band where X tells them apart; any other value makes the control neither react nor draw.
		/// </summary>
		private int m_menuNumber;

		/// <summary>
		/// the check image
		/// </summary>
		private Images.TextureImage m_checkImage;

		public PasswordChoiceControl(Node parentNode, float localTopLeftX, float localTopLeftY, int menuNum)
			:base(parentNode, localTopLeftX, localTopLeftY)
		{
			PasswordOff = null;
			PasswordOn = null;
			m_currState = State.PasswordSetOff;
			m_menuNumber = menuNum;

			// One check image serves both states; only its drawing position changes.
			m_checkImage = new Images.TextureImage(FilePaths.BaseUtilitiesParentPrintControls + "/A1UTPARA06.png");
		}

		/// <summary>
		/// Can also be called from outside to match a stored setting; it raises PasswordOff every
		/// time, even when the state was already off.
		/// </summary>
		public void setPasswordOff()
		{
			m_currState = State.PasswordSetOff;
			if (PasswordOff != null)
				PasswordOff();
		}

		public void setPasswordOn()
		{
			m_currState = State.PasswordSetOn;
			if (PasswordOn != null)
				PasswordOn();
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			float myX = this.WorldCoordTopLeftX();
			float myY = this.WorldCoordTopLeftY();
			// The hot-point offset makes the tested point the spot the cursor image points at,
			// rather than the raw stylus position.
			stylusX += World.theWorld.GetCurrentCursor().GetHotPointXOffset();
			stylusY += World.theWorld.GetCurrentCursor().GetHotPointYOffset();

			// Default hit boxes in screen pixels, with inclusive bounds, used for every language
			// not overridden below.
			float offBoxMinX = 443;
			float offBoxMaxX = 462;
			float onBoxMinX = 382;
			float onBoxMaxX = 408;
			float offBoxMinY = 283;
			float offBoxMaxY = 305;
			float onBoxMinY = 240;
			float onBoxMaxY = 268;
			float boxColumnMinX = 168;
			float boxColumnMaxX = 188;

			if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
			{
				offBoxMinX = 484;
				offBoxMaxX = 504;
				onBoxMinX = 390;
				onBoxMaxX = 415;
				boxColumnMinX = 156;
				boxColumnMaxX = 176;
			}

			// Greek only widens the off box to X 484–514; the on box keeps its default 382–408,
			// and the column and Y bounds stay unchanged.
			if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek)
			{
				offBoxMinX = 484;
				offBoxMaxX = 514;
			}

			// Example with the default language: the state is off and the press lands at (178,
			// 250), which is inside the column 168–188 and the on box 240–268, so setPasswordOn
			// runs.
			if(m_menuNumber == 1)
			{
				if(stylusX >= boxColumnMinX && stylusX <= boxColumnMaxX)
				{
					switch (m_currState)
					{
						case State.PasswordSetOff:
							if (stylusY >= onBoxMinY && stylusY <= onBoxMaxY)
								setPasswordOn();
							break;
						case State.PasswordSetOn:
							if (stylusY >= offBoxMinY && stylusY <= offBoxMaxY)
								setPasswordOff();
							break;
					}
				}
			}

			// The Y band 176–202 is the same for every language; only the X ranges differ.
			if(m_menuNumber == 0)
			{
				// Only delete button
				if(stylusY >= 176 && stylusY <= 202)
				{
					switch (m_currState)
					{
						case State.PasswordSetOff:
							if (stylusX >= onBoxMinX && stylusX <= onBoxMaxX)
								setPasswordOn();
							break;
						case State.PasswordSetOn:
							if (stylusX >= offBoxMinX && stylusX <= offBoxMaxX)
								setPasswordOff();
							break;
					}
				}
			}
		}

		/// <summary>
		/// Coordinates are literal screen positions, so x and y do not move the check.
		/// </summary>
		public override void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();
    		
			if(m_menuNumber == 0)
			{
				switch (m_currState)
				{
					case State.PasswordSetOff:
						if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
						{
							m_checkImage.SafeRender(520, 209);
						}
						else if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek)
						{
							m_checkImage.SafeRender(534, 205);
						}
						else
						{
							m_checkImage.SafeRender(480, 205);
						}
						break;
					case State.PasswordSetOn:
						if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
						{
							m_checkImage.SafeRender(416, 207);
						}
						else if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek)
						{
							m_checkImage.SafeRender(410, 205);
						}
						else
						{
							m_checkImage.SafeRender(410, 205);
						}
						break;
				}
			}

			if(m_menuNumber == 1)
			{
				switch (m_currState)
				{
					case State.PasswordSetOff:
						if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
						{
							m_checkImage.SafeRender(185, 312);
						}
						else
						{
							m_checkImage.SafeRender(197, 312);
						}
						break;
					case State.PasswordSetOn:
						if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
						{
							m_checkImage.SafeRender(185, 272);
						}
						else
						{
							m_checkImage.SafeRender(197, 272);
						}
						break;
				}
			}
		}
	}
} 
