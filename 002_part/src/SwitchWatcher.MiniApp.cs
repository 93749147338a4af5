using System;
using System.Diagnostics;
using System.IO;

using DACSMiniApp;

// The MiniApp's part: switching the console on starts DACS when it is not running.
public partial class SwitchWatcher
{
	public const string DACS_EXE = "DACS.exe";

	private void Attach()
	{
		m_console.PowerSwitched += new DACS_IO.ConsoleSwitchEventHandler(OnPowerSwitch);
	}

	private void OnPowerSwitch(bool on)
	{
		if (!on || IsDACSRunning())
			return;

		DACS.LogFile.Log("Power switch on: starting DACS.");
		if (DACSMiniAppForm.theDACSMiniAppForm != null)
			DACSMiniAppForm.theDACSMiniAppForm.dacsSystemTrayIcon.Text = Language.startingDACSString;
		Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DACS_EXE));
	} // OnPowerSwitch()

	public static bool IsDACSRunning()
	{
		if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(DACS_EXE)).Length > 0)
			return true;
		// Mono runs DACS.exe as its own process: look for DACS.exe among the command lines
		foreach (Process process in Process.GetProcesses())
		{
			try
			{
				if (File.ReadAllText("/proc/" + process.Id + "/cmdline").IndexOf(DACS_EXE) >= 0)
					return true;
			}
			catch (Exception)
			{}
		}
		return false;
	} // IsDACSRunning()
}
