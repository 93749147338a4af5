// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// Device: the video card. Clear() really fills the bound target (a RenderToSurface target, or the
// back buffer), and GetRenderTargetData()/UpdateSurface() really copy pixels. The draw calls,
// Present() and the states and transforms are accepted and draw nothing. The device is never lost.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
	public class Device
	{
		private const int m_BACK_BUFFER_WIDTH = 1024;
		private const int m_BACK_BUFFER_HEIGHT = 768;

		private static bool m_isUsingEventHandlers = true;

		private Transforms m_transform;
		private RenderStates m_renderState;
		private VertexFormats m_vertexFormat;
		private Surface m_backBuffer;		// Made on the first Clear() outside a RenderToSurface.
		private Surface m_target;			// Bound by RenderToSurface.BeginScene(); null: the back buffer.


		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags,
			params PresentParameters[] presentationParameters)
		{
			m_transform = new Transforms();
			m_renderState = new RenderStates();
		} // Device()

		public static bool IsUsingEventHandlers
		{
			get { return m_isUsingEventHandlers; }
			set { m_isUsingEventHandlers = value; }
		} // IsUsingEventHandlers

		public void TestCooperativeLevel()
		{
			// Never lost: nothing to report.
		} // TestCooperativeLevel()

		public void Reset(params PresentParameters[] presentationParameters)
		{
		} // Reset()

		public Transforms Transform
		{
			get { return m_transform; }
		} // Transform

		public RenderStates RenderState
		{
			get { return m_renderState; }
		} // RenderState

		public VertexFormats VertexFormat
		{
			get { return m_vertexFormat; }
			set { m_vertexFormat = value; }
		} // VertexFormat

		public void BeginScene()
		{
		} // BeginScene()

		public void EndScene()
		{
		} // EndScene()

		public void Clear(ClearFlags flags, int color, float zdepth, int stencil)
		{
			if((flags & ClearFlags.Target) == 0)
				return;

			Surface target = m_target;
			if(target == null)
			{
				if(m_backBuffer == null)
					m_backBuffer = new Surface(m_BACK_BUFFER_WIDTH, m_BACK_BUFFER_HEIGHT,
						new uint[m_BACK_BUFFER_WIDTH * m_BACK_BUFFER_HEIGHT]);
				target = m_backBuffer;
			}

			uint texel = unchecked((uint)color);
			uint[] pixels = target.Pixels;
			for(int i = 0; i < pixels.Length; i++)
				pixels[i] = texel;
		} // Clear()

		public void Clear(ClearFlags flags, Color color, float zdepth, int stencil)
		{
			Clear(flags, color.ToArgb(), zdepth, stencil);
		} // Clear()

		public void Present()
		{
		} // Present()

		public void SetTexture(int stage, BaseTexture texture)
		{
		} // SetTexture()

		public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes)
		{
		} // SetStreamSource()

		public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
		{
		} // DrawPrimitives()

		public void DrawUserPrimitives(PrimitiveType primitiveType, int primitiveCount, object vertexStreamZeroData)
		{
		} // DrawUserPrimitives()

		public void GetRenderTargetData(Surface renderTarget, Surface destSurface)
		{
			CopyPixels(renderTarget, destSurface);
		} // GetRenderTargetData()

		public void UpdateSurface(Surface sourceSurface, Surface destinationSurface)
		{
			CopyPixels(sourceSurface, destinationSurface);
		} // UpdateSurface()


		// The surface that Clear() fills: set by RenderToSurface.BeginScene()/EndScene().
		internal Surface Target
		{
			get { return m_target; }
			set { m_target = value; }
		} // Target

		private static void CopyPixels(Surface source, Surface destination)
		{
			// Copies the area the two surfaces have in common, from their top-left corners.
			int width = Math.Min(source.Width, destination.Width);
			int height = Math.Min(source.Height, destination.Height);
			for(int y = 0; y < height; y++)
			{
				Array.Copy(source.Pixels, y * source.Width, destination.Pixels,
					y * destination.Width, width);
			}
		} // CopyPixels()
	}


	// The type of Device.Transform. Each matrix starts as the identity.
	public class Transforms
	{
		private Matrix m_world = Matrix.Identity;
		private Matrix m_view = Matrix.Identity;
		private Matrix m_projection = Matrix.Identity;


		internal Transforms()
		{
		} // Transforms()

		public Matrix World
		{
			get { return m_world; }
			set { m_world = value; }
		} // World

		public Matrix View
		{
			get { return m_view; }
			set { m_view = value; }
		} // View

		public Matrix Projection
		{
			get { return m_projection; }
			set { m_projection = value; }
		} // Projection
	}


	// The type of Device.RenderState. The states are kept and have no effect.
	public class RenderStates
	{
		private bool m_alphaBlendEnable;
		private Compare m_alphaFunction;
		private Blend m_destinationBlend;
		private Blend m_sourceBlend;
		private bool m_lighting;
		private Cull m_cullMode;
		private bool m_zBufferWriteEnable;


		internal RenderStates()
		{
		} // RenderStates()

		public bool AlphaBlendEnable
		{
			get { return m_alphaBlendEnable; }
			set { m_alphaBlendEnable = value; }
		} // AlphaBlendEnable

		public Compare AlphaFunction
		{
			get { return m_alphaFunction; }
			set { m_alphaFunction = value; }
		} // AlphaFunction

		public Blend DestinationBlend
		{
			get { return m_destinationBlend; }
			set { m_destinationBlend = value; }
		} // DestinationBlend

		public Blend SourceBlend
		{
			get { return m_sourceBlend; }
			set { m_sourceBlend = value; }
		} // SourceBlend

		public bool Lighting
		{
			get { return m_lighting; }
			set { m_lighting = value; }
		} // Lighting

		public Cull CullMode
		{
			get { return m_cullMode; }
			set { m_cullMode = value; }
		} // CullMode

		public bool ZBufferWriteEnable
		{
			get { return m_zBufferWriteEnable; }
			set { m_zBufferWriteEnable = value; }
		} // ZBufferWriteEnable
	}


	// How the device presents its frames. Kept and unused.
	public class PresentParameters
	{
		private SwapEffect m_swapEffect;
		private Control m_deviceWindow;
		private bool m_windowed;


		public SwapEffect SwapEffect
		{
			get { return m_swapEffect; }
			set { m_swapEffect = value; }
		} // SwapEffect

		public Control DeviceWindow
		{
			get { return m_deviceWindow; }
			set { m_deviceWindow = value; }
		} // DeviceWindow

		public bool Windowed
		{
			get { return m_windowed; }
			set { m_windowed = value; }
		} // Windowed
	}
}
