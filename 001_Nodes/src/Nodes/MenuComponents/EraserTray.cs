/*
 * Sets up the eraser tray: three size buttons, a rotating group of three erase-style thumbnails
 * with previous and next buttons, and the handlers that connect them to EraserTool, Sound and
 * World.theWorld. All of the wiring happens in the constructor through Click subscriptions.
 * Handlers on one event run in the order they were added, so the sound and the state change come
 * before the image toggles. After wiring, the constructor restores the size held in
 * m_toolSizeErase and selects style 0 by calling handlers directly.
 */
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes.PaintingTools;

namespace DACS.Nodes.MenuComponents
{

public sealed class EraserTray : Tray
{
    public override int GetAssociatedToolTypeIndex()
    {
        return 5;
    }

    public override int GetAssociatedToolCategoryIndex()
    {
        return 0;
    }

    public EraserTray(Node parentNode, int totalTimeInTenthsSeconds)
        : base(parentNode, totalTimeInTenthsSeconds)
    {
            // A trailing slash is added so each file name below can be appended straight onto the
            // folder path.
            string foldername = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsEraser, "*ToolMenu*")+"/";
            m_trayImage = new TextureImage(foldername + "A1TLERS001.png");
            SetTrayPosition();
            m_paintIndex = 1;
            OffsetButton prevStyleButton = new OffsetButton(this, 383f, 24f, 0, 3.0f,
                foldername + "A1TLERS003.png");
            OffsetButton nextStyleButton = new OffsetButton(this, 383f, 200f, 0, 3.0f,
                foldername + "A1TLERS004.png");
            OffsetButton EraserChoiceSmall = new OffsetButton(this, 615, 55, 0, 0,
                foldername + "A1TLERS005.png",  //unselected
                foldername + "A1TLERS008.png"); //selected
            OffsetButton EraserChoiceMedium = new OffsetButton(this, 615, 105, 0, 0,
                foldername + "A1TLERS006.png",  //unselected
                foldername + "A1TLERS009.png"); //selected
            OffsetButton EraserChoiceLarge = new OffsetButton(this, 615, 131, 0, 0,
                foldername + "A1TLERS007.png",  //unselected
                foldername + "A1TLERS010.png"); //selected
            // Thumbnails come from row 5 of m_paintMediumMenuBtnFileName, the same 5 that
            // GetAssociatedToolTypeIndex returns, and A1TLERS002.png frames both the group and
            // every style icon.
            StoredThumbnailGroup ToolThumbnailGroup =
                new StoredThumbnailGroup(this,
                m_paintMediumMenuBtnFileName[5][0], // eraser thumbnails
                foldername + "A1TLERS002.png"); //frame
            // The style choices stay at x 320 and step down 45 per choice (86, 131, 176); the
            // leading 0, 1, 2 is the only other difference between them.
            Selection EraseStyleChoice0 =
                new Selection(ToolThumbnailGroup,
                0, 320, 86,
                new StoredThumbnailImage(
               foldername + "Erase_style_icons/A1TLERS01A.png",
                foldername + "A1TLERS002.png"));
            Selection EraseStyleChoice1 =
                new Selection(ToolThumbnailGroup,
                1, 320, 131,
                new StoredThumbnailImage(
                foldername + "Erase_style_icons/A1TLERS02A.png",
                foldername + "A1TLERS002.png"));
            Selection EraseStyleChoice2 =
                new Selection(ToolThumbnailGroup,
                2, 320, 176,
                new StoredThumbnailImage(
                foldername + "Erase_style_icons/A1TLERS03A.png",
                foldername + "A1TLERS002.png"));

            // Each size button runs its size handler, then calls ToggleImageSelect on itself and
            // ToggleImageSelect1 on the other two, so one click updates all three images; a new
            // size button would need wiring into every list.
            EraserChoiceSmall.Click += choiceSizeSmall_Click;
            EraserChoiceSmall.Click += EraserChoiceSmall.ToggleImageSelect;
            EraserChoiceSmall.Click += EraserChoiceMedium.ToggleImageSelect1;
            EraserChoiceSmall.Click += EraserChoiceLarge.ToggleImageSelect1;

            EraserChoiceMedium.Click += choiceSizeMedium_Click;
            EraserChoiceMedium.Click += EraserChoiceMedium.ToggleImageSelect;
            EraserChoiceMedium.Click += EraserChoiceLarge.ToggleImageSelect1;
            EraserChoiceMedium.Click += EraserChoiceSmall.ToggleImageSelect1;

            EraserChoiceLarge.Click += choiceSizeLarge_Click;
            EraserChoiceLarge.Click += EraserChoiceLarge.ToggleImageSelect;
            EraserChoiceLarge.Click += EraserChoiceSmall.ToggleImageSelect1;
            EraserChoiceLarge.Click += EraserChoiceMedium.ToggleImageSelect1;

            // Selection raises Click with an int, and every handler in the chain receives that
            // same value; any_Click ignores it, while SelectChoice and SetPaintingToolPaintMedium
            // both get it.
            EraseStyleChoice0.Click += any_Click;
            EraseStyleChoice0.Click += ToolThumbnailGroup.SelectChoice;
            EraseStyleChoice1.Click += any_Click;
            EraseStyleChoice1.Click += ToolThumbnailGroup.SelectChoice;
            EraseStyleChoice2.Click += any_Click;
            EraseStyleChoice2.Click += ToolThumbnailGroup.SelectChoice;


            EraseStyleChoice0.Click += World.theWorld.SetPaintingToolPaintMedium;
            EraseStyleChoice1.Click += World.theWorld.SetPaintingToolPaintMedium;
            EraseStyleChoice2.Click += World.theWorld.SetPaintingToolPaintMedium;

            prevStyleButton.Click += Button_Click;
            prevStyleButton.Click += ToolThumbnailGroup.RotateToPrev;
            nextStyleButton.Click += Button_Click;
            nextStyleButton.Click += ToolThumbnailGroup.RotateToNext;

            m_childNode.Add(EraserChoiceSmall);
            m_childNode.Add(EraserChoiceMedium);
            m_childNode.Add(EraserChoiceLarge);

            ToolThumbnailGroup.m_childNode.Add(EraseStyleChoice0);
            ToolThumbnailGroup.m_childNode.Add(EraseStyleChoice1);
            ToolThumbnailGroup.m_childNode.Add(EraseStyleChoice2);

            m_childNode.Add(prevStyleButton);
            m_childNode.Add(nextStyleButton);
            m_childNode.Add(ToolThumbnailGroup);

            // m_toolSizeErase is read before this class sets it, so the value it already holds
            // decides the starting size. Only the matching handler (which plays its sound) and
            // ToggleImageSelect run here, and a value outside 0 to 2 applies no size at all.
            if (m_toolSizeErase == 0)
            {
                choiceSizeSmall_Click();
                EraserChoiceSmall.ToggleImageSelect();
            }
            if (m_toolSizeErase == 1)
            {
                choiceSizeMedium_Click();
                EraserChoiceMedium.ToggleImageSelect();
            }
            if (m_toolSizeErase == 2)
            {
                choiceSizeLarge_Click();
                EraserChoiceLarge.ToggleImageSelect();
            }

            // Called directly rather than through Click, so choice 0 is selected without the style
            // sound or a SetPaintingToolPaintMedium call.
            ToolThumbnailGroup.SelectChoice(0);


    }


    /// <summary>
    /// Only the small size also resets m_paintIndex to 1; each size handler stores its index in
    /// m_toolSizeErase and passes that same index to EraserTool.SetSize.
    /// </summary>
    private void choiceSizeSmall_Click()
    {
        m_paintIndex = 1;
        Sound.Sfx("Select_size_sm");
        m_toolSizeErase = 0;
        EraserTool.SetSize(0);
    }

    private void choiceSizeMedium_Click()
    {
        Sound.Sfx("Select_size_med");
        m_toolSizeErase = 1;
        EraserTool.SetSize(1);
    }

    private void choiceSizeLarge_Click()
    {
        Sound.Sfx("Select_size_lg");
        m_toolSizeErase = 2;
        EraserTool.SetSize(2);
    }
        
        /// <summary>
        /// The int parameter is there to match the Selection Click signature and is not used.
        /// </summary>
        private void any_Click(int i)
        {
            Sound.Sfx("Select_style");
    }

    private void Button_Click()
    {
        Sound.Sfx("Select");
    }
}
}
