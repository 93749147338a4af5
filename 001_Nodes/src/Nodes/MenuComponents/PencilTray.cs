/*
 * Builds the pencil tool tray. It loads the tray, button and thumbnail images from the pencil menu
 * folder and creates prev/next buttons, three size buttons, a five-entry radio group and a
 * three-entry style thumbnail group. Each Click is wired to a sound, a group selection and a World
 * or tool update. The chosen size lives in the static Node.m_toolSizePencil and in
 * PencilPaintingTool, and the constructor restores it before selecting entry 0 in both groups.
 * Handlers on one Click run in the order they were subscribed.
 */
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;


using DACS.Nodes.PaintingTools;
using DACS.Images;



namespace DACS.Nodes.MenuComponents
{
    /// <summary>
    /// Reports tool type index 0 and category index 0. This is the same pair used to index
    /// Node.m_paintMediumMenuBtnFileName[0][0] for the style thumbnails.
    /// </summary>
    public sealed class PencilTray : Tray
    {
        /// <summary>
        /// Public field set to 2 by choiceSizeLarge_Click; no other code in this class writes it.
        /// </summary>
        public int choice;

        public override int GetAssociatedToolTypeIndex()
        {
            return 0;
        }

        public override int GetAssociatedToolCategoryIndex()
        {
            return 0;
        }

        public PencilTray(Node parentNode, int totalTimeInTenthsSeconds) : base(parentNode, totalTimeInTenthsSeconds)
        {
            // Resolves the menu folder under the pencil base folder from the pattern. Every image
            // in this tray is loaded relative to it through tdir.
            string axBaseMenuPath = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsPencil, "*ToolMenu*");

            string tdir = axBaseMenuPath + "/";

            this.m_trayImage = new TextureImage(tdir + "A1TLPEN001.png");

            SetTrayPosition();

            // Prev/next share x 235 and sit at y 26 and 202; their clicks rotate styleGroup rather
            // than select directly.
            OffsetButton prevBtn = new OffsetButton(this, 235, 26, 0, 3,
                tdir + "A1TLPEN003.png");

            OffsetButton nextBtn = new OffsetButton(this, 235, 202, 0, 3,
                tdir + "A1TLPEN004.png");

            // Each size button takes two images, and the ToggleImageSelect calls wired below
            // switch between them. The buttons are stacked at x 434, y 56, 106 and 133.
            OffsetButton sizeSmallButton = new OffsetButton(this, 434, 56, 0, 0,
                tdir + "A1TLPEN005.png",
                tdir + "A1TLPEN008.png");

            OffsetButton sizeMediumButton = new OffsetButton(this, 434, 106, 0, 0,
                tdir + "A1TLPEN006.png",
                tdir + "A1TLPEN009.png"
                );

            OffsetButton sizeLargeButton = new OffsetButton(this, 434, 133, 0, 0,
                tdir + "A1TLPEN007.png",
                tdir + "A1TLPEN010.png"
                );

            // Five pencil choices with indices 0 to 4, in a row of two at y 40 and a row of three
            // at y 110.
            RadioButtonGroup choiceGroup = new RadioButtonGroup(this);

            Selection choice0 = new Selection(choiceGroup, 0, 582, 40,
                new StoredThumbnailImage(tdir + "A1TLPEN011.png", tdir + "A1TLPEN016.png"));

            Selection choice1 = new Selection(choiceGroup, 1, 703, 40,
                new StoredThumbnailImage(tdir + "A1TLPEN012.png", tdir + "A1TLPEN017.png"));

            Selection choice2 = new Selection(choiceGroup, 2, 553, 110,
                new StoredThumbnailImage(tdir + "A1TLPEN013.png", tdir + "A1TLPEN018.png"));

            Selection choice3 = new Selection(choiceGroup, 3, 642, 110,
                new StoredThumbnailImage(tdir + "A1TLPEN014.png", tdir + "A1TLPEN019.png"));

            Selection choice4 = new Selection(choiceGroup, 4, 743, 110,
                new StoredThumbnailImage(tdir + "A1TLPEN015.png", tdir + "A1TLPEN020.png"));

            // The group and its three Selections read the same file list,
            // m_paintMediumMenuBtnFileName[0][0]. Its first three entries, at positions 0 to 2,
            // feed styleSelection0 to 2, so that list must hold at least three names. All of them
            // share A1TLPEN002.png as their second image.
            StoredThumbnailGroup styleGroup = new StoredThumbnailGroup(this,
                Node.m_paintMediumMenuBtnFileName[0][0], tdir + "A1TLPEN002.png");

            Selection styleSelection0 = new Selection(styleGroup, 0, 172, 86,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][0],
                tdir + "A1TLPEN002.png"));

            Selection styleSelection1 = new Selection(styleGroup, 1, 172, 131,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][1],
                tdir + "A1TLPEN002.png"));

            Selection styleSelection2 = new Selection(styleGroup, 2, 172, 176,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][2],
                tdir + "A1TLPEN002.png"));


            // For each choice, choiceAny_Click and then choiceGroup.SelectChoice run on a click.
            // SetNewPencilTool is subscribed after this block, so it runs last, after the group
            // has updated.
            choice0.Click += choiceAny_Click;
            choice0.Click += choiceGroup.SelectChoice;

            choice1.Click += choiceAny_Click;
            choice1.Click += choiceGroup.SelectChoice;

            choice2.Click += choiceAny_Click;
            choice2.Click += choiceGroup.SelectChoice;

            choice3.Click += choiceAny_Click;
            choice3.Click += choiceGroup.SelectChoice;

            choice4.Click += choiceAny_Click;
            choice4.Click += choiceGroup.SelectChoice;

            choice0.Click += World.theWorld.SetNewPencilTool;
            choice1.Click += World.theWorld.SetNewPencilTool;
            choice2.Click += World.theWorld.SetNewPencilTool;
            choice3.Click += World.theWorld.SetNewPencilTool;
            choice4.Click += World.theWorld.SetNewPencilTool;


            // Each size button stores the size, calls ToggleImageSelect on itself and calls
            // ToggleImageSelect1 on the other two. Whichever size is picked, all three buttons
            // update their images.
            sizeSmallButton.Click += choiceSizeSmall_Click;
            sizeSmallButton.Click += sizeSmallButton.ToggleImageSelect;
            sizeSmallButton.Click += sizeMediumButton.ToggleImageSelect1;
            sizeSmallButton.Click += sizeLargeButton.ToggleImageSelect1;

            sizeMediumButton.Click += choiceSizeMedium_Click;
            sizeMediumButton.Click += sizeMediumButton.ToggleImageSelect;
            sizeMediumButton.Click += sizeLargeButton.ToggleImageSelect1;
            sizeMediumButton.Click += sizeSmallButton.ToggleImageSelect1;

            sizeLargeButton.Click += choiceSizeLarge_Click;
            sizeLargeButton.Click += sizeLargeButton.ToggleImageSelect;
            sizeLargeButton.Click += sizeSmallButton.ToggleImageSelect1;
            sizeLargeButton.Click += sizeMediumButton.ToggleImageSelect1;

            styleSelection0.Click += choiceAny_Click;
            styleSelection0.Click += styleGroup.SelectChoice;

            styleSelection1.Click += choiceAny_Click;
            styleSelection1.Click += styleGroup.SelectChoice;

            styleSelection2.Click += choiceAny_Click;
            styleSelection2.Click += styleGroup.SelectChoice;

            styleSelection0.Click += World.theWorld.SetPaintingToolPaintMedium;
            styleSelection1.Click += World.theWorld.SetPaintingToolPaintMedium;
            styleSelection2.Click += World.theWorld.SetPaintingToolPaintMedium;

            // Prev/next play the style sound before rotating the thumbnail group.
            prevBtn.Click += pencilAny_Click;
            prevBtn.Click += styleGroup.RotateToPrev;

            nextBtn.Click += pencilAny_Click;
            nextBtn.Click += styleGroup.RotateToNext;

            // Choices go into the group's own m_childNode, not the tray's. The tray reaches them
            // only through choiceGroup and styleGroup, which are added to the tray further down.
            choiceGroup.m_childNode.Add(choice0);
            choiceGroup.m_childNode.Add(choice1);
            choiceGroup.m_childNode.Add(choice2);
            choiceGroup.m_childNode.Add(choice3);
            choiceGroup.m_childNode.Add(choice4);

            this.m_childNode.Add(sizeSmallButton);
            this.m_childNode.Add(sizeMediumButton);
            this.m_childNode.Add(sizeLargeButton);

            styleGroup.m_childNode.Add(styleSelection0);
            styleGroup.m_childNode.Add(styleSelection1);
            styleGroup.m_childNode.Add(styleSelection2);

            // Raises slot 4 from 0 to 1 only when it is still 0, so building the tray again leaves
            // it at its current value.
            if (Node.m_visitProj[4] == 0)
            {
                Node.m_visitProj[4]++;
            }

            this.m_childNode.Add(prevBtn);
            this.m_childNode.Add(nextBtn);
            this.m_childNode.Add(choiceGroup);
            this.m_childNode.Add(styleGroup);

            // Restores the stored size by calling the matching handler directly, which also plays
            // its size sound. Only that button's ToggleImageSelect runs. For a value outside 0 to
            // 2, no size is applied and no button is toggled.
            if (Node.m_toolSizePencil == 0)
            {
                choiceSizeSmall_Click();
                sizeSmallButton.ToggleImageSelect();

            }
            else if (Node.m_toolSizePencil == 1)
            {
                choiceSizeMedium_Click();
                sizeMediumButton.ToggleImageSelect();

            }
            else if (Node.m_toolSizePencil == 2)
            {
                choiceSizeLarge_Click();
                sizeLargeButton.ToggleImageSelect();

            }

            // Both groups start on entry 0 whatever was chosen before; only the size survives
            // between trays.
            styleGroup.SelectChoice(0);
            choiceGroup.SelectChoice(0);
        }


        /// <summary>
        /// The int from the Selection's Click is ignored; only the sound plays.
        /// </summary>
        void choiceAny_Click(int i)
        {

            Sound.Sfx("Select_style");
        }


        /// <summary>
        /// Writes Node.m_toolSizePencil as well as the tool size, so the next PencilTray built
        /// restores this size in its constructor.
        /// </summary>
        void choiceSizeSmall_Click()
        {

            Sound.Sfx("Select_size_sm");

            Node.m_toolSizePencil = 0;
            PencilPaintingTool.SetSize(0);

        }

        void choiceSizeMedium_Click()
        {

            Sound.Sfx("Select_size_med");

            Node.m_toolSizePencil = 1;
            PencilPaintingTool.SetSize(1);

        }

        void choiceSizeLarge_Click()
        {

            Sound.Sfx("Select_size_lg");
            this.choice = 2;
            Node.m_toolSizePencil = 2;

            PencilPaintingTool.SetSize(2);

        }

        /// <summary>
        /// Parameterless counterpart of choiceAny_Click, used by prev/next, whose Click carries no
        /// index.
        /// </summary>
        void pencilAny_Click()
        {
            Sound.Sfx("Select_style");
        }

        void OnRollover()
        {
            Sound.Sfx("Highlight");
        }
    }
}
