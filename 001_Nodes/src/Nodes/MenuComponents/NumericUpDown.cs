/*
 * Shows a bounded integer over a background texture and lets callers step it by one. The
 * constructor loads the image and a Direct3D font, fixes the text rectangle and starts the value
 * at lowerBound. Increase and Decrease change the value only inside the bounds, refresh the cached
 * string that Render draws, and raise ChangeNumber with the new value. Dispose releases the font
 * and image before calling the base.
 */
using System.Drawing;
using Microsoft.DirectX.Direct3D;
using DACS.Images;

namespace DACS.Nodes.MenuComponents {
    public delegate void NumberChangedEventHandler(int value);

    public sealed class NumericUpDown : MenuComponent {
        public event NumberChangedEventHandler ChangeNumber;

        public NumericUpDown(Node parentNode, float localTopLeftX, float localTopLeftY, string baseImageFile, int fontSize, int lowerBound, int upperBound) : base(parentNode, localTopLeftX, localTopLeftY) {
            m_baseImage = new TextureImage(baseImageFile);

            System.Drawing.Font f;
            // Falls back to the system menu font if the requested font cannot be created.
            try { f = new System.Drawing.Font("Times New Roman", fontSize, FontStyle.Bold); }
            catch { f = System.Windows.Forms.SystemInformation.MenuFont; }
            m_dxFont = new Microsoft.DirectX.Direct3D.Font(VideoCardAware.m_videoCard, f);

            // Adding 0.5 before the cast rounds non-negative world coordinates to the nearest
            // pixel. The rectangle is sized to the base image and is computed only here.
            m_drawRect = new Rectangle((int)(WorldCoordTopLeftX() + 0.5f), (int)(WorldCoordTopLeftY() + 0.5f), m_baseImage.Width(), m_baseImage.Height());

            m_lowerBound = lowerBound;
            m_upperBound = upperBound;
            // Starts at the lower bound. If lowerBound exceeds upperBound, neither Increase nor
            // Decrease can change the value.
            m_numberAsInteger = lowerBound;
            m_numberAsString = m_numberAsInteger.ToString();
        }

        public override void Dispose() {
            if (m_dxFont != null) {
                m_dxFont.Dispose();
            }
            if (m_baseImage != null) {
                m_baseImage.Dispose();
            }
            base.Dispose();
        }

        public override void Render() {
            float worldCoordTopLeftX = WorldCoordTopLeftX();
            float worldCoordTopLeftY = WorldCoordTopLeftY();
            
            m_baseImage.SafeRender(worldCoordTopLeftX, worldCoordTopLeftY);

            m_dxFont.DrawText(null, m_numberAsString, DACSEnvironment.Screen.MapRectangleToWindow(m_drawRect), DrawTextFormat.Center | DrawTextFormat.VerticalCenter, Color.Black.ToArgb());
        }

        public void Increase() {
            // The event fires only when the value actually changes, so a press at the upper bound
            // raises nothing.
            if (m_numberAsInteger < m_upperBound) {
                m_numberAsInteger += 1;
                m_numberAsString = m_numberAsInteger.ToString();

                if (ChangeNumber != null) {
                    ChangeNumber(m_numberAsInteger);
                }
            }
        }

        public void Decrease() {
            if (m_numberAsInteger > m_lowerBound) {
                m_numberAsInteger -= 1;
                m_numberAsString = m_numberAsInteger.ToString();

                if (ChangeNumber != null) {
                    ChangeNumber(m_numberAsInteger);
                }
            }
        }

        private Microsoft.DirectX.Direct3D.Font m_dxFont;
        private TextureImage m_baseImage;

        private Rectangle m_drawRect;

        private int m_upperBound;
        private int m_lowerBound;

        private int m_numberAsInteger;
        /// <summary>
        /// Kept in step with m_numberAsInteger so that Render does not format the number on every
        /// frame.
        /// </summary>
        private string m_numberAsString;
    }
}
