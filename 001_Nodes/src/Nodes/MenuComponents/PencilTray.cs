using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;


using DACS.Nodes.PaintingTools;
using DACS.Images;



namespace DACS.Nodes.MenuComponents
{
    public sealed class PencilTray : Tray
    {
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
            string axBaseMenuPath = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsPencil, "*ToolMenu*");

            string tdir = axBaseMenuPath + "/";

            this.m_trayImage = new TextureImage(tdir + "A1TLPEN001.png");

            SetTrayPosition();

            OffsetButton prevBtn = new OffsetButton(this, 235, 26, 0, 3,
                tdir + "A1TLPEN003.png");

            OffsetButton nextBtn = new OffsetButton(this, 235, 202, 0, 3,
                tdir + "A1TLPEN004.png");

            OffsetButton sweetSmallBtn = new OffsetButton(this, 434, 56, 0, 0,
                tdir + "A1TLPEN005.png",
                tdir + "A1TLPEN008.png");

            OffsetButton sweetMediumBtn = new OffsetButton(this, 434, 106, 0, 0,
                tdir + "A1TLPEN006.png",
                tdir + "A1TLPEN009.png"
                );

            OffsetButton sweetLargeBtn = new OffsetButton(this, 434, 133, 0, 0,
                tdir + "A1TLPEN007.png",
                tdir + "A1TLPEN010.png"
                );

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

            StoredThumbnailGroup anyGroup = new StoredThumbnailGroup(this,
                Node.m_paintMediumMenuBtnFileName[0][0], tdir + "A1TLPEN002.png");

            Selection anyy0 = new Selection(anyGroup, 0, 172, 86,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][0],
                tdir + "A1TLPEN002.png"));

            Selection anyy1 = new Selection(anyGroup, 1, 172, 131,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][1],
                tdir + "A1TLPEN002.png"));

            Selection anyy2 = new Selection(anyGroup, 2, 172, 176,
                new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[0][0][2],
                tdir + "A1TLPEN002.png"));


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

            anyy1.Click += choiceAny_Click;
            anyy1.Click += anyGroup.SelectChoice;

            anyy2.Click += choiceAny_Click;
            anyy2.Click += anyGroup.SelectChoice;

            anyy0.Click += World.theWorld.SetPaintingToolPaintMedium;
            anyy1.Click += World.theWorld.SetPaintingToolPaintMedium;
            anyy2.Click += World.theWorld.SetPaintingToolPaintMedium;

            prevBtn.Click += pencilAny_Click;
            prevBtn.Click += anyGroup.RotateToPrev;

            nextBtn.Click += pencilAny_Click;
            nextBtn.Click += anyGroup.RotateToNext;

            choiceGroup.m_childNode.Add(choice0);
            choiceGroup.m_childNode.Add(choice1);
            choiceGroup.m_childNode.Add(choice2);
            choiceGroup.m_childNode.Add(choice3);
            choiceGroup.m_childNode.Add(choice4);

            this.m_childNode.Add(sweetSmallBtn);
            this.m_childNode.Add(sweetMediumBtn);
            this.m_childNode.Add(sweetLargeBtn);

            anyGroup.m_childNode.Add(anyy0);
            anyGroup.m_childNode.Add(anyy1);
            anyGroup.m_childNode.Add(anyy2);

            if (Node.m_visitProj[4] == 0)
            {
                Node.m_visitProj[4]++;
            }

            this.m_childNode.Add(prevBtn);
            this.m_childNode.Add(nextBtn);
            this.m_childNode.Add(choiceGroup);
            this.m_childNode.Add(anyGroup);

            if (Node.m_toolSizePencil == 0)
            {
                choiceSizeSmall_Click();
                sweetSmallBtn.ToggleImageSelect();

            }
            else if (Node.m_toolSizePencil == 1)
            {
                choiceSizeMedium_Click();
                sweetMediumBtn.ToggleImageSelect();

            }
            else if (Node.m_toolSizePencil == 2)
            {
                choiceSizeLarge_Click();
                sweetLargeBtn.ToggleImageSelect();

            }

            anyGroup.SelectChoice(0);
            choiceGroup.SelectChoice(0);
        }


        void choiceAny_Click(int i)
        {

            Sound.Sfx("Select_style");
        }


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
