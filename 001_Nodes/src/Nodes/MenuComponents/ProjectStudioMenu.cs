/*
 * Builds the project studio menu: a full-canvas background and seven rollover buttons. Each button
 * plays the transition sound and then opens a project or another menu through World.theWorld. When
 * m_numAccessories exceeds 1, an extra back button leads to the global choice menu. Once the
 * buttons are in m_childNode, the constructor registers an eight-entry inactivity table and starts
 * the menu music if none is playing.
 */
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
	public sealed class ProjectStudioMenu : Menu
	{
		/// <summary>
		/// Each button gets a normal image and a rollover image from the same folder, a fixed
		/// canvas position, and a RolloverSay string used when the stylus passes over it.
		/// </summary>
		public ProjectStudioMenu(Node parentNode)
			: base (parentNode)
		{
			string imagePath = FilePaths.BaseProjectStudioMenu + @"/";
			m_menuImage   = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, imagePath + "A1PSMEN001.png");
			RolloverButton loCenterButton = new RolloverButton(this, 250, 276, imagePath + "A1PSMEN002.png", imagePath + "A1PSMEN009.png");
			RolloverButton upLeftButton   = new RolloverButton(this,   0,  66, imagePath + "A1PSMEN003.png", imagePath + "A1PSMEN010.png");
			RolloverButton upRightButton  = new RolloverButton(this, 520,  66, imagePath + "A1PSMEN004.png", imagePath + "A1PSMEN011.png");
			RolloverButton loRightButton  = new RolloverButton(this, 450, 444, imagePath + "A1PSMEN005.png", imagePath + "A1PSMEN012.png");
			RolloverButton midLeftButton  = new RolloverButton(this,   0, 265, imagePath + "A1PSMEN006.png", imagePath + "A1PSMEN013.png");
			RolloverButton loLeftButton   = new RolloverButton(this,  90, 444, imagePath + "A1PSMEN007.png", imagePath + "A1PSMEN014.png");
			RolloverButton midRightButton = new RolloverButton(this, 520, 265, imagePath + "A1PSMEN008.png", imagePath + "A1PSMEN015.png");

			// Handlers on a multicast event run in the order they were added, so the transition
			// sound always fires before the handler that replaces the menu; every button below
			// repeats this pairing.
			loCenterButton.Click    += new ButtonClickEventHandler(TransitionSound);
			loCenterButton.Click    += new ButtonClickEventHandler(FreepaintClick);
			loCenterButton.RolloverSay = "p03100";

			upLeftButton.Click      += new ButtonClickEventHandler(TransitionSound);
			upLeftButton.Click      += new ButtonClickEventHandler(ColouringClick);
			upLeftButton.RolloverSay = "p03120";

			upRightButton.Click     += new ButtonClickEventHandler(TransitionSound);
			upRightButton.Click     += new ButtonClickEventHandler(Dot2DotClick);
			upRightButton.RolloverSay = "p03600";

			loRightButton.Click     += new ButtonClickEventHandler(TransitionSound);
			loRightButton.Click     += new ButtonClickEventHandler(PaperProjectsClick);
			loRightButton.RolloverSay = "p03162";

			midLeftButton.Click     += new ButtonClickEventHandler(TransitionSound);
			midLeftButton.Click     += new ButtonClickEventHandler(CraftsClick);
			midLeftButton.RolloverSay = "p03180";

			loLeftButton.Click      += new ButtonClickEventHandler(TransitionSound);
			loLeftButton.Click      += new ButtonClickEventHandler(PartyProjectsClick);
			loLeftButton.RolloverSay = "p03200";

			midRightButton.Click    += new ButtonClickEventHandler(TransitionSound);
			midRightButton.Click    += new ButtonClickEventHandler(BookClick);
			midRightButton.RolloverSay = "p03220";

			// The back button appears only when more than one accessory is counted. Its images
			// come from the gallery folder, not this menu's folder.
			if (m_numAccessories > 1)
			{
				string galleryPath = FilePaths.getSingleFolderPath(FilePaths.BaseUtilitiesChild, "Gallery") + @"/";
				HighlightedButton backButton  = new HighlightedButton(this, 60, 650, galleryPath + "A1UTGAL011.png", galleryPath + "A1UTGAL012.png");
				backButton.Click += new ButtonClickEventHandler(TransitionSound);
				backButton.Click += new ButtonClickEventHandler(StartAcsChoiceMenu);
				backButton.Rollover += new ButtonRolloverEventHandler(BackToAcsChoiceRolloverSound);
				m_childNode.Add(backButton);
			}

			m_childNode.Add(loCenterButton);
			m_childNode.Add(upLeftButton);
			m_childNode.Add(upRightButton);
			m_childNode.Add(loRightButton);
			m_childNode.Add(midLeftButton);
			m_childNode.Add(loLeftButton);
			m_childNode.Add(midRightButton);

			SetupInactivity();
			StartMusic();
		}

		//Responses for Project Studio
		private void SetupInactivity()
		{
			// The five arrays form one table read by index, so entry i of each array describes one
			// response, and all of them must keep eight entries. Entry 0 stands apart, with icon
			// "Highlight", index -1 and position (0,0). Entries 1 to 7 reuse the seven buttons'
			// RolloverSay strings with a Point icon.
			string[] responseStrings = new string[]
			{ "p03090", "p03100", "p03120", "p03600",
			  "p03180", "p03220", "p03200", "p03162" };

			// Left as eight nulls; it only has to match the other arrays' length.
			object[] responseData = new object[8];

			string[] iconStrings = new string[]
			{ "Highlight", "Point", "Point", "Point", 
			  "Point", "Point", "Point", "Point"};

			//Inactivity Response Images
			int[]   responseIndices = new int[]
			{ -1,       HelpRequestAnimator.FLASH_PS_CHARACTERS,      HelpRequestAnimator.FLASH_PS_LOCATIONS,     HelpRequestAnimator.FLASH_PS_STAMPS,
			  HelpRequestAnimator.FLASH_PS_PLAY_BUTTON,     HelpRequestAnimator.FLASH_PS_SCRAPBOOK,      HelpRequestAnimator.FLASH_PS_SONGS,     HelpRequestAnimator.FLASH_PS_RECORD };

			// Pairs with yCoords at the same index; for example, entry 3 is placed at (700, 0).
			float[] xCoords = new float[] { 000, 250, -150, 700, -140, -100, 650, 700 };
			float[] yCoords = new float[] { 000, 100, 000, 000,  170,  370,  370, 170 };

			Inactivity.setResponseForInactivity(responseStrings, responseData, iconStrings, responseIndices, xCoords, yCoords, 5);
		}

		/// <summary>
		/// Checks Sound.music.Playing, so coming back to this menu while music is running doesn't
		/// restart the track.
		/// </summary>
		private void StartMusic()
		{
			// Start music upon entering submenu for the first time
			if(!(Sound.music.Playing))
			{
				Sound.playMusic("Menu");
			}
		}

		private void FreepaintClick()
		{
			// Freedraw is the only destination built with this menu as its parent; the others take
			// World.theWorld.
			World.theWorld.StartProject(new FreedrawProject(this));
		}

		private void ColouringClick()
		{
			World.theWorld.StartMenu(new ColoringPageMenu(World.theWorld));
		}

		private void Dot2DotClick()
		{
			World.theWorld.StartMenu(new DotToDotMenu(World.theWorld));
		}

		private void PaperProjectsClick()
		{
			World.theWorld.StartMenu(new PaperProjectMenu(World.theWorld));
		}

		private void CraftsClick()
		{
			World.theWorld.StartMenu(new CraftMenu(World.theWorld));
		}

		private void PartyProjectsClick()
		{
			World.theWorld.StartMenu(new CreateAPartyMenu(World.theWorld));
		}

		private void BookClick()
		{
			// The book project is started first and then handed to CreateABookMenu, so the menu
			// works on that same instance.
			BookProject p = new BookProject(World.theWorld);
			World.theWorld.StartProject(p);
			World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, p));
		}

		private void StartAcsChoiceMenu()
		{
			World.theWorld.StartGlobalChoiceMenu();
		}

		// Sound logic
		private void TransitionSound()
		{
			Sound.Sfx("ScreenTransition");
		}


		private void BackToAcsChoiceRolloverSound()
		{
			Sound.say("p00050");
		}
	}
}
