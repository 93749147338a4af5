/*
 * Builds a craft-selection menu whose artwork comes from the folder of whichever accessory
 * Node.m_AcsActive names, and lays out six highlighted buttons in two rows of three. Each button
 * gets a rollover handler that plays a highlight effect and a spoken pair. It also gets a click
 * handler that plays a select effect, speaks one clip and hands a new paper project to
 * World.theWorld.StartProject. The buttons go into m_childNode, so the base Menu forwards stylus
 * events to them and draws them over m_menuImage.
 */
namespace DACS.Nodes.MenuComponents
{
	public sealed class AccessoryCraftMenu : Menu
	{
		public AccessoryCraftMenu(Node parentNode) : base(parentNode)
		{
			// Both start empty, so if m_AcsActive matches none of the three cases the image paths
			// below lose their folder and digit and become just "A" followed by the file name.
			string menuPath = "", acsDigit = "";

			switch (Node.m_AcsActive)
			{    
				case Node.AcsID.AcsPritevio:
					menuPath = DACS.FilePaths.PritevioCraftsMenu + "/";
					acsDigit = "4";
					break;
				case Node.AcsID.AcsDino:
					menuPath = DACS.FilePaths.DinoCraftsMenu + "/";
					acsDigit = "3";
					break;
				case Node.AcsID.AcsTalrefen:
					menuPath = DACS.FilePaths.TalrefenCraftsMenu + "/";
					acsDigit = "5";
					break;
			}

			// Example: for AcsDino filePath is DinoCraftsMenu + "/A3", so the background below
			// loads from DinoCraftsMenu/A3CRMEN001.png.
			string filePath = menuPath + "A" + acsDigit;

			// All six buttons share this one highlight image; only their normal images differ.
			string lookImgPath = filePath + "CRMEN003.png";

			m_menuImage = new Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, filePath + "CRMEN001.png");

			// Columns sit at x 200, 380 and 560 and rows at y 260 and 436; each button takes this
			// menu as its parent.
			Buttons.HighlightedButton picFrameButton = new Buttons.HighlightedButton(this, 200.0f, 260.0f, filePath + "CRMEN004.png", lookImgPath);
			picFrameButton.Rollover += new Buttons.ButtonRolloverEventHandler(this.PicFrameRollover);
			picFrameButton.Click += new Buttons.ButtonClickEventHandler(this.PicFrameClick);
			
			Buttons.HighlightedButton airplaneButton = new Buttons.HighlightedButton(this, 380.0f, 260.0f, filePath + "CRMEN006.png", lookImgPath);
			airplaneButton.Rollover += new Buttons.ButtonRolloverEventHandler(this.AirplaneRollover);
			airplaneButton.Click += new Buttons.ButtonClickEventHandler(this.AirplaneClick);

			Buttons.HighlightedButton flowerButton = new Buttons.HighlightedButton(this, 560.0f, 260.0f, filePath + "CRMEN007.png", lookImgPath);
			flowerButton.Rollover += new Buttons.ButtonRolloverEventHandler(FlowerRollover);
			flowerButton.Click += new Buttons.ButtonClickEventHandler(FlowerClick);

			Buttons.HighlightedButton pencilHolderButton = new Buttons.HighlightedButton(this, 200.0f, 436.0f, filePath + "CRMEN008.png", lookImgPath);
			pencilHolderButton.Rollover += new Buttons.ButtonRolloverEventHandler(PencilHolderRollover);
			pencilHolderButton.Click += new Buttons.ButtonClickEventHandler(PencilHolderClick);

			Buttons.HighlightedButton frogButton = new Buttons.HighlightedButton(this, 380.0f, 436.0f, filePath + "CRMEN009.png", lookImgPath);
			frogButton.Rollover += new Buttons.ButtonRolloverEventHandler(FrogRollover);
			frogButton.Click += new Buttons.ButtonClickEventHandler(FrogClick);

			Buttons.HighlightedButton mobileButton = new Buttons.HighlightedButton(this, 560.0f, 436.0f, filePath + "CRMEN010.png", lookImgPath);
			mobileButton.Rollover += new Buttons.ButtonRolloverEventHandler(MobileRollover);
			mobileButton.Click += new Buttons.ButtonClickEventHandler(MobileClick);

			// Adding to m_childNode is what lets the buttons receive stylus events and render,
			// through the loops in Menu.
			m_childNode.Add(picFrameButton);
			m_childNode.Add(airplaneButton);
			m_childNode.Add(flowerButton);
			m_childNode.Add(pencilHolderButton);
			m_childNode.Add(frogButton);
			m_childNode.Add(mobileButton);
		}

		#region button rollover methods

		void PicFrameRollover()
		{
			// Every rollover handler has this same two-step shape; only the clip names and the
			// trailing number in the say argument change.
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06210", "p06221" }, new object[2] { "[450]", 3 } });
		}

		void AirplaneRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06270", "p06281" }, new object[2] { "[450]", 3 } });
		}

		void FlowerRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06300", "p06311" }, new object[2] { "[450]", 3 } });
		}

		void PencilHolderRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06330", "p06341" }, new object[2] { "[450]", 2 } });
		}

		void FrogRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06360", "p06371" }, new object[2] { "[450]", 3 } });
		}

		void MobileRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(new object[][] { new string[2] { "p06390", "p06401" }, new object[2] { "[450]", 2 } });
		}
		#endregion

		#region button callback methods

		void PicFrameClick()
		{
			// Every click handler plays the select effect and a clip, then starts a project built
			// fresh over World.theWorld, so each click creates a new project object.
			Sound.Sfx("Select");
			Sound.say("p06420");
			World.theWorld.StartProject(new Projects.PaperPictureFrameProject(World.theWorld));
		}

		void AirplaneClick()
		{
			Sound.Sfx("Select");
			Sound.say("p07030");
			World.theWorld.StartProject(new Projects.PaperAirplaneProject(World.theWorld));
		}

		void FlowerClick()
		{
			Sound.Sfx("Select");
			Sound.say("p07510");
			World.theWorld.StartProject(new Projects.PaperFlowerProject(World.theWorld));
		}

		void PencilHolderClick()
		{
			Sound.Sfx("Select");
			Sound.say("p07860");
			World.theWorld.StartProject(new Projects.PaperPencilHolderProject(World.theWorld));
		}

		void FrogClick()
		{
			Sound.Sfx("Select");
			Sound.say("p08040");
			World.theWorld.StartProject(new Projects.PaperFrogProject(World.theWorld));
		}

		void MobileClick()
		{
			Sound.Sfx("Select");
			Sound.say("p08330");
			World.theWorld.StartProject(new Projects.PaperMobileProject(World.theWorld));
		}
		#endregion
	}

}
