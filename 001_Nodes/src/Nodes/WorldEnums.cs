namespace DACS.Nodes
{
	// Types used by World (values inferred from World.cs and Node.cs).
	public enum PaintingToolID { PencilTool = 0, BrushTool = 1, SprayTool = 2, StamperTool = 3, PaintBucketTool = 4, EraserTool = 5 }
	/// <summary>
	/// Line, Circle, Triangle and Rectangle follow Freestyle as 1 to 4, so the order of these names
	/// fixes their values.
	/// </summary>
	public enum PencilTypeDefinition { Freestyle = 0, Line, Circle, Triangle, Rectangle }
	public enum StamperCategory { Pictures = 0 }
	// Index of each accessory's sound-stamp category (A?TLSTAM) in Node.m_paintMediumTextureFileName[3].
	public enum RalvovikStampCategory { SoundEffects = 3 }
	public enum TalrefenStampCategory { SoundEffects = 6 }
	public enum DinoStampCategory { Sound_Effects = 4 }
	public enum PritevioStampCategory { PritevioSounds = 5 }
	// Index into Node.m_cursorTextureFileName (same as Node.m_ARROW_INDEX).
	public enum CursorID { PointingCur = 6 }
}
