/*
 * Positions a Container relative to its parent node. The constructor stores the local top-left,
 * and the two virtual methods add the parent's TopLeftX/TopLeftY to it; for example, local 10
 * under a parent at 200 gives 210.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Nodes;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
	/// <summary>
	/// Abstract class to detail a menu based component
	/// </summary>
	public abstract class MenuComponent : Container
	{
		public MenuComponent(Node parentNode, float localTopLeftX, float localTopLeftY) : base(parentNode)
		{
			m_topLeftX		= localTopLeftX;
			m_topLeftY		= localTopLeftY;
		}

		public virtual float WorldCoordTopLeftX()
		{
			return m_topLeftX + m_parentNode.TopLeftX();
		}

		public virtual float WorldCoordTopLeftY()
		{
			return m_topLeftY + m_parentNode.TopLeftY();
		}
	}
}
