/*
 * Draws a triangle outline with two press-drag-release gestures. The first gesture sets the edge
 * from the first vertex to the second and previews it as a single line. The second gesture places
 * the third vertex and previews the whole triangle. A looping sound effect starts on each press
 * and all sound stops on each release. Render in ActiveState4 commits the temporary layer to the
 * foreground.
 */
using DACS.Images;

namespace DACS.Nodes.PaintingTools
{
	/// <summary>
	/// Summary description for TrianglePaintingTool. 
	/// </summary>
    public sealed class TrianglePaintingTool : PencilPaintingTool
	{
        /// <summary>
        /// These hold the second and third vertices. The first vertex uses the inherited m_topLeftX
        /// and m_topLeftY.
        /// </summary>
        private float m_topLeftX_2;
        private float m_topLeftY_2;
        private float m_topLeftX_3;
        private float m_topLeftY_3;
        
        public TrianglePaintingTool(Node parentNode) : base(parentNode)
		{
			m_topLeftX_2 = 0.0f;
			m_topLeftY_2 = 0.0f;
			m_topLeftX_3 = 0.0f;
			m_topLeftY_3 = 0.0f;
        }

		/// <summary>
		/// A release in ActiveState2 or Inactive does nothing. ActiveState4 can end here or in
		/// Render, whichever runs first after the second release.
		/// </summary>
		public override void OnStylusUp(float stylusX, float stylusY)
		{
            switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					m_currState = PaintingTool.State.ActiveState2;
					Sound.stopAllSound();
					m_topLeftX_2 = stylusX;
					m_topLeftY_2 = stylusY;
					break;
				}

				case PaintingTool.State.ActiveState3:
				{
					m_currState = PaintingTool.State.ActiveState4;
					Sound.stopAllSound();
					m_topLeftX_3 = stylusX;
					m_topLeftY_3 = stylusY;
					break;
				}

				case PaintingTool.State.ActiveState4:
				{
					m_currState = PaintingTool.State.Inactive;
					break;
				}
				
                default :
				{
                    break;
                }
			}
		}

		public override void OnStylusDown(float stylusX, float stylusY)
        {
			switch (m_currState)
			{
				case PaintingTool.State.Inactive:
				{
					if(PaintingTool.m_enabled == true)
					{
						m_currState = PaintingTool.State.ActiveState1;
						// The first and second vertices both start at the press point, so the
						// preview begins as a zero-length line. For example, a press at (10,20)
						// gives a line from (10,20) to (10,20).
						m_topLeftX = m_topLeftX_2 = stylusX;
						m_topLeftY = m_topLeftY_2 = stylusY;
						Sound.SfxLoop(Node.soundMedium);
                    }
                    break;
                }

				// The second press places the third vertex at the press point. This step does not
				// check m_enabled.
				case PaintingTool.State.ActiveState2:
				{
					m_currState = PaintingTool.State.ActiveState3;
					m_topLeftX_3 = stylusX;
					m_topLeftY_3 = stylusY;
					Sound.SfxLoop(Node.soundMedium);
                    break;
                }

				default :
				{
                    break;
                }
			}
		}

		/// <summary>
		/// Only the vertex currently being dragged follows the stylus: the second in ActiveState1
		/// and the third in ActiveState3.
		/// </summary>
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					m_topLeftX_2 = stylusX;
					m_topLeftY_2 = stylusY;
					break;
				}

				case PaintingTool.State.ActiveState3:
				{
					m_topLeftX_3 = stylusX;
					m_topLeftY_3 = stylusY;
					break;
				}

				default :
				{
                    break;
                }
			}
		}

		public override void Render()
		{
			switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

					float x0f = GetRenderPosX(m_topLeftX);
					float y0f = GetRenderPosY(m_topLeftY);
					float x1f = GetRenderPosX(m_topLeftX_2);
					float y1f = GetRenderPosY(m_topLeftY_2);

					Image.BeginScene(Node.m_tempForeground);
						RenderLine(PencilPaintingTool.m_sizeIndex, x0f, y0f, x1f, y1f);
					Image.EndScene();

					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }

				// Between the two gestures the temporary layer is neither cleared nor redrawn, so
				// the last line drawn in ActiveState1 stays visible.
				case PaintingTool.State.ActiveState2:
				{
					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }

				case PaintingTool.State.ActiveState3:
				{
					// Each frame clears the layer and draws all three edges, so the preview
					// follows the moving third vertex without leaving trails.
					Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

					float x0f = GetRenderPosX(m_topLeftX);
					float y0f = GetRenderPosY(m_topLeftY);
					float x1f = GetRenderPosX(m_topLeftX_2);
					float y1f = GetRenderPosY(m_topLeftY_2);

					float x2f = GetRenderPosX(m_topLeftX_3);
					float y2f = GetRenderPosY(m_topLeftY_3);

					Image.BeginScene(Node.m_tempForeground);
						RenderTriangle(x0f, y0f, x1f, y1f, x2f, y2f);
					Image.EndScene();

					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }

				// The commit matches the other tools. The foreground is saved into the previous
				// layer, the temporary layer is merged in and cleared, and the state returns to
				// Inactive.
				case PaintingTool.State.ActiveState4:
				{
					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
					Node.m_currForeground.RenderToTarget(Node.m_prevForeground);
					if (Node.m_isShift == 1)
                    {
                        Node.m_tempForeground.SafeRender(-1, -1);
                    }
                    Node.m_tempForeground.RenderToTarget(Node.m_currForeground);
					Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
					Node.RenderArtLayers(3);
                    Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;

					m_currState = PaintingTool.State.Inactive;
                    break;
                }

				default :
				{
					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }
			}
        }

		/// <summary>
		/// The edges are drawn in order from vertex 0 to 1, from 1 to 2, and from 2 back to 0, all
		/// with the shared pencil size index, which closes the outline.
		/// </summary>
		private void RenderTriangle(float x0f, float y0f, float x1f, float y1f, float x2f, float y2f)
		{
			RenderLine(PencilPaintingTool.m_sizeIndex, x0f, y0f, x1f, y1f);
			RenderLine(PencilPaintingTool.m_sizeIndex, x1f, y1f, x2f, y2f);
			RenderLine(PencilPaintingTool.m_sizeIndex, x2f, y2f, x0f, y0f);
        }
    }
}
