using System;
using DACS;
using DACS.Nodes.PaintingTools;

using DACS.Images;

namespace DACS.Nodes.MenuComponents
{

  /// <summary>
  /// A tray that slides up from the bottom edge of the canvas. It moves Closed, Opening, Open,
  /// Closing, and back to Closed. The position is worked out in Render from Environment.TickCount
  /// elapsed since m_startTimeInMilliseconds.
  /// </summary>
  public abstract class Tray : Container
  {
    public enum State
    {
      Open,
      Closed,
      Opening,
      Closing
    }
    
    private Tray.State m_currState;

    protected TextureImage m_trayImage;
    /// <summary>
    /// Pixels per millisecond. It is negative while opening (y shrinks) and positive while closing.
    /// </summary>
    private float m_timeToPositionRatio;
    private int m_startTimeInMilliseconds;
    private int m_totalTimeInMilliseconds; // for shut and open

    protected float m_topLeftYOpen;
    protected float m_topLeftYClosed;
    
    #region abstract methods

		/// <summary>
		/// (virtual) return the tool tool associated with this paint tool,
		/// or an invalid tool value if none is associated
		/// </summary>
    public abstract int GetAssociatedToolTypeIndex();

		/// <summary>
		/// (virtual) return the tool category associated with this paint tool,
		/// or an invalid tool category value if none is associated
		/// </summary>
    public abstract int GetAssociatedToolCategoryIndex();

    #endregion

     #region Props
		/// <summary>
		/// (protected) if the stylus is on top of the tray image
		/// </summary>
		static protected bool m_stylusOnTop = false;
		/// <summary>
		/// (public) if the stylus is on top of the tray image
		/// </summary>
		static public bool StylusOnTop
		{
			// The flag is static, so every tray shares and overwrites one value.
			get{return m_stylusOnTop;}
		}
    #endregion
    
    #region constructor
    /************************************
      * PURPOSE: constructor initializes default values of a tray
      ************************************/
    public Tray(Node parentNode, int totalTimeInTenthsSeconds) :
      base(parentNode)
    {
      m_currState          = State.Closed;
      // The argument is in tenths of a second: 5 becomes 500 ms. A zero time would make the speed
      // division yield infinity or NaN.
      m_totalTimeInMilliseconds = totalTimeInTenthsSeconds * 100; 
      
      m_renderPriority = m_TRAY_PRIORITY;
    }
    #endregion

    /************************************
     * PURPOSE: return true if my state is State.Closed
     ************************************/
    public bool IsClosed() { return ( m_currState == State.Closed ); }      

    #region Common Tray actions
    /************************************
     * PURPOSE: sets the tray's position from its image size
     ************************************/
		protected void SetTrayPosition()
    {
      // finds the center of x and displays the tray there
      m_topLeftX = m_HALF_CANVAS_WIDTH - (m_trayImage.Width()/2);
			
      // sets the y values of the tray based on image size and open/close state
      m_topLeftY = m_CANVAS_HEIGHT;
      // Closed puts the top edge on the canvas bottom, so the whole tray lies below the visible
      // area. Open lifts it by the image height. Open is therefore always less than Closed, and
      // m_trayImage must be loaded before this is called.
      m_topLeftYClosed = m_CANVAS_HEIGHT;
			
      m_topLeftYOpen = m_CANVAS_HEIGHT - m_trayImage.Height();
    }
    #endregion

    #region MouseEvents
    /************************************
     * PURPOSE: checks whether the stylus is over the tray image at its open position
     ************************************/
    protected void CheckStylusOver()
    {
      // Adding 0.5f before the int cast rounds to the nearest pixel for non-negative values. The
      // test uses the open position, not the current y, so it answers for where the tray will be.
      int stylusImageX = (int)(DACS_IO.Console.theConsole.StylusX - m_topLeftX + 0.5f);
      int stylusImageY = (int)(DACS_IO.Console.theConsole.StylusY - m_topLeftYOpen + 0.5f);
      m_stylusOnTop = m_trayImage.OpaqueAt(stylusImageX, stylusImageY);
    }
    
    /// <summary>
    /// Called when the mouse moves in the boundary area of a particular component
    /// </summary>
    public override void OnStylusMove(float stylusX, float stylusY)
    {
      if (m_currState == State.Open)
      {
        Cursor cursor = World.theWorld.GetCurrentCursor();
					
        // The hot point offset moves the test from the stylus position to the cursor's active
        // pixel. In the Open state m_topLeftY equals m_topLeftYOpen.
        int imageX = (int)(stylusX + cursor.GetHotPointXOffset() - this.m_topLeftX + 0.5f);
        int imageY = (int)(stylusY + cursor.GetHotPointYOffset() - this.m_topLeftY + 0.5f);
				
        bool lastStylusOver = m_stylusOnTop;
				
        m_stylusOnTop = m_trayImage.OpaqueAt(imageX, imageY);

        PaintingTool currentTool = World.theWorld.GetCurrentPaintingTool();

        if (m_stylusOnTop)
        {
          currentTool.IsActive();
        }
					
        // Painting is switched off on entering the opaque part and back on when leaving it. Acting
        // only on these changes leaves m_enabled alone while the stylus stays on one side.
        if (!lastStylusOver && m_stylusOnTop)
        {
          PaintingTool.m_enabled = false;
        }
					
        if (lastStylusOver && !m_stylusOnTop)
        {
          PaintingTool.m_enabled = true;
        }

        // if the stylus is on top of this tray then the cursor is set
        // to the mouse image else the cursor is set to the original image
        if (m_stylusOnTop)
        {
          // Over the tray the cursor becomes the arrow, and only then do children get move events.
          cursor.SetImage(Node.m_cursorTextureFileName[m_ARROW_INDEX]);
          for (int i = 0; i < m_childNode.Count; i++)
          {
            Node tmpNode = (Node)m_childNode[i];
            tmpNode.OnStylusMove(stylusX, stylusY);
          }
        }
        else
        {
          // Off the tray the cursor returns to the image chosen by Node.m_curentCursor.
          cursor.SetImage(Node.m_cursorTextureFileName[Node.m_curentCursor]);
        }
      }
    }
	    
    /*---------------------------------------------*/
    /// <summary>
    /// Called when a mouse click occurs in the boundary area of a particular component
    /// </summary>
    public override void OnStylusDown(float stylusX,float stylusY)
    {
      if (m_currState == State.Open)
      {
        Inactivity.cancelResponseForInactivity();  
        for (int i = 0; i < m_childNode.Count; i++)
        {
          Node tmpNode = (Node)m_childNode[i];

          tmpNode.OnStylusDown(stylusX, stylusY);
        }
      }
    }
    /*---------------------------------------------*/
    /// <summary>
    /// Called when the mouse button is released in the boundary area of a particular component
    /// </summary>
    public override void OnStylusUp(float stylusX, float stylusY)
    {
      if (m_currState == State.Open)
      {
        for (int i = 0; i < m_childNode.Count; i++)
        {
          Node tmpNode = (Node)m_childNode[i];
					
          tmpNode.OnStylusUp(stylusX, stylusY);
        }
      }
    }
    #endregion

    #region Tray State transitions
    /************************************
     * PURPOSE: called when the tray render method detects a closed tray
     * to open the tray
     ************************************/
    public override void OnTrayOpen()
    {
      // Opening is allowed from Closing too, which reverses a slide that is still running.
      if ((m_currState == State.Closed) || (m_currState == State.Closing))
      {
        // now roll back the animation
        World.theWorld.RemoveAnimation(1000, 1099);
        
				// a few tweaks here, to make the pop up/go down smooth
        if ( m_currState == State.Closed )
        {
            // Starting from fully closed, the animation begins now.
            m_startTimeInMilliseconds = Environment.TickCount;
        }
        else
        {
            // This moves the start time back so the opening curve begins where the closing one
            // was. Take total time T = 500 and a close started at S = 1000, reversed at 1200. The
            // new start is 2400 - 1500 = 900, so opening counts as 300 ms done. That is exactly
            // the 300/500 of the way up that the tray still was.
            m_startTimeInMilliseconds = 2 * Environment.TickCount - ( m_startTimeInMilliseconds + m_totalTimeInMilliseconds );
        }
        // time and speed calculation
        m_timeToPositionRatio = (m_topLeftYOpen - m_topLeftYClosed)/ m_totalTimeInMilliseconds;
        m_currState = State.Opening;
        // Painting is enabled or disabled here from the open position, before the tray gets there.
        CheckStylusOver();
        PaintingTool.m_enabled = !m_stylusOnTop;
      }
    }
    /*--------------------------------------------*/
    /// <summary>
    /// called when the tray render method detects an open tray
		/// to close the tray
    /// </summary>
    public override void OnTrayClose()
    {
      if ((m_currState == State.Open) || (m_currState == State.Opening))
      {
        // now roll back the animation
        World.theWorld.RemoveAnimation(1000, 1099);
        
        if ( m_currState == State.Open )
        {
          m_startTimeInMilliseconds = Environment.TickCount;
        }
        else
        {
            // finesses between sounds starts based on where you started the action
            m_startTimeInMilliseconds = 2 * Environment.TickCount - ( m_startTimeInMilliseconds + m_totalTimeInMilliseconds );
        }
        // calculation of speed and time
        m_timeToPositionRatio = (float)m_trayImage.Height() / (float)m_totalTimeInMilliseconds;
        m_currState = State.Closing;

        Inactivity.cancelResponseForInactivity();
        // Painting stays off while the colour picker is active.
        if(! World.theWorld.GetCurrentColorPicker().m_isActive)
        {
          PaintingTool.m_enabled = true;
        }
        // The shared flag is cleared so the next OnStylusMove sees a fresh entry onto the tray.
        m_stylusOnTop = false;
      }
    }
    #endregion
		
		#region disposal / restore
		/// <summary>
		/// Dispose of my image
		/// </summary>
		public override void Dispose()
		{
			// The image may still be null if the subclass never loaded one.
			if(m_trayImage != null)
				m_trayImage.Dispose();

			base.Dispose ();
		}

		/// <summary>
		/// Restore my image after fullscreen
		/// </summary>
		public override void Restore()
		{
            base.Restore();
            
			// Unlike Dispose, this expects m_trayImage to be set.
			m_trayImage.Restore();
		}
		#endregion

    #region Render for Tray
    /************************************
     * PURPOSE: renders a particular tray depending on state
     ************************************/
    public override void Render()
    {
      float currTimeDiff;
      
      // A Closed tray draws nothing at all. The other states each wrap their drawing in one
      // BeginScene/EndScene pair.
      switch (m_currState)
      {     
        case State.Open:
          VideoCardAware.m_videoCard.BeginScene();
          m_trayImage.SafeRender(m_topLeftX, m_topLeftY);
          RenderChildNodes();
          VideoCardAware.m_videoCard.EndScene();
          break;
        case State.Opening:
          VideoCardAware.m_videoCard.BeginScene();
          currTimeDiff = Environment.TickCount - m_startTimeInMilliseconds;
          // The move is linear in elapsed time. The state changes here, so the tray becomes Open
          // only on a frame that renders it.
          m_topLeftY = (currTimeDiff * m_timeToPositionRatio) + m_topLeftYClosed;
          // The tray moves upward, so any overshoot is clamped back to the open y.
          if (m_topLeftY <= m_topLeftYOpen)
          {
            m_currState = State.Open;
            m_topLeftY = m_topLeftYOpen;
          }
          m_trayImage.SafeRender(m_topLeftX, m_topLeftY);
          RenderChildNodes();
          VideoCardAware.m_videoCard.EndScene();
          break;
        case State.Closing:
          VideoCardAware.m_videoCard.BeginScene();
          currTimeDiff = Environment.TickCount - m_startTimeInMilliseconds;
          m_topLeftY = (currTimeDiff * m_timeToPositionRatio) + m_topLeftYOpen;
          // The tray moves downward, so passing the closed y finishes the slide and snaps to it.
          if (m_topLeftY >= m_topLeftYClosed)
          {
            m_currState = State.Closed;
            m_topLeftY = m_topLeftYClosed;
          }
          m_trayImage.SafeRender(m_topLeftX, m_topLeftY);
          RenderChildNodes();
          VideoCardAware.m_videoCard.EndScene();
          break;
      }
      
    }
    #endregion
  }
} // end of namespace DACS.Nodes.MenuComponents.Tray
