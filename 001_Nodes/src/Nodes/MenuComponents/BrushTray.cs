using System;
using Microsoft.DirectX;                      //Vector3, Matrix
using Microsoft.DirectX.Direct3D;             //Font, CreateFlags, Rectangle, Format, Device,

using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes.PaintingTools;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
   /// <summary>
   /// Menu of all the available drawing tools
   /// </summary>
   public sealed class BrushTray : Tray
   {
      //the following is left in from template for other trays, but is no longer used
      public override int GetAssociatedToolTypeIndex()
      {
         // Not used by this tray.
         return 1;
      }

      //the following is left in from template for other trays, but is no longer used
      public override int GetAssociatedToolCategoryIndex()
      {
         return 0;
      }

      /// <summary>
      /// Constructor for BrushTray
      /// </summary>
      /// <param name="parentNode">parent node of the tray</param>
      /// <param name="totalTimeInTenthsSeconds">Total amount of time in tenths of seconds taken to blend from one render method to another</param>
      public BrushTray(Node parentNode, int totalTimeInTenthsSeconds)
         : base(parentNode, totalTimeInTenthsSeconds)
      {
         //Paths for PaintMediums' Images
         string trayPath = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsPaintbrush, "*ToolMenu*") + "/";

         //Set the tray images
         this.m_trayImage = new DACS.Images.TextureImage(trayPath + "A1TLPAB001.png");

         //Set the tray positions by calling the base node method
         this.SetTrayPosition();

         // Reset every time the tray is built, whatever size is restored below.
         Node.m_paintIndex = 1;

         //Create the buttons and add it to the Tray's container
         OffsetButton btnPrevStyle = new OffsetButton(this, 385, 23, 0, 3, trayPath + "A1TLPAB003.png");
         OffsetButton btnNextStyle = new OffsetButton(this, 385, 203, 0, 3, trayPath + "A1TLPAB004.png");
         // The size buttons take a second image, which the ToggleImageSelect calls switch to.
         OffsetButton btnSizeSmall = new OffsetButton(this, 616, 55, 0, 0, trayPath + "A1TLPAB005.png", trayPath + "A1TLPAB008.png");
         OffsetButton btnSizeMedium = new OffsetButton(this, 616, 105, 0, 0, trayPath + "A1TLPAB006.png", trayPath + "A1TLPAB009.png");
         OffsetButton btnSizeLarge = new OffsetButton(this, 616, 131, 0, 0, trayPath + "A1TLPAB007.png", trayPath + "A1TLPAB010.png");

         String thumbnailCover = trayPath + "A1TLPAB002.png";
         // All three styles come from entry [1][0], which must hold at least three file names.
         StoredThumbnailGroup choiceGroup = new StoredThumbnailGroup(this, Node.m_paintMediumMenuBtnFileName[1][0], thumbnailCover);
         Selection pinkSketchSelection = new Selection(choiceGroup, 0, 320, 86, new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[1][0][0], thumbnailCover));
         Selection oilPaintSelection = new Selection(choiceGroup, 1, 320, 136 - 5, new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[1][0][1], thumbnailCover));
         Selection watercolorSelection = new Selection(choiceGroup, 2, 320, 176, new StoredThumbnailImage(Node.m_paintMediumMenuBtnFileName[1][0][2], thumbnailCover));

         //Add event handler to button
         btnSizeSmall.Click += new ButtonClickEventHandler(this.choiceSizeSmall_Click);
         btnSizeSmall.Click += new ButtonClickEventHandler(btnSizeSmall.ToggleImageSelect);
         btnSizeSmall.Click += new ButtonClickEventHandler(btnSizeMedium.ToggleImageSelect1);
         btnSizeSmall.Click += new ButtonClickEventHandler(btnSizeLarge.ToggleImageSelect1);

         btnSizeMedium.Click += new ButtonClickEventHandler(this.choiceSizeMedium_Click);
         btnSizeMedium.Click += new ButtonClickEventHandler(btnSizeMedium.ToggleImageSelect);
         btnSizeMedium.Click += new ButtonClickEventHandler(btnSizeLarge.ToggleImageSelect1);
         btnSizeMedium.Click += new ButtonClickEventHandler(btnSizeSmall.ToggleImageSelect1);

         btnSizeLarge.Click += new ButtonClickEventHandler(this.choiceSizeLarge_Click);
         btnSizeLarge.Click += new ButtonClickEventHandler(btnSizeLarge.ToggleImageSelect);
         btnSizeLarge.Click += new ButtonClickEventHandler(btnSizeSmall.ToggleImageSelect1);
         btnSizeLarge.Click += new ButtonClickEventHandler(btnSizeMedium.ToggleImageSelect1);

         //add the click event to the tray
         pinkSketchSelection.Click += new SelectionClickEventHandler(this.choiceAny_Click);
         pinkSketchSelection.Click += new SelectionClickEventHandler(choiceGroup.SelectChoice);
         oilPaintSelection.Click += new SelectionClickEventHandler(this.choiceAny_Click);
         oilPaintSelection.Click += new SelectionClickEventHandler(choiceGroup.SelectChoice);
         watercolorSelection.Click += new SelectionClickEventHandler(this.choiceAny_Click);
         watercolorSelection.Click += new SelectionClickEventHandler(choiceGroup.SelectChoice);
         pinkSketchSelection.Click += new SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);
         oilPaintSelection.Click += new SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);
         watercolorSelection.Click += new SelectionClickEventHandler(World.theWorld.SetPaintingToolPaintMedium);

         btnPrevStyle.Click += new ButtonClickEventHandler(this.buttonAny_Click);
         btnPrevStyle.Click += new ButtonClickEventHandler(choiceGroup.RotateToPrev);
         btnNextStyle.Click += new ButtonClickEventHandler(this.buttonAny_Click);
         btnNextStyle.Click += new ButtonClickEventHandler(choiceGroup.RotateToNext);

         //add component to its parent
         this.m_childNode.Add(btnSizeSmall);
         this.m_childNode.Add(btnSizeMedium);
         this.m_childNode.Add(btnSizeLarge);

         choiceGroup.m_childNode.Add(pinkSketchSelection);
         choiceGroup.m_childNode.Add(oilPaintSelection);
         choiceGroup.m_childNode.Add(watercolorSelection);

         this.m_childNode.Add(btnPrevStyle);
         this.m_childNode.Add(btnNextStyle);
         this.m_childNode.Add(choiceGroup);

         // Restores the saved size by calling the click handler directly, so its sound also plays
         // when the tray opens. A value outside 0 to 2 restores no size.
         if (Node.m_toolSizeBrush == 0)
         {
            this.choiceSizeSmall_Click();
            btnSizeSmall.ToggleImageSelect();
         }

         if (Node.m_toolSizeBrush == 1)
         {
            this.choiceSizeMedium_Click();
            btnSizeMedium.ToggleImageSelect();
         }

         if (Node.m_toolSizeBrush == 2)
         {
            this.choiceSizeLarge_Click();
            btnSizeLarge.ToggleImageSelect();
         }

         // The first style is highlighted each time the tray is built, regardless of the earlier
         // choice.
         choiceGroup.SelectChoice(0);
      }

      /// <summary>
      /// Set the brush size to small
      /// </summary>
      private void choiceSizeSmall_Click()
      {
         Node.m_paintIndex = 1;
         Sound.Sfx("Select_size_sm");
         // The saved index and the painting tool size are kept equal, using 0, 1 or 2.
         Node.m_toolSizeBrush = 0;
         BrushPaintingTool.SetSize(0);
      }

      /// <summary>
      /// Set the brush size to medium
      /// </summary>
      private void choiceSizeMedium_Click()
      {
         Sound.Sfx("Select_size_med");
         Node.m_toolSizeBrush = 1;
         BrushPaintingTool.SetSize(1);
      }

      /// <summary>
      /// Set the brush size to large
      /// </summary>
      private void choiceSizeLarge_Click()
      {
         Sound.Sfx("Select_size_lg");
         Node.m_toolSizeBrush = 2;
         BrushPaintingTool.SetSize(2);
      }

      /// <summary>
      /// Play sound for selections with no other actions 
      /// </summary>
      /// <param name="choice">int of choice made</param>
      private void choiceAny_Click(int choice)
      {
         Sound.Sfx("Select_style");
      }

      /// <summary>
      /// Play sound for when arrow to view other options is pressed
      /// </summary>
      private void buttonAny_Click()
      {
         Sound.Sfx("Highlight");
      }
   }
}
