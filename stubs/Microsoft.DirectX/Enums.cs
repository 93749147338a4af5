// STAND-IN for Managed DirectX 1.1 (Microsoft.DirectX.dll), written for DACS. The renderer is not
// rebuilt here: drawing calls draw nothing. Textures, surfaces and matrices hold real values.
// The enumerations, with only the members DACS uses.
using System;

namespace Microsoft.DirectX.Direct3D
{
	// Every texture holds 32-bit ARGB texels (uint 0xAARRGGBB), whatever format is asked for.
	public enum Format
	{
		A8R8G8B8,
	}

	public enum DepthFormat
	{
		Unknown,
		D24S8,
	}

	[Flags]
	public enum Usage
	{
		None = 0,
		RenderTarget = 1,
		WriteOnly = 2,
		Dynamic = 4,
	}

	public enum Pool
	{
		Default,
		Managed,
		SystemMemory,
	}

	[Flags]
	public enum LockFlags
	{
		None = 0,
	}

	[Flags]
	public enum ClearFlags
	{
		Target = 1,
	}

	public enum Filter
	{
		None,
	}

	public enum PrimitiveType
	{
		TriangleFan,
	}

	public enum Compare
	{
		Greater,
	}

	public enum Blend
	{
		Zero,
		SourceAlpha,
		InvSourceAlpha,
	}

	public enum Cull
	{
		None,
	}

	public enum SwapEffect
	{
		Discard,
	}

	public enum DeviceType
	{
		Hardware,
	}

	[Flags]
	public enum CreateFlags
	{
		SoftwareVertexProcessing = 1,
	}

	[Flags]
	public enum DrawTextFormat
	{
		Center = 1,
		VerticalCenter = 2,
		WordBreak = 4,
		SingleLine = 8,
	}

	// SurfaceLoader.SaveToStream() writes PNG, the one format DACS asks for.
	public enum ImageFileFormat
	{
		Png,
	}

	// The vertex layouts of CustomVertex. DACS names none of its members: each layout is only
	// used as CustomVertex.*.Format.
	[Flags]
	public enum VertexFormats
	{
	}
}
