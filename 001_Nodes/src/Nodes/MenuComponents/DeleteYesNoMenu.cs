/*
 * Shows a confirmation screen for deleting one gallery item, with yes and no buttons that each
 * speak a prompt on rollover. Either choice returns to a new gallery menu, and yes first deletes
 * the item's files and reloads the lookup tables.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
	public sealed class DeleteYesNo : Menu
	{
		/// <summary>
		/// Path of the gallery thumbnail to delete, passed unchanged to GalleryHelper.Delete when
		/// yes is clicked.
		/// </summary>
		private string m_galleryItem;
		public DeleteYesNo(Node parentNode, string galleryItem) : base(parentNode)
		{
			this.m_galleryItem = galleryItem;
			string deleteYesNoLocation = FilePaths.BaseDeleteDialog+@"/";
			this.m_menuImage = new TextureImage(m_CANVAS_WIDTH,m_CANVAS_HEIGHT,deleteYesNoLocation+"A1UTDLWN01.png");
			// Both buttons use the same highlight image; only their base images and x positions
			// differ.
			HighlightedButton yes = new HighlightedButton(this, 346f, 340f, deleteYesNoLocation+"A1UTDLWN02.png", deleteYesNoLocation+"A1UTDLWN04.png");
			HighlightedButton no = new HighlightedButton(this, 545f, 340f, deleteYesNoLocation+"A1UTDLWN03.png", deleteYesNoLocation+"A1UTDLWN04.png");

			yes.Rollover += new ButtonRolloverEventHandler(this.OnRolloverYes);
			yes.Click += new ButtonClickEventHandler(this.OnClickYes);
			no.Rollover += new ButtonRolloverEventHandler(this.OnRolloverNo);
			no.Click += new ButtonClickEventHandler(this.OnClickNo);
			m_childNode.Add(yes);
			m_childNode.Add(no);
			Sound.say("p03010");
		}
		private void OnRolloverYes()
		{
			Sound.Sfx("Highlight");
			Sound.say("p03020");
		}
		private void OnRolloverNo()
		{
			Sound.Sfx("Highlight");
			Sound.say("p03030");
		}
		private void OnClickNo()
		{
			Sound.Sfx("Select");
			World.theWorld.StartMenu(new GalleryMenu(World.theWorld));
		}

		private void OnClickYes()
		{
			Sound.Sfx("Trash");
			GalleryHelper.Delete(m_galleryItem);
			Node.LoadLookupTables();	//reloads the look-up tables to treate deleted item as new.
			// A new gallery menu is built so that its list is read from disk again, without the
			// deleted item.
			World.theWorld.StartMenu(new GalleryMenu(World.theWorld));
		}
	}	
}
