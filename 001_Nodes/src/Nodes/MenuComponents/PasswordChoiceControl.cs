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

		private State m_currState;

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

			m_checkImage = new Images.TextureImage(FilePaths.BaseUtilitiesParentPrintControls + "/A1UTPARA06.png");
		}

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
			stylusX += World.theWorld.GetCurrentCursor().GetHotPointXOffset();
			stylusY += World.theWorld.GetCurrentCursor().GetHotPointYOffset();

			float noMoreUxMaxX = 443;
			float noMoreUxMinX = 462;
			float noMoreCzMaxX = 382;
			float noMoreCzMinX = 408;
			float noMoreUyMaxY = 283;
			float noMoreUyMinY = 305;
			float noMoreNzMaxY = 240;
			float noMoreNzMinY = 268;
			float privateUnMaxY = 168;
			float privateUnMinY = 188;

			if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish)
			{
				noMoreUxMaxX = 484;
				noMoreUxMinX = 504;
				noMoreCzMaxX = 390;
				noMoreCzMinX = 415;
				privateUnMaxY = 156;
				privateUnMinY = 176;
			}

			if(DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek)
			{
				noMoreUxMaxX = 484;
				noMoreUxMinX = 514;
			}

			if(m_menuNumber == 1)
			{
				if(stylusX >= privateUnMaxY && stylusX <= privateUnMinY)
				{
					switch (m_currState)
					{
						case State.PasswordSetOff:
							if (stylusY >= noMoreNzMaxY && stylusY <= noMoreNzMinY)
								setPasswordOn();
							break;
						case State.PasswordSetOn:
							if (stylusY >= noMoreUyMaxY && stylusY <= noMoreUyMinY)
								setPasswordOff();
							break;
					}
				}
			}

			if(m_menuNumber == 0)
			{
				// Only delete button
				if(stylusY >= 176 && stylusY <= 202)
				{
					switch (m_currState)
					{
						case State.PasswordSetOff:
							if (stylusX >= noMoreCzMaxX && stylusX <= noMoreCzMinX)
								setPasswordOn();
							break;
						case State.PasswordSetOn:
							if (stylusX >= noMoreUxMaxX && stylusX <= noMoreUxMinX)
								setPasswordOff();
							break;
					}
				}
			}
		}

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
