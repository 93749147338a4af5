using Microsoft.DirectX;						// Vector3, Matrix
using Microsoft.DirectX.Direct3D;				// Device, etc.


namespace DACS
{
	/////////////////////////////////////////////////////////////////////////
	// class VideoCardAware
	//
	// The 4 primitive types are Image, Layer, Bitmap and Inset. The DACS
	// graphical library has a loose hierarchy. Each primitive type above is
	// derived from one of the 5 hierarchy classes in the graphical library.
	// They are VideoCardAware, Image, Layer, Bitmap and Inset. Each and every
	// type is derived somehow from VideoCardAware. This class is the top-
	// level class in the hierarchy. It contains members that every class
	// in the hierarchy "should" have (in a perfect world). They are:
	//
	// Data Members:
	// -------------
	// m_videoCard:			The interface to the video card.
	//
	// Member Functions:
	// -----------------
	// InitVideoCard():			Here the video card class (Device) is created.
	//
	// NewDACSDevice():			Creates a new video card interface.
	//
	// NewDACSTexture():		Returns a texture (derived from Texture) with
	//							the proper format (4byte RGBA format).
	//
	// SetRenderState():		Sets the video state so that we get
	//							alpha-blending (source * srcalpha + dest *
	//							(1-srcalpha)), no culling, and no lighting.
	/////////////////////////////////////////////////////////////////////////
	public abstract partial class VideoCardAware
	{
		//=====================================================================
		// type VideoCardAware data members
		//=====================================================================
		// Format of all DACS imagery (ARGB) = signed(8):signed(8):signed(8):
		// signed(8) = 1:1:1:1. Now I don't know why the alpha (A) is the MSBs
		// and the blue channel in the LSB, but that's the way it is.
		public const Format m_DACS_PIXEL_FORMAT = Format.A8R8G8B8;


		// The canvas is 1024x768 in terms of pixels. All textures will be
		// mapped to a [0, 1024) x [768, 0) canvas.
		public const uint m_CLEAR_BACKGROUND_COLOR = 0xffffffff;	// ARGB.
		/// <summary>
		/// Alpha 0x00 is fully transparent white; the background's 0xff is opaque white.
		/// </summary>
		public const uint m_CLEAR_FOREGROUND_COLOR = 0x00ffffff;	// ARGB.
		public const float m_CANVAS_WIDTH = 1024;					// Width of display area.
		public const float m_CANVAS_HEIGHT = 768;					// Height of display area.
		public const float m_HALF_CANVAS_WIDTH = m_CANVAS_WIDTH / 2;	// 512.
		public const float m_HALF_CANVAS_HEIGHT = m_CANVAS_HEIGHT / 2;	// 384.
		public const float m_Z_DISTANCE_FROM_CAMERA = 5;				// Objects for viewing.


		//=====================================================================
		// type VideoCardAware member functions
		//=====================================================================
		public static void InitVideoCard(DACSForm mainForm)
		{
			// Typical/common code to all type bitmaps. We create a device
			// interface that allows us to access the functions exposed by
			// Direct3D.

			// Creates the video card interface to Managed DirectX (DX).
			m_present = new PresentParameters();
			m_present.SwapEffect = SwapEffect.Discard;	// Discard back buffers.
			m_present.DeviceWindow = mainForm;			// Bind windows.
			m_present.Windowed = true;					// Window mode.
			// m_present must be filled in first, because NewDACSDevice reads it.
			m_videoCard = NewDACSDevice(mainForm);		// Create DX device.
			// Both calls use m_videoCard, so they must follow its creation.
			SetRenderState();							// Required afterwards.
			SetCameraStateRH();							// Req. by DirectX.

			// Create the target for the initial image layer (surface).
			m_rts = new RenderToSurface(m_videoCard, (int)m_CANVAS_WIDTH,
				(int)m_CANVAS_HEIGHT, VideoCardAware.m_DACS_PIXEL_FORMAT,
				false, DepthFormat.D24S8);

			// Cleared only after the device, render state, camera and surface all exist; if any of
			// them throws, the flag keeps its initial true.
			m_videoCardLost = false;
		}

		/// <summary>
		/// If TestCooperativeLevel returns without throwing, m_videoCardLost is left unchanged.
		/// </summary>
		public static void AttemptVideoCardRecovery()
		{
			try
			{
				// The TestCooperativeLevel function reports on the state of
				// the video card interface. If the device is not lost then
				// we don't care and don't throw an exception always returning
				// an exception. Here we check to see why the device is lost
				// or not. If the device needs to be reset, then reset itself.
				m_videoCard.TestCooperativeLevel();
			}
			catch(DeviceNotResetException)
			{
				// We can reset the device, so lets do it.
				try
				{
					// Tell the video card interface to reset its state and
					// associate itself with a new rendering surface (window).
					m_videoCard.Reset(new PresentParameters[]{m_present});
					// Cleared only when Reset succeeds; if Reset throws DeviceLostException the
					// flag stays as it was, so a later call tries again.
					m_videoCardLost = false;
				}
				catch(DeviceLostException)
				{
					// We tried to reset but we couldn't. This might be due
					// to minimization or video card switching (ALT-TAB or
					// moving DACS onto another terminal's display). Whatever
					// the case, we stay suspended until this is fixed.
				}
			}
			catch(DeviceLostException)
			{
				// The device is not capable of being restored. We cannot do
				// anything about it. This is probably because the device was
				// lost because a full-screen (exclusive-mode) device lost and
				// a mode-set is needed.
			}
		}

		public static void SetCameraStateRH()
		{
			// Camera at origin by default. OpenGL uses gluLookAt(), DX uses
			// LookFromRH() = lookatRH with eye and at fixed. He're a
			// forwarding function (LookFromRH) with the same semantic as
			// the call from algebra2+Direct3D manual (pp. 30, LookAtRh(...)).
			m_videoCard.Transform.World = Matrix.Identity;

			// Left-handed with +Z axis being in screen and positve X direction
			// pointing to the right.
			Vector3 eye, target, up;
			// Eye at canvas centre looking down +Z with up = -Y, so pixel (0,0) lands top-left and
			// (1024,768) bottom-right; with near 1 and far 100, only world z in [1, 100] is drawn,
			// e.g. z = 5.
			eye.X = m_HALF_CANVAS_WIDTH; eye.Y = m_HALF_CANVAS_HEIGHT; eye.Z = 0;
			target.X = m_HALF_CANVAS_WIDTH; target.Y = m_HALF_CANVAS_HEIGHT; target.Z = 1;
			up.X = 0; up.Y = -1; up.Z = 0;
			m_videoCard.Transform.View = Matrix.LookAtRH(eye, target, up);

			// Canvas of 1024x768 that we index into with pixels.
			m_videoCard.Transform.Projection =
				Matrix.OrthoRH(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, 1, 100);
		}
		
		public static void SetRenderState()
		{
			// Render state (alpha-blending, backface culling, etc):
			m_videoCard.RenderState.AlphaBlendEnable = true;				// a-b
			m_videoCard.RenderState.AlphaFunction = Compare.Greater;		// i.e. alpha (if alpha > 128) then...
			// Example: source alpha 0.25 gives 25% source plus 75% of what is already there.
			m_videoCard.RenderState.DestinationBlend = Blend.InvSourceAlpha;	// Source*(srcAlpha)+
			m_videoCard.RenderState.SourceBlend = Blend.SourceAlpha;			// Dest*(1-srcAlpha);
			m_videoCard.RenderState.Lighting = false;						// no lighting
			// Triangles draw whatever their winding.
			m_videoCard.RenderState.CullMode = Cull.None;				// . . . you'll see
			// Depth is not written, so overlap is settled by draw order.
			m_videoCard.RenderState.ZBufferWriteEnable = false;				// unnecessary, for now
		}

		public static void ResetVideoCard()
		{
			// Exceptions from Reset reach the caller here, and m_videoCardLost is not touched.
			m_videoCard.Reset(new PresentParameters[]{m_present});
		}

		public static Device NewDACSDevice(DACSForm mainForm)
		{
			// This utility function creates the device, the object we use to
			// interface with DX device drivers. The skeleton parameters are
			// used.

			DeviceType deviceType = DeviceType.Hardware;
			CreateFlags createFlags = CreateFlags.SoftwareVertexProcessing;
			Device device = new Device(0, deviceType, mainForm, createFlags,
				new PresentParameters[]{m_present});
			// Static property, so this applies to the Device type, not only this instance.
			Device.IsUsingEventHandlers = false;
			return device;
		}

		/// <summary>
		/// Default-pool render targets must be released before a device Reset can succeed and
		/// recreated after it.
		/// </summary>
		public static Texture NewDACSTexture(int width, int height)
		{
			// A utility function that returns a DACS fixed format texture
			// with the specified width and height (in texels).
			return new Texture(VideoCardAware.m_videoCard, width, height, 1,
				Usage.RenderTarget, VideoCardAware.m_DACS_PIXEL_FORMAT,
				Pool.Default);
		}

		/// <summary>
		/// No format is passed here, unlike the sized overload.
		/// </summary>
		public static Texture NewDACSTexture(string fileName)
		{
			// A function that returns a DACS format texture from the file
			// specified in the parameter "fileName".
			return TextureLoader.FromFile(VideoCardAware.m_videoCard, fileName);
		}



		//=====================================================================
		// protected types and their instantiations follow.
		//=====================================================================
		protected static Device m_videoCard;				// Interface to the DX drivers.
		protected static PresentParameters m_present;		// How we present them.
		protected static RenderToSurface m_rts;				// Surface.
		protected static bool m_videoCardLost = true;		// True if the video card
															// ...is lost somehow.
	}
}
