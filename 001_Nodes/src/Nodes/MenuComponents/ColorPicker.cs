using System;
using System.Collections.Generic;
using Microsoft.DirectX;                      //Vector3, Matrix
using Microsoft.DirectX.Direct3D;             //Font, CreateFlags, Rectangle, Format, Device,

using DACS_IO;
using DACS.Images;

// Represents the color picker pop-up.
// NOTE: This is different from the color custom wheel, which actually paints the wheel on the canvas itself.
namespace DACS.Nodes.MenuComponents
{
   /// <summary>
   /// Represents the color picker, this is different from the color custom wheel, which actually paints the wheel on the canvas itself.
   /// </summary>
   public sealed class ColorPicker : Node
   {
      /// <summary> the width and height of a single color square </summary>
      private const int m_COLOR_SIZE_X = 37;
      /// <summary>
      /// 16 squares of 37 pixels make 592, the palette size, so each column or row is 592 / 16 = 37
      /// wide. The centre offset 18 is half of 37, rounded down.
      /// </summary>
      private const int m_COLOR_SIZE_Y = 37;

      private const int m_COLOR_CENTRE_OFFSET_X = 18;
      private const int m_COLOR_CENTRE_OFFSET_Y = 18;

      /// <summary> the screen upper-left offset to the palette </summary>
      private const int m_PALETTE_OFFSET_X = 211;
      private const int m_PALETTE_OFFSET_Y = 75;

      /// <summary>the number of color boxes per row and column</summary>
      private const int m_PALETTE_COLOURS_X = 16;
      private const int m_PALETTE_COLOURS_Y = 16;

      /// <summary> the width and height of the color palette </summary>
      private const int m_PALETTE_SIZE_X = 592;
      private const int m_PALETTE_SIZE_Y = 592;

      /// <summary> the highlight is drawn slightly offset from the current selection-- move it back onto the palette </summary>
      private const float m_HIGHLIGHT_OFFSET_X = 32.0f;
      private const float m_HIGHLIGHT_OFFSET_Y = 34.0f;

      /// <summary> the actual stretched palette image </summary>
      private DACS.Images.TextureImage m_paletteImage;

      /// <summary> the square, square-bordered highlight </summary>
      private DACS.Images.TextureImage m_highlightImage;

      /// <summary> a background wedge to see the translucent colors against </summary>
      private DACS.Images.TextureImage m_bkgImage;      

      // Whether someone is picking the color.
      private Boolean m_isOnScreen;

      // Position for the selected color highlight.
      private float m_selHighlightPosX, m_selHighlightPosY;

      // Position for the currently being hovered color highlight.
      private float m_hoverHighlightPosX, m_hoverHighlightPosY;

      /// <summary>
      /// Whether the stylus is on top of the color picker image.
      /// </summary>
      public static bool StylusOnTop { get { return m_stylusOnTop; } }
      

      ////////////////////////////////////////////////////////////////////////////////////
      //
      //   Public properties
      //
      
      public Boolean m_isActive
      {
         get { return this.m_isOnScreen; }
         set
         {
            if (value == true)
            {
               // If the color picker is entering the screen, bring it forward.
               Tray drawers = DACS.Nodes.World.theWorld.GetCurrentTray();

               // Set a pointer to store whether c.p. was activated when the tray was not closed
               if (!m_isOnScreen)  // Entered the screen
               {
                  // Recorded only on the inactive-to-active change. Setting true again while shown
                  // would otherwise record the tray as closed, because it is closed just below.
                  m_TrayWasOpenWhenCPWasActivated = drawers != null && !drawers.IsClosed();
               }
               
               // Close the tray
               World.theWorld.OnTrayClose();
               
               // Disable the painting tools.
               PaintingTools.PaintingTool.m_enabled = false;

               // Change the cursor.
               World.theWorld.GetCurrentCursor().SetImage(m_cursorTextureFileName[m_ARROW_INDEX]);
               
               // Bump the color picker layer to the top.
               World.theWorld.m_childNode.Remove(this);
               // Remove then Add moves the picker to the end of the child list. The cursor is
               // moved after it so the cursor stays above the picker.
               World.theWorld.m_childNode.Add(this);
               
               // Bump the cursor back up to the top.
               Cursor c = World.theWorld.GetCurrentCursor();
               World.theWorld.m_childNode.Remove(c);
               World.theWorld.m_childNode.Add(c);
            }
            else
            {
               // If the color picker exited the screen, bring the tray back if it was there before
               if (m_TrayWasOpenWhenCPWasActivated && DACS_IO.Console.theConsole.isDrawerEnabled())
               {
                  World.theWorld.OnTrayOpen();
               }

               PaintingTools.PaintingTool.m_enabled = true;

               // Change the cursor.
               World.theWorld.GetCurrentCursor().SetImage(m_cursorTextureFileName[m_curentCursor]);
            }

            // Set last, because the branch above reads the old value to detect entry.
            this.m_isOnScreen = value;
         }
      }
      private Boolean m_TrayWasOpenWhenCPWasActivated = false;

      ////////////////////////////////////////////////////////////////////////////////////
      //
      //   Public methods
      //

      public ColorPicker(Node parentNode) : base(parentNode)
      {
         this.m_isOnScreen = false;
         m_stylusOnTop = false;

         this.m_bkgImage = new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, FilePaths.BaseDrawingToolsColorPalette + "/A1TLPAL001.png");
         this.m_paletteImage = new DACS.Images.TextureImage(FilePaths.BaseDrawingToolsColorPalette + "/A1TLPAL002.png");
         this.m_highlightImage = new DACS.Images.TextureImage(64, 64, FilePaths.BaseDrawingToolsColorPalette + "/A1TLPAL003.png");

         // The palette image must be take up exactly 30% of the screen width.
         this.m_topLeftX = -1;
         this.m_topLeftY = -130f;   // As a result of the 4:3 aspect ratio width:height stretch ratio

         // Move the highlight off of the screen.
         m_hoverHighlightPosX = m_hoverHighlightPosY = (float)Int32.MinValue;
         // Int32.MinValue places a highlight far off screen. This stands for "no highlight" here
         // and when hovering leaves the palette.
         m_selHighlightPosX = m_selHighlightPosY = (float)Int32.MinValue;

         // The color picker needs to be at the top of the draw stack so that it blends with the entire screen.
         this.m_renderPriority = m_COLOR_PICKER_PRIORITY;
      }

      public override void OnStylusMove(float stylusX, float stylusY)
      {
         // Normal updates when drawer is open
         if (this.m_isActive)
         {
            int paletteX = this.GetPaletteX(stylusX);
            int paletteY = this.GetPaletteY(stylusY);


            // Highlight the potential selection.
            if (paletteX != -1 && paletteY != -1)
            {               
               m_hoverHighlightPosX = paletteX - m_HIGHLIGHT_OFFSET_X;
               m_hoverHighlightPosY = paletteY - m_HIGHLIGHT_OFFSET_Y;
            }
            else
            {
               m_hoverHighlightPosX = (float)Int32.MinValue;
               m_hoverHighlightPosY = (float)Int32.MinValue;
            }

            #region Check for is stylus on top
            Cursor stylus = World.theWorld.GetCurrentCursor();

            // The amount offset into the picture.
            int offX = (int)(stylusX + stylus.GetHotPointXOffset() - this.m_topLeftX + 0.5f);
            int offY = (int)(stylusY + stylus.GetHotPointYOffset() - this.m_topLeftY + 0.5f);

            bool wasOnTop = m_stylusOnTop;
            // The stylus counts as on top when it is over an opaque pixel of the background, with
            // Y scaled to the texture.
            m_stylusOnTop = this.m_bkgImage.OpaqueAt(offX, this.ScaleYForTexture(offY));

            // Disable painting if it's just entered.
            if (!wasOnTop && m_stylusOnTop)
            {
               PaintingTools.PaintingTool.m_enabled = false;
            }
            else if (wasOnTop && !m_stylusOnTop)
            {
               PaintingTools.PaintingTool.m_enabled = true;
            }
            #endregion
         }
         // Custom update for when drawer is closed: it will close when you click elsewhere on the screen (see DrawerOpenButton)
      }

      public override void OnStylusUp(float stylusX, float stylusY)
      {
         if (this.m_isActive)
         {
            int paletteX = this.GetPaletteX(stylusX);
            int paletteY = this.GetPaletteY(stylusY);

            // If there is a valid selection, save it and exit the color picker.
            uint argb = this.m_paletteImage.TexelAt(paletteX, ScaleYForTexture(paletteY));
            // Only colours above m_CLEAR_FOREGROUND_COLOR are accepted. Any other texel keeps the
            // picker open and the selection unchanged.
            if (argb > m_CLEAR_FOREGROUND_COLOR) // won't be a valid color
            {
               World.theWorld.SetPaintingToolPaintColor(argb);

               // Lock in the highlight.
               m_selHighlightPosX = paletteX - m_HIGHLIGHT_OFFSET_X;
               m_selHighlightPosY = paletteY - m_HIGHLIGHT_OFFSET_Y;

               Sound.Sfx("Select");

               // Going through the property setter restores the tray, painting and cursor.
               this.m_isActive = false;
               m_stylusOnTop = false;
            }
         }
      }

      public override void Render()
      {
         if (this.m_isActive)
         {
            // Non-transparent, travels to the edge of the screen.
            this.m_bkgImage.SafeRender(0, 0);

            // Translucent, semi-rectangular drawer.
            this.m_paletteImage.SafeRender(m_topLeftX, m_topLeftY, 1f, 0.75f);

            // Opaque, square selection highlight.
            this.m_highlightImage.SafeRender(m_selHighlightPosX, m_selHighlightPosY);
            this.m_highlightImage.SafeRender(m_hoverHighlightPosX, m_hoverHighlightPosY);
         }
      }

      public override void Dispose()
      {
         this.m_paletteImage.Dispose();
         this.m_highlightImage.Dispose();
         this.m_bkgImage.Dispose();
      }

      public override void Restore()
      {
         this.m_paletteImage.Restore();
         this.m_highlightImage.Restore();
         this.m_bkgImage.Restore();
      }

      ////////////////////////////////////////////////////////////////////////////////////
      //
      //   Private methods
      //
      
      private int GetPaletteX(float stylusX)
      {
         Cursor stylus = World.theWorld.GetCurrentCursor();

         // The amount offset into the picture.
         int offX = (int)(stylusX + stylus.GetHotPointXOffset() - this.m_topLeftX + 0.5f);

         // For example, offX 400 gives (400 - 211) / 592 * 16 = 5.1, so column 5 and a return of
         // 211 + 5 * 37 + 18 = 414. Truncation toward zero maps up to 36 pixels left of the
         // palette to column 0.
         int paletteX = (int)((offX - m_PALETTE_OFFSET_X) / (float)m_PALETTE_SIZE_X * (float)m_PALETTE_COLOURS_X);
         
         if (paletteX >= 0 && paletteX < m_PALETTE_COLOURS_X)
         {
            // Now do the bias conversion to center around the middle of the color square
            int ret = m_PALETTE_OFFSET_X + paletteX * m_COLOR_SIZE_X + m_COLOR_CENTRE_OFFSET_X;
            return ret;
         }
         
         return -1;
      }

      private int GetPaletteY(float stylusY)
      {
         Cursor stylus = World.theWorld.GetCurrentCursor();

         // The amount offset into the picture.
         int offY = (int)(stylusY + stylus.GetHotPointYOffset() + 0.5f);

         // For example, offY 300 gives (300 - 75) / 592 * 16 = 6.08, so row 6 and a return of 75 +
         // 6 * 37 + 18 = 315.
         int paletteY = (int)((offY - m_PALETTE_OFFSET_Y) / (float)m_PALETTE_SIZE_Y * (float)m_PALETTE_COLOURS_Y);
         
         if (paletteY >= 0 && paletteY < m_PALETTE_COLOURS_Y)
         {
            // Now do the bias conversion to center around the middle of the color square
            int ret = m_PALETTE_OFFSET_Y + paletteY * m_COLOR_SIZE_Y + m_COLOR_CENTRE_OFFSET_Y;
            return ret;
         }
         return -1;
      }

      int ScaleYForTexture(int paletteY)
      {
         // This is to adjust for the fact that the color picker image is stretched from its native 4:3 aspect ratio
         // It returns the Y bias coordinate for whatever pixel coordinate you pass it, adjusted for the stretching factor
         return (int)(paletteY * m_CANVAS_WIDTH / m_CANVAS_HEIGHT);
      }

      /// <summary>
      /// Static, so every picker shares it, and StylusOnTop reports whichever picker updated it
      /// last.
      /// </summary>
      private static bool m_stylusOnTop = false;
   }
}
