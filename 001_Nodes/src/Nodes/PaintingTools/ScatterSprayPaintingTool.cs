/*
 * Renders a spray tool that scatters each dab at a random offset from the stylus point. While the
 * tool is in ActiveState1, every frame adds one more dab to the temporary foreground without
 * clearing it, so dabs pile up. In ActiveState2 the temporary layer is merged into the current
 * foreground, the previous image is kept, and the tool returns to Inactive.
 */
using System;

using DACS.Images;

namespace DACS.Nodes.PaintingTools
{
	/// <summary>
	/// Summary description for ScatterSprayPaintingTool.
	/// </summary>
    public sealed class ScatterSprayPaintingTool : SprayPaintingTool
	{
        /// <summary>
        /// m_sprayDelta0 is a reusable vector whose length is reset every frame. m_sprayDelta1
        /// receives that vector after rotation, so no new vectors are allocated while spraying.
        /// </summary>
        private ZenneVio.Math.Vector3 m_sprayDelta0;
        private ZenneVio.Math.Vector3 m_sprayDelta1;
        private ZenneVio.Math.Matrix3x3 m_rotationMatrix;

        /// <summary>
        /// This is the maximum offset radius for a dab, measured in render units from the stylus
        /// point.
        /// </summary>
        private const double m_MAX_SPRAY_DISTANCE = 64.0;
        private const double m_MAX_ROTATION_ANGLE_IN_DEGREES = 360.0;

        public ScatterSprayPaintingTool(Node parentNode) : base(parentNode)
		{
            m_sprayDelta0 = new ZenneVio.Math.Vector3(1.0f, 1.0f, 0.0f);
            m_sprayDelta1 = new ZenneVio.Math.Vector3(1.0f, 1.0f, 0.0f);
            m_rotationMatrix = new ZenneVio.Math.Matrix3x3();
		}

		public override void Render()
		{
			switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					float topLeftX = GetRenderPosX(m_topLeftX);
					float topLeftY = GetRenderPosY(m_topLeftY);
                    // NextDouble returns a value in [0,1), so the length falls in [0,64). For
                    // example, a draw of 0.5 gives an offset of 32.
                    m_sprayDelta0.SetLength((float)(m_rng.NextDouble() * m_MAX_SPRAY_DISTANCE));

                    double randRotationAngleInDegrees = m_rng.NextDouble() * m_MAX_ROTATION_ANGLE_IN_DEGREES;
                    // The angle is drawn in degrees from [0,360) and converted to radians for
                    // BecomeRotateZ. For example, 90 degrees becomes about 1.5708.
                    double randRotationAngleInRadians = (randRotationAngleInDegrees * Math.PI)/180.0;
                    m_rotationMatrix.BecomeRotateZ((float)randRotationAngleInRadians);
                    // The rotated delta0 is written into delta1. Because the rotation angle is
                    // uniform over a full turn, the offset direction is spread evenly, whatever
                    // fixed direction delta0 starts with.
                    ZenneVio.Math.Matrix3x3.Multiply(m_sprayDelta1, m_rotationMatrix, m_sprayDelta0);

                    topLeftX += m_sprayDelta1.x;
                    topLeftY += m_sprayDelta1.y;

					// The dab size comes from the spray size table at the current spray size
					// index.
					float paintSize = Node.m_toolSizeSpray[Node.m_sizeSprayIndex];
					
					// The temporary foreground is not cleared in this state, so each frame's dab
					// adds to the ones before it until the stroke is committed.
					Image.BeginScene(Node.m_tempForeground);
						m_paintMedium.SafeRender(topLeftX, topLeftY, paintSize, paintSize);
					Image.EndScene();

					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }

				case PaintingTool.State.ActiveState2:
				{
					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					// The current foreground is copied into m_prevForeground before the temporary
					// layer is merged. This leaves the previous foreground holding the image as it
					// was before this stroke.
					Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
					Node.m_currForeground.RenderToTarget(Node.m_prevForeground);
					// When m_isShift is 1, the temporary layer is also drawn once at (-1,-1)
					// before it is merged.
					if (Node.m_isShift == 1)
                    {
                        Node.m_tempForeground.SafeRender(-1, -1);
                    }
					Node.m_tempForeground.RenderToTarget(Node.m_currForeground);
					Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
					Node.RenderArtLayers(3);
                    Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
					// The commit happens in a single Render call, after which the tool is Inactive
					// again.
					m_currState = PaintingTool.State.Inactive;
                    break;
				}

				default:
                {
					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }
			}
        }
    }
}
