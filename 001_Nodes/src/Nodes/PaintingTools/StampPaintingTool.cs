/*
 * Runs a stamp tool as a small state machine. A press in OnStylusDown, while the tool is enabled,
 * starts ActiveState1 at the stylus point, OnStylusMove lets the stamp follow the stylus, and
 * OnStylusUp moves the tool to ActiveState2. In ActiveState1, Render clears the temporary
 * foreground and draws the stamp once, so only its latest position is shown. In ActiveState2,
 * Render commits that image to the foreground and goes back to Inactive. The stamp size index is
 * static on Node, so every stamp tool shares it.
 */
using DACS.Images;

namespace DACS.Nodes.PaintingTools
{
	/// <summary>
	/// Stamps.
	/// </summary>
    public sealed class StampPaintingTool : PaintingTool
	{
		/// <summary>
		/// Only indices 0 through 3 are accepted. For example, 4 or -1 leaves
		/// Node.m_toolSizeStamper unchanged without any error.
		/// </summary>
		public static void SetSize(int sizeIndex)
		{
			if (sizeIndex > -1 && sizeIndex < 4)
			{
				Node.m_toolSizeStamper = sizeIndex;
			}
		}

        public override void SetCurrentPaintMedium(TextureImage paintMedium)
        {
           // When Node.m_visitProj[24] equals 100, the size index is forced to 2 and the sound
           // medium to "Stamper_draw", whatever medium is being set.
           if(Node.m_visitProj[24] == 100)
            {
                Node.m_toolSizeStamper = 2;
                Node.soundMedium = "Stamper_draw";
            }


            // A null medium leaves the current medium in place and disposes nothing. Otherwise the
            // old texture is disposed before the new one is stored and restored.
            if (paintMedium != null)
			{
				if (m_paintMedium != null)
					m_paintMedium.Dispose();
				
                m_paintMedium = paintMedium;
				m_paintMedium.Restore();
            }
        }
       

		public static int GetSize()
		{
        return Node.m_toolSizeStamper;
		}
		
        public StampPaintingTool(Node parentNode) : base(parentNode)
		{
		}

		/// <summary>
		/// A release in ActiveState1 hands the commit to Render through ActiveState2. A release in
		/// ActiveState2 skips straight to Inactive, and any other state is left as it is.
		/// </summary>
		public override void OnStylusUp(float stylusX, float stylusY)
		{
            switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					m_currState = PaintingTool.State.ActiveState2;
                    break;
                }
				
                case PaintingTool.State.ActiveState2:
                {
					m_currState = PaintingTool.State.Inactive;
                    break;
                }
			}
		}

        /// <summary>
        /// This holds the last sound medium that was spoken, so Sound.say runs only when the medium
        /// changes between presses. Since it starts as null, the first press speaks any non-null
        /// medium.
        /// </summary>
        private string m_previousStamperVocalization = null;

		public override void OnStylusDown(float stylusX, float stylusY)
        {
			// While painting is disabled, a press changes neither the state nor the position.
			if (PaintingTool.m_enabled == true)
			{
				m_currState = PaintingTool.State.ActiveState1;
				m_topLeftX = stylusX;
				m_topLeftY = stylusY;

				if (m_previousStamperVocalization != Node.soundMedium)
				{
					Sound.say(Node.soundMedium);
                    m_previousStamperVocalization = Node.soundMedium;
				}
                // Under the same m_visitProj[24] == 100 condition, the medium also plays as a
                // sound effect on every press, not only when it changes.
                if (Node.m_visitProj[24] == 100)
                {
                    Sound.Sfx(Node.soundMedium);
                }
				Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
			}
        }

		/// <summary>
		/// Only ActiveState1 follows the stylus, so moves after release or before a press are
		/// ignored.
		/// </summary>
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			switch (m_currState)
			{
				case PaintingTool.State.ActiveState1:
				{
					m_topLeftX = stylusX;
					m_topLeftY = stylusY;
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
					float topLeftX = GetRenderPosX(m_topLeftX);
					float topLeftY = GetRenderPosY(m_topLeftY);

					if (Node.m_toolSizeStamper == 3) //Large stamper is on bottom half of box, so move up canvas and down stamper
					{
						topLeftX += m_HALF_CANVAS_WIDTH;
						topLeftY += 64.0f;
					}

					// Clearing on every frame keeps only the latest placement, unlike the spray
					// tool, which lets its dabs accumulate.
					Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

					// The size comes from Node.m_toolSize indexed by the stamper size, which
					// SetSize keeps within 0 to 3.
					float paintSize = Node.m_toolSize[Node.m_toolSizeStamper];
					Image.BeginScene(Node.m_tempForeground);
						m_paintMedium.SafeRender(topLeftX, topLeftY, paintSize, paintSize);
					Image.EndScene();

					VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
					Node.RenderArtLayers(15);
                    break;
                }

				case PaintingTool.State.ActiveState2:
				{
					// The commit follows the same order as the other tools: save the old
					// foreground into the previous layer, merge the temporary layer, clear it, and
					// return to Inactive.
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
    }
}
