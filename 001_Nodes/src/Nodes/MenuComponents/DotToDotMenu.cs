/*
 * Builds the dot-to-dot page picker. The background image and the slider layout depend on the
 * active accessory. Three thumbnail slots sit over a rotating thumbnail group, with a slider bar
 * and prev/next buttons. The prev/next buttons drive both the slider bar and the thumbnail group
 * so they stay in step, and dragging the slider rotates the group to the dragged index. Clicking a
 * thumbnail plays a prompt, marks it selected in the group, then starts a freedraw project on the
 * matching page texture.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes.Projects;

namespace DACS.Nodes.MenuComponents 
{
	public sealed class DotToDotMenu : Menu 
	{
		public DotToDotMenu(Node parentNode) : base( parentNode )
		{
			// These zero defaults stay in place if the active accessory matches none of the
			// branches below, and then no background image is set here.
			float sliderBarMinX = 0f;
			float sliderBarMaxX = 0f;
			float sliderBarY = 0f;
			float sliderX = 0f;
			float sliderY = 0f;
			float prevX = 0f;
			float prevY = 0f;
			float nextX = 0f;
			float nextY = 0f;
			string menuFolder = null;
			string buttonImagePrev = null;
			string buttonImageNext = null;
			string sliderBarImage = null;

			// The prev/next and slider bar image paths are built from this base folder before the
			// branches run. Later branches replace menuFolder only for the background image, so
			// those three images always come from the base art.
			menuFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDot2Dot,"Menu") + "/";
			buttonImagePrev = menuFolder + "A1DTMEN006.png";
			buttonImageNext = menuFolder + "A1DTMEN007.png";
			sliderBarImage = menuFolder + "A1DTMEN004.png";

			if (Node.m_AcsActive == Node.AcsID.AcsBase)
			{
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolder + "A1DTMEN001.png");
				sliderBarMinX = 20f;
				sliderBarMaxX = 534f;
				sliderBarY = 0f;
				sliderX = 164f;

				sliderY = 500f;
				prevX = 120f;
				prevY = 492f;

				nextX = 760f;
				nextY = 492f;
			}
			else if (Node.m_AcsActive == Node.AcsID.AcsRalvovik)
			{
				menuFolder = FilePaths.getSingleFolderPath(FilePaths.RalvovikDot2Dot,"Menu") + "/";
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolder + "A2DTMEN001.png");
				sliderBarMinX = 12f;
				sliderBarMaxX = 561f;
				sliderBarY = 20f;
				sliderX = 164f;

				sliderY = 500f;
				prevX = 110f;
				prevY = 520f;

				nextX = 790f;
				nextY = 520f;
			}
			else if (Node.m_AcsActive == Node.AcsID.AcsTalrefen)
			{
				menuFolder = FilePaths.getSingleFolderPath(FilePaths.TalrefenDot2Dot,"Menu") + "/";
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolder + "A5DTMEN001.png");
				sliderBarMinX = 0f;
				sliderBarMaxX = 561f;
				sliderBarY = 15;
				sliderX = 164f;

				sliderY = 480f;
				prevX = 100f;
				prevY = 490f;

				nextX = 790f;
				nextY = 490f;
			}
			else if (Node.m_AcsActive == Node.AcsID.AcsDino)
			{
				menuFolder = FilePaths.getSingleFolderPath(FilePaths.DinoDot2Dot,"Menu") + "/";
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolder + "A3DTMEN001.png");
				sliderBarMinX = 0f;
				sliderBarMaxX = 561f;
				sliderBarY = 15;
				sliderX = 164f;

				sliderY = 480f;
				prevX = 100f;
				prevY = 490f;

				nextX = 790f;
				nextY = 490f;
			}
			else if (Node.m_AcsActive == Node.AcsID.AcsPritevio)
			{
				menuFolder = FilePaths.getSingleFolderPath(FilePaths.PritevioDot2Dot,"Menu") + "/";
				this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolder + "A4DTMEN001.png");
				sliderBarMinX = 0f;
				sliderBarMaxX = 561f;
				sliderBarY = 15;
				sliderX = 164f;

				sliderY = 490f;
				prevX = 100f;
				prevY = 500f;

				nextX = 790f;
				nextY = 500f;
			}

			OffsetButton prev = new OffsetButton(this, prevX, prevY, 0, 3f, buttonImagePrev);
			OffsetButton next = new OffsetButton(this, nextX, nextY, 0, 3f, buttonImageNext);

			// Three thumbnails show at once, so N pages give N-2 leftmost positions. For example,
			// 7 pages give 5 slider screens.
			int numScreens = Node.m_dotToDotPageThumbFileName.Length - 2;


			ComputedThumbnailGroup thumbnails = new ComputedThumbnailGroup(this, Node.m_dotToDotPageThumbFileName, 0xFFFFFF00);

			// The three slots start on pages 0, 1 and 2, so the thumbnail table needs at least
			// three names or this indexing throws.
			RolloverSelection thumb1 = new RolloverSelection(thumbnails, 0, 204f, 357f, new ComputedThumbnailImage(190f, 143f, Node.m_dotToDotPageThumbFileName[0], 0xFFFFFF00));		
			RolloverSelection thumb2 = new RolloverSelection(thumbnails, 1, 409f, 357f, new ComputedThumbnailImage(190f, 143f, Node.m_dotToDotPageThumbFileName[1], 0xFFFFFF00));
			RolloverSelection thumb3 = new RolloverSelection(thumbnails, 2, 614f, 357f, new ComputedThumbnailImage(190f, 143f, Node.m_dotToDotPageThumbFileName[2], 0xFFFFFF00));

			Slider holder = new Slider(this, sliderX, sliderY, null);
			SliderBar sliderBar = new SliderBar(holder, numScreens, sliderBarMinX, sliderBarMaxX, sliderBarY, sliderBarImage);
			prev.Click += new ButtonClickEventHandler(sliderBar.MoveToPrev);
			prev.Click += new ButtonClickEventHandler(this.ClickSound);			
			next.Click += new ButtonClickEventHandler(sliderBar.MoveToNext);
			next.Click += new ButtonClickEventHandler(this.ClickSound);

			// Each prev/next click both moves the slider bar and rotates the thumbnail group, so
			// the slider position and the pages shown stay aligned.
			prev.Click += new ButtonClickEventHandler(thumbnails.RotateToPrev);
			next.Click += new ButtonClickEventHandler(thumbnails.RotateToNext);

			thumb1.Click += new SelectionClickEventHandler(this.SelectSound);
			thumb1.Click += new SelectionClickEventHandler(thumbnails.SelectChoice);
			thumb2.Click += new SelectionClickEventHandler(this.SelectSound);
			thumb2.Click += new SelectionClickEventHandler(thumbnails.SelectChoice);
			thumb3.Click += new SelectionClickEventHandler(this.SelectSound);
			thumb3.Click += new SelectionClickEventHandler(thumbnails.SelectChoice);

			// Subscribed after SelectChoice, so the group records the selection before the project
			// starts.
			thumb1.Click += new SelectionClickEventHandler(this.StartDot2DotPage);
			thumb2.Click += new SelectionClickEventHandler(this.StartDot2DotPage);
			thumb3.Click += new SelectionClickEventHandler(this.StartDot2DotPage);

			// The dragged index goes to the group, so the pages shown follow the slider.
			sliderBar.Drag += new SliderDragEventHandler(thumbnails.RotateToIndex);

			// The slider bar is a child of the holder, and the holder is what this menu adds to
			// its own children.
			holder.m_childNode.Add(sliderBar);

			thumbnails.m_childNode.Add(thumb1);
			thumbnails.m_childNode.Add(thumb2);
			thumbnails.m_childNode.Add(thumb3);

			this.m_childNode.Add(holder);
			this.m_childNode.Add(prev);
			this.m_childNode.Add(next);
			this.m_childNode.Add(thumbnails);

			Sound.say("p03600");
		}

		/// <summary>
		/// Uses the index raised by the clicked selection to pick a page texture from the
		/// dot-to-dot texture table.
		/// </summary>
		private void StartDot2DotPage(int pageIndex)
		{
			World.theWorld.StartProject(new FreedrawProject(this, Node.m_dotToDotPageTextureFileName[pageIndex]));
		}

		private void ClickSound()
		{
			Sound.Sfx("Select");
		}

		private void SelectSound(int index)
		{
			// Replays the menu's opening prompt and ignores the index.
			Sound.say("p03600");
		}
	}
}
