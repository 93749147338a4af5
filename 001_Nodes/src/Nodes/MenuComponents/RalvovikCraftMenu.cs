/*
 * Builds a menu of ten craft-project buttons over one background image and routes each button's
 * rollover and click events to its own handler. The constructor first wires a Rollover and a Click
 * handler to every button and then adds the buttons to m_childNode. Every rollover handler plays
 * the "Highlight" effect and then passes Sound.say a pair of clip ids plus a second row holding
 * "[450]" and a small integer. Every click handler plays "Select" and then hands a newly built
 * project, tied to World.theWorld, to World.theWorld.StartProject.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;

namespace DACS.Nodes.MenuComponents
{
	/// <summary>
	/// Summary description for RalvovikCraftMenu.
	/// </summary>
    public sealed class RalvovikCraftMenu : Menu
	{
		/// <summary>
		/// Every image path is built from FilePaths.RalvovikCraftsMenu plus a trailing "/", so each
		/// file name below is appended straight onto menuPath.
		/// </summary>
		public RalvovikCraftMenu(Node parentNode) : base(parentNode)
		{
            string menuPath = FilePaths.RalvovikCraftsMenu + @"/";

            // One highlight image path is shared by all ten buttons; only the normal image differs
            // from button to button.
            string highlightImagePath = menuPath + "A2CRMEN003.png";

            // The background is sized to the full canvas through m_CANVAS_WIDTH and
            // m_CANVAS_HEIGHT.
            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, menuPath + "A2CRMEN001.png");

            // Buttons sit on columns at x 110, 290, 470 and 655. The rows are at y 260 and y 436,
            // and the top row at y 90 uses only the two outer columns.
            HighlightedButton pencilHolderButton = new HighlightedButton(this, 110.0f, 260.0f, menuPath + "A2CRMEN006.png", highlightImagePath);
            pencilHolderButton.Rollover += new ButtonRolloverEventHandler(PencilRollover);
            pencilHolderButton.Click += new ButtonClickEventHandler(PencilClick);

            HighlightedButton frogButton = new HighlightedButton(this, 290.0f, 260.0f, menuPath + "A2CRMEN007.png", highlightImagePath);
            frogButton.Rollover += new ButtonRolloverEventHandler(FrogRollover);
            frogButton.Click += new ButtonClickEventHandler(FrogClick);

            HighlightedButton mobileButton = new HighlightedButton(this, 470.0f, 260.0f, menuPath + "A2CRMEN008.png", highlightImagePath);
            mobileButton.Rollover += new ButtonRolloverEventHandler(MobileRollover);
            mobileButton.Click += new ButtonClickEventHandler(MobileClick);

            HighlightedButton crownButton = new HighlightedButton(this, 655.0f, 260.0f, menuPath + "A2CRMEN009.png", highlightImagePath);
            crownButton.Rollover += new ButtonRolloverEventHandler(CrownRollover);
            crownButton.Click += new ButtonClickEventHandler(CrownClick);

            HighlightedButton hatButton = new HighlightedButton(this, 110.0f, 436.0f, menuPath + "A2CRMEN010.png", highlightImagePath);
            hatButton.Rollover += new ButtonRolloverEventHandler(HatRollover);
            hatButton.Click += new ButtonClickEventHandler(HatClick);

            HighlightedButton giftTagButton = new HighlightedButton(this, 290.0f, 436.0f, menuPath + "A2CRMEN011.png", highlightImagePath);
            giftTagButton.Rollover += new ButtonRolloverEventHandler(GiftTagRollover);
            giftTagButton.Click += new ButtonClickEventHandler(GiftTagClick);

            HighlightedButton nameCardButton = new HighlightedButton(this, 470.0f, 436.0f, menuPath + "A2CRMEN012.png", highlightImagePath);
            nameCardButton.Rollover += new ButtonRolloverEventHandler(NameCardRollover);
            nameCardButton.Click += new ButtonClickEventHandler(NameCardClick);

            HighlightedButton placematButton = new HighlightedButton(this, 655.0f, 436.0f, menuPath + "A2CRMEN013.png", highlightImagePath);
            placematButton.Rollover += new ButtonRolloverEventHandler(PlacematRollover);
            placematButton.Click += new ButtonClickEventHandler(PlacematClick);

            // Frame and flower form the top row at y 90, in the first and last columns. Their
            // images are numbered 004 and 005, ahead of the lower rows.
            HighlightedButton frameButton = new HighlightedButton(this, 110.0f, 90.0f, menuPath + "A2CRMEN004.png", highlightImagePath);
            frameButton.Rollover += new ButtonRolloverEventHandler(FrameRollover);
            frameButton.Click += new ButtonClickEventHandler(FrameClick);

            HighlightedButton flowerButton = new HighlightedButton(this, 655.0f, 90.0f, menuPath + "A2CRMEN005.png", highlightImagePath);
            flowerButton.Rollover += new ButtonRolloverEventHandler(FlowerRollover);
            flowerButton.Click += new ButtonClickEventHandler(FlowerClick);

            // A button that is constructed and wired but never added here would still have its
            // handlers attached, but it would be absent from this menu's child list.
            m_childNode.Add(pencilHolderButton);
            m_childNode.Add(frogButton);
            m_childNode.Add(mobileButton);
            m_childNode.Add(crownButton);
            m_childNode.Add(hatButton);
            m_childNode.Add(giftTagButton);
            m_childNode.Add(nameCardButton);
            m_childNode.Add(placematButton);
            m_childNode.Add(frameButton);
            m_childNode.Add(flowerButton);
        }

        /// <summary>
        /// The second row of the jagged array always starts with "[450]". Its integer is 2 for
        /// pencil, mobile, hat, name card and placemat, and 3 for the other five buttons.
        /// </summary>
        private void PencilRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p06330", "p06341"}, new object[] { "[450]", 02}});
        }

        /// <summary>
        /// This handler has the same shape as PencilRollover and differs only in its two clip ids
        /// and in the trailing integer 3.
        /// </summary>
        private void FrogRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p06360", "p06371"}, new object[] { "[450]", 03}});
        }

        private void MobileRollover()
        {
            Sound.Sfx("Highlight");
             Sound.say(new object[][]{ new string[] {"p06390", "p06401"}, new object[] { "[450]", 02}});
        }

        /// <summary>
        /// This handler and the four rollover handlers after it use clip ids from a different
        /// numeric range than the first three.
        /// </summary>
        private void CrownRollover()
        {
            Sound.Sfx("Highlight");
             Sound.say(new object[][]{ new string[] {"p08540", "p08551"}, new object[] { "[450]", 03}});

        }

        private void HatRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p08570", "p08581"}, new object[] { "[450]", 02}});
        }

        /// <summary>
        /// In this handler only, the first clip id does not sit next to the second in number,
        /// unlike the pairs in the other handlers.
        /// </summary>
        private void GiftTagRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p11180", "p08641"}, new object[] { "[450]", 03}});

        }

        private void NameCardRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p08661", "p08671"}, new object[] { "[450]", 02}});

        }

        private void PlacematRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p08690", "p08701"}, new object[] { "[450]", 02}});

        }

        private void FrameRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p06210", "p06221"}, new object[] { "[450]", 03}});

        }

        private void FlowerRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new object[][]{ new string[] {"p06300", "p06311"}, new object[] { "[450]", 03}});

        }

        /// <summary>
        /// The sound effect plays before StartProject, and each click builds a fresh project
        /// instance, so a repeated click never reuses an earlier project object.
        /// </summary>
        private void PencilClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PaperPencilHolderProject(World.theWorld));
        }

        /// <summary>
        /// Frog, mobile, frame, flower and pencil all start Paper* projects.
        /// </summary>
        private void FrogClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PaperFrogProject(World.theWorld));
        }

        private void MobileClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PaperMobileProject(World.theWorld));
        }

        /// <summary>
        /// Crown, hat, gift tag, name card and placemat all start Party* projects. Crown sits in
        /// the middle row beside three Paper buttons.
        /// </summary>
        private void CrownClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PartyCrownProject(World.theWorld));
        }

        private void HatClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PartyHatProject(World.theWorld));
        }

        private void GiftTagClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PartyGiftTagProject(World.theWorld));
        }

        private void NameCardClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PartyNameCardProject(World.theWorld));
        }

        private void PlacematClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PartyPlacematProject(World.theWorld));
        }

        /// <summary>
        /// The frame and flower handlers serve the top-row buttons and follow the same
        /// sound-then-start order as the rest.
        /// </summary>
        private void FrameClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PaperPictureFrameProject(World.theWorld));
        }

        private void FlowerClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PaperFlowerProject(World.theWorld));
        }
    }
}
