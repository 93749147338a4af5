using System.Collections;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Nodes;
using System.Windows.Forms;
using DACS.Images;

namespace DACS.Nodes
{
	/// <summary>
	/// Abstract class for container parent of any other object that is a 
	/// child belonging to a top-level parent node
	/// </summary>
	public abstract class Container : Node
	{
		/// <summary>
		/// The stylus and render passes cast every entry to Node. Dispose and Restore skip null and
		/// non-Node entries.
		/// </summary>
		public ArrayList	m_childNode;

		public Container(Node parentNode) : base(parentNode)
		{
			m_childNode		= new ArrayList();
		}

		/// Stylus Pen handler methods ///////////////////////////////////////////////////
		public override void OnStylusDown(float stylusX, float stylusY)
		{
			// Every child gets the event, in list order, and no child can keep it from the others.
			for (int i=0; i < m_childNode.Count; i++)
			{
				((Node)m_childNode[i]).OnStylusDown(stylusX, stylusY);
			}
		}

		public override void OnStylusUp(float stylusX, float stylusY)
		{
			for (int i=0; i < m_childNode.Count; i++)
			{
				((Node)m_childNode[i]).OnStylusUp(stylusX, stylusY);
			}
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{
			for (int i=0; i < m_childNode.Count; i++)
			{
				((Node)m_childNode[i]).OnStylusMove(stylusX, stylusY);
			}
		}
		/// //////////////////////////////////////////////////////////////////////////////


		/// <summary>
		/// Render all child objects to the screen buffer, producing rendering method calls
		/// for each object in the container object member.  Does not render parent object.
		/// </summary>
		public void RenderChildNodes()
		{
			// List order is draw order, so later children are drawn over earlier ones.
			for (int i=0; i<m_childNode.Count; i++) 
			{
				((Node)m_childNode[i]).Render();
			}
		}

		// Bottom-level disposal
		public override void Dispose()
		{
			// Children are disposed but stay in the list.
			for (int i = 0; i < m_childNode.Count; i++)
			{
				if (m_childNode[i] != null && m_childNode[i] is Node)
				{
					((Node)m_childNode[i]).Dispose();
				}
			}
		}

		//restore D3D objects in this object
		public override void Restore()
		{
			for (int i = 0; i < m_childNode.Count; i++)
			{
				if (m_childNode[i] != null && m_childNode[i] is Node)
				{
					((Node)m_childNode[i]).Restore();
				}
			}
		}
	}
}
