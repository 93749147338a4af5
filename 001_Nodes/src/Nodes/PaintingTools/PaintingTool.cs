/*
 * Holds a painting tool's paint medium texture, a colour shared by all tools through a static
 * field, and a State that subclasses move out of Inactive while drawing. Positions come from the
 * World's current cursor, so the medium's centre sits on the cursor's hot point. RenderLine stamps
 * the medium along a Bresenham line. Dispose drives the tool's own stylus handlers until it is
 * inactive, then frees the medium.
 */
using System;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes;
namespace DACS.Nodes.PaintingTools
{
    public abstract class PaintingTool : Node
    {
		protected const int m_DEFAULT_SIZE_INDEX = 0;      // local size

        // This insures that all tools have any global data they might need
        public static bool m_enabled = true;

		/// <summary>
		/// ARGB values with full alpha in the top byte; DACSRed, for example, is alpha ff, red ff,
		/// green 00, blue 00.
		/// </summary>
		public static readonly uint DACSBlack  =	0xff000000;
		public static readonly uint DACSWhite  =	0xffffffff;
		public static readonly uint DACSRed    =	0xffff0000;
		public static readonly uint DACSGreen  =	0xff009900;
		public static readonly uint DACSBlue   =	0xff0000cc;
		public static readonly uint DACSOrange =	0xffff6600;
		public static readonly uint DACSPurple =	0xff990066;
		public static readonly uint DACSYellow =	0xffffff00;
		public static readonly uint DACSBrown  =	0xff993300;
	    
        /// <summary>
        /// Static, so a colour set through any tool is the colour every tool reports and applies.
        /// </summary>
        protected static uint m_paintMediumColor = DACSBlue;
		protected enum State
		{
			Inactive,
			ActiveState1,
			ActiveState2,
			ActiveState3,
			ActiveState4
		}

		protected State m_currState;
		protected TextureImage m_paintMedium;


		public override void Dispose()
		{
			
			
			bool stylusDown = DACS_IO.Console.theConsole.StylusDown; //again a bad assumption. though may be acceptable
				
			// Starting from the physical stylus state, sends up and down events in turn at the
			// tool's own top-left, rendering after each, until the subclass's handlers return
			// m_currState to Inactive.
			while (m_currState != State.Inactive)
			{
				// we have to rely on the physical stylus state to have the paintingTool reset its internal state back to inactive
				// in the case where the pen could be off the screen when a painting tool is dispose()'ed
				if (stylusDown)
				{
					this.OnStylusUp(m_topLeftX, m_topLeftY);
				}
				else
				{
					this.OnStylusDown (m_topLeftX, m_topLeftY);
				}
				Render();
				stylusDown = !stylusDown;
			}

			if (m_paintMedium != null)
			{
				m_paintMedium.Dispose();
			}
		}

		public override void Restore()
		{
			if (m_paintMedium != null)
			{
				m_paintMedium.Restore();
			}
		}

		public TextureImage GetCurrentPaintMedium()
		{
			return m_paintMedium;
		}

		public uint GetCurrentPaintMediumColor()
		{
			return m_paintMediumColor;
		}

		public virtual void SetCurrentPaintMediumColor(uint paintMediumColor)
		{
			// Accepts only colours greater than m_CLEAR_FOREGROUND_COLOR as unsigned values; any
			// other colour leaves both colour and medium unchanged.
			if (paintMediumColor > m_CLEAR_FOREGROUND_COLOR)
			{
				m_paintMediumColor = paintMediumColor;
				if (m_paintMedium != null)
				{
					m_paintMedium.ReplaceOpaqueTexels (m_paintMediumColor);
				}
			}
		}

		public virtual void SetCurrentPaintMedium(TextureImage paintMedium)
		{
			// A null medium is ignored. Otherwise the old texture is disposed, and the new one is
			// restored and has its opaque texels recoloured to the shared colour.
			if (paintMedium != null)
			{
				if (m_paintMedium != null)
				{
					m_paintMedium.Dispose();
				}
				m_paintMedium = paintMedium;
            	m_paintMedium.Restore();	//I think this fixes a bug where a stamp not in focus while the brush is in focus
                                            //will be painted the same color as the brush
            	m_paintMedium.ReplaceOpaqueTexels (m_paintMediumColor);
			}
		}

		//
		// Node Functions
		//
		public float GetHotPointXOffset()
		{
			return (float)(m_paintMedium.Width() >> 1);
		}

		public float GetHotPointYOffset()
		{
			return (float)(m_paintMedium.Height() >> 1);
		}

		public float GetRenderPosX(float topLeftX)
		{
			// Requires the parent to be the World, or the cast throws. With the tool at 100, a hot
			// point of 8 and a 32-wide medium, the result is 100 + 8 - 16 = 92.
			Cursor currCursor = ((World)m_parentNode).GetCurrentCursor();
			return (topLeftX + (currCursor.GetHotPointXOffset() - this.GetHotPointXOffset()));
		}

		public float GetRenderPosY(float topLeftY)
		{
			Cursor currCursor = ((World)m_parentNode).GetCurrentCursor();
			return (topLeftY + (currCursor.GetHotPointYOffset() - this.GetHotPointYOffset()));
		}

		public float GetToolTipPosX(float topLeftX)
		{
			Cursor currCursor = ((World)m_parentNode).GetCurrentCursor();
			return (topLeftX + currCursor.GetHotPointXOffset());
		}

		public float GetToolTipPosY(float topLeftY)
		{
			Cursor currCursor = ((World)m_parentNode).GetCurrentCursor();
			return (topLeftY + currCursor.GetHotPointYOffset());
		}

		public bool IsActive()
		{
			return (m_currState != State.Inactive);
		}

        public PaintingTool(Node parentNode)
			: base(parentNode)
		{
			m_currState = State.Inactive;

			// A tool created while the stylus is already down and in range gets an OnStylusDown at
			// once, with the stylus position shifted back by the cursor hot point.
			if (DACS_IO.Console.theConsole.StylusDown && DACS_IO.Console.theConsole.StylusInRange)
			{
				int x = DACS_IO.Console.theConsole.StylusX;
				int y = DACS_IO.Console.theConsole.StylusY;
				Cursor cursor = World.theWorld.GetCurrentCursor();
				if (cursor != null)
				{
					x -= (int)cursor.GetHotPointXOffset();
					y -= (int)cursor.GetHotPointYOffset();
				}
				this.OnStylusDown(x, y);
			}

			m_renderPriority = m_PAINTING_TOOL_PRIORITY;
		}

		protected void RenderLine(int sizeIndex, float x0f, float y0f, float x1f, float y1f)
		{
			int x = (int)x0f;
			int y = (int)y0f;
			int x1 = (int)x1f;
			int y1 = (int)y1f;

			int dx, dy, p, twoDy, twoDyMinusDx, xInc, yInc, i, j;
			dx = x1 - x;
			dy = y1 - y;
			if (dx < 0)
			{
				dx = -dx;
				xInc = -1;
			}
			else
			{
				xInc = 1;
			}
			if (dy < 0)
			{
				dy = -dy;
				yInc = -1;
			}
			else
			{
				yInc = 1;
			}
			// Each step stamps a square of side Node.m_toolSize[sizeIndex], beginning with the
			// start point itself, so a zero-length line gets exactly one stamp.
			float tempWidthHeight = Node.m_toolSize[sizeIndex];
			i = x;
			j = y;
			m_paintMedium.SetImageDataInVideoCard();
			m_paintMedium.UnsafeRender(i,j,tempWidthHeight,tempWidthHeight);

			// Steps one pixel along the longer axis per iteration and uses the error term p to
			// decide when to step the other axis. From (0,0) to (4,2) it stamps (0,0), (1,0),
			// (2,1), (3,1) and (4,2).
			if (dx > dy)
			{
				p = 2 * dy - dx;
				twoDy = 2 * dy;
				twoDyMinusDx = 2 * (dy - dx);

				while (i != x1)
				{
					if (p <= 0)
					{
						p += twoDy;
					}
					else
					{
						p += twoDyMinusDx;
						j += yInc;
					}
					i += xInc;
					m_paintMedium.UnsafeRender(i,j,tempWidthHeight,tempWidthHeight);
				}
			}
			else
			{
				// Same scheme with the axes swapped; here twoDy and twoDyMinusDx hold 2·dx and
				// 2·(dx − dy).
				p = 2 * dx - dy;
				twoDy = 2 * dx;
				twoDyMinusDx = 2 * (dx - dy);

				while (j != y1)
				{
					if (p <= 0)
					{
						p += twoDy;
					}
					else
					{
						p += twoDyMinusDx;
						i += xInc;
					}
					j += yInc;
					m_paintMedium.UnsafeRender(i,j,tempWidthHeight,tempWidthHeight);
				}
			}
		}
	}
}
