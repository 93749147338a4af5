/*
 * Erases the current foreground directly while the stylus is down, with no temporary layer and no
 * commit step. On press it snapshots the current foreground into the previous foreground and
 * starts the sound loop. Each Render draws a line from the last drawn point to the newest point
 * straight into the current foreground. It draws with blend factors that cut the existing pixels
 * by the stamp's alpha, and then puts the normal blend state back. A release stops the sound and
 * ends the stroke at once.
 */
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class EraserTool : PaintingTool
    {
        /// <summary>
        /// Eraser size is static and kept apart from the brush and pencil sizes; it starts from
        /// Node.m_toolSizeErase.
        /// </summary>
        private static int m_sizeIndex = Node.m_toolSizeErase;
        private float m_prevTopLeftX;
        private float m_prevTopLeftY;

        /// <summary>
        /// Accepts only 0 to 3; any other index is ignored.
        /// </summary>
        public static void SetSize(int sizeIndex)
        {
            if (sizeIndex > -1 && sizeIndex < 4)
                m_sizeIndex = sizeIndex;
        }

        public static int GetSize()
        {
            return m_sizeIndex;
        }

        public EraserTool(Node parentNode)
            : base(parentNode)
        {
            // A nonzero value in slot 8 stays as it is.
            if (Node.m_visitProj[8] == 0)
            {
                Node.m_visitProj[8]++; // set flag value to 1
            }
        }

        /// <summary>
        /// No ActiveState2 is needed, because the erasing has already been written into the current
        /// foreground.
        /// </summary>
        public override void OnStylusUp(float stylusX, float stylusY)
        {
            Sound.stopAllSound();
            m_currState = State.Inactive;
        }

        /// <summary>
        /// The snapshot is taken at press time, because Render changes the current foreground live
        /// during the stroke.
        /// </summary>
        public override void OnStylusDown(float stylusX, float stylusY)
        {
            if (m_enabled)
            {
                m_currState = State.ActiveState1;
                m_prevTopLeftX = m_topLeftX = stylusX;
                m_prevTopLeftY = m_topLeftY = stylusY;
                Sound.SfxLoop(Node.soundMedium);

                VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                Node.m_currForeground.RenderToTarget(Node.m_prevForeground);

                Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
            }
        }

        public override void OnStylusMove(float stylusX, float stylusY)
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    {
                        m_topLeftX = stylusX;
                        m_topLeftY = stylusY;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the shared colour is stored; the eraser texture is not recoloured.
        /// </summary>
        public override void SetCurrentPaintMediumColor(uint paintMediumColor)
        {
            PaintingTool.m_paintMediumColor = paintMediumColor;
        }

        /// <summary>
        /// A null texture is ignored. Otherwise the tool takes ownership: it disposes the old
        /// texture, keeps the new one and calls Restore on it.
        /// </summary>
        public override void SetCurrentPaintMedium(DACS.Images.TextureImage paintMedium)
        {            
            if(paintMedium != null) {
                if(m_paintMedium != null) {
                    m_paintMedium.Dispose();
                }
                m_paintMedium = paintMedium;
                m_paintMedium.Restore();
            }
        }

        public override void Render()
        {
            switch (m_currState)
            {
                case State.ActiveState1:
             {
                        float l_prevTopLeftX = GetRenderPosX(m_prevTopLeftX);
                        float l_prevTopLeftY = GetRenderPosY(m_prevTopLeftY);
                        float l_topLeftX = GetRenderPosX(m_topLeftX);
                        float l_topLeftY = GetRenderPosY(m_topLeftY);

                        // With a zero source factor and an inverse-source-alpha destination
                        // factor, each result pixel is the destination times (1 - stamp alpha).
                        // Alpha 1 removes the pixel, and alpha 0.25 keeps 75 percent of it.
                        VideoCardAware.m_videoCard.RenderState.SourceBlend = Blend.Zero;
                        VideoCardAware.m_videoCard.RenderState.DestinationBlend = Blend.InvSourceAlpha;
                        DACS.Images.Image.BeginScene(Node.m_currForeground);
                        RenderLine(m_sizeIndex, l_prevTopLeftX, l_prevTopLeftY, l_topLeftX, l_topLeftY);
                        DACS.Images.Image.EndScene();
                        // The blend state is set on the shared device, so it is put back to normal
                        // alpha blending; otherwise every later draw would erase.
                        VideoCardAware.m_videoCard.RenderState.SourceBlend = Blend.SourceAlpha;
                        VideoCardAware.m_videoCard.RenderState.DestinationBlend = Blend.InvSourceAlpha;

                        // The previous point advances, so the next frame continues the erase line
                        // from here.
                        m_prevTopLeftX = m_topLeftX;
                        m_prevTopLeftY = m_topLeftY;
                    }

                    break;
                default:
                    break;
            }
            // Compositing runs after the switch, so it happens every frame in any state.
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
            Node.RenderArtLayers(15);
        }
    }
}
