/*
 * Builds a coloring-page picker: a background chosen by Node.m_AcsActive, left and right arrows, a
 * slider with its bar, and a ComputedThumbnailGroup of three rollover selections over the static
 * thumbnail list. The arrows move the bar and rotate the thumbnails one step, and dragging the bar
 * rotates straight to an index. Clicking a thumbnail highlights it and starts a freedraw project
 * on the coloring-page texture at the same index. Only the background and layout numbers differ
 * per m_AcsActive value; the wiring is shared.
 */
namespace DACS.Nodes.MenuComponents
{
	using DACS;
	using DACS.Images;
	using DACS.Nodes.MenuComponents.Buttons;
	using DACS.Nodes.MenuComponents.SubMenuComponents;

	public sealed class ColoringPageMenu : Menu
	{
		public ColoringPageMenu(Node parentNode) : base(parentNode)
		{
			float sliderBarMinX = 0;
			float sliderBarMaxX = 0;
			float sliderBarY = 0;
			float sliderX = 0;
			float sliderY = 0;
			float leftButtonX = 0;
			float leftButtonY = 0;
			float rightButtonX = 0;
			float rightButtonY = 0;

			string MP_CLMEN = null;
			string leftButtonImage = null;
			string rightButtonImage = null;
			string sliderBarImage = null;

			// The arrow and slider-bar image paths come from this base folder before the branches
			// below reassign MP_CLMEN, so every branch uses these three images.
			MP_CLMEN = FilePaths.getSingleFolderPath(FilePaths.BaseColoringPages, "Menu");
			MP_CLMEN += @"/";

			leftButtonImage = MP_CLMEN + "A1CLMEN006.png"; // Left button
			rightButtonImage = MP_CLMEN + "A1CLMEN007.png"; // Right button
			sliderBarImage = MP_CLMEN + "A1CLMEN004.png"; // Slider bar
			
			// Each branch sets the background from its own folder, plus the slider and arrow
			// coordinates, for one m_AcsActive value.
			if (Node.m_AcsActive == DACS.Nodes.Node.AcsID.AcsBase)
			{
				// Make the ColorPage menu background image.
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
					MP_CLMEN + "A1CLMEN001.png");
			
				sliderBarMinX = 20;
				sliderBarMaxX = 534;
				sliderBarY = 0;
				sliderX = 164;
				sliderY = 500;
				leftButtonX = 120;
				leftButtonY = 492;
				rightButtonX = 760;
				rightButtonY = 492;
			}
			else if (Node.m_AcsActive == DACS.Nodes.Node.AcsID.AcsRalvovik)
			{
				MP_CLMEN = FilePaths.getSingleFolderPath(FilePaths.RalvovikColoringPages, "Menu");
				MP_CLMEN += @"/";

				// Make menus
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
					MP_CLMEN + "A2CLMEN001.png");
			
				sliderBarMinX = 12;
				sliderBarMaxX = 561;
				sliderBarY = 20;
				sliderX = 164;
				sliderY = 500;
				leftButtonX = 110;
				leftButtonY = 520;
				rightButtonX = 790;
				rightButtonY = 520;
			}
			else if (Node.m_AcsActive == DACS.Nodes.Node.AcsID.AcsTalrefen)
			{
				MP_CLMEN = FilePaths.getSingleFolderPath(FilePaths.TalrefenColoringPages, "Menu");
				MP_CLMEN += @"/";

				// Make Bg
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, 
					MP_CLMEN + "A5CLMEN001.png");
			
				sliderBarMinX = 0;
				sliderBarMaxX = 561;
				sliderBarY = 15;
				sliderX = 164;
				sliderY = 480;
				leftButtonX = 100;
				leftButtonY = 480;
				rightButtonX = 790;
				rightButtonY = 490;
			}
			else if (Node.m_AcsActive == DACS.Nodes.Node.AcsID.AcsDino)
			{
				MP_CLMEN = FilePaths.getSingleFolderPath(FilePaths.DinoColoringPages, "Menu");
				MP_CLMEN += @"/";

				m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
					MP_CLMEN + "A3CLMEN001.png");
			
				sliderBarMinX = 0;
				sliderBarMaxX = 561;
				sliderBarY = 15;
				sliderX = 164;
				sliderY = 480;
				leftButtonX = 100;
				leftButtonY = 490;
				rightButtonX = 790;
				rightButtonY = 490;
			}
			else if (Node.m_AcsActive == DACS.Nodes.Node.AcsID.AcsPritevio)
			{
				MP_CLMEN = FilePaths.getSingleFolderPath(FilePaths.PritevioColoringPages, "Menu");
				MP_CLMEN += @"/";

				// Make Bg
				m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
					MP_CLMEN + "A4CLMEN001.png");
			
				sliderBarMinX = 0;
				sliderBarMaxX = 561;
				sliderBarY = 15;
				sliderX = 164;
				sliderY = 490;
				leftButtonX = 100;
				leftButtonY = 500;
				rightButtonX = 790;
				rightButtonY = 500;
			}

			// Make menu buttons

			OffsetButton leftButton = new OffsetButton
				(this, leftButtonX , leftButtonY , 
				0 , 3 , 
				leftButtonImage);

			OffsetButton rightButton = new OffsetButton
				(this, rightButtonX, rightButtonY, 
				0, 3, 
				rightButtonImage);

			// Number of start positions for a three-thumbnail window. With 10 names the window can
			// start at 0 through 7, which is 10 - 2 = 8 positions, matching the upper bound
			// RotateToIndex accepts.
			int fileNameListSize = 
				DACS.Nodes.Node.m_coloringPageThumbFileName.Length - 2;

			// The group and the three first thumbnails use the same highlight color value, so
			// thumbnails the group rebuilds on rotation match the initial ones.
			ComputedThumbnailGroup thumbnailGroup = 
				new ComputedThumbnailGroup(this, 
				DACS.Nodes.Node.m_coloringPageThumbFileName, 0xFFFFFF00);

			// The selections start on relative indices 0, 1 and 2, at x = 204, 409 and 614.
			// Indexing entry 2 here means the thumbnail list needs at least three names.
			RolloverSelection selection1 = new RolloverSelection(
				thumbnailGroup, 0, 204, 357, 
				new ComputedThumbnailImage (190, 143,
				DACS.Nodes.Node.m_coloringPageThumbFileName[0], 0xFFFFFF00));

			RolloverSelection selection2 = new RolloverSelection(
				thumbnailGroup, 1, 409, 357, 
				new ComputedThumbnailImage (190, 143,
				DACS.Nodes.Node.m_coloringPageThumbFileName[1], 0xFFFFFF00));
			
			RolloverSelection selection3 = new RolloverSelection(
				thumbnailGroup, 2, 614, 357, 
				new ComputedThumbnailImage (190, 143,
				DACS.Nodes.Node.m_coloringPageThumbFileName[2], 0xFFFFFF00));

			Slider slider = new Slider(this, sliderX, sliderY, null);

			SliderBar sliderBar = new SliderBar(slider, fileNameListSize, sliderBarMinX, 
				sliderBarMaxX, sliderBarY, sliderBarImage);

			// Connect events
			leftButton.Click += new ButtonClickEventHandler(sliderBar.MoveToPrev);
			// Delegates run in the order they were added, so an arrow click moves the slider bar,
			// plays the click sound and then rotates the thumbnails.
			leftButton.Click += new ButtonClickEventHandler(this.ClickSound);

			rightButton.Click += new ButtonClickEventHandler(sliderBar.MoveToNext);
			rightButton.Click += new ButtonClickEventHandler(this.ClickSound);

			leftButton.Click += new ButtonClickEventHandler(thumbnailGroup.RotateToPrev);
			rightButton.Click += new ButtonClickEventHandler(thumbnailGroup.RotateToNext);
			
			// A thumbnail click plays the prompt, highlights the thumbnail and then starts the
			// page, in that order, each getting the same index.
			selection1.Click += new SelectionClickEventHandler(SelectSound);
			selection1.Click += new SelectionClickEventHandler(thumbnailGroup.SelectChoice);
			selection2.Click += new SelectionClickEventHandler(SelectSound);
			selection2.Click += new SelectionClickEventHandler(thumbnailGroup.SelectChoice);
			selection3.Click += new SelectionClickEventHandler(SelectSound);
			selection3.Click += new SelectionClickEventHandler(thumbnailGroup.SelectChoice);

			selection1.Click += new SelectionClickEventHandler(StartColouringPage);
			selection2.Click += new SelectionClickEventHandler(StartColouringPage);
			selection3.Click += new SelectionClickEventHandler(StartColouringPage);

			// Dragging jumps straight to an index; RotateToIndex ignores values below 0 or above
			// the name count minus three.
			sliderBar.Drag += new SliderDragEventHandler(thumbnailGroup.RotateToIndex);

			// Sets the highlight index to 0 before the selections are attached below; SelectChoice
			// only marks selections already in the group's m_childNode.
			thumbnailGroup.SelectChoice(0);

			// Construct menu control hierarchy
			slider.m_childNode.Add(sliderBar);
			
			thumbnailGroup.m_childNode.Add(selection1);
			thumbnailGroup.m_childNode.Add(selection2);
			thumbnailGroup.m_childNode.Add(selection3);

			m_childNode.Add(slider);
			m_childNode.Add(leftButton);
			m_childNode.Add(rightButton);
			m_childNode.Add(thumbnailGroup);

            Sound.say("p03370");
		} //end constructor

        /// <summary>
        /// The index goes straight into m_coloringPageTextureFileName, so that list must line up
        /// entry by entry with the thumbnail list.
        /// </summary>
        private void StartColouringPage(int pageIndex)
        {
            World.theWorld.StartProject(new DACS.Nodes.Projects.FreedrawProject(this, DACS.Nodes.Node.m_coloringPageTextureFileName[pageIndex]));
            World.theWorld.StartDrawerOff(4);
        }

        private void SelectSound(int index) 
        {
            Sound.say("p03400");
        }

		private void ClickSound() 
		{
			Sound.Sfx("Select"); 
		}

	} //end class ColoringPageMenu
}
