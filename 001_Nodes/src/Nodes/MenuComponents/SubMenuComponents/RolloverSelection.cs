using DACS;
using DACS.Images;

namespace DACS.Nodes.MenuComponents.SubMenuComponents
{
	/// <summary>
	/// Selection that also shows its highlight while the stylus is over it.
	/// </summary>
	public class RolloverSelection : Selection
	{
		private bool m_stylusOnTop;

		#region constructor
		/************************************
		 * PURPOSE: constructor for RolloverSelection class
		 ************************************/
		public RolloverSelection(Node parentNode, int selectionIndex, float localTopLeftX,
			  float localTopLeftY, ThumbnailImage image) :
			  base(parentNode, selectionIndex, localTopLeftX, localTopLeftY, image)
		{
			m_stylusOnTop = false;
		}
		#endregion

		#region MouseEvents
		/****************************
		 * PURPOSE: remembers whether the stylus is over the thumbnail
		 ****************************/
		override public void OnStylusMove( float stylusX, float stylusY )
		{
			Cursor cursor = World.theWorld.GetCurrentCursor();
			// Adds the cursor's hot point offset, then subtracts the thumbnail's corner to get
			// thumbnail-local pixels; the int cast truncates toward zero.
			int x = (int )(stylusX + cursor.GetHotPointXOffset() - this.WorldCoordTopLeftX());
			int y = (int )(stylusY + cursor.GetHotPointYOffset() - this.WorldCoordTopLeftY());

			// Only opaque pixels count, so transparent parts within the bounds do not highlight.
			m_stylusOnTop = m_thumbnailImage.OpaqueAt(x, y);
		}
		#endregion

		public override void Render()
		{
			float x = this.WorldCoordTopLeftX();
			float y = this.WorldCoordTopLeftY();

			// The highlight shows while the stylus is over the thumbnail or while it is selected.
			m_thumbnailImage.Render(x, y, m_stylusOnTop || this.Selected());
		}
	}
}
