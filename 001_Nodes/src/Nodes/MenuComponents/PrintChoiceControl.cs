/*
 * Implements a toggle between unlimited and limited printing. The base image is drawn at the
 * control's own position, while the check is drawn at a fixed screen spot for the current state. A
 * stylus press, shifted by the cursor hot-point offsets, counts only inside the X column 210–233,
 * and only the box of the other state reacts: Y 420–442 switches to limited and Y 360–382 switches
 * back to unlimited. Each setter stores the state and raises the matching event when a handler is
 * attached.
 */
namespace DACS.Nodes.MenuComponents 
{
	using Microsoft.DirectX.Direct3D;
	using Microsoft.DirectX;

	public delegate void PrintChangedEventHandler();

	public sealed class PrintChoiceControl : MenuComponent
	{
		/// <summary>
		/// state of this print control object
		/// </summary>
		public enum State
		{
			UnlimitedPrints,
			LimitedPrints
		}

		/// <summary>
		/// event that holds unlimited print
		/// </summary>
		public event PrintChangedEventHandler UnlimitPrint;
		
		/// <summary>
		/// event that holds limited print
		/// </summary>
		public event PrintChangedEventHandler LimitPrint;

		/// <summary>
		/// the current state
		/// </summary>
		private State m_currState;

		/// <summary>
		/// the base image
		/// </summary>
		private Images.TextureImage m_baseImage;

		/// <summary>
		/// the check image
		/// </summary>
		private Images.TextureImage m_checkImage;

		public PrintChoiceControl(Node parentNode, float localTopLeftX, float localTopLeftY)
			:base(parentNode, localTopLeftX, localTopLeftY)
		{
			UnlimitPrint = null;
			LimitPrint = null;
			// The control starts unlimited, so the check is first drawn at (247, 395).
			m_currState = State.UnlimitedPrints;

			m_baseImage = new Images.TextureImage(FilePaths.BaseUtilitiesParentPrintControls + "/A1UTPARA02.png");
			m_checkImage = new Images.TextureImage(FilePaths.BaseUtilitiesParentPrintControls + "/A1UTPARA06.png");
		}

		public void setUnlimitedPrints()
		{
			m_currState = State.UnlimitedPrints;
			if (UnlimitPrint != null)
				UnlimitPrint();
		}

		public void setLimitedPrints()
		{
			m_currState = State.LimitedPrints;
			if (LimitPrint != null)
				LimitPrint();
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			float myX = this.WorldCoordTopLeftX();
			float myY = this.WorldCoordTopLeftY();
			// The hot-point offsets shift the tested point to where the cursor image points.
			stylusX += World.theWorld.GetCurrentCursor().GetHotPointXOffset();
			stylusY += World.theWorld.GetCurrentCursor().GetHotPointYOffset();

				// Example: the state is unlimited and the press lands at (220, 430), so
				// setLimitedPrints runs; a press at (220, 370) does nothing until the state is
				// limited.
				if (stylusX >= 210 && stylusX <= 233)
				{
					switch (m_currState)
					{
						case State.UnlimitedPrints:
							if (stylusY >= 420 && stylusY <= 442)
								setLimitedPrints();
							break;
						case State.LimitedPrints:
							if (stylusY >= 360 && stylusY <= 382)
								setUnlimitedPrints();
							break;
					}
				}
		}

		public override void Render()
		{
			float x = WorldCoordTopLeftX();
			float y = WorldCoordTopLeftY();

			// The check uses absolute coordinates, so moving the control moves only the base
			// image.
			m_baseImage.SafeRender(x, y);
			switch (m_currState)
			{
				case State.UnlimitedPrints:
					m_checkImage.SafeRender(247, 395);
					break;
				case State.LimitedPrints:
					m_checkImage.SafeRender(247, 455);
					break;
			}
		}
	}
} 
