/*
 * Builds the background menu: a rotating group of category thumbnails, a group of three background
 * thumbnails, arrow buttons, and a slider whose bar steps with the background group. The
 * constructor creates these children and wires their Click and Drag events. It adds them to
 * m_childNode in a fixed order, then replays the stored Node category and image indices so the
 * tray opens on the current choice. ChangeCategory runs on each category click and at the end of
 * the constructor. It finds children by position, swaps in a new slider and bar, moves the slide
 * buttons' handlers to the new bar and refills the three thumbnails from the chosen category's
 * files.
 */
using System;

using System.IO;                              //File
using Microsoft.DirectX.Direct3D;             //Font, CreateFlags, Rectangle, Format, Device,
using Microsoft.DirectX;                      //Vector3, Matrix

using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
   /// <summary>
   /// Menu responsible for selecting and viewing background image categories.
   /// </summary>
   public sealed class BackgroundTray : Tray
   {
      //offset for sliding
      private float slider_X = 0.0f, slider_Y = 0.0f;
      /// <summary>
      /// The Slider becomes child 4 of this tray and the parent of sliderBar; ChangeCategory
      /// replaces both, so any handler bound to the old sliderBar has to be moved to the new one.
      /// </summary>
      private Slider slider;
      //reference selection bar, slider bar for different background choices
      private SliderBar sliderBar;
      //position for all background icons
      private float bkgIcon_X, bkgIcon_Y;
      //slider bar's range
      private float MIN_X, MAX_X, TOP_Y;
      //file paths for menu icons
      private string folderPath = null;
      /// <summary>
      /// Kept as fields because ChangeCategory builds a new Slider and SliderBar from these paths
      /// on every category change.
      /// </summary>
      private string sliderPath = null;
      private string sliderBarPath = null;

      //the following is left in from template for other trays, but is no longer used
      public override int GetAssociatedToolTypeIndex()
      {
         return -1;
      }

      //the following is left in from template for other trays, but is no longer used
      public override int GetAssociatedToolCategoryIndex()
      {
         return 0;//default value...always move to background category
      }

      /// <summary>
      /// Constructor for BackgroundTray
      /// </summary>
      /// <param name="parentNode">parent node of the tray</param>
      /// <param name="totalTimeInTenthsSeconds">Total amount of time in tenths of seconds taken to blend from one render method to another</param>
      public BackgroundTray(Node parentNode, int totalTimeInTenthsSeconds)
         : base(parentNode, totalTimeInTenthsSeconds)
      {
         //Paths for optional button images
         string categoryHighlightFileName = null;
         string backArrowImgFileName = null;
         string fwdArrowImgFileName = null;
         string slideLeftImgFileName = null;

         //Set paths for icons and object in the menu
         folderPath = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsBackground, "ToolMenu") + "/";
         categoryHighlightFileName = folderPath + "A1TLBKD010.png";
         m_trayImage = new DACS.Images.TextureImage(folderPath + "A1TLBKD001.png");
         backArrowImgFileName = folderPath + "A1TLBKD011.png";
         fwdArrowImgFileName = folderPath + "A1TLBKD012.png";
         slideLeftImgFileName = folderPath + "A1TLBKD007.png";
         string slideRightImgFileName = folderPath + "A1TLBKD008.png";

         sliderPath = folderPath + "A1TLBKD004.png";
         sliderBarPath = folderPath + "A1TLBKD005.png";

         //Set the tray positions by calling the base node method
         this.SetTrayPosition();

         //setup for the background images
         bkgIcon_X = 140f; bkgIcon_Y = 105f;//centre positions for background images          

         //setup for slider bar
         MIN_X = 13.0f; MAX_X = 424.0f; TOP_Y = -44f;
         // Starting slider position; ChangeCategory resets these to the same 330, 196 before
         // building each replacement slider.
         slider_X = 330f; slider_Y = 196f;

         //create child node
         OffsetButton btnBackArrow = new OffsetButton(this, 167.0f, 28f, 0f, 3, backArrowImgFileName);
         OffsetButton btnFwdArrow = new OffsetButton(this, 167.0f, 202f, 0f, 3, fwdArrowImgFileName);

         // The slide buttons end up as children 5 and 6; ChangeCategory casts those indices to
         // OffsetButton to rebind their slider-bar handlers.
         OffsetButton btnSlideLeft = new OffsetButton(this, 263.0f, 153f, 0f, 3, slideLeftImgFileName);
         OffsetButton btnSlideRight = new OffsetButton(this, 773.0f, 153f, 0f, 3, slideRightImgFileName);

         //create stored thumbnail group
         StoredThumbnailGroup storedThumbnailGroup = new StoredThumbnailGroup(this, m_bkgCategoryTextureFileName, categoryHighlightFileName);

         //add stored thumbnails to stored thumbnail group  
         Selection bkgCat_Selection1 = new Selection(storedThumbnailGroup, 0, 168, 50, new StoredThumbnailImage(Node.m_bkgCategoryTextureFileName[0], categoryHighlightFileName));
         Selection bkgCat_Selection2 = new Selection(storedThumbnailGroup, 1, 168, 115, new StoredThumbnailImage(Node.m_bkgCategoryTextureFileName[1], categoryHighlightFileName));

         //create computed thumbnail group 
         ComputedThumbnailGroup computedThumbnailGroup = new ComputedThumbnailGroup(this, Node.m_backgroundFileName[0], 0xffffff00);

         //add computed thumbnails to computed thumbnail group            
         Selection bkg_Selection1 = new Selection(computedThumbnailGroup, 0, 350, 66,
             new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[0][0], 0xffffff00));
         // The three visible slots share the bkgIcon_X by bkgIcon_Y size and take indices 0, 1, 2
         // at x 350, 510 and 670, which places them 160 apart.
         Selection bkg_Selection2 = new Selection(computedThumbnailGroup, 1, 510, 66, new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[0][1], 0xffffff00));
         Selection bkg_Selection3 = new Selection(computedThumbnailGroup, 2, 670, 66, new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[0][2], 0xffffff00));

         //length of the background category
         int tempBkgLength = Node.m_backgroundFileName[0].Length - 2;

         //create child node for slider bar
         this.slider = new Slider(this, this.slider_X, this.slider_Y, this.sliderPath);
         // The bar is given the first category's file count minus two, so for example a category
         // of 10 files gives 8. This bar is replaced by the ChangeCategory call at the end of the
         // constructor.
         this.sliderBar = new SliderBar(this.slider, tempBkgLength, MIN_X, MAX_X, TOP_Y, this.sliderBarPath);

         //Add click events to selections
         bkg_Selection1.Click += new SelectionClickEventHandler(computedThumbnailGroup.SelectChoice);
         bkg_Selection2.Click += new SelectionClickEventHandler(computedThumbnailGroup.SelectChoice);
         bkg_Selection3.Click += new SelectionClickEventHandler(computedThumbnailGroup.SelectChoice);

         // Handlers on a multicast event run in subscription order, so a background click first
         // runs the group's SelectChoice and then Node.LoadBackground, both with the clicked
         // selection's index.
         bkg_Selection1.Click += new SelectionClickEventHandler(Node.LoadBackground);
         bkg_Selection2.Click += new SelectionClickEventHandler(Node.LoadBackground);
         bkg_Selection3.Click += new SelectionClickEventHandler(Node.LoadBackground);

         bkgCat_Selection1.Click += new SelectionClickEventHandler(storedThumbnailGroup.SelectChoice);
         bkgCat_Selection2.Click += new SelectionClickEventHandler(storedThumbnailGroup.SelectChoice);

         // A category click runs SelectChoice, then Node.LoadBackgroundCategory, then
         // ChangeCategory, so the node-level category load happens before this tray rebuilds its
         // slider and thumbnails.
         bkgCat_Selection1.Click += new SelectionClickEventHandler(Node.LoadBackgroundCategory);
         bkgCat_Selection2.Click += new SelectionClickEventHandler(Node.LoadBackgroundCategory);

         bkgCat_Selection1.Click += new SelectionClickEventHandler(this.ChangeCategory);
         bkgCat_Selection2.Click += new SelectionClickEventHandler(this.ChangeCategory);

         btnBackArrow.Click += new ButtonClickEventHandler(storedThumbnailGroup.RotateToPrev);
         btnFwdArrow.Click += new ButtonClickEventHandler(storedThumbnailGroup.RotateToNext);

         // Each slide button steps the slider bar and the background group together, keeping the
         // bar position and the visible thumbnails in step. ChangeCategory detaches and reattaches
         // only the slider-bar handlers.
         btnSlideLeft.Click += new ButtonClickEventHandler(this.sliderBar.MoveToPrev);
         btnSlideRight.Click += new ButtonClickEventHandler(this.sliderBar.MoveToNext);

         btnSlideLeft.Click += new ButtonClickEventHandler(computedThumbnailGroup.RotateToPrev);
         btnSlideRight.Click += new ButtonClickEventHandler(computedThumbnailGroup.RotateToNext);

         // Dragging the bar moves the group straight to an index. This subscription belongs to the
         // first sliderBar only, and ChangeCategory adds the same handler to each replacement bar.
         this.sliderBar.Drag += new SliderDragEventHandler(computedThumbnailGroup.RotateToIndex);

         //add component to its parent
         this.slider.m_childNode.Add(this.sliderBar);
         storedThumbnailGroup.m_childNode.Add(bkgCat_Selection1);
         storedThumbnailGroup.m_childNode.Add(bkgCat_Selection2);

         computedThumbnailGroup.m_childNode.Add(bkg_Selection1);
         computedThumbnailGroup.m_childNode.Add(bkg_Selection2);
         computedThumbnailGroup.m_childNode.Add(bkg_Selection3);

         // ChangeCategory reads m_childNode[3] as the background group, [4] as the slider and [5],
         // [6] as the slide buttons, so this add order must not change.
         this.m_childNode.Add(btnBackArrow);
         this.m_childNode.Add(btnFwdArrow);
         this.m_childNode.Add(storedThumbnailGroup);
         this.m_childNode.Add(computedThumbnailGroup);
         this.m_childNode.Add(this.slider);
         this.m_childNode.Add(btnSlideLeft);
         this.m_childNode.Add(btnSlideRight);

         //rotate the background category to current background category
         for (int i = 0; i < Node.m_backgroundCategoryIndex; i++)
         {
            // Restores the category view by stepping forward once per stored index; a stored index
            // of 1 gives one RotateToNext.
            storedThumbnailGroup.RotateToNext();
         }

         storedThumbnailGroup.SelectChoice(Node.m_backgroundCategoryIndex);
         // Called directly rather than through a click, and only after every child is added,
         // because ChangeCategory looks children up by position. It also replaces the slider and
         // bar built above.
         this.ChangeCategory(Node.m_backgroundCategoryIndex);

         //rotate to the current selected background
         if (Node.m_backgroundImgIndex != -1)
         {
            // Skipped when m_backgroundImgIndex is -1. Otherwise a stored index of 2 advances both
            // the bar and the thumbnails twice before choice 2 is selected.
            for (int i = 0; i < Node.m_backgroundImgIndex; i++)
            {
               this.sliderBar.MoveToNext();
               computedThumbnailGroup.RotateToNext();
            }
            computedThumbnailGroup.SelectChoice(Node.m_backgroundImgIndex);
         }
      }

      /// <summary>
      /// method called during clicking on background category
      /// </summary>
      /// <param name="categoryIndex">index of category</param>
      private void ChangeCategory(int categoryIndex)
      {
         // The count minus two is used for the bar only when it is at least 4, which needs 6 or
         // more files. With fewer files the full count, 0 to 5, is used instead.
         int tempBkgLength = Node.m_backgroundFileName[categoryIndex].Length - 2;

         ((OffsetButton)this.m_childNode[5]).Click -= new ButtonClickEventHandler(this.sliderBar.MoveToPrev);
         ((OffsetButton)this.m_childNode[6]).Click -= new ButtonClickEventHandler(this.sliderBar.MoveToNext);
         // The -= lines above work with fresh delegate objects because delegate equality compares
         // target and method. They detach the old bar's handlers before this.sliderBar is
         // replaced.
         this.slider_X = 330f; this.slider_Y = 196f;
         if (tempBkgLength >= 4)
         {
            this.sliderBar = new SliderBar(this.slider, tempBkgLength, MIN_X, MAX_X, TOP_Y, this.sliderBarPath);
            this.slider = new Slider(this, this.slider_X, this.slider_Y, this.sliderPath);
         }
         else
         {
            // Example: a category of 3 files gives 3 - 2 = 1, which fails the test, so the bar
            // gets the full count 3 and the three-slot branch below runs.
            tempBkgLength = Node.m_backgroundFileName[categoryIndex].Length;
            this.sliderBar = new SliderBar(this.slider, tempBkgLength, MIN_X, MAX_X, TOP_Y, this.sliderBarPath);
            this.slider = new Slider(this, this.slider_X, this.slider_Y, this.sliderPath);
         }

         this.slider.m_childNode.Add(this.sliderBar);

         ((Slider)this.m_childNode[4]).Dispose();
         // The old slider in slot 4 is disposed before the slot is overwritten; after this
         // assignment the tray holds no other reference to it.
         this.m_childNode[4] = this.slider;

         ((OffsetButton)this.m_childNode[5]).Click += new ButtonClickEventHandler(this.sliderBar.MoveToPrev);
         ((OffsetButton)this.m_childNode[6]).Click += new ButtonClickEventHandler(this.sliderBar.MoveToNext);

         ThumbnailGroup backgroundGroup = (ThumbnailGroup)m_childNode[3];
         // Points the group at the chosen category's file list before the three visible slots are
         // refilled below.
         backgroundGroup.SetNewThumbnailFileNames(Node.m_backgroundFileName[categoryIndex]);

         Selection bkg_Selection1 = (Selection)backgroundGroup.m_childNode[0];
         Selection bkg_Selection2 = (Selection)backgroundGroup.m_childNode[1];
         Selection bkg_Selection3 = (Selection)backgroundGroup.m_childNode[2];

         // Passes -1, the same index given below to slots with no file and the value the
         // constructor treats as no stored background.
         backgroundGroup.SelectChoice(-1);

         // reset the background thumbnail image
         if (tempBkgLength >= 3)
         {
            // With three or more files, the three slots take the first three file names and
            // indices 0 to 2.
            bkg_Selection1.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][0], 0xffffff00));
            bkg_Selection2.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][1], 0xffffff00));
            bkg_Selection3.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][2], 0xffffff00));

            bkg_Selection1.SetSelectionIndex(0);
            bkg_Selection2.SetSelectionIndex(1);
            bkg_Selection3.SetSelectionIndex(2);
         }
         else if (tempBkgLength == 2)
         {
            bkg_Selection1.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][0], 0xffffff00));
            bkg_Selection2.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][1], 0xffffff00));
            // Slots without a file get the A1TLBKD009.png image from the tray folder and selection
            // index -1. With 2 files, only the third slot gets it.
            bkg_Selection3.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));

            bkg_Selection1.SetSelectionIndex(0);
            bkg_Selection2.SetSelectionIndex(1);
            bkg_Selection3.SetSelectionIndex(-1);
         }
         else if (tempBkgLength == 1)
         {
            bkg_Selection1.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, Node.m_backgroundFileName[categoryIndex][0], 0xffffff00));
            bkg_Selection2.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));
            bkg_Selection3.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));

            bkg_Selection1.SetSelectionIndex(0);
            bkg_Selection2.SetSelectionIndex(-1);
            bkg_Selection3.SetSelectionIndex(-1);
         }
         else if (tempBkgLength == 0)
         {
            categoryIndex = 0;
            // Reached only for an empty category, where every slot shows the A1TLBKD009.png image
            // and takes index -1.
            bkg_Selection1.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));
            bkg_Selection2.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));
            bkg_Selection3.SetThumbnailImage(new ComputedThumbnailImage(bkgIcon_X, bkgIcon_Y, folderPath + "A1TLBKD009.png", 0xffffff00));

            bkg_Selection1.SetSelectionIndex(-1);
            bkg_Selection2.SetSelectionIndex(-1);
            bkg_Selection3.SetSelectionIndex(-1);
         }

         // Each replacement bar needs its own Drag subscription, since the handler wired in the
         // constructor belongs to the first bar.
         this.sliderBar.Drag += new SliderDragEventHandler(backgroundGroup.RotateToIndex);
      }
   }
}
