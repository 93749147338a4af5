using DACS;

using DACS.Images;

namespace DACS.Nodes.MenuComponents.SubMenuComponents
{
	public delegate void SliderDragEventHandler(int position);

	/// <summary>
	/// Summary description for SliderBar.
	/// </summary>
	public class SliderBar : SubMenuComponent
	{
    /// <summary>
    /// Released until an opaque pixel of the slider is pressed; Obtained while it is being dragged.
    /// </summary>
    public SliderBar.State m_currState;
    public event SliderDragEventHandler Drag;

		public enum State
		{
			Released,
			Obtained
		}
    /*************************************************************************************
      * stuff for slider related to wheel
      * **************************************************************************************/
    private TextureImage m_sliderImage; // slider obtains the image
    private float m_minX; // far left allowed for slider
    private float m_maxX; // far right allowed for slider bar
    private float m_deltaX; // how far between slider positions

    #region constructor
    /************************************
      * PURPOSE: constructor
      ************************************/
    public SliderBar( Node parentNode, int totalPositions, float minX, float maxX, float topY, 
      string sliderFileName) :
      base( parentNode, minX, topY )
    {
      m_currState = SliderBar.State.Released; // initialize slider to not handled state.
      Drag = null;

      m_sliderImage = new TextureImage(sliderFileName); 

      m_minX = minX; // least possible value x
      m_maxX = maxX; // greatest possible value x

      // With one position or fewer the step is 0, so every release snaps to position 0. Example: 5
      // positions from 100 to 300 give a step of 50.
      if(totalPositions <= 1)
          m_deltaX = 0;
      else
          m_deltaX = (m_maxX-m_minX)/(totalPositions-1); // number of spaces the slider moves.
    }
    #endregion

    #region MouseEvents
    /************************************
      * PURPOSE: derived from node. Changes state.
      ************************************/
    override public void OnStylusUp(float stylusX,float stylusY)
    {
      if (m_currState == SliderBar.State.Obtained )
      {
        m_currState = State.Released;
        // m_topLeftX is parent-local, the same space as m_minX and m_maxX, because the base was
        // given minX as the starting x.
        float distanceFromOrigin = m_topLeftX - m_minX;
        // Adding 0.5 before truncation rounds to the nearest position. This relies on the distance
        // being non-negative, which the clamping in OnStylusMove and MoveToPrev keeps. Example:
        // 175, min 100, step 50 gives 1.5 + 0.5 → 2, which snaps to 200.
        int position = (m_deltaX == 0) ? (0) : ((int)((distanceFromOrigin/m_deltaX) + 0.5f));
        // really this is just to give the slider a 'snap' over a wheel
        m_topLeftX = (m_deltaX * position) + m_minX;
        if (this.Drag != null)            
          Drag(position);
      }
    }
		
    /***********************************
     * PURPOSE: takes in values of stylus when stylus down
     ************************************/
    override public void OnStylusDown(float stylusX,float stylusY)
    {
      Cursor cursor = World.theWorld.GetCurrentCursor();
      int x = (int )(stylusX + cursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
      int y = (int )(stylusY + cursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());
      // The slider is grabbed only on an opaque pixel of its image, and only if it is not already
      // held.
      bool res = m_sliderImage.OpaqueAt(x, y);
      if ( res && m_currState == SliderBar.State.Released )
      {
		    m_currState = SliderBar.State.Obtained; 
      }
		}

    /***********************************
     * PURPOSE: use values of stylus to change position of slider, which
     * is "grabbed"
     ************************************/
    override public void OnStylusMove(float stylusX,float stylusY)
    {
      if (m_currState == SliderBar.State.Obtained)
      {
        // if the slider is obtained then it is position is changed
        m_topLeftX = stylusX - ((MenuComponent )m_parentNode).WorldCoordTopLeftX();
        // Keeps the dragged slider inside [m_minX, m_maxX].
        if (m_topLeftX < m_minX)
          m_topLeftX = m_minX;
        if (m_topLeftX > m_maxX)
          m_topLeftX = m_maxX;
       }
    }
    #endregion
		
    /***********************************
    * PURPOSE: moves the slider to its previous position based on total number of
    * positions and the value of the distance between position
    ************************************/
    public void MoveToPrev()
    {
	    // the purpose of this and the "next" function is for when the users uses buttons in 
	    // raster or palette q to move the little nob instead of dragging it.
	    m_topLeftX -= m_deltaX;
      // Drag is not raised here, so subscribers do not learn of moves made with buttons.
      if (m_topLeftX < m_minX)
      {
        m_topLeftX = m_minX;
      }
	}
    /***********************************
    * PURPOSE: moves the slider to its next position based on total number of
    * positions and the value of the distance between positions
    ************************************/
    public void MoveToNext()
    {
      // the purpose of this and the "prev" function is for when the users uses buttons in 
      // raster or palette to move the little nob instead of dragging it
        m_topLeftX += m_deltaX;
        if( m_topLeftX > m_maxX)
		{
			m_topLeftX = m_maxX;
		}
    }
    
		public override void Dispose()
		{
			if(m_sliderImage != null)
				m_sliderImage.Dispose();

			base.Dispose ();
		}

    #region Render for SliderBar
    /************************************
     * PURPOSE: renders the slider bar based on current values of x and y
     ************************************/
    public override void Render()
    {
	    float x = this.WorldCoordTopLeftX();
      float y = this.WorldCoordTopLeftY();

      m_sliderImage.SafeRender(x,y);
    }
    #endregion
  }
} // end of namespace DACS.Nodes.MenuComponents.SubMenuComponents
