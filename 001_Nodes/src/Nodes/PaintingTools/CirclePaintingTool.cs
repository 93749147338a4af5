/*
 * Draws a circle whose centre is the press point and whose radius reaches the current stylus
 * point, and updates it as the stylus drags. Each ActiveState1 frame clears the temporary
 * foreground and redraws the whole outline, so only the latest circle is shown. The outline is
 * found with the integer midpoint algorithm over one octant, and each point is mirrored into the
 * other seven as a pencil-sized stamp. A release moves to ActiveState2, whose Render merges the
 * temporary layer into the current foreground and snapshots the old foreground first.
 */
using System;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class CirclePaintingTool : PencilPaintingTool
    {        
        /// <summary>
        /// Edge point that follows the stylus; m_topLeftX/Y, from the base class, stays as the
        /// centre.
        /// </summary>
        private float m_topLeftX_2;
        private float m_topLeftY_2;

        public CirclePaintingTool(Node parentNode)
            : base(parentNode)
        {
            m_topLeftX_2 = 0;
            m_topLeftY_2 = 0;            
        }

        /// <summary>
        /// Same two-step release as the other stroke tools: the first release arms the commit and
        /// stops the sound, and a second release before Render skips the commit by going Inactive.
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
        /// Centre and edge both start at the touch point, so the first frame has a radius of 0.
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
        /// Only the edge point follows the stylus; the centre stays where the press landed.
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

                    // The temporary layer is wiped every frame, so each redraw replaces the
                    // previous preview circle instead of adding to it.
                    Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                    DACS.Images.Image.BeginScene(Node.m_tempForeground);
                    RenderCircle();
                    DACS.Images.Image.EndScene();

                    VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                    Node.RenderArtLayers(15);
                    break;
                case State.ActiveState2:
            // Commit: snapshot the current foreground into the previous foreground, merge the
            // circle into the current foreground, clear the temporary layer, and go Inactive.
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;

            Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            Node.m_currForeground.RenderToTarget(Node.m_prevForeground);

            if(Node.m_isShift==1) Node.m_tempForeground.SafeRender(-1, -1);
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
        /// Straight-line distance between the centre and the edge in stylus coordinates; a centre
        /// at (100,100) and an edge at (103,104) give sqrt(9+16) = 5.
        /// </summary>
        private float GetRadius()
        {
            float xDiff = m_topLeftX - m_topLeftX_2;
            float yDiff = m_topLeftY - m_topLeftY_2;
            return (float)Math.Sqrt(xDiff * xDiff + yDiff * yDiff);
        }

        /// <summary>
        /// Midpoint circle for one octant. For radius 5: y = 5 and d = -3.75. The loop plots (0,5),
        /// where d becomes -0.75, and then (1,5), where d becomes 4.25. It plots (2,5), where d
        /// becomes 3.25 and y becomes 4, and then (3,4), where d becomes 6.25 and y becomes 3. It
        /// stops at x = 4, because y is now less than x.
        /// </summary>
        private void RenderCircle()
        {
            int x;
            int y;
            float decisionOver2;

            float radius = GetRadius(); //Entire circle Radius.            

            // Only the centre is converted to render space, while the radius stays in stylus
            // units.
            int renderPosX = (int)(GetRenderPosX(m_topLeftX) + 0.5f);
            int renderPosY = (int)(GetRenderPosY(m_topLeftY) + 0.5f);

            x = 0;                          // Start at top.
            y = (int)(radius + 0.5f);      // Add 0.5 so that value is properly recast into an int.
            decisionOver2 = (float)(1.25 - radius);

            // SetImageDataInVideoCard runs once before the stamp loop, not for each stamp.
            m_paintMedium.SetImageDataInVideoCard();

            // Walking x up until it passes y covers exactly one eighth of the circle;
            // RenderCirclePoints supplies the rest by symmetry.
            while (y >= x)
            {
                RenderCirclePoints(x, y, renderPosX, renderPosY, false);

                // A decision value of zero or less keeps y; a positive value steps y inward, and
                // the increments keep the value in step with the next x.
                if (decisionOver2 <= 0)
                {
                    decisionOver2 += 2 * x + 3;
                }
                else
                {
                    decisionOver2 += 2 * (x - y) + 5;
                    y--;
                }
                x++;
            }
        }

        /// <summary>
        /// Mirrors one octant point into eight; for (3,4) about the centre (50,50) it gives
        /// (53,54), (47,46), (47,54), (53,46), (54,53), (46,47), (46,53) and (54,47).
        /// </summary>
        private void RenderCirclePoints(int x, int y, int renderPosX, int renderPosY, bool isFilled)
        {
            int xP, xM, yP, yM, sP, sM;
            xP = renderPosX + x;
            xM = renderPosX - x;
            yP = renderPosY + y;
            yM = renderPosY - y;

            sP = renderPosX + y;
            sM = renderPosX - y;
            int tP = renderPosY + x;
            int tM = renderPosY - x;
            int j;

            // Each stamp is square, sized from the size index shared by the pencil tools.
            float toolSize = Node.m_toolSize[PencilPaintingTool.m_sizeIndex];
            // The filled form stamps every x between the mirrored pairs on each of the four rows;
            // RenderCircle passes false, which draws only the outline points.
            if (isFilled)
            {
                for (j = xM; j <= xP; j++)
                {
                    m_paintMedium.UnsafeRender(j, yP, toolSize, toolSize);
                    m_paintMedium.UnsafeRender(j, yM, toolSize, toolSize);
                }
                for (j = sM; j <= sP; j++)
                {
                    m_paintMedium.UnsafeRender(j, tP, toolSize, toolSize);
                    m_paintMedium.UnsafeRender(j, tM, toolSize, toolSize);
                }                
            }
            else
            {
                m_paintMedium.UnsafeRender(xP, yP, toolSize, toolSize);
                m_paintMedium.UnsafeRender(xM, yM, toolSize, toolSize);
                m_paintMedium.UnsafeRender(xM, yP, toolSize, toolSize);
                m_paintMedium.UnsafeRender(xP, yM, toolSize, toolSize);

                m_paintMedium.UnsafeRender(sP, tP, toolSize, toolSize);
                m_paintMedium.UnsafeRender(sM, tM, toolSize, toolSize);
                m_paintMedium.UnsafeRender(sM, tP, toolSize, toolSize);
                m_paintMedium.UnsafeRender(sP, tM, toolSize, toolSize);                
            }           
        }
    }
}
