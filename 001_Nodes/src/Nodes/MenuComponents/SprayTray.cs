/*
 * Builds the spray paint tray. It loads its images from the spray menu folder and creates
 * prev/next buttons, three size buttons and a group of four computed 60x60 style thumbnails, with
 * clicks wired to sounds, group selection and World.theWorld.SetPaintingToolPaintMedium. The size
 * goes to SprayPaintingTool, and the constructor reapplies the size in Node.m_sizeSprayIndex
 * before selecting style 0. Handlers on one Click run in subscription order.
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
    /// Reports tool type index 2 and category index 0, the same pair used to index
    /// Node.m_paintMediumMenuBtnFileName[2][0] for its styles.
    /// </summary>
    public sealed class SprayTray : Tray
    {
        public override int GetAssociatedToolTypeIndex()
        {
            return 2;
        }

        public override int GetAssociatedToolCategoryIndex()
        {
            return 0;
        }
        public SprayTray(Node parentNode, int totalTimeInTenthsSeconds) : base(parentNode, totalTimeInTenthsSeconds)
        {
            // Carries a trailing slash, so every image name below is appended directly.
            string axBaseMenuPath = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsSprayPaint,"ToolMenu")
                + "/";

            string axThumbSubFolderPath = axBaseMenuPath
                + "PaintBucket_style_icons/";

            string axPaintOnCanvasFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsSprayPaint, "A1TLSPR_reveal") + "/";
            string axMistFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsSprayPaint, "A1TLSPR_scatter") + "/";
            string axPaintCursor = axBaseMenuPath + "A1TLSPR002.png";

            string axTrayImage = axBaseMenuPath + "A1TLSPR001.png";


            m_trayImage = new TextureImage(axTrayImage);

            SetTrayPosition();

            // Set to 1 each time the tray is built. choiceSizeLarge_Click sets it to 1 again, and
            // the small and medium handlers leave it as it is.
            Node.m_paintIndex = 1;

            // Prev/next share x 386 and sit at y 23 and 203, around the thumbnail row at y 115.
            OffsetButton prevBtn = new OffsetButton(this, 386, 23, 0, 3,
                axBaseMenuPath + "A1TLSPR003.png");

            OffsetButton nextBtn = new OffsetButton(this, 386, 203, 0, 3,
                axBaseMenuPath + "A1TLSPR004.png");

            // Size buttons are stacked at x 633, y 54, 104 and 130. Each has a second image for
            // the ToggleImageSelect calls.
            OffsetButton sizeSmallButton = new OffsetButton(this, 633, 54, 0, 0,
                axBaseMenuPath + "A1TLSPR005.png",
                axBaseMenuPath + "A1TLSPR008.png");

            OffsetButton sizeMediumButton = new OffsetButton(this, 633, 104, 0, 0,
                axBaseMenuPath + "A1TLSPR006.png",
                axBaseMenuPath + "A1TLSPR009.png"
                );

            OffsetButton sizeLargeButton = new OffsetButton(this, 633, 130, 0, 0,
                axBaseMenuPath + "A1TLSPR007.png",
                axBaseMenuPath + "A1TLSPR010.png"
                );

            // The group and four thumbnails read m_paintMediumMenuBtnFileName[2][0], whose entries
            // 0 to 3 are used, so that list needs at least four names. The same colour value goes
            // to the group and to every thumbnail. The thumbnails step by 72 from x 307 to 523.
            ComputedThumbnailGroup styleGroup = new ComputedThumbnailGroup(this,
                Node.m_paintMediumMenuBtnFileName[2][0], 0xffffff00);

            // 60x60 thumbs
            Selection styleSelection0 = new Selection(styleGroup, 0, 307, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][0], 0xffffff00));

            Selection styleSelection1 = new Selection(styleGroup, 1, 379, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][1], 0xffffff00));

            Selection styleSelection2 = new Selection(styleGroup, 2, 451, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][2], 0xffffff00));

            Selection styleSelection3 = new Selection(styleGroup, 3, 523, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][3], 0xffffff00));

            // As in the pencil tray, each size button applies its size, calls ToggleImageSelect on
            // itself and calls ToggleImageSelect1 on the other two.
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


            // On a click, the sound plays, then the group selects, then the World updates the
            // paint medium, in that order.
            styleSelection0.Click += choiceAny_Click;
            styleSelection0.Click += styleGroup.SelectChoice;
            styleSelection0.Click += World.theWorld.SetPaintingToolPaintMedium;


            styleSelection1.Click += choiceAny_Click;
            styleSelection1.Click += styleGroup.SelectChoice;
            styleSelection1.Click += World.theWorld.SetPaintingToolPaintMedium;

            styleSelection2.Click += choiceAny_Click;
            styleSelection2.Click += styleGroup.SelectChoice;
            styleSelection2.Click += World.theWorld.SetPaintingToolPaintMedium;

            styleSelection3.Click += choiceAny_Click;
            styleSelection3.Click += styleGroup.SelectChoice;
            styleSelection3.Click += World.theWorld.SetPaintingToolPaintMedium;

            // Prev/next play the Highlight sound before rotating, unlike the style sound used by
            // the style selections.
            prevBtn.Click += buttonAny_Click;
            prevBtn.Click += styleGroup.RotateToPrev;

            nextBtn.Click += buttonAny_Click;
            nextBtn.Click += styleGroup.RotateToNext;

            this.m_childNode.Add(sizeSmallButton);
            this.m_childNode.Add(sizeMediumButton);
            this.m_childNode.Add(sizeLargeButton);

            styleGroup.m_childNode.Add(styleSelection0);
            styleGroup.m_childNode.Add(styleSelection1);
            styleGroup.m_childNode.Add(styleSelection2);
            styleGroup.m_childNode.Add(styleSelection3);

            this.m_childNode.Add(prevBtn);
            this.m_childNode.Add(nextBtn);
            this.m_childNode.Add(styleGroup);

            // The size is restored by calling the handler directly, which plays its sound, then
            // toggling that button. These are separate ifs, not an else-if chain. A value outside
            // 0 to 2 applies no size and toggles nothing.
            if (Node.m_sizeSprayIndex == 0)
            {
                choiceSizeSmall_Click();
                sizeSmallButton.ToggleImageSelect();
            }
            if (Node.m_sizeSprayIndex == 1)
            {
                choiceSizeMedium_Click();
                sizeMediumButton.ToggleImageSelect();
            }
            if (Node.m_sizeSprayIndex == 2)
            {
                choiceSizeLarge_Click();
                sizeLargeButton.ToggleImageSelect();
            }

            // The only group here; the tray always opens on style 0.
            styleGroup.SelectChoice(0);
        }


        /// <summary>
        /// None of the three size handlers writes Node.m_sizeSprayIndex; only SprayPaintingTool
        /// receives the size.
        /// </summary>
        void choiceSizeSmall_Click()
        {
            Sound.Sfx("Select_size_sm");
            SprayPaintingTool.SetSize(0);
            SprayPaintingTool.SetSize(0);
        }

        void choiceSizeMedium_Click()
        {
            Sound.Sfx("Select_size_med");
            SprayPaintingTool.SetSize(1);
            SprayPaintingTool.SetSize(1);
        }

        /// <summary>
        /// Also puts Node.m_paintIndex back to 1, which the small and medium handlers do not touch.
        /// </summary>
        void choiceSizeLarge_Click()
        {
            Node.m_paintIndex = 1;
            Sound.Sfx("Select_size_lg");
            SprayPaintingTool.SetSize(2);
            SprayPaintingTool.SetSize(2);
        }

        /// <summary>
        /// The int from the Selection's Click is ignored; only the sound plays.
        /// </summary>
        void choiceAny_Click(int i)
        {
            Sound.Sfx("Select_style");
        }

        void buttonAny_Click()
        {
            Sound.Sfx("Highlight");

        }
    }
}
