/*
 * Draws a freehand brush stroke into the temporary foreground layer while the stylus is down, then
 * merges it into the current foreground after release. OnStylusDown starts the stroke, and
 * OnStylusMove only records the newest stylus point. Each Render joins the last drawn point to
 * that newest point with RenderLine, so the stroke builds up on the temporary layer. OnStylusUp
 * moves the tool to ActiveState2, and the next Render commits the stroke and returns to Inactive.
 * The brush keeps its own static size index, separate from the pencil and spray tools.
 */
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class BrushPaintingTool : PaintingTool
    {
        /// <summary>
        /// Static, so every brush instance shares one size, starting from Node.m_toolSizeBrush;
        /// Render hands it to RenderLine.
        /// </summary>
        private static int m_sizeIndex = Node.m_toolSizeBrush;
        /// <summary>
        /// Stylus-space point where the previous segment ended; each Render draws from here to
        /// m_topLeftX/Y and then moves it forward.
        /// </summary>
        private float m_prevTopLeftX;
        private float m_prevTopLeftY;

        /// <summary>
        /// Only indexes 0 to 3 are accepted; -1 or 4, for example, leave the current size
        /// unchanged.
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

        public BrushPaintingTool(Node parentNode)
            : base(parentNode)
        {
            // A nonzero slot is left as it is, so building a second brush keeps the value at 1.
            if (Node.m_visitProj[6] == 0)
            {
                Node.m_visitProj[6]++; // set flag value to 1
            }
        }

        /// <summary>
        /// The first release moves ActiveState1 to ActiveState2 so the next Render commits the
        /// stroke; it also stops the sound loop started on stylus down. Render must run before a
        /// second release arrives, because a release in ActiveState2 goes straight to Inactive.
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
        /// A press is ignored while the tool is disabled. The previous and current points both
        /// start at the touch point, so the first segment begins and ends there. The temporary
        /// layer is cleared so the new stroke does not pile onto old content.
        /// </summary>
        public override void OnStylusDown(float stylusX, float stylusY)
        {
            if (m_enabled)
            {
                m_currState = State.ActiveState1;
                m_prevTopLeftX = m_topLeftX = stylusX;
                m_prevTopLeftY = m_topLeftY = stylusY;
                Sound.SfxLoop(Node.soundMedium);
                Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
           }
        }

        /// <summary>
        /// Only the position is stored; several moves between two frames collapse into one straight
        /// segment from the last drawn point.
        /// </summary>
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

        public override void Render()
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    {
                        // Points stay in stylus space in the fields and are converted to render
                        // space only for drawing.
                        float l_prevTopLeftX = GetRenderPosX(m_prevTopLeftX);
                        float l_prevTopLeftY = GetRenderPosY(m_prevTopLeftY);
                        float l_topLeftX = GetRenderPosX(m_topLeftX);
                        float l_topLeftY = GetRenderPosY(m_topLeftY);

                        float l_sizeIndex = Node.m_toolSize[Node.m_toolSizeBrush];
                        // Segments go to the temporary foreground, not the current one, so the
                        // stroke can still be merged as one unit on release.
                        DACS.Images.Image.BeginScene(Node.m_tempForeground);
                        RenderLine(m_sizeIndex, l_prevTopLeftX, l_prevTopLeftY, l_topLeftX, l_topLeftY);
                        DACS.Images.Image.EndScene();

                        // The previous point advances only after drawing; frames at (10,10),
                        // (14,13) and (20,13) give segments (10,10)-(14,13) and then
                        // (14,13)-(20,13).
                        m_prevTopLeftX = m_topLeftX;
                        m_prevTopLeftY = m_topLeftY;

                        VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                        Node.RenderArtLayers(15);
                        break;
                    }
                case State.ActiveState2:
                    {
                        VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;

                        // Before the merge, the current foreground is copied into the cleared
                        // previous foreground, so that layer holds the picture as it was before
                        // this stroke.
                        Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                        Node.m_currForeground.RenderToTarget(Node.m_prevForeground);

                        if(Node.m_isShift==1) Node.m_tempForeground.SafeRender(-1, -1);
                        // After the temporary layer is merged into the current foreground it is
                        // cleared, so the next stroke starts on an empty layer.
                        Node.m_tempForeground.RenderToTarget(Node.m_currForeground);
                        Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

                        Node.RenderArtLayers(3);
                        Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
                        // The commit runs once per stroke; later frames fall to the default branch
                        // and only composite.
                        m_currState = State.Inactive;
                        break;
                    }
                default:
                    VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                    Node.RenderArtLayers(15);
                    break;
            }
        }
    }
}
