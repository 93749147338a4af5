using System;

using DACS.Images;

namespace DACS.Nodes.MenuComponents.SubMenuComponents
{
	/// <summary>
	/// Coordinates are stored relative to the parent. The parent must be a MenuComponent, or the
	/// casts below throw InvalidCastException.
	/// </summary>
	public abstract class SubMenuComponent : MenuComponent
	{
		
		#region constructor
		/************************************
		 * PURPOSE: parent constructor for Submenu component classes that sets the local coordinates
		 *          for the component
		 ************************************/
		public SubMenuComponent(Node parentNode, float localTopLeftX, float localTopLeftY) :
			base(parentNode,localTopLeftX,localTopLeftY)
		{
			m_topLeftX = localTopLeftX;
			m_topLeftY = localTopLeftY;  
		}
		#endregion
		
		#region Convert coords from local to universal values
		/************************************
		 * PURPOSE: returns translated x coordinate value for the absolute x value of the image
		 * RETURNS: float value of pixels
		 ************************************/
		override public float WorldCoordTopLeftX()
		{
			// World position is the local offset plus the parent's world position, applied up the
			// chain. Example: local 307 under a parent at world 100 gives 407.
			return m_topLeftX + ((MenuComponent )m_parentNode).WorldCoordTopLeftX();
		}
		
		/************************************
		 * PURPOSE: returns translated y coordinate value for the absolute y value of the image
		 * RETURNS: float value of pixels
		 ************************************/
		override public float WorldCoordTopLeftY()
		{
			return m_topLeftY + ((MenuComponent )m_parentNode).WorldCoordTopLeftY();
		}
		#endregion
	}
}
