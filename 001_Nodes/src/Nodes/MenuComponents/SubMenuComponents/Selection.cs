using DACS;
using DACS.Images;
using DACS.Nodes.MenuComponents.SubMenuComponents;

namespace DACS.Nodes.MenuComponents.SubMenuComponents
{
	/// <summary>
	/// Receives the selection's relative index, not its absolute one.
	/// </summary>
	public delegate void SelectionClickEventHandler(int index);

	/// <summary>
	/// Summary description for Selection.
	/// </summary>
	public class Selection : SubMenuComponent
	{
		/// <summary>
		/// A clickable thumbnail in a group. The absolute index is fixed at construction unless
		/// SetSelectionIndex is called; the relative index can be shifted. A relative index of -1
		/// disables clicks.
		/// </summary>
		protected Selection.State m_currState;
		protected DACS.Images.ThumbnailImage m_thumbnailImage;
		protected int m_absoluteSelectionIndex;
		protected int m_relativeSelectionIndex;
		public event SelectionClickEventHandler Click;

		public enum State
		{
			Unselected,
			Selected
		}
		#region constructor
		/************************************
		 * PURPOSE: constructor for Selection class
		 ************************************/
		public Selection(Node parentNode, int selectionIndex, float localTopLeftX,
			  float localTopLeftY, ThumbnailImage image) :
			  base(parentNode,localTopLeftX,localTopLeftY)
		{
			m_thumbnailImage = image;
			// A new selection always starts unselected.
			Unselect();
			m_absoluteSelectionIndex = selectionIndex;
			m_relativeSelectionIndex = selectionIndex;
			Click = null;
		}
		#endregion

		#region Accessor Methods
		/*************************
		PURPOSE: gets the width value of the selection
		**************************/
		public float Width()
		{
			return m_thumbnailImage.Width();
		}
		/*************************
		PURPOSE: gets the height value of the selection
		**************************/
		public float Height()
		{
			return m_thumbnailImage.Height();
		}
		#endregion 

		#region MouseEvents


		/****************************
		 * PURPOSE: called when the stylus is in the boundaries of the component 
		 ****************************/
		override public void OnStylusDown( float stylusX, float stylusY )
		{
			Cursor cursor = World.theWorld.GetCurrentCursor();
			// Converts the stylus point into image-local pixels, adding the cursor hot point.
			// Example: stylus 400, hot point offset 5, world left 379 gives x = 26.
			int x = (int )(stylusX + cursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
			int y = (int )(stylusY + cursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());

			bool res = m_thumbnailImage.OpaqueAt(x, y);

			// Clicks fire only on opaque pixels of the thumbnail, only with a subscriber, and only
			// while the relative index is not -1.
			if( res && (Click != null) && ( m_relativeSelectionIndex != -1 ) )
			{
				Click(m_relativeSelectionIndex);
			}
		}
		#endregion
		
		public override void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();

			// The selected state is passed through so the thumbnail can draw itself differently
			// when chosen.
			m_thumbnailImage.Render(x,y,this.Selected());
		}

		public override void Dispose()
		{
			if(m_thumbnailImage != null)
				m_thumbnailImage.Dispose();

			base.Dispose ();
		}

		public void SetThumbnailImage(ThumbnailImage thumbnailImage)
		{
			// The selection owns its thumbnail: the previous image is disposed here, and the new
			// one is disposed with the selection.
			if(m_thumbnailImage != null)
				m_thumbnailImage.Dispose();
			
			m_thumbnailImage=thumbnailImage;
		}

		public void IncreaseRelativeSelectionIndex()
		{
			// There is no bounds check. Stepping down to -1 disables clicks until the index is
			// changed again.
			m_relativeSelectionIndex++;
		}

		public void DecreaseRelativeSelectionIndex()
		{
			m_relativeSelectionIndex--;
		}

		public void ChangeRelativeSelectionIndex(int relativeIndex)
		{
			m_relativeSelectionIndex = relativeIndex;
		}

		public int GetRelativeSelectionIndex()
		{
			return m_relativeSelectionIndex;
		}		

		public int GetAbsoluteSelectionIndex()
		{
			return m_absoluteSelectionIndex;
		}

		/// <summary>
		/// setter that sets both the relative and absolute index to the index passed in.
		/// if the index is < -1, this sets both indicies to -1
		/// </summary>
		/// <param name="selectionIndex"></param>
		public void SetSelectionIndex(int selectionIndex)
		{
			if(selectionIndex > -1)
			{
				m_absoluteSelectionIndex = selectionIndex;
				m_relativeSelectionIndex = selectionIndex;
			}
			else
			{
				m_absoluteSelectionIndex = -1;
				m_relativeSelectionIndex = -1;
			}
		}

		/*************************
		 * PURPOSE: changes this components boolean selected value to selected
		 **************************/
		public void Select()
		{
			m_currState = Selection.State.Selected;
		}
		/***************************
		* PURPOSE: changes this components boolean selected value to unselected
		***************************/
		public void Unselect()
		{
		m_currState = Selection.State.Unselected;
		}
		/***************************
		* PURPOSE: indicates this components selection state
		* RETURNS: boolean value indicating the selection state
		***************************/
		public bool Selected()
		{
			return ( m_currState == Selection.State.Selected );
		}
	}
}
