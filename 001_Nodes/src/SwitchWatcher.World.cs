using DACS.Nodes;
using DACS_IO;

// DACS's part: the console's controls are handed on to the World.
public partial class SwitchWatcher
{
	/// <summary>
	/// Called once from the constructor. Each SwitchWatcher made adds its own set of handlers.
	/// </summary>
	private void Attach()
	{
		m_console.ButtonPressed += new ConsoleButtonEventHandler(OnButton);
		m_console.DrawerSwitched += new ConsoleSwitchEventHandler(OnDrawer);
		m_console.PowerSwitched += new ConsoleSwitchEventHandler(OnPowerSwitch);
		m_console.PluginChanged += new ConsolePluginEventHandler(OnPlugin);
	}

	// A tool button opens its tray while the drawer is enabled; with the drawer off it takes the tool at once.
	private void OnButton(ConsoleButtonID button)
	{
		World world = World.theWorld;
		// Color, Utility and Home are handled before the drawer test, so they act the same whether
		// or not the drawer is enabled.
		if (button == ConsoleButtonID.Color)
			world.OpenColorPicker();
		else if (button == ConsoleButtonID.Utility)
			world.StartChildUtilityMenu();
		else if (button == ConsoleButtonID.Home)
			world.ReturnToProjectStudio();
		else if (!m_console.isDrawerEnabled())
			world.StartDrawerOff((int)button);
		else
		{
			// With the drawer enabled, a button not listed here does nothing.
			switch (button)
			{
				case ConsoleButtonID.Pencil:		world.StartPencilTray(); break;
				case ConsoleButtonID.Brush:			world.StartBrushTray(); break;
				case ConsoleButtonID.SprayPaint:	world.StartSprayTray(); break;
				case ConsoleButtonID.Stamper:		world.StartStampTray(); break;
				case ConsoleButtonID.PaintBucket:	world.StartPaintBucketTray(); break;
				case ConsoleButtonID.Eraser:		world.StartEraserTray(); break;
				case ConsoleButtonID.FSE:			world.StartFullscreenEraseTray(); break;
				case ConsoleButtonID.SE:			world.StartSpecialEffectsTray(); break;
				case ConsoleButtonID.Background:	world.StartBackgroundTray(); break;
				case ConsoleButtonID.Type:			world.StartOnscreenKeyboard(); break;
				case ConsoleButtonID.Undo:			world.StartUndo(); break;
			}
		}
	} // OnButton()

	private void OnDrawer(bool open)
	{
		if (open)
			World.theWorld.OnTrayOpen();
		else
			World.theWorld.OnTrayClose();
	}

	private void OnPowerSwitch(bool on)
	{
		// Switching the power on does nothing here.
		if (!on)
			World.theWorld.StartPowerOff();
	}

	// Unplugged: the "no console" buddy shows the way out; plugged in again: communications restart.
	private void OnPlugin(DACSEvents.DACSPluginAction action)
	{
		if (action == DACSEvents.DACSPluginAction.Unplugged)
			World.theWorld.ExitHelpBuddy(250, 200, 21);
		else
		{
			m_console.startConsoleCommunications();
			World.theWorld.RemoveExitBuddy();
		}
	} // OnPlugin()
}
