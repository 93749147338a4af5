/*
 * Builds the paint bucket tray: four thumbnails that show a window onto the list of paint
 * textures, with previous and next buttons and a slider to move that window. Picking a thumbnail
 * plays a sound, selects it in the thumbnail group and sets the world's painting medium. The arrow
 * buttons move the slider bar and rotate the group one step. Dragging the slider rotates the group
 * to the dragged index, so the slider and the thumbnails stay in step.
 */
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;

namespace DACS.Nodes.MenuComponents
{
    public sealed class PaintBucketTray : Tray
    {
        public override int GetAssociatedToolTypeIndex()
        {
            return (int)Node.ToolTypes.PaintBucket;
        }

        public override int GetAssociatedToolCategoryIndex()
        {
            return 0;
        }

        #region constructor

        public PaintBucketTray(Node parentNode, int totalTimeInTenthsSeconds):
			base(parentNode, totalTimeInTenthsSeconds)
        {
            // The folder is found by matching the "*ToolMenu*" pattern under the paint bucket base
            // folder.
            string myFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsPaintBucket, "*ToolMenu*") + "/";

            m_trayImage = new TextureImage(myFolder + "A1TLPBK001.png");

            SetTrayPosition();

            OffsetButton previousStyle = new OffsetButton(this, 200.0f, 135.0f, 0.0f, 3.0f, myFolder + "A1TLPBK007.png");
            OffsetButton nextStyle = new OffsetButton(this, 690.0f, 135.0f, 0.0f, 3.0f, myFolder + "A1TLPBK008.png");


            // Thumbnails are placed 120 apart starting at x 290, giving 290, 410, 530 and 650.
            float WHOLE_TRAY_X_OFFSET = 290.0f;
            float THUMBNAILSIZE = 64.0f;
            float THUMBNAILSIZE_Y = 64.0f;

             // The group and each thumbnail read row 0 of the paint bucket texture list. Entries 0
             // to 3 are indexed directly, so the list needs at least four names or an
             // IndexOutOfRangeException is thrown.
             ComputedThumbnailGroup applicator = new ComputedThumbnailGroup(this, Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0] , 0xFFFFFF00);
            Selection choice0 = new Selection(applicator, 0, WHOLE_TRAY_X_OFFSET + 0.0f, 90, new ComputedThumbnailImage(THUMBNAILSIZE, THUMBNAILSIZE_Y, Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0][0], 0xFFFFFF00));
            Selection choice1 = new Selection(applicator, 1, WHOLE_TRAY_X_OFFSET + 120.0f, 90, new ComputedThumbnailImage(THUMBNAILSIZE, THUMBNAILSIZE_Y, Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0][1], 0xFFFFFF00));
            Selection choice2 = new Selection(applicator, 2, WHOLE_TRAY_X_OFFSET + 240.0f, 90, new ComputedThumbnailImage(THUMBNAILSIZE, THUMBNAILSIZE_Y, Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0][2], 0xFFFFFF00));
            Selection choice3 = new Selection(applicator, 3, WHOLE_TRAY_X_OFFSET + 360.0f, 90, new ComputedThumbnailImage(THUMBNAILSIZE, THUMBNAILSIZE_Y, Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0][3], 0xFFFFFF00));


            // Four thumbnails are visible at once and the count leaves out three. For example, 10
            // textures give the slider bar 7 positions, and exactly four textures give 1.
            int numberOfChoices = Node.m_paintMediumTextureFileName[(int)Node.ToolTypes.PaintBucket][0].Length - 3;

            Slider slider = new Slider(this, 260.0f, 175.0f + 11.0f, myFolder + "A1TLPBK004.png");
            SliderBar sliderBar = new SliderBar(slider, numberOfChoices,
                23.0f, 412.0f, -50.0f, myFolder + "A1TLPBK005.png");


            // Each choice runs its handlers in the order added: fillChoice_Click's sound, then
            // SelectChoice, then the world's SetPaintingToolPaintMedium added below.
            choice0.Click += new SelectionClickEventHandler(
                fillChoice_Click);
            choice0.Click += new SelectionClickEventHandler(
                applicator.SelectChoice);

            choice1.Click += new SelectionClickEventHandler(
                fillChoice_Click);
            choice1.Click += new SelectionClickEventHandler(
                applicator.SelectChoice);

            choice2.Click += new SelectionClickEventHandler(
                fillChoice_Click);
            choice2.Click += new SelectionClickEventHandler(
                applicator.SelectChoice);

            choice3.Click += new SelectionClickEventHandler(
                fillChoice_Click);
            choice3.Click += new SelectionClickEventHandler(
                applicator.SelectChoice);

            choice0.Click += new SelectionClickEventHandler(
                World.theWorld.SetPaintingToolPaintMedium);
            choice1.Click += new SelectionClickEventHandler(
                World.theWorld.SetPaintingToolPaintMedium);
            choice2.Click += new SelectionClickEventHandler(
                World.theWorld.SetPaintingToolPaintMedium);
            choice3.Click += new SelectionClickEventHandler(
                World.theWorld.SetPaintingToolPaintMedium);
            // Each arrow click plays a sound, moves the slider bar, then rotates the group,
            // keeping both on the same step.
            previousStyle.Click += new ButtonClickEventHandler(
                stampAny_Click);


            previousStyle.Click += new ButtonClickEventHandler(
                sliderBar.MoveToPrev);


            nextStyle.Click += new ButtonClickEventHandler(
                stampAny_Click);
            nextStyle.Click += new ButtonClickEventHandler(
                sliderBar.MoveToNext);


            previousStyle.Click += new ButtonClickEventHandler(
                applicator.RotateToPrev);
            nextStyle.Click += new ButtonClickEventHandler(
                applicator.RotateToNext);


            // The drag event is wired straight to the group, so moving the slider also moves the
            // thumbnails.
            sliderBar.Drag += new SliderDragEventHandler(
                applicator.RotateToIndex);

            slider.m_childNode.Add(sliderBar);

            applicator.m_childNode.Add(choice0);
            applicator.m_childNode.Add(choice1);
            applicator.m_childNode.Add(choice2);
            applicator.m_childNode.Add(choice3);

            // Starts with the first thumbnail selected.
            applicator.SelectChoice(0);

            m_childNode.Add(applicator);
            m_childNode.Add(slider);
            m_childNode.Add(previousStyle);
            m_childNode.Add(nextStyle);
        }

        #endregion  // constructor

        #region callback methods

        /// <summary>
        /// The index is ignored. This handler only plays the fill sound.
        /// </summary>
        private void fillChoice_Click( int i)
        {
            Sound.Sfx("PaintBucket_draw");
        }

        private void fillChoice_OnTop()
        {
            
        }
        
        private void stampAny_Click()
        {
            Sound.Sfx("Select_style");
        }

        #endregion  // callback methods
    }
}
