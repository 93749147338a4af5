using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

// SHARED DACS ENVIRONMENT
using DACSEnvironment;
using DACSEvents;
/******************************************************************************/
namespace DACSMiniApp
{
	// Global Definitions
	internal struct accessoryType
	{
		public string name;
		public string type;
		public string project;
		public string version;
	}

	/// <summary>
	/// Hidden notification area application that listens to the DACS console and offers updates.
	/// </summary>
	public class DACSMiniAppForm : System.Windows.Forms.Form
	{
		private const int MAXIMUM_EXCEPTIONS_TOLERATED = 30;
		private const int MAXIMUM_LOGGED_EXCEPTIONS_PER_SESSION = 10;
		static int countExceptions = 0;
		static int countLoggedExceptions = 0;

		public static string[] cmdLineArgs;
		public static bool updateNow = false;						
		public static bool doAutoUpdateChecks = true;
		public static DACSMiniAppForm theDACSMiniAppForm;
		private System.Windows.Forms.Timer CheckStateTimer;
		private System.ComponentModel.IContainer components;

		public NotifyIcon dacsSystemTrayIcon;
		private ContextMenu dacsContextMenu;
		private MenuItem exitMenuItem;
		private MenuItem aboutMenuItem;
		private MenuItem updateMenuItem = null;

		private DACS_IO.Console theConsole;
		private bool bSessionNotificationRegistered;
		//
		[DllImport("DACS_Install.dll")]
		static extern int IsApplicationRunning(int CalledWithinApplication, string filePath);

		public DACSMiniAppForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Session notifications are registered only on NT 5.1 or later. Elsewhere no lock or
			// unlock messages are handled and nothing is unregistered on close.
			bool isXpOrLater =
				(System.Environment.OSVersion.Platform == System.PlatformID.Win32NT) &&
					((System.Environment.OSVersion.Version.Major >  5 ) ||
						((System.Environment.OSVersion.Version.Major == 5 ) &&
							(System.Environment.OSVersion.Version.Minor >= 1 ) ));

			bSessionNotificationRegistered = false;
			if (isXpOrLater)
			{
				// Reading Handle creates the window here. The result is kept so Closed unregisters
				// only a registration that succeeded.
				bSessionNotificationRegistered = WindowsApiDeclarations.WTSRegisterSessionNotification
					(
						this.Handle,
						(int) WindowsApiDeclarations.WTS_Messages.NOTIFY_FOR_THIS_SESSION
					);
			}

			// Initialise DACS IO 
			theConsole = new DACS_IO.Console();
			theConsole.ListenOnly = true;						// Configure as a "listener" that can never disrupt the regular flow of Input event data

			new SwitchWatcher(theConsole);
			// Communications start only with a connected console; the timer and session handlers
			// test the same flag.
			if (theConsole.DACSConsoleConnected)
			{
				theConsole.startConsoleCommunications();
			}


			// Configure the DACS MAIN Visible UI components
			//
			components = new System.ComponentModel.Container();
			dacsContextMenu = new ContextMenu();
			exitMenuItem = new MenuItem();
			aboutMenuItem = new MenuItem();

			updateMenuItem = new MenuItem();

			// Initialize contextMenu1
			this.dacsContextMenu.MenuItems.AddRange( new MenuItem[] { this.exitMenuItem, this.aboutMenuItem, this.updateMenuItem } );

			// Initialize menuItem1
			this.exitMenuItem.Index = 0;
			this.exitMenuItem.Text = Language.exitString;
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			this.exitMenuItem.Visible = false;

			// Initialize menuItem2
			this.aboutMenuItem.Index = 0;
			this.aboutMenuItem.Text = Language.aboutString;
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);

			// Initialize updateMenuItem
			this.updateMenuItem.Index = 0;
			this.updateMenuItem.Text = Language.updateString;
			this.updateMenuItem.Click += new System.EventHandler(this.updateMenuItem_Click);

			// Initialize notifyIcon
			this.dacsSystemTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			// GetManifestResourceStream returns null when the name doesn't match the embedded
			// resource.
			this.dacsSystemTrayIcon.Icon = new System.Drawing.Icon (this.GetType().Assembly.GetManifestResourceStream("DACSMiniApp.DACS.ico"));	
			this.dacsSystemTrayIcon.ContextMenu = this.dacsContextMenu;
			this.dacsSystemTrayIcon.Text = Language.awaitingStartDACSSignalString;
			this.dacsSystemTrayIcon.Visible = true;		//* Make it show in the Notify Area
		}


		/// <summary>
		/// Exceptions are logged through HandleException and not rethrown, so a failing handler
		/// doesn't end the message loop.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			try
			{
				const int WM_DEVICECHANGE                               = 0x0219;
				const int WM_WM_USER                                    = 0x0400;

				const int MSGF_MEJ_CLOSE								= 0x0FFFF000;		// wParam == MSGF_MEJ_CLOSE means to close the DACS MAIN
				const int EXIT_REQUESTED_LPARAM							= 0x0AAAAFFF;

				if (m.Msg == WM_DEVICECHANGE)
				{
					if (theConsole != null)
					      theConsole.OnDeviceChange(m);
				}
				// "Asking for forgiveness" approach.  We use WM_USER to ask that DACSMAIN close.
					// we've defined a specific custom signature lParam in our usage, and any messages
					// that mismatch result in no-op.
				else if (m.Msg == WM_WM_USER)
				{
					// Both wParam and lParam must match; any other WM_USER message just passes to
					// base.
					if (m.WParam.ToInt32() == MSGF_MEJ_CLOSE)
					{
						if (m.LParam.ToInt32() == EXIT_REQUESTED_LPARAM)
						{
							DACS.LogFile.Log("Received shutdown request message." + Environment.NewLine + m.ToString());
							this.Close();												//* Will cause "this_closed" to be invoked.
						}
					}
				}
				// Session Locking / Disconnection
				else if (m.Msg == WindowsApiDeclarations.WM_WTSSESSION_CHANGE)
				{
					switch (m.WParam.ToInt32())
					{
						// Session Locking / Disconnection
						case (int) WindowsApiDeclarations.WTS_Messages.WTS_SESSION_LOCK:
						case (int) WindowsApiDeclarations.WTS_Messages.WTS_CONSOLE_DISCONNECT:
							DACS.LogFile.Log("Received WM_WTSSESSION_CHANGE - Lock / Disconnect." + Environment.NewLine + m.ToString());
							if (theConsole.DACSConsoleConnected)
							{
								theConsole.bSsessionChangeController = false;			// DACS Console session locking event flag:  "Session is Locking!"
								theConsole.shutdownConsoleCommunications();				// ensure we close our communications
							}
							break;

						// Session Un-locking / Connecting
						case (int) WindowsApiDeclarations.WTS_Messages.WTS_SESSION_UNLOCK:
						case (int) WindowsApiDeclarations.WTS_Messages.WTS_CONSOLE_CONNECT:
							DACS.LogFile.Log("Received WM_WTSSESSION_CHANGE - Unlock / Connect." + Environment.NewLine + m.ToString());
							if (theConsole.DACSConsoleConnected)
							{
								theConsole.bSsessionChangeController = true;			// DACS Console session locking event flag:  "Session is Unlocking!"
								theConsole.flushConsoleInput();							// clear out any input buffered before the lock.
								// This sleep blocks the UI thread, so timer ticks and other
								// messages wait four seconds.
								System.Threading.Thread.Sleep(4000);                    // wait a few seconds to give our platform a chance to come up
								theConsole.startConsoleCommunications();				// ensure we open our communications
							}
							break;
					}
				}

				// reminder: this method invocation will pass messages to the
				// default WndProc in conjunction with DefWindowProc()
				// whether or not we choose to handle a given windows message.
				base.WndProc(ref m);
			}
			catch (Exception e)
			{
				HandleException (this.Name + ":" + System.Reflection.MethodBase.GetCurrentMethod(), e);
			}
		}

		/// <summary>
		/// Simple handler to cope with exceptions thrown.
		/// </summary>
		/// <param name="moduleName"></param>
		/// <param name="e"></param>
		public static void HandleException (string moduleName, Exception e)
		{
			countExceptions++;						// safety valve if our "alive" thread can't quit whilst the parent thread was gone
			try
			{
				string logMessage = e.GetType().FullName + " caught at: " + moduleName + Environment.NewLine  + "Method: " + e.TargetSite.Name + Environment.NewLine + e.ToString();
				// Only the first MAXIMUM_LOGGED_EXCEPTIONS_PER_SESSION exceptions are logged; the
				// counter keeps rising, so later calls skip logging. Failures while building or
				// writing the message go no further.
				if ( countLoggedExceptions++ < MAXIMUM_LOGGED_EXCEPTIONS_PER_SESSION )
				{
					DACS.LogFile.Log (logMessage);
				}
			}
			catch (Exception)
			{
				// whatever
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// CheckStateTimer
			this.components = new System.ComponentModel.Container();
			this.CheckStateTimer = new System.Windows.Forms.Timer(this.components);
			this.CheckStateTimer.Enabled = true;
			this.CheckStateTimer.Interval = 1000;
			this.CheckStateTimer.Tick += new System.EventHandler(this.CheckStateTimer_Tick);
			
			// Form1
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(184, 46);
			this.Name = "DACSMiniAppForm";
			this.ShowInTaskbar = false;		// maximizes our chance to remain invisible (we are just a notify icon).
			this.Text = "MiniApp";

			this.WindowState = FormWindowState.Minimized;	// ensures when invisible we are hidden

			this.Load += new System.EventHandler(this.DACSMiniAppForm_Load);
			this.Closed += new System.EventHandler(this.DACSMiniAppForm_Closed);
		}

		protected static Mutex mutex;			

		public static bool PriorProcess()
		{
			// The named mutex is seen by every process; if another instance holds it, WaitOne(0)
			// fails at once. The static field keeps it until Closed releases it.
			mutex = new Mutex(false, "ZenneVioDACSMiniAppBlock");		// name must be unique to this application
			if (!mutex.WaitOne(0, false))	
			{
				// DACS MAIN notices that this return is "true" and closes.  Another scenario is actually always seeing false here and IsApplication below as no-ops.
				return true;
			}
			
			// if we haven't returned by now we seem to be ok.   
			try
			{
				// optimistically be true if our call doesn't succeed
				if (0 == IsApplicationRunning (1, "DACSMiniApp"))
				{
					return true;		// avoid lockups.
				}
			}
			catch
			{}			

			return false;
		}


		[STAThread]
		static void Main (string [] args)
		{

			if (PriorProcess())
				return;

			cmdLineArgs = args;				//* "Main" is not an instance method, so save this for the instance to use.
			// Assigned before Run; Load assigns it again.
			Application.Run( theDACSMiniAppForm = new DACSMiniAppForm());
		}


		private void DACSMiniAppForm_Load(object sender, System.EventArgs e)
		{
			theDACSMiniAppForm = this;
			this.Visible = false;		// maximizes our likelihood of remaining Hidden

			// Parse any command line options...
			for ( int i = 0; i < cmdLineArgs.Length; ++i )
			{
				// Options are matched case-insensitively and unknown ones are ignored. -updatenow
				// wins and skips the automatic check.
				if ( cmdLineArgs[i].ToLower() == "-updatenow" )
				{
					updateNow = true;
				}
				else if ( cmdLineArgs[i].ToLower() == "-noautoupdate" )
				{
					doAutoUpdateChecks = false;
				}
			}

			if (updateNow)
			{
				attemptDownload();
			}
			else if (doAutoUpdateChecks)
			{
				new DownloadProgressForm().autoUpdate();
			}
		}

		/// <summary>
		/// A Forms timer ticks every 1000 ms on the UI thread, so input polling never overlaps
		/// message handling.
		/// </summary>
		private void CheckStateTimer_Tick(object sender, System.EventArgs e)
		{
			if (theConsole != null && theConsole.DACSConsoleConnected)
			{
				theConsole.acquireAndProcessInputs();
			}
		}

		private void exitMenuItem_Click(object Sender, EventArgs e)
		{
			// perform cleanup logic here for exiting...
			this.Close();
		}

		private static bool m_AboutBoxShowing = false;
		private void aboutMenuItem_Click (object sender, EventArgs e)
		{
			System.Reflection.AssemblyName thisAssembly = System.Reflection.Assembly.GetExecutingAssembly().GetName();

			string theVersion = String.Format("{0}.{1}.{2}",
			                                          thisAssembly.Version.Major.ToString(),
			                                          thisAssembly.Version.Minor.ToString(),
			                                          thisAssembly.Version.Build.ToString());

			string mainMessage = Language.miniAppName + "\n" + Language.theVersion + ": " + theVersion;

			// MessageBox.Show runs a nested message loop, so the tray menu can be clicked again
			// while it is open; the flag stops a second box.
			if (!m_AboutBoxShowing)
			{
				m_AboutBoxShowing = true;
				MessageBox.Show ( mainMessage, Language.miniAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				m_AboutBoxShowing = false ;
			}

		}

		private void updateMenuItem_Click(object Sender, EventArgs e)
		{
			attemptDownload();
		}

		public static void attemptDownload()
		{
			DownloadProgressForm downloadProgress = new DownloadProgressForm();
			downloadProgress.downloadUpdate();
		}

		/// <summary>
		/// Runs on the thread that ran Main and took the mutex, which ReleaseMutex requires. The
		/// session registration is undone while Handle is still valid.
		/// </summary>
		private void DACSMiniAppForm_Closed(object sender, System.EventArgs e)
		{
			// Disposing the icon removes it from the notification area at once.
			this.dacsSystemTrayIcon.Dispose();
			// tell the Mutex that we're going home...
			mutex.ReleaseMutex();
			mutex.Close();

			if (bSessionNotificationRegistered)
			{
				WindowsApiDeclarations.WTSUnRegisterSessionNotification(this.Handle);
				bSessionNotificationRegistered = false;
			}

			// our thread loop will eventually die...
			Application.Exit();
		}
	}
}
