// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// The exceptions of a lost device. DACS catches them; this stand-in's device is never lost, so
// nothing throws them.
using System;

namespace Microsoft.DirectX.Direct3D
{
	public class DeviceLostException : Exception
	{
	}

	public class DeviceNotResetException : Exception
	{
	}
}
