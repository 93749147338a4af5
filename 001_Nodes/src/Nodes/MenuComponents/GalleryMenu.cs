/*
 * Shows the user's saved gallery as a row of three thumbnails, which rotate with a slider bar and
 * prev/next buttons, plus trash, ok and back buttons. Clicking a thumbnail stores its index in
 * m_indexSelected, which the trash and ok handlers read. Trash opens a delete confirmation for
 * that item. Ok loads the item, but first offers to save a remembered project that can be saved.
 * With nothing selected, ok returns to the child utility menu and trash does nothing.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;

namespace DACS.Nodes.MenuComponents 
{
	public sealed class GalleryMenu : Menu 
	{
		/// <summary>
		/// The value -1 means no selection. Thumbnail clicks set it, and OnClickTrash and OnClickOk
		/// read it.
		/// </summary>
		private int m_indexSelected = -1;
		/// <summary>
		/// Read once at construction: the items are filtered for the active accessory and listed
		/// most recently modified first.
		/// </summary>
		private GalleryData m_gallery;

		public GalleryMenu(Node parentNode) : base(parentNode )
		{
			m_gallery = new GalleryData();

			float[] selectionX = new float[3] {226f, 417f, 612f};
			float[] selectionY = new float[3] {260f, 260f, 260f};
			float[] thumbWidth = new float[3] {170f, 170f, 170f};
			float[] thumbHeight = new float[3] {130f, 130f, 130f};

			string menuLocation = FilePaths.getSingleFolderPath(FilePaths.BaseUtilitiesChild, "Gallery") +"/";
			string childUtilityFolder = FilePaths.BaseUtilitiesChild + "/";
			string menuHighlight = menuLocation + "A1UTGAL012.png";
			
			this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuLocation + "A1UTGAL001.png");

			ComputedThumbnailGroup thumbnails = new ComputedThumbnailGroup(this, m_gallery.Items, 0xFFFFFF00);
			RolloverSelection[] gallery = new RolloverSelection[3];

			// With fewer than three gallery items, the remaining slots stay null and are never
			// added. An empty gallery creates no slots.
			for (int i = 0 ; i < gallery.Length && i < m_gallery.Count ; i++) 
			{
				gallery[i] = new RolloverSelection(thumbnails, i, selectionX[i], selectionY[i], new ComputedThumbnailImage(thumbWidth[i], thumbHeight[i], m_gallery[i], 0xFFFFFF00));
				gallery[i].Click += new SelectionClickEventHandler(thumbnails.SelectChoice);
				gallery[i].Click += new SelectionClickEventHandler(this.SelectChoice);
				thumbnails.m_childNode.Add(gallery[i]);
			}

			// Passes -1, the same no-selection value this menu starts with.
			thumbnails.SelectChoice(-1);

			// For example, 5 items give 3 slider screens, one for each leftmost position of the
			// three-slot row.
			int numScreens = m_gallery.Count - 2;

			Slider holder = new Slider(this, 164f, 400f, null);
			SliderBar sb = new SliderBar(holder, numScreens, 34f, 526f, 0f, menuLocation + "A1UTGAL005.png");
			sb.Drag += new SliderDragEventHandler(thumbnails.RotateToIndex);
			holder.m_childNode.Add(sb);

			OffsetButton prevButton = new OffsetButton(this, 134, 394, 0, 3f, menuLocation + "A1UTGAL007.png");
			prevButton.Rollover += new ButtonRolloverEventHandler(this.OnRolloverAny);
			prevButton.Click += new ButtonClickEventHandler(this.OnClickAny);
			prevButton.Click += new ButtonClickEventHandler(sb.MoveToPrev);
			prevButton.Click += new ButtonClickEventHandler(thumbnails.RotateToPrev);

			OffsetButton nextButton = new OffsetButton(this, 755, 394, 0, 3f, menuLocation + "A1UTGAL008.png");
			nextButton.Rollover += new ButtonRolloverEventHandler(OnRolloverAny);
			nextButton.Click += new ButtonClickEventHandler(this.OnClickAny);
			nextButton.Click += new ButtonClickEventHandler(sb.MoveToNext);
			nextButton.Click += new ButtonClickEventHandler(thumbnails.RotateToNext);

			HighlightedButton trashButton = new HighlightedButton(this, 364f, 498f, menuLocation + "A1UTGAL009.png", menuHighlight);
			trashButton.Click += new ButtonClickEventHandler(OnClickTrash);
			trashButton.Rollover += new ButtonRolloverEventHandler(OnRolloverTrashButton);

			HighlightedButton okButton = new HighlightedButton(this, 590f, 430f, childUtilityFolder + "A1UTMEN011.png", childUtilityFolder + "A1UTMEN027.png");
			okButton.Click += new ButtonClickEventHandler(OnClickOk);
			okButton.Rollover += new ButtonRolloverEventHandler(OnRolloverOkButton);

			HighlightedButton backButton = new HighlightedButton(this, 164f, 498f, menuLocation + "A1UTGAL011.png", menuHighlight);
			backButton.Click += new ButtonClickEventHandler(OnClickBack);
			backButton.Rollover += new ButtonRolloverEventHandler(OnRolloverBackButton);

			this.m_childNode.Add(holder);
			this.m_childNode.Add(prevButton);
			this.m_childNode.Add(nextButton);
			this.m_childNode.Add(thumbnails);
			this.m_childNode.Add(trashButton);
			this.m_childNode.Add(backButton);
			this.m_childNode.Add(okButton);
			Sound.say("p02950");
		}

		private void SelectChoice(int indexSelected)
		{
			this.m_indexSelected = indexSelected;
		}

		private void OnRolloverAny()
		{
			Sound.Sfx("Highlight");
		}

		private void OnClickAny()
		{
			Sound.Sfx("Select");
		}

		private void OnRolloverTrashButton()
		{
			Sound.Sfx("Highlight");
			Sound.say("p02970");
		}

		private void OnRolloverOkButton()
		{
			Sound.Sfx("Highlight");
			Sound.say("p11130");
		}

		private void OnRolloverBackButton()
		{
			Sound.Sfx("Highlight");
		}

		private void OnClickBack()
		{
			Sound.Sfx("Select");
			World.theWorld.StartChildUtilityMenu();
		}

		private void OnClickOk()
		{
			Sound.Sfx("Select");
			if (m_indexSelected != -1)
			{
				// A remembered project that can be saved is offered for saving first. DoLoad is
				// passed as the callback to run when that menu finishes.
				if ((Node.m_rememberedProject != null) && Node.m_rememberedProject.IsSavable()) 
				{
					World.theWorld.StartMenu(new SaveProjectMenu(World.theWorld, Node.m_rememberedProject, new MenuDoneCallback(DoLoad)));
				} 
				else 
				{
					DoLoad();
				}
			}
			else
				World.theWorld.StartChildUtilityMenu();
		}

		private void OnClickTrash()
		{
			Sound.Sfx("Select");
			if (m_indexSelected != -1) 
			{
				string galleryItem = m_gallery[m_indexSelected];
				World.theWorld.StartMenu( new DeleteYesNo(World.theWorld, galleryItem));
			}
		}

		private void DoLoad()
		{
			// The remembered project is disposed and cleared before the previous world is
			// discarded and the selected item is loaded.
			if (Node.m_rememberedProject != null) 
			{
				Node.m_rememberedProject.ForceDispose();
				Node.m_rememberedProject = null;
			}

			World.DisposeAndClearPrevWorld();

			// m_indexSelected is set at this point, because DoLoad runs only from OnClickOk after
			// its -1 check, either directly or through the save menu's callback.
			Node.LoadGalleryItem(m_gallery[m_indexSelected]);
		}
	}
}
