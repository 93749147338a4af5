/*
 * Builds the dinosaur and checklist accessory projects and the two menus that lead to them. Each
 * project constructor registers an ordered list of steps through AddStep: an intro, one or more
 * design steps and a final print step. GenerateProjectOutput then fetches the designed images by
 * index with GetPrintOutput, rotates and cuts them, and pastes the pieces onto a background
 * bitmap. The menus build buttons whose rollover handlers play a highlight effect and speech, and
 * whose click handlers hand a new project or menu to World.theWorld, which switches screens.
 */
using System.Drawing;

namespace DACS.Nodes.Projects
{
    /// <summary>
    /// Glider project: three design steps feed one composed sheet, followed by a two-page set of
    /// instruction images.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsDino)]
    public sealed class DinoProjectsGlider : Project
    {
        /// <summary>
        /// Steps are added in the order the user walks through them. The design steps receive the
        /// numbers 1, 2 and 3 and the print step receives 4.
        /// </summary>
        public DinoProjectsGlider(Node parentNode)
            : base(parentNode)
        {
            string introPath = FilePaths.DinoProjectsIntro;
            string designPath = FilePaths.DinoProjectsGlider;
            
            // Two parallel arrays of equal length: message ids on the first row and a per-message
            // value on the second. Only "p07522" carries a value (4), which is the same value
            // GliderRollover pairs with that id in the menu.
            object[][] introMessages = { 
                                           new string[] { "p30300", "p07522", "p30303", "p07043" }, 
                                           new object[] { null, 4, null, null } };
            // Both design messages take a null second entry, because new object[2] is a
            // two-element array of nulls that matches the two ids.
            object[][] designMessages = { new string[] { "p30120", "p30122" }, new object[2] };

            // The intro uses the shared dino intro folder, which the mask project also uses for
            // its first image. The trailing 206 is passed through unchanged.
            AddStep(new DACS.Nodes.Projects.ProjectSteps.IntroProjectStep(this, 
                introPath + "/A3NPSET001.png", introPath + "/A3NP5MN001.png", introMessages, 206));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.DesignProjectStep(
                this, designPath + "/A3NP5STEP1.png", designMessages, designPath + "/A3NP5TP1L1.png", 1));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.DesignProjectStep(
                this, designPath + "/A3NP5STEP2.png", "p30160", designPath + "/A3NP5TP2L1.png", 2));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.DesignProjectStep(
                this, designPath + "/A3NP5STEP3.png", "p30150", designPath + "/A3NP5TP3L1.png", 3));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.PrintProjectStep(this, 4));
        }

        /// <summary>
        /// Composes the glider onto one 1575×1215 ARGB sheet. The order of the calls matters.
        /// RotateFlip changes an image in place, so every rectangle or polygon after a rotation is
        /// given in the coordinates of the image as it is rotated at that point.
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            string bgPath = FilePaths.DinoProjectsGlider + "/A3NP5TP4L1.png";

            System.Drawing.Bitmap returnBmp = new System.Drawing.Bitmap(1575, 1215, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            System.Drawing.Graphics returnBmpGfx = System.Drawing.Graphics.FromImage(returnBmp);
            // Drawing the background first gives the sheet a base under and around the pasted
            // pieces.
            System.Drawing.Image background = System.Drawing.Image.FromFile(bgPath);
            returnBmpGfx.DrawImage(background, new System.Drawing.Point(0, 0));

            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorKey(System.Drawing.Color.FromArgb(255, 206, 226, 255), System.Drawing.Color.FromArgb(255, 206, 226, 255));

            // GetPrintOutput is called with 1, 3 and 2 in this method, the same numbers given to
            // the three design steps in the constructor.
            System.Drawing.Image printOutput = GetPrintOutput(1);
            // Rotating 270° clockwise lays the first design sideways before its two left-hand
            // pieces are cut out.
            printOutput.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);

            // The rectangle is read in source coordinates. Here it is the 105×295 area at
            // (260,425) of the rotated image, copied to the point (585,610).
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(585, 610),
                new System.Drawing.Rectangle(260, 425, 105, 295), 2f);
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(668, 30),
                new System.Drawing.Rectangle(300, 305, 65, 128), 2f);

            // A further 180° turn brings the first design to 450° in total, which is 90° clockwise
            // from the original. The next two rectangles come from this opposite orientation.
            printOutput.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);

            // These pieces sit at x=775, to the right of the matching pieces pasted at 585 and
            // 668. Their source rectangles have nearly the same sizes (105×290 against 105×295,
            // and 70×130 against 65×128).
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(775, 610),
                new System.Drawing.Rectangle(510, 430, 105, 290), 2f);
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(775, 25),
                new System.Drawing.Rectangle(510, 305, 70, 130), 2f);

            // The third design is not rotated. It is split into left and right halves.
            System.Drawing.Image wings = GetPrintOutput(3);

            // Left half: the rectangle is (0,0,Width/2,Height). With a width of 1000 that covers
            // columns 0–499, pasted starting at x=-250, so part of the piece lies left of the
            // sheet's edge.
            PrintUtilities.CopyRectangleSubregion(returnBmp, wings, new System.Drawing.Point(-250, 130),
                new System.Drawing.Rectangle(0, 0, wings.Width / 2, wings.Height), 2f);
            // Right half: it starts at Width/2. With an odd width such as 1001 both halves are 500
            // wide starting at 0 and 500, so the last column is not copied.
            PrintUtilities.CopyRectangleSubregion(returnBmp, wings, new System.Drawing.Point(800, 130),
                new System.Drawing.Rectangle(wings.Width / 2, 0, wings.Width / 2, wings.Height), 2f);

            // The second design is turned 90° clockwise, and the polygon vertices below are given
            // in that orientation.
            System.Drawing.Image body = GetPrintOutput(2);
            body.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);

            // First of three polygon pieces from one side of the body. This quadrilateral shares
            // the vertex (1175,1337) with the two pieces that follow.
            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(472, 322),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(1106, 1216),
                    new System.Drawing.Point(1300, 1036),
                    new System.Drawing.Point(1297, 1131),
                    new System.Drawing.Point(1175, 1337)
            }, 2f);

            // The triangle's corners (1175,1337) and (1332,1340) are also vertices of the
            // six-sided piece below, so the two pieces meet along that edge.
            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(444, 607),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(1175, 1337),
                    new System.Drawing.Point(1256, 1201),
                    new System.Drawing.Point(1332, 1340)
            }, 2f);

            // Largest piece from this side. Its vertices reach y=1912, so the rotated body image
            // must be at least that tall for the polygon to lie inside it.
            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(37, 732),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(928, 1459),
                    new System.Drawing.Point(1135, 1267),
                    new System.Drawing.Point(1175, 1337),
                    new System.Drawing.Point(1332, 1340),
                    new System.Drawing.Point(993, 1912),
                    new System.Drawing.Point(929, 1912)
            }, 2f);

            // Turning 180° from the 90° orientation gives 270°. The next three polygons take the
            // other side's pieces in this flipped frame.
            body.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);

            // This mirrors the first polygon. The three pieces on this side share the vertices
            // (872,1334) and (714,1334), the same way (1175,1337) and (1332,1340) link the pieces
            // above.
            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(1101, 319),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(939, 1210),
                    new System.Drawing.Point(747, 1032),
                    new System.Drawing.Point(750, 1126),
                    new System.Drawing.Point(872, 1334)
            }, 2f);

            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(1130, 608),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(872, 1334),
                    new System.Drawing.Point(790, 1196),
                    new System.Drawing.Point(714, 1334)
            }, 2f);

            // Pasted at x=1539, near the right edge of the 1575-wide sheet, opposite the matching
            // piece at x=37 on the left.
            PrintUtilities.CopyPolygonSubregion(returnBmp, body, new System.Drawing.Point(1539, 733),
                new System.Drawing.Point[] { 
                    new System.Drawing.Point(1116, 1453),
                    new System.Drawing.Point(911, 1262),
                    new System.Drawing.Point(872, 1334),
                    new System.Drawing.Point(714, 1334),
                    new System.Drawing.Point(1052, 1908),
                    new System.Drawing.Point(1116, 1908)
            }, 2f);

            // The background is drawn a second time on top of everything pasted. The pasted pieces
            // stay visible only where the background image has transparent pixels.
            background = System.Drawing.Image.FromFile(bgPath);
            returnBmpGfx.DrawImage(background, new System.Drawing.Point(0, 0));

            // The Graphics object, the loaded images and the three print outputs are disposed
            // here. returnBmp stays open because the caller receives it.
            returnBmpGfx.Dispose();
            printOutput.Dispose();
            wings.Dispose();
            body.Dispose();
            background.Dispose();

            Bitmap[] returnValue = new Bitmap[1];
            returnValue[0] = returnBmp;
            return returnValue;
        }

        /// <summary>
        /// Loads two instruction pages, in order, as new Bitmaps from the glider folder on each
        /// call.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            Bitmap[] returnValue = new Bitmap[2];
            returnValue[0] = new Bitmap(FilePaths.DinoProjectsGlider + "/A3NP5INST1.png");
            returnValue[1] = new Bitmap(FilePaths.DinoProjectsGlider + "/A3NP5INST2.png");
            return returnValue;
        }
    }

    /// <summary>
    /// Mask project: one design step and a single sheet with one pasted region.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsDino)]
    public sealed class DinoProjectsMask : Project
    {
        public DinoProjectsMask(Node parentNode)
            : base(parentNode)
        {
            string introPath = FilePaths.DinoProjectsIntro;
            string designPath = FilePaths.DinoProjectsMask;

            // As in the glider intro, only "p07522" carries a value, here 2. This matches what
            // MaskRollover pairs with that id.
            object[][] introMessages = { 
                                           new string[] { "p39260", "p07522", "p30264", "p07043" }, 
                                           new object[] { null, 2, null, null } };
            AddStep(new DACS.Nodes.Projects.ProjectSteps.IntroProjectStep(this, introPath + "/A3NPSET001.png", 
                introPath + "/A3NP1MN001.png", introMessages, 214));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.DesignProjectStep(
                this, designPath + "/A3NP1STEP1.png", "p30090",  designPath + "/A3NP1TP1L1.png", 1));
            // The print step receives 2, one more than the single design step's number.
            AddStep(new DACS.Nodes.Projects.ProjectSteps.PrintProjectStep(this, 2));
        }

        /// <summary>
        /// Builds a 792×612 bitmap, draws the mask background at its own size, then pastes one
        /// 590×589 area of design 1, taken from (215,92), at the point (99,14).
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            string bgPath = FilePaths.DinoProjectsMask + "/A3NP1TP2L1.png";

            System.Drawing.Bitmap returnBmp = new System.Drawing.Bitmap(792, 612);
            System.Drawing.Graphics returnBmpGfx = System.Drawing.Graphics.FromImage(returnBmp);
            System.Drawing.Image background = System.Drawing.Image.FromFile(bgPath);
            // The background is drawn at its native width and height, so any part larger than
            // 792×612 falls outside the bitmap.
            returnBmpGfx.DrawImage(background, 0, 0, background.Width, background.Height);

            System.Drawing.Image printOutput = GetPrintOutput(1);

            // A last argument of 1 is used here, where every copy in the glider uses 2f.
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(99, 14), new System.Drawing.Rectangle(215, 92, 590, 589), 1);

            returnBmpGfx.Dispose();
            printOutput.Dispose();
            background.Dispose();

            Bitmap[] returnValue = new Bitmap[1];
            returnValue[0] = returnBmp;
            return returnValue;
        }

        /// <summary>
        /// Returns a single instruction page.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            Bitmap[] returnValue = new Bitmap[1];
            returnValue[0] = new Bitmap(FilePaths.DinoProjectsMask + "/A3NP1INST1.png");
            return returnValue;
        }
    }
}

namespace DACS.Nodes.MenuComponents
{
    /// <summary>
    /// Menu of five dino projects laid out in two rows. The top row sits at y=235 with x=200, 380
    /// and 560, and the bottom row sits at y=411 with x=290 and 470, halfway between the top-row
    /// positions.
    /// </summary>
    public sealed class DinoProjectsMenu : Menu
    {
        public DinoProjectsMenu(Node parentNode)
            : base(parentNode)
        {
            string menuFolderPath = FilePaths.DinoProjectsMenu + "/";

            // All five buttons share this one highlight image.
            string highlightPath = menuFolderPath + "A3NPMEN007.png";

            m_menuImage = new Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolderPath + "A3NPMEN001.png");

            // Each button gets a Rollover handler that plays sound and speech, and a Click handler
            // that starts its project.
            Buttons.HighlightedButton animeFlipbookButton = new Buttons.HighlightedButton(this, 200, 235,
                menuFolderPath + "A3NPMEN002.png", highlightPath);
            animeFlipbookButton.Rollover += FlipbookRollover;
            animeFlipbookButton.Click += FlipbookClick;

            Buttons.HighlightedButton panimationCardButton = new Buttons.HighlightedButton(this, 380, 235,
                menuFolderPath + "A3NPMEN003.png", highlightPath);
            panimationCardButton.Rollover += CardRollover;
            panimationCardButton.Click += CardClick;

            Buttons.HighlightedButton miniGliderButton = new Buttons.HighlightedButton(this, 560, 235,
                menuFolderPath + "A3NPMEN004.png", highlightPath);
            miniGliderButton.Rollover += GliderRollover;
            miniGliderButton.Click += GliderClick;

            Buttons.HighlightedButton flapMonsterMaskButton = new Buttons.HighlightedButton(this, 290, 411,
                menuFolderPath + "A3NPMEN005.png", highlightPath);
            flapMonsterMaskButton.Rollover += MaskRollover;
            flapMonsterMaskButton.Click += MaskClick;

            Buttons.HighlightedButton fingerPuppetsButton = new Buttons.HighlightedButton(this, 470, 411,
                menuFolderPath + "A3NPMEN006.png", highlightPath);
            fingerPuppetsButton.Rollover += PuppetsRollover;
            fingerPuppetsButton.Click += PuppetsClick;

            // Buttons become child nodes in this order. The menu only holds them through
            // m_childNode.
            m_childNode.Add(animeFlipbookButton);
            m_childNode.Add(panimationCardButton);
            m_childNode.Add(miniGliderButton);
            m_childNode.Add(flapMonsterMaskButton);
            m_childNode.Add(fingerPuppetsButton);
        }

        /// <summary>
        /// Rollover handlers play the "Highlight" effect, then speak a two-row message array: ids
        /// on the first row and paired values on the second.
        /// </summary>
        void FlipbookRollover()
        {
            Sound.Sfx("Highlight");
            // "[450]" is paired with the project's id and 4 with "p07522". The glider and flipbook
            // use 4, while the mask and puppets use 2.
            object rolloverMessages = new object[][] { new string[] { "p39070", "p07522" }, new object[] { "[450]", 4 } };
            Sound.say(rolloverMessages);
        }

        void CardRollover()
        {
            Sound.Sfx("Highlight");
            object rolloverMessages = new object[][] { new string[] { "p39270", "p07522" }, new object[] { "[450]", 4 } };
            Sound.say(rolloverMessages);
        }

        void GliderRollover()
        {
            Sound.Sfx("Highlight");
            object rolloverMessages = new object[][] { new string[] { "p30300", "p07522" }, new object[] { "[450]", 4 } };
            Sound.say(rolloverMessages);
        }

        void MaskRollover()
        {
            Sound.Sfx("Highlight");
            object rolloverMessages = new object[][] { new string[] { "p39260", "p07522" }, new object[] { "[450]", 2 } };
            Sound.say(rolloverMessages);
        }

        void PuppetsRollover()
        {
            Sound.Sfx("Highlight");
            object rolloverMessages = new object[][] { new string[] { "p30280", "p07522" }, new object[] { "[450]", 2 } };
            Sound.say(rolloverMessages);
        }

        /// <summary>
        /// Click handlers play "Select" before creating a fresh project with World.theWorld as
        /// parent, so each click starts a new instance.
        /// </summary>
        void FlipbookClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(
                new Projects.DinoProjectsFlipbook(World.theWorld)
            );
        }

        void CardClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(
                new Projects.DinoProjectsCard(World.theWorld)
            );
        }

        void GliderClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(
                new Projects.DinoProjectsGlider(World.theWorld)
            );
        }

        void MaskClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(
                new Projects.DinoProjectsMask(World.theWorld)
            );
        }

        void PuppetsClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(
                new Projects.DinoProjectsFingerPuppets(World.theWorld)
            );
        }
    }

    /// <summary>
    /// Project studio hub: eight rollover buttons lead to projects or sub-menus, and a gallery
    /// button returns to the global choice menu. It also sets inactivity prompts and starts music.
    /// </summary>
    public sealed class DinoProjectStudioMenu : Menu
    {
        public DinoProjectStudioMenu(Node parentNode)
            : base(parentNode)
        {
            string menuFolderPath = FilePaths.DinoProjectStudioMenu + "/";

            // Gallery button images come from the shared utilities "Gallery" folder instead of
            // this menu's folder.
            string galleryFolderPath = FilePaths.getSingleFolderPath(FilePaths.BaseUtilitiesChild, "Gallery") + "/";

            m_menuImage = new Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuFolderPath + "A3PSMEN001.png");

            Buttons.RolloverButton freePaintButton = new Buttons.RolloverButton(this, 250f, 276f,
                menuFolderPath + "A3PSMEN002.png", menuFolderPath + "A3PSMEN009.png");

            Buttons.RolloverButton coloringPagesButton = new Buttons.RolloverButton(this, 0f, 66f,
                menuFolderPath + "A3PSMEN003.png", menuFolderPath + "A3PSMEN010.png");

            Buttons.RolloverButton dotToDotProjectButton = new Buttons.RolloverButton(this, 520f, 66f,
                menuFolderPath + "A3PSMEN004.png", menuFolderPath + "A3PSMEN011.png");

            Buttons.RolloverButton paperWorldsButton = new Buttons.RolloverButton(this, 520f, 444f,
                menuFolderPath + "A3PSMEN008.png", menuFolderPath + "A3PSMEN015.png");               

            Buttons.RolloverButton craftsButton = new Buttons.RolloverButton(this, 0f, 265f,
                menuFolderPath + "A3PSMEN005.png", menuFolderPath + "A3PSMEN012.png");

            Buttons.RolloverButton candydaysProjectButton = new Buttons.RolloverButton(this, 0f, 444f,
                menuFolderPath + "A3PSMEN007.png", menuFolderPath + "A3PSMEN014.png");

            Buttons.RolloverButton createABookButton = new Buttons.RolloverButton(this, 520f, 265f,
                menuFolderPath + "A3PSMEN006.png", menuFolderPath + "A3PSMEN013.png");

            Buttons.RolloverButton dinoProjectsButton = new Buttons.RolloverButton(this, 250f, 444f,
                menuFolderPath + "A3PSMEN016.png", menuFolderPath + "A3PSMEN017.png");


            // Unlike the others, this is a HighlightedButton placed at (60,650). It speaks through
            // a Rollover handler instead of a RolloverSay id.
            Buttons.HighlightedButton openGalleryButton = new Buttons.HighlightedButton(this, 60, 650,
                 galleryFolderPath + "A1UTGAL011.png", galleryFolderPath + "A1UTGAL012.png");


            // TransitionSound is subscribed before each navigation handler. Event handlers run in
            // subscription order, so the transition effect is triggered before the screen changes.
            freePaintButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            freePaintButton.Click += new Buttons.ButtonClickEventHandler(FreepaintClick);
            freePaintButton.RolloverSay = "p03100";

            coloringPagesButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            coloringPagesButton.Click += new Buttons.ButtonClickEventHandler(ColouringClick);
            coloringPagesButton.RolloverSay = "p03120";

            dotToDotProjectButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            dotToDotProjectButton.Click += new Buttons.ButtonClickEventHandler(Dot2DotClick);
            dotToDotProjectButton.RolloverSay = "p03600";

            paperWorldsButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            paperWorldsButton.Click += new Buttons.ButtonClickEventHandler(PaperProjectsClick);
            paperWorldsButton.RolloverSay = "p03162";

            craftsButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            craftsButton.Click += new Buttons.ButtonClickEventHandler(CraftsClick);
            craftsButton.RolloverSay = "p03180";

            candydaysProjectButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            candydaysProjectButton.Click += new Buttons.ButtonClickEventHandler(PartyProjectsClick);
            candydaysProjectButton.RolloverSay = "p03200";

            createABookButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            createABookButton.Click += new Buttons.ButtonClickEventHandler(BookClick);
            createABookButton.RolloverSay = "p03220";

            dinoProjectsButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            dinoProjectsButton.Click += new Buttons.ButtonClickEventHandler(DinoProjectsClick);
            dinoProjectsButton.RolloverSay = "p30135";

            // The gallery button also plays the transition sound first. Its rollover speech comes
            // from BackToAcsChoiceRolloverSound.
            openGalleryButton.Click += new Buttons.ButtonClickEventHandler(TransitionSound);
            openGalleryButton.Click += new Buttons.ButtonClickEventHandler(StartAcsChoiceMenu);
            openGalleryButton.Rollover += new Buttons.ButtonRolloverEventHandler(BackToAcsChoiceRolloverSound);


            m_childNode.Add(freePaintButton);
            m_childNode.Add(coloringPagesButton);
            m_childNode.Add(dotToDotProjectButton);
            m_childNode.Add(paperWorldsButton);
            m_childNode.Add(craftsButton);
            m_childNode.Add(candydaysProjectButton);
            m_childNode.Add(createABookButton);
            m_childNode.Add(dinoProjectsButton);
            m_childNode.Add(openGalleryButton);

            // Inactivity responses are set up before the music starts, once all buttons exist.
            SetupInactivity();
            StartMusic();
        }

        /// <summary>
        /// Registers what happens when the user is idle. The ids at positions 2 to 9 are the
        /// RolloverSay ids of the eight rollover buttons, in the order those buttons are wired.
        /// </summary>
        void SetupInactivity()
        {
            // Each array holds nine entries read by position. The first entry pairs "Highlight"
            // with -1, and each later one pairs "Point" with a HelpRequestAnimator flash constant.
            // The two float arrays are all zeros. A prompt added or removed here has to change all
            // six arrays at the same position.
            Inactivity.setResponseForInactivity(
                new string[]
                {
                    "p03090", "p03100", "p03120", "p03600", "p03162", "p03180", "p03200", "p03220", "p30135"
                },

                new object[9],

                new string[]
                {
                    "Highlight", "Point", "Point", "Point", "Point", "Point", "Point", "Point", "Point"
                },

                new int[]
                {
                    -1, HelpRequestAnimator.FLASH_DINO_PS_CHARACTERS, HelpRequestAnimator.FLASH_DINO_PS_LOCATIONS, HelpRequestAnimator.FLASH_DINO_PS_STAMPS, HelpRequestAnimator.FLASH_DINO_PS_RECORD, HelpRequestAnimator.FLASH_DINO_PS_PLAY_BUTTON, HelpRequestAnimator.FLASH_DINO_PS_SONGS, HelpRequestAnimator.FLASH_DINO_PS_SCRAPBOOK, HelpRequestAnimator.FLASH_DINO_PS_RENAME
                },

                new float[]
                {
                    0, 0, 0, 0, 0, 0, 0, 0, 0
                },

                new float[]
                {
                    0, 0, 0, 0, 0, 0, 0, 0, 0
                },

                5
            );
        }

        /// <summary>
        /// Checks Playing first, so returning to this menu while music is already playing leaves
        /// the current track running.
        /// </summary>
        private void StartMusic()
        {
            if (!Sound.music.Playing)
            {
                Sound.playMusic("Dino");
            }
        }

        /// <summary>
        /// Passes this menu as the parent node, where the other handlers pass World.theWorld.
        /// </summary>
        void FreepaintClick()
        {
            World.theWorld.StartProject(
                new Projects.FreedrawProject(this)
            );
        }

        void ColouringClick()
        {
            World.theWorld.StartMenu(
                new ColoringPageMenu(World.theWorld)
            );
        }

        void Dot2DotClick()
        {
            World.theWorld.StartMenu(
                new DotToDotMenu(World.theWorld)
            );
        }

        void PaperProjectsClick()
        {
            World.theWorld.StartMenu(
                new PaperProjectMenu(World.theWorld)
            );
        }

        void CraftsClick()
        {
            World.theWorld.StartMenu(
                new AccessoryCraftMenu(World.theWorld)
            );
        }

        void PartyProjectsClick()
        {
            World.theWorld.StartMenu(
                new CreateAPartyMenu(World.theWorld)
            );
        }

        /// <summary>
        /// The book project and its menu share one BookProject instance.
        /// </summary>
        void BookClick()
        {
            DACS.Nodes.Projects.BookProject book = new DACS.Nodes.Projects.BookProject(World.theWorld);

            // The project is started before the menu, and the menu is built with the same book it
            // will work on.
            World.theWorld.StartProject(book);
            World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, book));
        }

        void DinoProjectsClick()
        {
            World.theWorld.StartMenu(
                new DinoProjectsMenu(World.theWorld)
            );
        }

        /// <summary>
        /// Leaves this studio for the global choice menu instead of opening a sub-menu.
        /// </summary>
        void StartAcsChoiceMenu()
        {
            World.theWorld.StartGlobalChoiceMenu();
        }

        void TransitionSound()
        {
            Sound.Sfx("ScreenTransition");
        }

        /// <summary>
        /// Speaks a fixed id when the gallery button is hovered.
        /// </summary>
        void BackToAcsChoiceRolloverSound()
        {
            Sound.say("p00050");
        }
    }
}

namespace DACS.Nodes.Projects
{
    /// <summary>
    /// Checklist project: one design step, a composed sheet on the shared project studio
    /// background, and no instruction pages.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsPritevio)]
    public sealed class PritevioProjectsChecklist : Project
    {
        public PritevioProjectsChecklist(Node parentNode)
            : base(parentNode)
        {
            string introPath = FilePaths.PritevioProjectsIntro;
            string designPath = FilePaths.PritevioProjectsChecklist;

            // Three message ids. "p07522" is paired with 2, and the other two entries are null.
            object[][] introMessages = { 
                                           new string[] { "p50120", "p07522", "p07043" }, 
                                           new object[] { null, 2, null } };
            // -1 is passed where the dino projects pass 206 and 214.
            AddStep(new DACS.Nodes.Projects.ProjectSteps.IntroProjectStep(this, introPath + "/A4NPSET001.png",
                introPath + "/A4NP3MN001.png", introMessages, -1));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.DesignProjectStep(
                this, designPath + "/A4NP3STEP1.png", "p50270", designPath + "/A4NP3TP1L2.png", 1));
            AddStep(new DACS.Nodes.Projects.ProjectSteps.PrintProjectStep(this, 2));
        }

        /// <summary>
        /// Same pattern as the mask: a 792×612 bitmap, a background at native size, and one pasted
        /// area from design 1.
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            // The background comes from the base project studio folder, not from the checklist's
            // own design folder.
            string bgPath = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

            System.Drawing.Bitmap returnBmp = new System.Drawing.Bitmap(792, 612);
            System.Drawing.Graphics returnBmpGfx = System.Drawing.Graphics.FromImage(returnBmp);
            System.Drawing.Image background = System.Drawing.Image.FromFile(bgPath);
            returnBmpGfx.DrawImage(background, 0, 0, background.Width, background.Height);

            System.Drawing.Image printOutput = GetPrintOutput(1);

            // Copies the 788×608 area at (118,81) of design 1 to the point (1,1) with a last
            // argument of 1.
            PrintUtilities.CopyRectangleSubregion(returnBmp, printOutput, new System.Drawing.Point(1, 1), new System.Drawing.Rectangle(118, 81, 788, 608), 1);

            returnBmpGfx.Dispose();
            printOutput.Dispose();
            background.Dispose();

            Bitmap[] returnValue = new Bitmap[1];
            returnValue[0] = returnBmp;
            return returnValue;
        }

        /// <summary>
        /// A zero-length array, not null, so callers get an array with no pages to show.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[0];
        }
    }
}
