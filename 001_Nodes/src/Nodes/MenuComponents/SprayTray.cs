using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;


using DACS.Nodes.PaintingTools;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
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

            Node.m_paintIndex = 1;

            OffsetButton prevBtn = new OffsetButton(this, 386, 23, 0, 3,
                axBaseMenuPath + "A1TLSPR003.png");

            OffsetButton nextBtn = new OffsetButton(this, 386, 203, 0, 3,
                axBaseMenuPath + "A1TLSPR004.png");

            OffsetButton sweetSmallBtn = new OffsetButton(this, 633, 54, 0, 0,
                axBaseMenuPath + "A1TLSPR005.png",
                axBaseMenuPath + "A1TLSPR008.png");

            OffsetButton sweetMediumBtn = new OffsetButton(this, 633, 104, 0, 0,
                axBaseMenuPath + "A1TLSPR006.png",
                axBaseMenuPath + "A1TLSPR009.png"
                );

            OffsetButton sweetLargeBtn = new OffsetButton(this, 633, 130, 0, 0,
                axBaseMenuPath + "A1TLSPR007.png",
                axBaseMenuPath + "A1TLSPR010.png"
                );

            ComputedThumbnailGroup anyGroup = new ComputedThumbnailGroup(this,
                Node.m_paintMediumMenuBtnFileName[2][0], 0xffffff00);

            // 60x60 thumbs
            Selection anyy0 = new Selection(anyGroup, 0, 307, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][0], 0xffffff00));

            Selection anyy1 = new Selection(anyGroup, 1, 379, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][1], 0xffffff00));

            Selection anyy2 = new Selection(anyGroup, 2, 451, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][2], 0xffffff00));

            Selection anyy3 = new Selection(anyGroup, 3, 523, 115,
                new ComputedThumbnailImage(60, 60, Node.m_paintMediumMenuBtnFileName[2][0][3], 0xffffff00));

            sweetSmallBtn.Click += choiceSizeSmall_Click;
            sweetSmallBtn.Click += sweetSmallBtn.ToggleImageSelect;
            sweetSmallBtn.Click += sweetMediumBtn.ToggleImageSelect1;
            sweetSmallBtn.Click += sweetLargeBtn.ToggleImageSelect1;


            sweetMediumBtn.Click += choiceSizeMedium_Click;
            sweetMediumBtn.Click += sweetMediumBtn.ToggleImageSelect;
            sweetMediumBtn.Click += sweetLargeBtn.ToggleImageSelect1;
            sweetMediumBtn.Click += sweetSmallBtn.ToggleImageSelect1;

            sweetLargeBtn.Click += choiceSizeLarge_Click;
            sweetLargeBtn.Click += sweetLargeBtn.ToggleImageSelect;
            sweetLargeBtn.Click += sweetSmallBtn.ToggleImageSelect1;
            sweetLargeBtn.Click += sweetMediumBtn.ToggleImageSelect1;


            anyy0.Click += choiceAny_Click;
            anyy0.Click += anyGroup.SelectChoice;
            anyy0.Click += World.theWorld.SetPaintingToolPaintMedium;


            anyy1.Click += choiceAny_Click;
            anyy1.Click += anyGroup.SelectChoice;
            anyy1.Click += World.theWorld.SetPaintingToolPaintMedium;

            anyy2.Click += choiceAny_Click;
            anyy2.Click += anyGroup.SelectChoice;
            anyy2.Click += World.theWorld.SetPaintingToolPaintMedium;

            anyy3.Click += choiceAny_Click;
            anyy3.Click += anyGroup.SelectChoice;
            anyy3.Click += World.theWorld.SetPaintingToolPaintMedium;

            prevBtn.Click += buttonAny_Click;
            prevBtn.Click += anyGroup.RotateToPrev;

            nextBtn.Click += buttonAny_Click;
            nextBtn.Click += anyGroup.RotateToNext;

            this.m_childNode.Add(sweetSmallBtn);
            this.m_childNode.Add(sweetMediumBtn);
            this.m_childNode.Add(sweetLargeBtn);

            anyGroup.m_childNode.Add(anyy0);
            anyGroup.m_childNode.Add(anyy1);
            anyGroup.m_childNode.Add(anyy2);
            anyGroup.m_childNode.Add(anyy3);

            this.m_childNode.Add(prevBtn);
            this.m_childNode.Add(nextBtn);
            this.m_childNode.Add(anyGroup);

            if (Node.m_sizeSprayIndex == 0)
            {
                choiceSizeSmall_Click();
                sweetSmallBtn.ToggleImageSelect();
            }
            if (Node.m_sizeSprayIndex == 1)
            {
                choiceSizeMedium_Click();
                sweetMediumBtn.ToggleImageSelect();
            }
            if (Node.m_sizeSprayIndex == 2)
            {
                choiceSizeLarge_Click();
                sweetLargeBtn.ToggleImageSelect();
            }

            anyGroup.SelectChoice(0);
        }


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

        void choiceSizeLarge_Click()
        {
            Node.m_paintIndex = 1;
            Sound.Sfx("Select_size_lg");
            SprayPaintingTool.SetSize(2);
            SprayPaintingTool.SetSize(2);
        }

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
