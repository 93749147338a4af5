// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// RenderToSurface: binds a surface as the device's target between BeginScene() and EndScene(), so
// that Device.Clear() fills it. One RenderToSurface serves targets of any size: the size given to
// the constructor is not used.
using System;

namespace Microsoft.DirectX.Direct3D
{
	public class RenderToSurface : IDisposable
	{
		private Device m_device;
		private Surface m_previousTarget;		// What was bound before BeginScene().


		public RenderToSurface(Device device, int width, int height, Format format,
			bool depthStencil, DepthFormat depthStencilFormat)
		{
			m_device = device;
		} // RenderToSurface()

		public void BeginScene(Surface renderSurface)
		{
			m_previousTarget = m_device.Target;
			m_device.Target = renderSurface;
		} // BeginScene()

		public void EndScene(Filter mipFilter)
		{
			m_device.Target = m_previousTarget;
			m_previousTarget = null;
		} // EndScene()

		public void Dispose()
		{
		} // Dispose()
	}
}
