/*
 * Builds the stamp tool tray: category arrows with a two-slot category group, a three-slot pattern
 * group scrolled by arrows and a slider, and three size buttons. Clicks are wired as delegate
 * chains that run in subscription order, playing a sound first and then updating the group and the
 * tool state held in Node, StampPaintingTool or World.theWorld. The constructor ends by restoring
 * the saved size and category from Node, and ChangeCategory then swaps in a new slider and refills
 * the pattern slots. ChangeCategory finds its controls by fixed positions in m_childNode.
 */
namespace DACS.Nodes.MenuComponents
{
	public sealed class StampTray : Tray
	{
		public override int GetAssociatedToolTypeIndex()
		{
			// Tool type 3 is also the first index this tray uses into
			// Node.m_paintMediumMenuBtnFileName and Node.m_paintMediumTextureFileName.
			return 3;
		}

		public override int GetAssociatedToolCategoryIndex()
		{
			// Reads the shared category index from Node rather than from a field of the tray, so
			// it follows whatever value Node holds at call time.
			return Node.m_stampCategoryIndex;
		}


		/// <summary>
		/// Slider bar bounds, kept as fields so ChangeCategory can rebuild the slider bar with the
		/// same limits.
		/// </summary>
		public float MIN_X;
		public float MAX_X;
		public float TOP_Y;
		public StampTray(Node parentNode, int totalTimeInTenthsSeconds) : base(parentNode, totalTimeInTenthsSeconds)
		{
			// The tool menu folder is found by a wildcard search under the stamper tools path;
			// every image name below is relative to it.
			string toolMenuFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsStamper, "*ToolMenu*") + "/";
			string categoryHighlightFileName = toolMenuFolder + "A1TLSTA010.png";

			m_trayImage = new Images.TextureImage(toolMenuFolder + "A1TLSTA001.png");
			SetTrayPosition();



			// Category arrows sit one above the other at x 142, and the pattern arrows sit on
			// either side of the pattern strip at y 153.
			Buttons.OffsetButton prevCategoryButton = new Buttons.OffsetButton(this, 142.0f, 28.0f, 0.0f, 3.0f, toolMenuFolder + "A1TLSTA011.png");
			Buttons.OffsetButton nextCategoryButton = new Buttons.OffsetButton(this, 142.0f, 202.0f, 0.0f, 3.0f, toolMenuFolder + "A1TLSTA012.png");
			Buttons.OffsetButton prevPatternButton = new Buttons.OffsetButton(this, 232.0f, 153.0f, 0.0f, 3.0f, toolMenuFolder + "A1TLSTA007.png");
			Buttons.OffsetButton nextPatternButton = new Buttons.OffsetButton(this, 710.0f, 153.0f, 0.0f, 3.0f, toolMenuFolder + "A1TLSTA008.png");


// Only two category Selection slots are built, at y 50 and 115, while the group itself is given
// the whole Node.m_stampCategoryTextureFileName list.
Images.StoredThumbnailImage catIMG1 = new Images.StoredThumbnailImage(Node.m_stampCategoryTextureFileName[0], categoryHighlightFileName);
Images.StoredThumbnailImage catIMG2 = new Images.StoredThumbnailImage(Node.m_stampCategoryTextureFileName[1], categoryHighlightFileName);

StoredThumbnailGroup stampCategoryGroup = new StoredThumbnailGroup(
	this, 
	Node.m_stampCategoryTextureFileName,
	categoryHighlightFileName);

SubMenuComponents.Selection stampCategorySel1 = new SubMenuComponents.Selection(
	stampCategoryGroup,
	0,
	142.0f, 50.0f,
	catIMG1);
SubMenuComponents.Selection stampCategorySel2 = new SubMenuComponents.Selection(
	stampCategoryGroup,
	1,
	142.0f, 115.0f,
	catIMG2);



			// The initial pattern thumbnails come from the first category of the menu-button table
			// at tool index 3; ChangeCategory later replaces them from the texture table.
			Images.ComputedThumbnailImage choiceIMG1 = new Images.ComputedThumbnailImage(120.0f, 120.0f, Node.m_paintMediumMenuBtnFileName[3][0][0], 0xffffff00);
			Images.ComputedThumbnailImage choiceIMG2 = new Images.ComputedThumbnailImage(120.0f, 120.0f, Node.m_paintMediumMenuBtnFileName[3][0][1], 0xffffff00);
			Images.ComputedThumbnailImage choiceIMG3 = new Images.ComputedThumbnailImage(120.0f, 120.0f, Node.m_paintMediumMenuBtnFileName[3][0][2], 0xffffff00);

			ComputedThumbnailGroup paintMediumChoiceGroup = new ComputedThumbnailGroup(this, Node.m_paintMediumMenuBtnFileName[3][0], 0xffffff00);

			SubMenuComponents.Selection paintMediumChoiceSel1 = new SubMenuComponents.Selection(
				paintMediumChoiceGroup,
				0,
				300.0f, 66.0f,
				choiceIMG1);
			SubMenuComponents.Selection paintMediumChoiceSel2 = new SubMenuComponents.Selection(
				paintMediumChoiceGroup,
				1,
				460.0f, 66.0f,
				choiceIMG2);
			SubMenuComponents.Selection paintMediumChoiceSel3 = new SubMenuComponents.Selection(
				paintMediumChoiceGroup,
				2,
				620.0f, 66.0f,
				choiceIMG3);

			Buttons.OffsetButton smallSizeButton = new Buttons.OffsetButton(this, 764.0f, 51.0f, 0.0f, 0.0f, toolMenuFolder + "A1TLSTA013.png", toolMenuFolder + "A1TLSTA016.png");
			Buttons.OffsetButton mediumSizeButton = new Buttons.OffsetButton(this, 764.0f, 87.0f, 0.0f, 0.0f, toolMenuFolder + "A1TLSTA014.png", toolMenuFolder + "A1TLSTA017.png");
			Buttons.OffsetButton bigSizeButton = new Buttons.OffsetButton(this, 764.0f, 97.0f, 0.0f, 0.0f, toolMenuFolder + "A1TLSTA015.png", toolMenuFolder + "A1TLSTA018.png");



			// The slider step count is the entry count minus two; for example 10 entries give 8
			// steps.
			int numPatterns = Node.m_paintMediumMenuBtnFileName[3][0].Length;
			numPatterns -= 2;

			// These must be set before ChangeCategory runs at the end of the constructor, since it
			// reads them to build its slider bar and would otherwise get the float default of
			// zero.
			MIN_X = 33.0f;
			MAX_X = 417.0f;
			TOP_Y = -44.0f;

			// This slider is replaced in m_childNode[4] when the constructor's ChangeCategory call
			// runs, and its arrow handlers are detached at that point.
			Slider slider = new Slider(this, 280.0f, 196.0f, toolMenuFolder + "A1TLSTA004.png");
			SubMenuComponents.SliderBar sliderBar = new SubMenuComponents.SliderBar(slider, numPatterns, MIN_X, MAX_X, TOP_Y, toolMenuFolder + "A1TLSTA005.png");



			// Delegates run in subscription order: the sound plays, then the group marks the
			// choice, then World.theWorld.SetPaintingToolPaintMedium receives the same index.
			paintMediumChoiceSel1.Click += new SubMenuComponents.SelectionClickEventHandler(choiceAny_Click);
			paintMediumChoiceSel1.Click += new SubMenuComponents.SelectionClickEventHandler(paintMediumChoiceGroup.SelectChoice);
			paintMediumChoiceSel1.Click += new SubMenuComponents.SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);

			paintMediumChoiceSel2.Click += new SubMenuComponents.SelectionClickEventHandler(choiceAny_Click);
			paintMediumChoiceSel2.Click += new SubMenuComponents.SelectionClickEventHandler(paintMediumChoiceGroup.SelectChoice);
			paintMediumChoiceSel2.Click += new SubMenuComponents.SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);

			paintMediumChoiceSel3.Click += new SubMenuComponents.SelectionClickEventHandler(choiceAny_Click);
			paintMediumChoiceSel3.Click += new SubMenuComponents.SelectionClickEventHandler(paintMediumChoiceGroup.SelectChoice);
			paintMediumChoiceSel3.Click += new SubMenuComponents.SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);

			slider.m_childNode.Add(sliderBar);


			// A category click calls Node.LoadStampCategory before ChangeCategory, so that call
			// has run with the index before ChangeCategory reads the texture table for it.
			stampCategorySel1.Click += new SubMenuComponents.SelectionClickEventHandler(choiceAny_Click);
			stampCategorySel1.Click += new SubMenuComponents.SelectionClickEventHandler(stampCategoryGroup.SelectChoice);
			stampCategorySel1.Click += new SubMenuComponents.SelectionClickEventHandler(Node.LoadStampCategory);
			stampCategorySel1.Click += new SubMenuComponents.SelectionClickEventHandler(ChangeCategory);

			stampCategorySel2.Click += new SubMenuComponents.SelectionClickEventHandler(choiceAny_Click);
			stampCategorySel2.Click += new SubMenuComponents.SelectionClickEventHandler(stampCategoryGroup.SelectChoice);
			stampCategorySel2.Click += new SubMenuComponents.SelectionClickEventHandler(Node.LoadStampCategory);
			stampCategorySel2.Click += new SubMenuComponents.SelectionClickEventHandler(ChangeCategory);



			// Each size button runs its size callback, calls ToggleImageSelect on itself and
			// ToggleImageSelect1 on the other two, so one click updates the images of all three
			// buttons.
			smallSizeButton.Click += new Buttons.ButtonClickEventHandler(choiceSizeSmall_Click);
			smallSizeButton.Click += new Buttons.ButtonClickEventHandler(smallSizeButton.ToggleImageSelect);
			smallSizeButton.Click += new Buttons.ButtonClickEventHandler(mediumSizeButton.ToggleImageSelect1);
			smallSizeButton.Click += new Buttons.ButtonClickEventHandler(bigSizeButton.ToggleImageSelect1);
			
			mediumSizeButton.Click += new Buttons.ButtonClickEventHandler(choiceSizeMedium_Click);
			mediumSizeButton.Click += new Buttons.ButtonClickEventHandler(mediumSizeButton.ToggleImageSelect);
			mediumSizeButton.Click += new Buttons.ButtonClickEventHandler(bigSizeButton.ToggleImageSelect1);
			mediumSizeButton.Click += new Buttons.ButtonClickEventHandler(smallSizeButton.ToggleImageSelect1);
			
			bigSizeButton.Click += new Buttons.ButtonClickEventHandler(choiceSizeLarge_Click);
			bigSizeButton.Click += new Buttons.ButtonClickEventHandler(bigSizeButton.ToggleImageSelect);
			bigSizeButton.Click += new Buttons.ButtonClickEventHandler(smallSizeButton.ToggleImageSelect1);
			bigSizeButton.Click += new Buttons.ButtonClickEventHandler(mediumSizeButton.ToggleImageSelect1);

			// Category arrows only play a sound and rotate the category group; they do not call
			// ChangeCategory or LoadStampCategory.
			prevCategoryButton.Click += new Buttons.ButtonClickEventHandler(stampAny_Click);
			prevCategoryButton.Click += new Buttons.ButtonClickEventHandler(stampCategoryGroup.RotateToPrev);
			nextCategoryButton.Click += new Buttons.ButtonClickEventHandler(stampAny_Click);
			nextCategoryButton.Click += new Buttons.ButtonClickEventHandler(stampCategoryGroup.RotateToNext);

			// Pattern arrows move the slider bar first and then rotate the pattern group, because
			// the subscriptions added just below run after these.
			prevPatternButton.Click += new Buttons.ButtonClickEventHandler(stampAny_Click);
			prevPatternButton.Click += new Buttons.ButtonClickEventHandler(sliderBar.MoveToPrev);
			nextPatternButton.Click += new Buttons.ButtonClickEventHandler(stampAny_Click);
			nextPatternButton.Click += new Buttons.ButtonClickEventHandler(sliderBar.MoveToNext);

			prevPatternButton.Click += new Buttons.ButtonClickEventHandler(paintMediumChoiceGroup.RotateToPrev);
			nextPatternButton.Click += new Buttons.ButtonClickEventHandler(paintMediumChoiceGroup.RotateToNext);

			// Dragging the bar rotates the pattern group to the bar's index; ChangeCategory
			// repeats this hookup for each slider bar it creates.
			sliderBar.Drag += new SubMenuComponents.SliderDragEventHandler(paintMediumChoiceGroup.RotateToIndex);





			slider.m_childNode.Add(sliderBar);

			stampCategoryGroup.m_childNode.Add(stampCategorySel1);
			stampCategoryGroup.m_childNode.Add(stampCategorySel2);

			paintMediumChoiceGroup.m_childNode.Add(paintMediumChoiceSel1);
			paintMediumChoiceGroup.m_childNode.Add(paintMediumChoiceSel2);
			paintMediumChoiceGroup.m_childNode.Add(paintMediumChoiceSel3);

			// ChangeCategory casts m_childNode[3] to [6] to the pattern group, slider and the two
			// pattern arrows, which matches this add order only while no child is inserted before
			// them.
			m_childNode.Add(prevCategoryButton);
			m_childNode.Add(nextCategoryButton);
			m_childNode.Add(stampCategoryGroup);
			m_childNode.Add(paintMediumChoiceGroup);
			m_childNode.Add(slider);
			m_childNode.Add(prevPatternButton);
			m_childNode.Add(nextPatternButton);

			m_childNode.Add(smallSizeButton);
			m_childNode.Add(mediumSizeButton);
			m_childNode.Add(bigSizeButton);

			// Restores the saved size by replaying its callback and self-toggle, which also plays
			// the size sound and calls StampPaintingTool.SetSize; a value other than 0, 1 or 2
			// runs none of the branches.
			if(Node.m_toolSizeStamper == 0)
			{
				choiceSizeSmall_Click();
				smallSizeButton.ToggleImageSelect();
			}
			else if(Node.m_toolSizeStamper == 1)
			{
				choiceSizeMedium_Click();
				mediumSizeButton.ToggleImageSelect();
			}
			else if(Node.m_toolSizeStamper == 2)
			{
				choiceSizeLarge_Click();
				bigSizeButton.ToggleImageSelect();
			}

			// Rotates the category group forward once per step of the saved index (index 1 gives
			// one RotateToNext) before selecting that index and rebuilding the pattern area for
			// it.
			for(int i = 0; i < Node.m_stampCategoryIndex; i++)
			{
				stampCategoryGroup.RotateToNext();
			}
			stampCategoryGroup.SelectChoice(Node.m_stampCategoryIndex);
			ChangeCategory(Node.m_stampCategoryIndex);
			// The first pattern slot is selected only after ChangeCategory has refilled the slots.
			paintMediumChoiceGroup.SelectChoice(0);
		}




		/// <summary>
		/// Rebuilds the pattern area for a category. A new slider sized to its pattern count
		/// replaces the old one, the arrow handlers move to the new slider bar, and the group gets
		/// the category's texture names. The three slots are then filled from the first entries,
		/// with a filler image and selection index -1 for any slot past the end.
		/// </summary>
		void ChangeCategory(int categoryIndex)
		{
			int size;
			int numPatterns;

			string toolMenuFolder = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsStamper, "*ToolMenu*") + "/";

			numPatterns = Node.m_paintMediumTextureFileName[3][categoryIndex].Length;
			numPatterns -= 2;

			Slider slider = new Slider(this, 280.0f, 196.0f, toolMenuFolder + "A1TLSTA004.png");
			SubMenuComponents.SliderBar sliderBar;
			// The bar never gets fewer than 3 steps: 5 entries give numPatterns 3 and 3 steps, 7
			// entries give 5 steps, and 1 entry gives -1, which is raised to 3.
			if(numPatterns < 4)
			{
				sliderBar = new SubMenuComponents.SliderBar(slider, 3, MIN_X, MAX_X, TOP_Y, toolMenuFolder + "A1TLSTA005.png");
			}
			else
			{
				sliderBar = new SubMenuComponents.SliderBar(slider, numPatterns, MIN_X, MAX_X, TOP_Y, toolMenuFolder + "A1TLSTA005.png");
			}

			slider.m_childNode.Add(sliderBar);



			float imageWidth = 120.0f;
			float imageHeight = 120.0f;
			// The old bar is read from the current slider before disposal so its MoveToPrev and
			// MoveToNext handlers can be removed from the arrows; removal with a new delegate
			// works because delegates with the same target and method compare equal.
			SubMenuComponents.SliderBar oldSliderBar = (SubMenuComponents.SliderBar)(((Slider)(m_childNode[4])).m_childNode[0]);
			((Buttons.OffsetButton)(m_childNode[5])).Click -= new Buttons.ButtonClickEventHandler(oldSliderBar.MoveToPrev);
			((Buttons.OffsetButton)(m_childNode[6])).Click -= new Buttons.ButtonClickEventHandler(oldSliderBar.MoveToNext);
			((Slider)(m_childNode[4])).Dispose();
			// The new slider takes the old one's slot, so the fixed positions used by the rest of
			// this method and by later calls stay valid.
			m_childNode[4] = slider;
			((Buttons.OffsetButton)(m_childNode[5])).Click += new Buttons.ButtonClickEventHandler(sliderBar.MoveToPrev);
			((Buttons.OffsetButton)(m_childNode[6])).Click += new Buttons.ButtonClickEventHandler(sliderBar.MoveToNext);

			ThumbnailGroup paintMediumGroup = (ThumbnailGroup)(m_childNode[3]);

			// The group gets this category's full name list, not just the three names shown in the
			// slots.
			paintMediumGroup.SetNewThumbnailFileNames(Node.m_paintMediumTextureFileName[3][categoryIndex]);


			SubMenuComponents.Selection numChoice1 = (SubMenuComponents.Selection)paintMediumGroup.m_childNode[0];
			SubMenuComponents.Selection numChoice2 = (SubMenuComponents.Selection)paintMediumGroup.m_childNode[1];
			SubMenuComponents.Selection numChoice3 = (SubMenuComponents.Selection)paintMediumGroup.m_childNode[2];

			// size picks the branch: more than two entries fill all three slots from the first
			// three names, and fewer pad the rest with A1TLSTA009.png and index -1, so size 2 pads
			// only the third slot.
			size = Node.m_paintMediumTextureFileName[3][categoryIndex].Length;
			
			if(size > 2)
			{
				numChoice1.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][0], 0xffffff00));
				numChoice2.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][1], 0xffffff00));
				numChoice3.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][2], 0xffffff00));

				numChoice1.SetSelectionIndex(0);
				numChoice2.SetSelectionIndex(1);
				numChoice3.SetSelectionIndex(2);
			}
			else if(size == 2)
			{
				numChoice1.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][0], 0xffffff00));
				numChoice2.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][1], 0xffffff00));
				numChoice3.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));

				numChoice1.SetSelectionIndex(0);
				numChoice2.SetSelectionIndex(1);
				numChoice3.SetSelectionIndex(-1);
			}
			else if(size == 1)
			{
				numChoice1.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, Node.m_paintMediumTextureFileName[3][categoryIndex][0], 0xffffff00));
				numChoice2.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));
				numChoice3.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));

				numChoice1.SetSelectionIndex(0);
				numChoice2.SetSelectionIndex(-1);
				numChoice3.SetSelectionIndex(-1);
			}
			else if(size == 0)
			{
				numChoice1.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));
				numChoice2.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));
				numChoice3.SetThumbnailImage(new Images.ComputedThumbnailImage(imageWidth, imageHeight, toolMenuFolder + "A1TLSTA009.png", 0xffffff00));
				
				numChoice1.SetSelectionIndex(-1);
				numChoice2.SetSelectionIndex(-1);
				numChoice3.SetSelectionIndex(-1);
			}

			// Hooked after the slots are set, so drags on the new bar rotate the refilled pattern
			// group.
			sliderBar.Drag += new SubMenuComponents.SliderDragEventHandler(paintMediumGroup.RotateToIndex);
		}

		// size callbacks -------------------------------------------
		void choiceSizeSmall_Click()
		{
			// Each size callback stores the choice in Node.m_toolSizeStamper, which the
			// constructor reads to restore it, and passes the same 0, 1 or 2 to
			// StampPaintingTool.SetSize.
			Sound.Sfx("Select_size_sm");

			Node.m_toolSizeStamper = 0;
			DACS.Nodes.PaintingTools.StampPaintingTool.SetSize(0);
		}
		void choiceSizeMedium_Click()
		{
			Node.m_toolSizeStamper = 1;
			Sound.Sfx("Select_size_med");
			DACS.Nodes.PaintingTools.StampPaintingTool.SetSize(1);
		}
		void choiceSizeLarge_Click()
		{
			Node.m_toolSizeStamper = 2;
			Sound.Sfx("Select_size_lg");
			DACS.Nodes.PaintingTools.StampPaintingTool.SetSize(2);
			// Only the large size clears Node.soundMedium; the small and medium callbacks leave it
			// unchanged.
			Node.soundMedium = null;
		}

		// a callback -------------------------------------------
		void stampAny_Click()
		{
			Sound.Sfx("Select_style");
		}
		/// <summary>
		/// Takes an index only to match SelectionClickEventHandler; it ignores the index and plays
		/// the same sound as stampAny_Click.
		/// </summary>
		void choiceAny_Click(int index)
		{
			Sound.Sfx("Select_style");
		}
	}
}
