/*
 * Abstract base for full-screen menus: on creation it switches the console drawer off and gives
 * the node menu render priority. It then passes every stylus event to all children in list order
 * and draws an optional background image beneath them inside one scene.
 */
namespace DACS.Nodes.MenuComponents
{
	public delegate void MenuDoneCallback();

	public abstract class Menu : Container
	{
		protected DACS.Images.TextureImage m_menuImage;

		public Menu(Node parentNode) : base(parentNode)
		{
			DACS_IO.Console.theConsole.DrawerSoftSwitch(false);    // pull the drawer down
			m_renderPriority = m_MENU_PRIORITY;
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{
			// No hit test happens here; each child gets every event and must check the coordinates
			// itself.
			for (int i = 0; i < this.m_childNode.Count; i++)
			{
				((Node)this.m_childNode[i]).OnStylusDown(stylusX, stylusY);
			}
		}

		public override void OnStylusUp(float stylusX, float stylusY)
		{
			for (int i = 0; i < this.m_childNode.Count; i++)
			{
				((Node)this.m_childNode[i]).OnStylusUp(stylusX, stylusY);
			}
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{
			for (int i = 0; i < this.m_childNode.Count; i++)
			{
				((Node)this.m_childNode[i]).OnStylusMove(stylusX, stylusY);
			}
		}

		public override void Render()
		{
			VideoCardAware.m_videoCard.BeginScene();
			if (m_menuImage != null)
				m_menuImage.SafeRender(m_topLeftX, m_topLeftY);

			// Children render after the background, so they appear on top of it.
			RenderChildNodes();

			VideoCardAware.m_videoCard.EndScene();
		}
		
		public override void Dispose()
		{
			if (m_menuImage != null)
				m_menuImage.Dispose();
			base.Dispose();
		}

		public override void Restore()
		{
			base.Restore();
			if (m_menuImage != null)
				m_menuImage.Restore();
		}
	}
}
