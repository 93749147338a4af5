/*
 * Draws a rectangle outline with one corner at the press point and the opposite corner at the
 * current stylus point. Each ActiveState1 frame clears the temporary foreground and redraws the
 * four edges, so the preview follows the drag. A release moves the tool to ActiveState2, and the
 * next Render merges the rectangle into the current foreground after snapshotting the old
 * foreground. The edges use the size index shared by the pencil tools.
 */
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class RectanglePaintingTool : PencilPaintingTool
    {        
        /// <summary>
        /// Corner that follows the stylus; the corner at m_topLeftX/Y stays at the press point.
        /// </summary>
        private float m_topLeftX_2;
        private float m_topLeftY_2;

        public RectanglePaintingTool(Node parentNode)
            : base(parentNode)
        {
            m_topLeftX_2 = 0;
            m_topLeftY_2 = 0;
        }

        /// <summary>
        /// A release arms the commit and stops the sound; a second release before Render goes
        /// Inactive and skips the merge.
        /// </summary>
        public override void OnStylusUp(float stylusX, float stylusY)
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    {
                        m_currState = State.ActiveState2;
                        Sound.stopAllSound();
                        break;
                    }
                case State.ActiveState2:
                    {
                        m_currState = State.Inactive;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Both corners start at the touch point, so the first frame's rectangle has no size.
        /// </summary>
        public override void OnStylusDown(float stylusX, float stylusY)
        {
            if (m_enabled)
            {
                m_currState = State.ActiveState1;
                m_topLeftX = m_topLeftX_2 = stylusX;
                m_topLeftY = m_topLeftY_2 = stylusY;
                Sound.SfxLoop(Node.soundMedium);
            }
        }

        /// <summary>
        /// Only the moving corner follows the stylus.
        /// </summary>
        public override void OnStylusMove(float stylusX, float stylusY)
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    {
                        m_topLeftX_2 = stylusX;
                        m_topLeftY_2 = stylusY;
                        break;
                    }
                default:
                    break;
            }
        }

        public override void Render()
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    // Clearing before each redraw keeps only the current rectangle on the
                    // temporary layer.
                    Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                    float l_topLeftX = GetRenderPosX(m_topLeftX);
                    float l_topLeftY = GetRenderPosY(m_topLeftY);
                    float l_topLeftX_2 = GetRenderPosX(m_topLeftX_2);
                    float l_topLeftY_2 = GetRenderPosY(m_topLeftY_2);
                    DACS.Images.Image.BeginScene(Node.m_tempForeground);
                    // Corners are passed in render coordinates; the stored fields stay in stylus
                    // space.
                    RenderRectangle(l_topLeftX, l_topLeftY, l_topLeftX_2, l_topLeftY_2);
                    DACS.Images.Image.EndScene();
                    VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                    Node.RenderArtLayers(15);
                    break;
                case State.ActiveState2:
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;

            // Commit: snapshot, merge the temporary layer into the current foreground, then clear
            // it.
            Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            Node.m_currForeground.RenderToTarget(Node.m_prevForeground);
            if (Node.m_isShift == 1) Node.m_tempForeground.SafeRender(-1, -1);
            Node.m_tempForeground.RenderToTarget(Node.m_currForeground);
            Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

            Node.RenderArtLayers(3);
            Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
            m_currState = State.Inactive;
            
                    break;
                default:
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
            Node.RenderArtLayers(15);
                    break;
            }
        }

        /// <summary>
        /// Four lines join the corners; (10,20) and (50,60) give the edges (10,20)-(10,60),
        /// (10,60)-(50,60), (50,60)-(50,20) and (50,20)-(10,20). This works for any drag direction,
        /// because the edges only join the given points.
        /// </summary>
        private void RenderRectangle(float x0f, float y0f, float x1f, float y1f)
        {
            RenderLine(PencilPaintingTool.m_sizeIndex, x0f, y0f, x0f, y1f);
            RenderLine(PencilPaintingTool.m_sizeIndex, x0f, y1f, x1f, y1f);
            RenderLine(PencilPaintingTool.m_sizeIndex, x1f, y1f, x1f, y0f);
            RenderLine(PencilPaintingTool.m_sizeIndex, x1f, y0f, x0f, y0f);
        }
    }
}
