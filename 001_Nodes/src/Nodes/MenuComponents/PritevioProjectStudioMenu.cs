/*
 * Builds a menu of eight picture buttons and a back button over a full-canvas background. Each
 * button plays a shared transition sound and then opens another menu or starts a project through
 * World.theWorld. The constructor loads art from two folders, attaches the click handlers in a
 * fixed order and registers every button as a child node. It then sets up the inactivity prompts
 * and starts the Pritevio music unless music is already playing. The handlers keep no state of
 * their own, and all navigation goes through the global World instance.
 */
using System;

using System.Drawing;

using DACS.Images;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;


namespace DACS.Nodes.MenuComponents
{
	/// <summary>
	/// Summary description for PritevioProjectStudioMenu.
	/// </summary>
	public sealed class PritevioProjectStudioMenu : Menu
	{
		/// <summary>
		/// Creates a new <see cref="PritevioProjectStudioMenu" />
		/// </summary>
		/// <param name="parentNode">The node that referred us.</param>
        public PritevioProjectStudioMenu(Node parentNode)
            : base(parentNode)
        {
            // setup
            string paintingNavPath = FilePaths.PritevioProjectStudioMenu + @"/";
            // The back button's images come from the gallery utilities folder, not this menu's
            // folder, so the two image sets are located through different FilePaths entries.
            string extrasNavPath = FilePaths.getSingleFolderPath(FilePaths.BaseUtilitiesChild, 
                "Gallery") + @"/";
            // The background is created at the canvas width and height and is assigned before any
            // button is built.
            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                                                paintingNavPath + "A4PSMEN001.png");

            // create our buttons: paintings
            RolloverButton paintingButton1 =
                new RolloverButton(this, 250, 276,
                    paintingNavPath + "A4PSMEN002.png",
                    paintingNavPath + "A4PSMEN009.png");

            // Each RolloverButton takes this menu as parent, two coordinates, a normal image and a
            // rollover image. The buttons fall into a column at 0 (66, 265, 444), a column at 520
            // (66, 265, 444) and a middle pair at 250 (276, 444).
            RolloverButton paintingButton2 =
                new RolloverButton(this, 0, 66,
                    paintingNavPath + "A4PSMEN003.png",
                    paintingNavPath + "A4PSMEN010.png");

            RolloverButton paintingButton3 =
                new RolloverButton(this, 520, 66,
                    paintingNavPath + "A4PSMEN004.png",
                    paintingNavPath + "A4PSMEN011.png");

            RolloverButton paintingButton4 =
                new RolloverButton(this, 520, 444,
                    paintingNavPath + "A4PSMEN016.png",
                    paintingNavPath + "A4PSMEN017.png");

            RolloverButton paintingButton5 =
                new RolloverButton(this, 0, 265,
                    paintingNavPath + "A4PSMEN006.png",
                    paintingNavPath + "A4PSMEN013.png");

            RolloverButton paintingButton6 =
                new RolloverButton(this, 0, 444,
                    paintingNavPath + "A4PSMEN007.png",
                    paintingNavPath + "A4PSMEN014.png");

            RolloverButton paintingButton7 =
                new RolloverButton(this, 520, 265,
                    paintingNavPath + "A4PSMEN008.png",
                    paintingNavPath + "A4PSMEN015.png");

			RolloverButton paintingButton8 =
					new RolloverButton(this, 250, 444,
					paintingNavPath + "A4PSMEN005.png",
					paintingNavPath + "A4PSMEN012.png");

            // create our button: extras
            HighlightedButton backButton =
                new HighlightedButton(this, 60, 650,
                    extrasNavPath + "A1UTGAL011.png",
                    extrasNavPath + "A1UTGAL012.png");

            // setup our button actions
            paintingButton1.Click += new ButtonClickEventHandler(TransitionSound);
            // Handlers on one event run in the order they were added, so the transition sound
            // always starts before FreepaintClick launches the project.
            paintingButton1.Click += new ButtonClickEventHandler(FreepaintClick);
            paintingButton1.RolloverSay = "p03100";

            paintingButton2.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton2.Click += new ButtonClickEventHandler(ColouringClick);
            paintingButton2.RolloverSay = "p03120";

            paintingButton3.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton3.Click += new ButtonClickEventHandler(Dot2DotClick);
            paintingButton3.RolloverSay = "p03600";

            paintingButton4.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton4.Click += new ButtonClickEventHandler(PaperProjectsClick);
            paintingButton4.RolloverSay = "p03162";

            paintingButton5.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton5.Click += new ButtonClickEventHandler(CraftsClick);
            paintingButton5.RolloverSay = "p03180";

            paintingButton6.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton6.Click += new ButtonClickEventHandler(PartyProjectsClick);
            paintingButton6.RolloverSay = "p03200";

            paintingButton7.Click += new ButtonClickEventHandler(TransitionSound);
            paintingButton7.Click += new ButtonClickEventHandler(BookClick);
            paintingButton7.RolloverSay = "p03220";

			paintingButton8.Click += new ButtonClickEventHandler(TransitionSound);
			// The eighth button opens the Pritevio projects submenu rather than a project or a
			// shared menu.
			paintingButton8.Click += new ButtonClickEventHandler(PritevioProjectsClick);
			paintingButton8.RolloverSay = "p50005";

            // The back button uses the same transition-then-navigate order as the others.
            backButton.Click += new ButtonClickEventHandler(TransitionSound);
            backButton.Click += new ButtonClickEventHandler(StartAcsChoiceMenu);
            // A HighlightedButton is given a Rollover handler instead of a RolloverSay id, so its
            // voice line comes from BackToAcsChoiceRolloverSound.
            backButton.Rollover += new ButtonRolloverEventHandler(BackToAcsChoiceRolloverSound);

            // add components to our main child node list (this)
            m_childNode.Add(paintingButton1);
            m_childNode.Add(paintingButton2);
            m_childNode.Add(paintingButton3);
            m_childNode.Add(paintingButton4);
            m_childNode.Add(paintingButton5);
            m_childNode.Add(paintingButton6);
            m_childNode.Add(paintingButton7);
			m_childNode.Add(paintingButton8);
            // The back button is added last, after all eight painting buttons.
            m_childNode.Add(backButton);

            // Inactivity prompts are registered before the music starts, and both happen only
            // after every child button exists.
            SetupInactivity();

            // start music
            StartMusic();
        }

        /// <summary>
        /// Registers nine inactivity responses as parallel arrays, where index i of every array
        /// belongs to the same response. Adding or removing a prompt therefore means editing all
        /// six arrays at the same position. The first entry pairs "Highlight" with -1, and the
        /// other eight pair "Point" with a HelpRequestAnimator constant. Seven of the sound ids
        /// repeat the RolloverSay values of buttons one to seven, and every object and float entry
        /// is null or 0.
        /// </summary>
        private void SetupInactivity()
        {
            Inactivity.setResponseForInactivity(
                new String[] { "p03090", "p03100", "p03120", "p03600", "p03162", 
                                "p03180", "p03200", "p03220", "p50010" },
                new Object[] { null, null, null, null, null, null, null, null, null },
                new String[] { "Highlight", "Point", "Point", "Point", "Point",
                                "Point", "Point", "Point", "Point" },
                new Int32[]  { -1,          HelpRequestAnimator.FLASH_PRITEVIO_PS_CHARACTERS,     HelpRequestAnimator.FLASH_PRITEVIO_PS_LOCATIONS,    HelpRequestAnimator.FLASH_PRITEVIO_PS_STAMPS,      HelpRequestAnimator.FLASH_PRITEVIO_PS_RECORD, 
                                HelpRequestAnimator.FLASH_PRITEVIO_PS_PLAY_BUTTON,      HelpRequestAnimator.FLASH_PRITEVIO_PS_SONGS,     HelpRequestAnimator.FLASH_PRITEVIO_PS_SCRAPBOOK,     HelpRequestAnimator.FLASH_PRITEVIO_PS_RENAME },
                new Single[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 },
                new Single[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 },
                5);
        }

        /// <summary>
        /// The Playing check means returning to this menu while a track is running does not restart
        /// it.
        /// </summary>
        private void StartMusic()
        {
            // only if music not already playing
            if (!Sound.music.Playing)
            {
                Sound.playMusic("Pritevio");
            }
        }
		
		/// <summary>
		/// Custom event handlers to start projects.
		/// </summary>

        private void FreepaintClick()
        {
            // Unlike the other handlers, this one passes the menu itself as the new project's
            // parent, not World.theWorld.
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
            World.theWorld.StartMenu(new AccessoryCraftMenu(World.theWorld));
        }

        private void PartyProjectsClick()
        {
            World.theWorld.StartMenu(new CreateAPartyMenu(World.theWorld));			
        }

        private void BookClick()
        {
            // One BookProject instance is created, started as the current project, and then handed
            // to CreateABookMenu. Because of this, the menu works on the same project that was
            // just started.
            BookProject b = new BookProject(World.theWorld);
            World.theWorld.StartProject(b);
            World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, b));
           
        }

		private void PritevioProjectsClick()
		{
			World.theWorld.StartMenu(new PritevioProjectsMenu(World.theWorld));
		}

        private void StartAcsChoiceMenu()
        {
            // Leaves this menu for the global helper choice menu.
            World.theWorld.StartGlobalChoiceMenu();
        }

        private void TransitionSound()
        {
            // This sound is shared by the click chains of all nine buttons.
            Sound.Sfx("ScreenTransition");
        }

        private void BackToAcsChoiceRolloverSound()
        {
            // Plays when the pointer rolls over the back button.
            Sound.say("p00050"); // Go to choose a helper Menu
        }
	}
}
