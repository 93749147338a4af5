/*
 * Keeps one Selection child selected at a time, passes stylus down and move events to every child,
 * and renders only its children.
 */
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents.SubMenuComponents;

namespace DACS.Nodes.MenuComponents
{
	public class RadioButtonGroup : MenuComponent
	{
		public RadioButtonGroup(Node parentNode)
			: base(parentNode, 0, 0)
		{
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			// Every child is cast to Selection, so adding any other node type makes this cast
			// throw.
			for(int i = 0; i < m_childNode.Count; ++i)
			{
				Selection item = (Selection)m_childNode[i];
				item.OnStylusDown(stylusX, stylusY);
			}
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{
			for(int i = 0; i < m_childNode.Count; ++i)
			{
				Selection item = (Selection)m_childNode[i];
				item.OnStylusMove(stylusX, stylusY);
			}
		}

		/// <summary>
		/// Clears every child first, then selects the one at index, which is not range-checked;
		/// SelectChoice(2) leaves only child 2 selected.
		/// </summary>
		public void SelectChoice(int index)
		{
			for(int i = 0; i < m_childNode.Count; ++i)
			{
				Selection item = (Selection)m_childNode[i];
				item.Unselect();
			}

			Selection s  = (Selection) m_childNode[index];
			s.Select();
		}

		public override void Render()
		{
			RenderChildNodes();
		}
	}
}
