// STAND-IN for the DACS console's driver library (DACS_IO). The console is a USB drawing device and is not
// rebuilt here. This stand-in lets both programs run on a machine without it:
//   - the stylus is this machine's mouse over the program's window, in canvas pixels (1024 x 768);
//   - the buttons, the drawer and the power switch are keys pressed in the program's windows (README.md lists them);
//   - the console is connected from the start; Insert pulls out or plugs in its cable.
// acquireAndProcessInputs() raises what changed since the last poll, as the real driver does.
using System;
using System.Collections;
using System.Windows.Forms;

using DACSEvents;

namespace DACS_IO
{
	// The console's buttons: the ten tools in the order of Node.ConsoleButton, then the others.
	public enum ConsoleButtonID
	{
		Pencil, Brush, SprayPaint, Stamper, PaintBucket, Eraser, FSE, SE, Background, Type,
		Undo, Color, Utility, Home,
	}

	public delegate void ConsoleButtonEventHandler(ConsoleButtonID button);
	public delegate void ConsoleSwitchEventHandler(bool on);
	public delegate void ConsoleStylusEventHandler(float x, float y);
	public delegate void ConsolePluginEventHandler(DACSPluginAction action);

	public class Console : IMessageFilter
	{
		public const int CANVAS_WIDTH = 1024;
		public const int CANVAS_HEIGHT = 768;

		public static Console theConsole;

		public event ConsoleButtonEventHandler ButtonPressed;
		public event ConsoleSwitchEventHandler DrawerSwitched;
		public event ConsoleSwitchEventHandler PowerSwitched;
		public event ConsoleStylusEventHandler StylusPressed;
		public event ConsoleStylusEventHandler StylusMoved;
		public event ConsoleStylusEventHandler StylusReleased;
		public event ConsolePluginEventHandler PluginChanged;

		private bool m_listenOnly = false;
		private bool m_communicating = false;
		private bool m_sessionChangeController = true;
		private bool m_drawerSoftSwitch = true;

		// what the device reports
		private bool m_connected = true;
		private bool m_drawerOpen = true;
		private bool m_powerOn = true;
		private int m_stylusX = 0;
		private int m_stylusY = 0;
		private bool m_stylusDown = false;
		private bool m_stylusInRange = false;

		// what has been raised so far
		private bool m_reportedConnected = true;
		private bool m_reportedDrawerOpen = true;
		private bool m_reportedPowerOn = true;
		private Queue m_pending = new Queue();

		public Console()
		{
			theConsole = this;
			Application.AddMessageFilter(this);
		}

		public bool ListenOnly
		{
			get { return m_listenOnly; }
			set
			{
				m_listenOnly = value;
				// the MiniApp listens while DACS is not running: its power switch starts off
				m_powerOn = m_reportedPowerOn = !value;
			}
		}

		public bool bSsessionChangeController
		{
			get { return m_sessionChangeController; }
			set { m_sessionChangeController = value; }
		}

		public bool DACSConsoleConnected
		{
			get { return m_connected; }
		}

		public string FirmwareVersion
		{
			get { return "0.0 (stand-in)"; }
		}

		public int StylusX { get { return m_stylusX; } }
		public int StylusY { get { return m_stylusY; } }
		public bool StylusDown { get { return m_stylusDown; } }
		public bool StylusInRange { get { return m_stylusInRange; } }

		public void startConsoleCommunications()
		{
			m_communicating = m_connected;
		}

		public void shutdownConsoleCommunications()
		{
			m_communicating = false;
		}

		public bool isConsoleCommunicationIdle()
		{
			return !m_communicating;
		}

		public void flushConsoleInput()
		{
			m_pending.Clear();
		}

		// Software enable of the tray drawer; returns the previous state.
		public bool DrawerSoftSwitch(bool on)
		{
			bool previous = m_drawerSoftSwitch;
			m_drawerSoftSwitch = on;
			return previous;
		}

		// The LED behind a button: the stand-in has no lights.
		public void LightButton(ConsoleButtonID button, bool on)
		{
		}

		public bool isDrawerEnabled()
		{
			return m_drawerOpen && m_drawerSoftSwitch;
		}

		// WM_DEVICECHANGE: a console was plugged in or pulled out.
		public void OnDeviceChange(Message m)
		{
			RaisePluginChange();
		}

		// Reads what the device queued since the last poll and raises it.
		public void acquireAndProcessInputs()
		{
			RaisePluginChange();
			if (!m_communicating)
				return;

			while (m_pending.Count > 0)
			{
				object[] input = (object[])m_pending.Dequeue();
				if (input[0] is ConsoleButtonID)
				{
					if (ButtonPressed != null)
						ButtonPressed((ConsoleButtonID)input[0]);
				}
				else if ((string)input[0] == "down")
				{
					if (StylusPressed != null)
						StylusPressed((float)(int)input[1], (float)(int)input[2]);
				}
				else if ((string)input[0] == "move")
				{
					if (StylusMoved != null)
						StylusMoved((float)(int)input[1], (float)(int)input[2]);
				}
				else if ((string)input[0] == "up")
				{
					if (StylusReleased != null)
						StylusReleased((float)(int)input[1], (float)(int)input[2]);
				}
			}

			if (m_reportedDrawerOpen != m_drawerOpen)
			{
				m_reportedDrawerOpen = m_drawerOpen;
				if (DrawerSwitched != null)
					DrawerSwitched(m_drawerOpen);
			}
			if (m_reportedPowerOn != m_powerOn)
			{
				m_reportedPowerOn = m_powerOn;
				if (PowerSwitched != null)
					PowerSwitched(m_powerOn);
			}
		} // acquireAndProcessInputs()

		private void RaisePluginChange()
		{
			if (m_reportedConnected == m_connected)
				return;
			m_reportedConnected = m_connected;
			if (!m_connected)
				m_communicating = false;
			if (PluginChanged != null)
				PluginChanged(m_connected ? DACSPluginAction.PluggedIn : DACSPluginAction.Unplugged);
		}

		// The device itself: keys and the mouse over this program's windows.
		public bool PreFilterMessage(ref Message m)
		{
			const int WM_KEYDOWN = 0x0100;
			const int WM_MOUSEMOVE = 0x0200;
			const int WM_LBUTTONDOWN = 0x0201;
			const int WM_LBUTTONUP = 0x0202;

			if (m.Msg == WM_KEYDOWN)
				return OnKey((Keys)m.WParam.ToInt32());
			if (m.Msg == WM_MOUSEMOVE || m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONUP)
			{
				Control window = Control.FromHandle(m.HWnd);
				if (window == null || !m_connected)
					return false;
				Form form = window.FindForm();
				if (form == null || form.ClientSize.Width == 0 || form.ClientSize.Height == 0)
					return false;
				System.Drawing.Point p = form.PointToClient(Control.MousePosition);
				m_stylusX = p.X * CANVAS_WIDTH / form.ClientSize.Width;
				m_stylusY = p.Y * CANVAS_HEIGHT / form.ClientSize.Height;
				m_stylusInRange = true;
				string what = "move";
				if (m.Msg == WM_LBUTTONDOWN)
				{
					m_stylusDown = true;
					what = "down";
				}
				else if (m.Msg == WM_LBUTTONUP)
				{
					m_stylusDown = false;
					what = "up";
				}
				m_pending.Enqueue(new object[] { what, m_stylusX, m_stylusY });
			}
			return false;
		} // PreFilterMessage()

		private bool OnKey(Keys key)
		{
			if (key == Keys.Insert)
				m_connected = !m_connected;
			else if (!m_connected)
				return false;
			else if (key >= Keys.F1 && key <= Keys.F10)
				m_pending.Enqueue(new object[] { (ConsoleButtonID)(key - Keys.F1) });
			else if (key == Keys.Z)
				m_pending.Enqueue(new object[] { ConsoleButtonID.Undo });
			else if (key == Keys.C)
				m_pending.Enqueue(new object[] { ConsoleButtonID.Color });
			else if (key == Keys.U)
				m_pending.Enqueue(new object[] { ConsoleButtonID.Utility });
			else if (key == Keys.Home)
				m_pending.Enqueue(new object[] { ConsoleButtonID.Home });
			else if (key == Keys.D)
				m_drawerOpen = !m_drawerOpen;
			else if (key == Keys.F12)
				m_powerOn = !m_powerOn;
			else
				return false;
			return true;
		} // OnKey()
	}
}
