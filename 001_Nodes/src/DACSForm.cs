using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DACS.Nodes;

namespace DACS
{
	/// <summary>
	/// The main window, 1024 x 768, on which the World is shown; and the program's start.
	/// </summary>
	public class DACSForm : Form
	{
		public static DACSForm theForm;
		public static Random RNG = new Random();

		private static bool m_shuttingDown = false;

		public DACSForm()
		{
			theForm = this;
			this.Text = "Digital Arts and Crafts Studio";
			this.ClientSize = new Size((int)VideoCardAware.m_CANVAS_WIDTH, (int)VideoCardAware.m_CANVAS_HEIGHT);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		// The console's LED show: each tool button lights up in turn.
		public void doLEDSequence()
		{
			for (int i = 0; i <= (int)DACS_IO.ConsoleButtonID.Type; i++)
			{
				DACS_IO.Console.theConsole.LightButton((DACS_IO.ConsoleButtonID)i, true);
				DACS_IO.Console.theConsole.LightButton((DACS_IO.ConsoleButtonID)i, false);
			}
		}

		// Ends the program. It returns normally: the main loop ends with the window. Once is enough
		// (StartPowerOff ends the first run's password creation, then goes on to its own ending).
		public static void Shutdown()
		{
			if (m_shuttingDown)
				return;
			m_shuttingDown = true;
			Sound.stopAllSound();
			Node.DisposeArtLayers();
			if (DACS_IO.Console.theConsole != null)
				DACS_IO.Console.theConsole.shutdownConsoleCommunications();
			if (theForm != null)
				theForm.Close();
		} // Shutdown()

		public static void HandleException(string where, Exception e)
		{
			LogFile.Log(where + ": " + e.ToString());
		}

		// Closing the window is switching the console off: the save prompt and the shutdown password apply.
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (!m_shuttingDown)
			{
				e.Cancel = true;
				World.theWorld.StartPowerOff();
			}
			base.OnClosing(e);
		}

		private void OnStylusPressed(float x, float y)
		{
			World.theWorld.OnStylusDown(x, y);
		}

		private void OnStylusMoved(float x, float y)
		{
			World.theWorld.OnStylusMove(x, y);
		}

		private void OnStylusReleased(float x, float y)
		{
			World.theWorld.OnStylusUp(x, y);
		}

		// Builds the program as the scene graph expects it, then runs it frame by frame.
		public static void Start()
		{
			new DACSForm();
			DACS_IO.Console console = new DACS_IO.Console();
			new SwitchWatcher(console);
			console.StylusPressed += new DACS_IO.ConsoleStylusEventHandler(theForm.OnStylusPressed);
			console.StylusMoved += new DACS_IO.ConsoleStylusEventHandler(theForm.OnStylusMoved);
			console.StylusReleased += new DACS_IO.ConsoleStylusEventHandler(theForm.OnStylusReleased);

			VideoCardAware.InitVideoCard(theForm);
			Node.m_AcsActive = Node.AcsID.AcsBase;
			Node.LoadBeginAppLookupTables();
			Node.RestoreArtLayers();
			new World(null);
			World.theWorld.StartDACSSplash();
			theForm.Show();
		} // Start()

		// One frame: the console's input, then the World.
		public static void Frame()
		{
			try
			{
				DACS_IO.Console.theConsole.acquireAndProcessInputs();
				World.theWorld.Render();
			}
			catch (Exception e)
			{
				HandleException("DACSForm.Frame", e);
			}
			Application.DoEvents();
		} // Frame()

		[STAThread]
		static void Main()
		{
			Start();
			while (!theForm.IsDisposed)
			{
				Frame();
				Thread.Sleep(10);
			}
		}
	}
}
