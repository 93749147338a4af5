/*
 * Base for spray tools, holding the stylus state machine, the shared spray size and the random
 * number generator. Stylus down clears the temporary foreground and starts the sound loop, and
 * moves record the current point. The first release moves to ActiveState2 so that a subclass
 * Render can commit. The size index lives in Node.m_sizeSprayIndex, so it is shared with Node, not
 * stored in this class.
 */
using System;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public abstract class SprayPaintingTool : PaintingTool
    {        
        private const double m_MAX_SPRAY_DISTANCE = 64.0;
        private const float m_MAX_ROTATION_ANGLE_IN_DEGREES = 360.0f;
        /// <summary>
        /// Random generator seeded from Environment.TickCount; tools created within the same tick
        /// get the same sequence.
        /// </summary>
        protected Random m_rng;

        /// <summary>
        /// Writes straight to Node.m_sizeSprayIndex, and only for indexes 0 to 3.
        /// </summary>
        public static void SetSize(int sizeIndex)
        {
            if (sizeIndex > -1 && sizeIndex < 4)
                Node.m_sizeSprayIndex = sizeIndex;
        }

        public static int GetSize()
        {
            return Node.m_sizeSprayIndex;
        }

        public SprayPaintingTool(Node parentNode)
            : base(parentNode)
        {
            m_rng = new Random(Environment.TickCount);            
       }

        /// <summary>
        /// A second release before the subclass Render runs goes Inactive, so that commit is
        /// skipped.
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
        /// A press is ignored while disabled; clearing the temporary layer makes each spray stroke
        /// start empty.
        /// </summary>
        public override void OnStylusDown(float stylusX, float stylusY)
        {
            if (m_enabled)
            {
                m_currState = State.ActiveState1;
                m_topLeftX = stylusX;
                m_topLeftY = stylusY;
                Sound.SfxLoop(Node.soundMedium);
                Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
           }
        }

        /// <summary>
        /// Only the latest point is kept, and the subclass stamps there on the next frame.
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
    }
}
