// The tool switch that was last used.
public enum PersistSwitchLst
{
	/// <summary>
	/// Values run 0 to 5 in this order, which differs from PaintingToolID: Eraser is 3 here but 5
	/// there.
	/// </summary>
	ppPencil, ppBrush, ppSpray, ppEraser, ppStamp, ppPaintBucket,
}

/// <summary>
/// Watches the console's switches and buttons. Each program builds its own part of it:
/// the MiniApp starts DACS on the power switch, DACS hands the controls on to its World.
/// </summary>
public partial class SwitchWatcher
{
	public static int m_persistSwitch;

	private DACS_IO.Console m_console;

	// Attaches itself to the console's events, which keep it alive.
	public SwitchWatcher(DACS_IO.Console console)
	{
		// The console must be stored before Attach, since the handlers read m_console.
		m_console = console;
		Attach();
	}
}
