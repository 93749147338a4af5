/*
 * Plays a 2D animation as a chain of keyframes. Each segment runs from one keyframe to the next:
 * it steps through the earlier keyframe's cells while moving and scaling them linearly over the
 * time between the two keyframes. StartAnimation sets up the first segment through
 * SetInterpolationParameters. Each Render call then measures the elapsed ticks, moves to the next
 * segment once the current one's time has passed, and draws the current cell. At the end the
 * sequence wraps to the first segment if looping, holds the last cell if persistent, or otherwise
 * goes inactive and raises Finished.
 */
using System;
using System.Collections;
using DACS.Images;

namespace DACS.Nodes
{
	public delegate void AnimationFinishedEventHandler();

	public sealed class AnimationSequence2D : Node
	{
		public int m_animationID = -1;
		private State m_currState;
		public bool m_loopContinually;
		public bool m_isPersistent; // Indicates whether the sequence is persistent at the last keyframe.
		public bool m_isRenderPermanent; // Indicates whether the sequence is rendered onto both the fore- and background.
		/// <summary>
		/// Per-millisecond rates for the current segment, set by SetInterpolationParameters. The
		/// position rate is the reciprocal of the segment length, so multiplying it by elapsed
		/// milliseconds gives the 0-to-1 fraction of the segment done.
		/// </summary>
		private float m_timeToCellRatio;
		private float m_timeToPositionRatio;
		private float m_timeToWidthRatio;
		private float m_timeToHeightRatio;
		private int m_startTimeInMilliseconds;
		private int m_totalTimeInMilliseconds;
		private float m_scaleWidth; // Indicates relative scaled factor on width.
		private float m_scaleHeight; // Indicates relative scaled factor on height.
		private TextureImage[] m_cell;
		/// <summary>
		/// Holds KeyFrame objects in play order, and every reader casts each element to KeyFrame.
		/// StartAnimation only runs when there are at least two.
		/// </summary>
		public ArrayList m_keyFrame;
		/// <summary>
		/// The two indices bounding the current segment. They always differ by one and go back to 0
		/// and 1 when the end is passed.
		/// </summary>
		private int m_prevKeyFrameIndex;
		private int m_nextKeyFrameIndex;

		/// <summary>
		/// Inactive draws nothing, TemporarilyActive interpolates the current segment, and
		/// PermanentlyActive keeps redrawing the final cell at its last computed placement.
		/// </summary>
		private enum State
		{
			Inactive,
			PermanentlyActive,
			TemporarilyActive
		};

		public static TextureImage[] RetrieveAnimationCells(string[] fileList)
		{
			TextureImage[] cell = new TextureImage[fileList.Length];
			for (int i = 0; i < fileList.Length; i++)
				cell[i] = new TextureImage(fileList[i]);
			return cell;
		}

		public static TextureImage[] RetrieveAnimationCells(float width, float height, params string[] fileList)
		{
			TextureImage[] cell = new TextureImage[fileList.Length];
			for (int i = 0; i < fileList.Length; i++)
				cell[i] = new TextureImage(width, height, fileList[i]);
			return cell;
		}

		/// <summary>
		/// Accepts any list of file names by first copying it into a string array.
		/// </summary>
		public static TextureImage[] RetrieveAnimationCells(float width, float height, IList fileList)
		{
			string[] files = new string[fileList.Count];
			fileList.CopyTo(files, 0);
			return RetrieveAnimationCells(width, height, files);
		}

		/// <summary>
		/// One keyframe: the cells shown while playing from it to the next keyframe, its time on
		/// the sequence's timeline, and the position and scale it has at that time.
		/// </summary>
		public class KeyFrame : IDisposable
		{
			public TextureImage[] m_cell;
			public int m_timeInMilliseconds;
			public float m_topLeftX;
			public float m_topLeftY;
			public float m_scaleWidth;
			public float m_scaleHeight;

			/// <summary>
			/// Defaults to no cells, time 0, the origin and a scale of 1 on both axes.
			/// </summary>
			public KeyFrame()
			{
				m_cell = null;
				m_timeInMilliseconds = 0;
				m_topLeftX = 0;
				m_topLeftY = 0;
				m_scaleWidth = 1.0f;
				m_scaleHeight = 1.0f;
			}

			public KeyFrame(TextureImage[] cell, int timeInMilliseconds, float tx, float ty, float sx, float sy)
			{
				m_cell = cell;
				m_timeInMilliseconds = timeInMilliseconds;
				m_topLeftX = tx; m_topLeftY = ty;
				m_scaleWidth = sx;
				m_scaleHeight = sy;
			}

			public void Dispose()
			{
				if (m_cell != null)
					for (int i = 0; i < m_cell.Length; i++)
						m_cell[i].Dispose();
			}

			public void Restore()
			{
				if (m_cell != null)
					for (int i = 0; i < m_cell.Length; i++)
						m_cell[i].Restore();
			}
		}

		private AnimationFinishedEventHandler m_animationFinishedHandler;
		/// <summary>
		/// The accessors are synchronized and lock on this instance, so handlers added or removed
		/// from several threads are not lost.
		/// </summary>
		public event AnimationFinishedEventHandler Finished
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_animationFinishedHandler += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_animationFinishedHandler -= value;
			}
		}

		public AnimationSequence2D(Node parentNode)
			: base(parentNode)
		{
			m_animationFinishedHandler = null;
			m_currState = State.Inactive;
			m_loopContinually = false;
			m_isPersistent = false;
			m_isRenderPermanent = false;
			m_totalTimeInMilliseconds = 0;
			m_cell = null;
			m_keyFrame = new ArrayList();
			m_timeToCellRatio = 1;
			m_timeToPositionRatio = 1;
			m_timeToWidthRatio = 1;
			m_timeToHeightRatio = 1;
			m_prevKeyFrameIndex = 0;
			m_nextKeyFrameIndex = 1;
			m_renderPriority = m_ANIMATION_PRIORITY;
		}

		/// <summary>
		/// Disposes the cells of every keyframe and empties the list, so StartAnimation does
		/// nothing until new keyframes are added.
		/// </summary>
		public override void Dispose()
		{
			for (int i = 0; i < m_keyFrame.Count; i++)
				((KeyFrame)m_keyFrame[i]).Dispose();
			m_keyFrame.Clear();
		}

		public override void Restore()
		{
			for (int i = 0; i < m_keyFrame.Count; i++)
				((KeyFrame)m_keyFrame[i]).Restore();
		}

		/// <summary>
		/// Loads the segment between the two indices and restarts its clock. Past the last keyframe
		/// it rewinds to the first segment; unless looping, it also sets Inactive and returns
		/// without reading any keyframe.
		/// </summary>
		private void SetInterpolationParameters()
		{
			if (m_nextKeyFrameIndex >= m_keyFrame.Count)
			{
				m_prevKeyFrameIndex = 0;
				m_nextKeyFrameIndex = 1;
				if (!m_loopContinually)
				{
					m_currState = State.Inactive;
					return;
				}
			}
			KeyFrame k1 = (KeyFrame)m_keyFrame[m_prevKeyFrameIndex], k2 = (KeyFrame)m_keyFrame[m_nextKeyFrameIndex];
			m_cell = k1.m_cell;
			// The segment length is the difference of the keyframe times. For example, keyframes
			// at 500 and 1500 ms give 1000 ms.
			m_totalTimeInMilliseconds = k2.m_timeInMilliseconds - k1.m_timeInMilliseconds;
			float scaleWidth = k2.m_scaleWidth - k1.m_scaleWidth;
			float scaleHeight = k2.m_scaleHeight - k1.m_scaleHeight;
			if (m_totalTimeInMilliseconds != 0)
			{
				// Cells are spread so that the last cell is reached at the segment's end: 5 cells
				// over 1000 ms gives 4/1000 per ms.
				float numOfCells = (m_cell != null ? m_cell.Length - 1 : 0);
				m_timeToCellRatio = numOfCells /	m_totalTimeInMilliseconds;
				m_timeToPositionRatio = 1.0f / m_totalTimeInMilliseconds;
				m_timeToWidthRatio = scaleWidth / m_totalTimeInMilliseconds;
				m_timeToHeightRatio = scaleHeight / m_totalTimeInMilliseconds;
			}
			else
			{
				// A zero-length segment gets zero rates, so nothing divides by zero. Render finds
				// its time already elapsed and advances past it.
				m_timeToCellRatio = 0;
				m_timeToPositionRatio = 0;
				m_timeToWidthRatio = 0;
				m_timeToHeightRatio = 0;
			}
			m_startTimeInMilliseconds = Environment.TickCount;
		}

		public override void Render()
		{
			if (m_currState == State.TemporarilyActive)
			{
				int msTime = Environment.TickCount - m_startTimeInMilliseconds;
				if (msTime >= m_totalTimeInMilliseconds)
				{
					// If the segment just ended on the last keyframe and the sequence is
					// persistent, it holds the final cell instead of advancing, so Finished is not
					// raised in this case.
					if (m_isPersistent && m_nextKeyFrameIndex == (m_keyFrame.Count - 1))
					{
						m_currState = State.PermanentlyActive;
						if (m_cell == null)
							return;
						// GetUpperBound(0) is the last index, so the held cell is drawn at the
						// placement computed on the previous frame.
						int numOfCells = m_cell.GetUpperBound(0);
						VideoCardAware.m_videoCard.BeginScene();
						m_cell[numOfCells].SafeRender(m_topLeftX, m_topLeftY, m_scaleWidth, m_scaleHeight);
						VideoCardAware.m_videoCard.EndScene();
						return;
					}
					else
					{
						// Time already past the old segment's end is dropped, because the new
						// segment restarts its clock.
						m_prevKeyFrameIndex++;
						m_nextKeyFrameIndex++;
						msTime = 0;
						SetInterpolationParameters();
						// Inactive here means the end was passed without looping, so Finished
						// fires and nothing is drawn on this call.
						if (m_currState == State.Inactive)
						{
							if (m_animationFinishedHandler != null)
							{
								m_animationFinishedHandler();
							}
							return;
						}
					}
				}
				if (m_cell == null)
					return;
				KeyFrame k1 = (KeyFrame)m_keyFrame[m_prevKeyFrameIndex];
				KeyFrame k2 = (KeyFrame)m_keyFrame[m_nextKeyFrameIndex];
				// Adding 0.5 rounds to the nearest cell: at 4/1000 per ms, 500 ms gives index 2
				// and 1000 ms gives index 4, the last cell.
				int currCellIndex = (int)((msTime * m_timeToCellRatio) + 0.5f);
				float sx = k1.m_scaleWidth, sy = k1.m_scaleHeight;
				// Scale and position move linearly from k1 toward k2. For example, halfway through
				// a segment from x 0 to x 100, m_topLeftX is 50.
				m_scaleWidth = sx + (msTime * m_timeToWidthRatio);
				m_scaleHeight = sy + (msTime * m_timeToHeightRatio);
				float timeRatio = msTime * m_timeToPositionRatio;
				float x1 = k1.m_topLeftX, y1 = k1.m_topLeftY, x2 = k2.m_topLeftX, y2 = k2.m_topLeftY;
				m_topLeftX = (x2 - x1) * timeRatio + x1;
				m_topLeftY = (y2 - y1) * timeRatio + y1;
				VideoCardAware.m_videoCard.BeginScene();
				m_cell[currCellIndex].SafeRender(m_topLeftX, m_topLeftY, m_scaleWidth, m_scaleHeight);
				VideoCardAware.m_videoCard.EndScene();

				// When set, the cell is also drawn into the node-wide current background and
				// foreground targets.
				if (m_isRenderPermanent)
				{
					m_cell[currCellIndex].RenderToTarget(Node.m_currBackground);
					m_cell[currCellIndex].RenderToTarget(Node.m_currForeground);
				}
			} 
			else if (m_currState == State.PermanentlyActive)
			{
				if (m_cell == null)
					return;
				int numOfCells = m_cell.GetUpperBound(0);
				VideoCardAware.m_videoCard.BeginScene();
				m_cell[numOfCells].SafeRender(m_topLeftX, m_topLeftY, m_scaleWidth, m_scaleHeight);
				VideoCardAware.m_videoCard.EndScene();
				if (m_isRenderPermanent)
				{
					m_cell[numOfCells].RenderToTarget(Node.m_currBackground);
					m_cell[numOfCells].RenderToTarget(Node.m_currForeground);
				}
			}
		}

		/// <summary>
		/// Starts from whatever segment the indices point to, which is the first segment on a new
		/// or finished sequence.
		/// </summary>
		public void StartAnimation()
		{
			if (m_keyFrame.Count > 1)
			{
				SetInterpolationParameters();
				m_currState = State.TemporarilyActive;
			}
		}
	}
}
