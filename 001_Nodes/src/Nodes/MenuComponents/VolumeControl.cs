/*
 * Shows a volume level as a background image plus up to eleven bars drawn from one vertex buffer
 * built in the constructor. The level is a bar count changed one step at a time by IncreaseVolume
 * and DecreaseVolume. FractionOfRange converts that count to and from a value between 0 and 1, and
 * the constructor reads this value from persistent data.
 */
using System.Drawing;
using System.Globalization;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS;

namespace DACS.Nodes.MenuComponents
{
	public sealed class VolumeControl : MenuComponent
	{
		// must remember to update TOTAL_VOLUME_VERTICES as it depends on these two constants
		private const int m_MIN_VOLUME_INDICATORS = 0;
		/// <summary>
		/// Eleven bars of four vertices each give m_TOTAL_VOLUME_VERTICES its 44, so changing one
		/// means changing the other.
		/// </summary>
		private const int m_MAX_VOLUME_INDICATORS = 11;
		private const int m_TOTAL_VOLUME_VERTICES = 44; //this magic number depends on the vertices per indicator and the range of volumes
		private TextureImage                        m_volumeImage;
		private int                                 m_totalVolumeIndicators;
		private VertexBuffer                        m_volumeIndicatorVertices;

		/// <summary>
		/// The saved fraction is parsed with the invariant culture, so it reads the same under any
		/// locale, and a missing or malformed value makes double.Parse throw.
		/// </summary>
		public VolumeControl(Node parentNode, float localTopLeftX, float localTopLeftY, string fileName)
			: base(parentNode, localTopLeftX, localTopLeftY)
		{
			//Coping Mechanism
			FractionOfRange = double.Parse(PersistentData.getValueOf("VolumeFractionOfRange"), NumberFormatInfo.InvariantInfo);

			m_volumeImage      = new TextureImage(fileName);
			// The first bar spans x 240 to 244 and y 56 to 84. Each later bar shifts 12 to the
			// right and its bottom drops by about 2.545, so the eleventh bar's bottom is about 56
			// - 10 × 2.545 ≈ 30.5.
			float left         = 240;
			float top          = 84;
			float right        = left + 4;
			float bottom       = top - 28;
			int i = 0;
			CustomVertex.PositionColored[] tempVertices = new CustomVertex.PositionColored[m_TOTAL_VOLUME_VERTICES];

			while (i < m_TOTAL_VOLUME_VERTICES)
			{
				// we use triangle fans so the order we pass them in GIVEN BELOW is important !!
				tempVertices[i].X = left; tempVertices[i].Y = bottom; tempVertices[i].Z = 5f; tempVertices[i].Color = System.Drawing.Color.Yellow.ToArgb();
				// The order bottom-left, top-left, top-right, bottom-right lets a two-triangle fan
				// from the first vertex cover the rectangle, shading from yellow at the bottom to
				// black at the top.
				tempVertices[i+1].X = left; tempVertices[i+1].Y = top; tempVertices[i+1].Z = 5f; tempVertices[i+1].Color = System.Drawing.Color.Black.ToArgb();
				tempVertices[i+2].X = right; tempVertices[i+2].Y = top; tempVertices[i+2].Z = 5f; tempVertices[i+2].Color = System.Drawing.Color.Black.ToArgb();
				tempVertices[i+3].X = right; tempVertices[i+3].Y = bottom; tempVertices[i+3].Z = 5f; tempVertices[i+3].Color = System.Drawing.Color.Yellow.ToArgb();
				i = i + 4;
				left += 12f;
				right += 12f;
				bottom -= 2.5454545f; // each indicator is a little bit taller
			}

			m_volumeIndicatorVertices = new VertexBuffer(typeof(CustomVertex.PositionColored), m_TOTAL_VOLUME_VERTICES, 
				VideoCardAware.m_videoCard, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.SystemMemory);
			m_volumeIndicatorVertices.SetData(tempVertices, 0, LockFlags.None);
		}

		public override void Dispose()
		{
			if (m_volumeImage != null)
			{
				m_volumeImage.Dispose();
			}
			if (m_volumeIndicatorVertices != null)
			{
				m_volumeIndicatorVertices.Dispose();
			}
			base.Dispose();
		}

		public override void Render()
		{
			float xPos;
			float yPos;
			
			xPos = WorldCoordTopLeftX();
			yPos = WorldCoordTopLeftY();
			m_volumeImage.SafeRender(xPos, yPos);

			VideoCardAware.m_videoCard.VertexFormat = CustomVertex.PositionColored.Format;
			VideoCardAware.m_videoCard.SetTexture(0, null);
			VideoCardAware.m_videoCard.SetStreamSource(0, m_volumeIndicatorVertices, 0);

			// Only the first m_totalVolumeIndicators bars are drawn; bar i is the fan of four
			// vertices starting at i * 4.
			for (int i = 0; i < m_totalVolumeIndicators; ++i)
			{
				try
				{
					VideoCardAware.m_videoCard.DrawPrimitives(PrimitiveType.TriangleFan, i * 4, 2);
				}
				catch
				{
					VideoCardAware.m_videoCard.DrawUserPrimitives(PrimitiveType.TriangleFan, 0, 2);
				}
			}
		}

		public void IncreaseVolume()
		{
			// Clamped to 0 to 11 bars, so each step changes FractionOfRange by 1/11, about 0.091.
			if (++m_totalVolumeIndicators > m_MAX_VOLUME_INDICATORS)
			{
				m_totalVolumeIndicators = m_MAX_VOLUME_INDICATORS;
			}
		}

		public void DecreaseVolume()
		{
			if (--m_totalVolumeIndicators < m_MIN_VOLUME_INDICATORS)
			{
				m_totalVolumeIndicators = m_MIN_VOLUME_INDICATORS;
			}
		}
		
		//
		// Coping Mechanism
		//
		public double FractionOfRange
		{
			get
			{
				double range = (double)(m_MAX_VOLUME_INDICATORS - m_MIN_VOLUME_INDICATORS);
				return (double)(m_totalVolumeIndicators - m_MIN_VOLUME_INDICATORS)/range;
			}
			set
			{
				bool inLowerBound = (0d <= value);
				bool inUpperBound = (value <= 1d);
				if (inLowerBound && inUpperBound)
				{
					// Rounds to the nearest bar count, so 0.5 gives (int)(0.5 + 5.5) = 6. Values
					// outside 0 to 1, NaN included, are ignored.
					m_totalVolumeIndicators = (int)(0.5 + value * (double)(m_MAX_VOLUME_INDICATORS - m_MIN_VOLUME_INDICATORS));
				}
			}
		}
	}
}
