/*
 * Builds the Project Studio menu screen: a full-canvas background, eight two-image rollover
 * buttons that each open a project or submenu, and a highlighted back button that returns to the
 * global choice menu. Every button's Click event gets TransitionSound first and then its own
 * navigation handler. The buttons join the menu only when added to m_childNode. After wiring the
 * buttons, the constructor registers idle prompts with Inactivity and starts the background music
 * if none is playing. Each navigation handler goes through World.theWorld, calling StartMenu for a
 * new menu node, StartProject for a project, or both for the book.
 */
using DACS.Images;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents.Buttons;


namespace DACS.Nodes.MenuComponents {
    /// <summary>
    /// This class is the menu of Project Studio, which is Talrefen's Utilities.
    /// </summary>
    public sealed class TalrefenProjectStudioMenu : Menu {

        /// <summary>
        /// Constructs the menu and takes images of the buttons.
        /// It also starts the background song.
        /// </summary>
        /// <param name="parentNode"></param>
        public TalrefenProjectStudioMenu(Node parentNode)
            : base(parentNode) {

            // Both paths end with a slash so file names can be appended directly. The back
            // button's images come from the gallery folder under the utilities path, not from this
            // menu's folder.
            string path = FilePaths.TalrefenProjectStudioMenu + @"/";
            string galleryPath = FilePaths.getSingleFolderPath(FilePaths.BaseUtilitiesChild, "Gallery") + @"/";

            // The background covers the full canvas size given by the base class fields.
            this.m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, path + @"A5PSMEN001.png");

            // Each RolloverButton takes this menu as parent, an x and y position, and two image
            // files. The buttons form a grid with columns at x 0, 250 and 520 and rows near y 66,
            // 265 and 444; free paint sits at (250, 276).
            RolloverButton freepaintButton = new RolloverButton(this, 250, 276, path + "A5PSMEN002.png", path + "A5PSMEN009.png");
            RolloverButton coloringButton = new RolloverButton(this, 0, 66, path + "A5PSMEN003.png", path + "A5PSMEN010.png");
            RolloverButton dot2dotButton = new RolloverButton(this, 520, 66, path + "A5PSMEN004.png", path + "A5PSMEN011.png");
            RolloverButton paperButton = new RolloverButton(this, 520, 444, path + "A5PSMEN016.png", path + "A5PSMEN017.png");
            RolloverButton craftsButton = new RolloverButton(this, 0, 265, path + "A5PSMEN006.png", path + "A5PSMEN013.png");
            RolloverButton partyButton = new RolloverButton(this, 0, 444, path + "A5PSMEN007.png", path + "A5PSMEN014.png");
            RolloverButton bookButton = new RolloverButton(this, 520, 265, path + "A5PSMEN008.png", path + "A5PSMEN015.png");
            RolloverButton talrefenProjectsButton = new RolloverButton(this, 250, 444, path + "A5PSMEN005.png", path + "A5PSMEN012.png");

            // The back button is a HighlightedButton at (60, 650), below the grid. Unlike the
            // other eight, it has a Rollover handler instead of a RolloverSay clip.
            HighlightedButton backtoAcsChoiceMenubtn = new HighlightedButton(this, 60, 650, galleryPath + "A1UTGAL011.png", galleryPath + "A1UTGAL012.png");

            // On every button TransitionSound is subscribed before the navigation handler. Under
            // ordinary multicast invocation this requests the transition effect before the next
            // menu or project is started.
            freepaintButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            freepaintButton.Click += new ButtonClickEventHandler(this.FreepaintClick);
            // RolloverSay holds this button's speech clip identifier; the same identifiers
            // reappear in SetupInactivity's say list.
            freepaintButton.RolloverSay = "p03100";

            coloringButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            coloringButton.Click += new ButtonClickEventHandler(this.ColouringClick);
            coloringButton.RolloverSay = "p03120";

            dot2dotButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            dot2dotButton.Click += new ButtonClickEventHandler(this.Dot2DotClick);
            dot2dotButton.RolloverSay = "p03600";

            paperButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            paperButton.Click += new ButtonClickEventHandler(this.PaperProjectsClick);
            paperButton.RolloverSay = "p03162";

            craftsButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            craftsButton.Click += new ButtonClickEventHandler(this.CraftsClick);
            craftsButton.RolloverSay = "p03180";

            partyButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            partyButton.Click += new ButtonClickEventHandler(this.PartyProjectsClick);
            partyButton.RolloverSay = "p03200";

            bookButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            bookButton.Click += new ButtonClickEventHandler(this.BookClick);
            bookButton.RolloverSay = "p03220";

            talrefenProjectsButton.Click += new ButtonClickEventHandler(this.TransitionSound);
            talrefenProjectsButton.Click += new ButtonClickEventHandler(this.TalrefenProjectsClick);
            talrefenProjectsButton.RolloverSay = "p60790";

            backtoAcsChoiceMenubtn.Click += new ButtonClickEventHandler(this.TransitionSound);
            backtoAcsChoiceMenubtn.Click += new ButtonClickEventHandler(this.StartAcsChoiceMenu);
            backtoAcsChoiceMenubtn.Rollover += new ButtonRolloverEventHandler(this.BackToAcsChoiceRolloverSound);
        
            // Each button is added to m_childNode after its handlers are attached, so it joins the
            // menu already wired.
            m_childNode.Add(freepaintButton);
            m_childNode.Add(coloringButton);
            m_childNode.Add(dot2dotButton);
            m_childNode.Add(paperButton);
            m_childNode.Add(craftsButton);
            m_childNode.Add(partyButton);
            m_childNode.Add(bookButton);
            m_childNode.Add(talrefenProjectsButton);
            m_childNode.Add(backtoAcsChoiceMenubtn);

            // Inactivity setup and music start run last, after all children are in place. Both act
            // on the shared Inactivity and Sound services rather than on this node's fields.
            SetupInactivity();
            StartMusic();
           
        }
        /// <summary>
        /// Sets the say, sound and animation for the inactivity.
        /// </summary>
        private void SetupInactivity() {

            // The six arrays passed to setResponseForInactivity are parallel, each nine long, and
            // index i of each describes one idle prompt: say[i] is the clip, sound[i] the effect
            // and anim[i] the help animation. Index 0 pairs its clip with "Highlight" and anim -1,
            // while indexes 1 to 8 pair a clip with "Point" and a flash animation constant. A new
            // prompt needs an entry at the same index in every array.
            string[] say = new string[]{ 
                "p03090",
                "p03100",
                "p03120",
                "p03600",
	            "p60790",
                "p03180",
                "p03220",
                "p03162",
                "p03200"
            };
            // A new object array holds nine nulls, so no prompt carries a response object.
            object[] responses = new object[9];
            string[] sound = new string[]{ 
                "Highlight",
                "Point",
                "Point",
                "Point",
                "Point",
                "Point",
                "Point",
                "Point",
                "Point"
            };
            int[] anim = new int[]{	-1,
                HelpRequestAnimator.FLASH_TALREFEN_PS_CHARACTERS, 
                HelpRequestAnimator.FLASH_TALREFEN_PS_LOCATIONS, 
                HelpRequestAnimator.FLASH_TALREFEN_PS_STAMPS, 
                HelpRequestAnimator.FLASH_TALREFEN_PS_RENAME,
                HelpRequestAnimator.FLASH_TALREFEN_PS_PLAY_BUTTON,
                HelpRequestAnimator.FLASH_TALREFEN_PS_SCRAPBOOK,
                HelpRequestAnimator.FLASH_TALREFEN_PS_RECORD,
                HelpRequestAnimator.FLASH_TALREFEN_PS_SONGS
            };
            // New float arrays hold zeros, so every prompt gets x and y percentages of 0.
            float[] xPercent = new float[9];
            float[] yPercent = new float[9];

            Inactivity.setResponseForInactivity(say, responses, sound, anim, xPercent, yPercent, 5);

        }
        /// <summary>
        /// Starts the background music.
        /// </summary>
        private void StartMusic() {
            // The check keeps an already playing track from being restarted each time this menu is
            // constructed.
            if (!Sound.music.Playing) {
                Sound.playMusic("Talrefen");
            }

        }
        /// <summary>
        /// Starts the Freepainting
        /// </summary>
        private void FreepaintClick() {
            // Free paint passes this menu as the project's parent node, whereas every other
            // handler passes World.theWorld.
            World.theWorld.StartProject(new FreedrawProject(this));
        }
        /// <summary>
        /// Starts the coloring page menu node.
        /// </summary>
        private void ColouringClick() {
            // Each submenu is built with World.theWorld as its parent and handed to StartMenu;
            // none of these handlers keeps a reference to the new node.
            World.theWorld.StartMenu(new ColoringPageMenu(World.theWorld));
        }
        /// <summary>
        /// Starts the dottodot menu node.
        /// </summary>
        private void Dot2DotClick() {
            World.theWorld.StartMenu(new DotToDotMenu(World.theWorld));
        }
        /// <summary>
        /// Starts the paper project menu node.
        /// </summary>
        private void PaperProjectsClick() {
            World.theWorld.StartMenu(new PaperProjectMenu(World.theWorld));
        }
        /// <summary>
        /// Starts the accessory project menu node.
        /// </summary>
        private void CraftsClick() {
            World.theWorld.StartMenu(new AccessoryCraftMenu(World.theWorld));
        }
        /// <summary>
        /// Starts the party menu node.
        /// </summary>
        private void PartyProjectsClick() {
            World.theWorld.StartMenu(new CreateAPartyMenu(World.theWorld));
        }
        /// <summary>
        /// Starts theBook project.
        /// </summary>
        private void BookClick() {
            // The book project is created and started first. The same instance p is then given to
            // CreateABookMenu, so the book menu works on the project just started rather than on a
            // fresh one.
            BookProject p = new BookProject(World.theWorld);
            World.theWorld.StartProject(p);
            World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, p));
            
        }
        /// <summary>
        /// Starts the talrefen projects menu node.
        /// </summary>
        private void TalrefenProjectsClick() {
            // Opens the second-level Talrefen projects menu, whose buttons start the individual
            // projects.
            World.theWorld.StartMenu(new TalrefenProjectsMenu(World.theWorld));
        }
        /// <summary>
        /// Starts the accessories choice menu node.
        /// </summary>
        private void StartAcsChoiceMenu() {
            // Returns to the global choice menu by asking World rather than constructing a menu
            // node here.
            World.theWorld.StartGlobalChoiceMenu();
        }
        /// <summary>
        /// The transition sound.
        /// </summary>
        private void TransitionSound() {
            // Subscribed to the Click event of all nine buttons, so every button press plays this
            // effect.
            Sound.Sfx("ScreenTransition");
        }
        /// <summary>
        /// The  rollover say for the ouside page screen button.
        /// </summary>
        private void BackToAcsChoiceRolloverSound() {
            Sound.say("p00050"); // the outside page back button rollover say
        }
    }
}
