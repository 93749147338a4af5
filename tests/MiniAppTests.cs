/*
 * Drives the tray mini app's form directly. MiniApp builds it after putting the arguments in its
 * static field, delivers window messages by invoking its protected WndProc through reflection, and
 * reads its private console. MiniAppTests sits in the "registry" collection, so xunit runs it
 * apart from other tests in that collection. Each instance points UpdateSource at a new temporary
 * folder, and Dispose removes that folder and the values the tests write. Update tests publish a
 * list and zip archives there, then answer the dialogs that follow with a timer that clicks
 * buttons on open forms while the call runs.
 */
extern alias MiniAppExe;
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using MiniAppExe::DACSMiniApp;
using DACSEnvironment;

namespace DACS.Tests
{
	// The MiniApp's form as its Main builds it, with Windows' messages and the console it made.
	public class MiniApp
	{
		public static DACSMiniAppForm Start(params string[] args)
		{
			// The arguments live in a static field, so they also hold for any form built later
			// until the next Start replaces them.
			DACSMiniAppForm.cmdLineArgs = args;
			return new DACSMiniAppForm();
		}

		public static void Send(DACSMiniAppForm app, int msg, int wParam, int lParam)
		{
			// Reading app.Handle creates the window handle if the form has none yet, so a message
			// can target a form that has never been shown.
			Message m = Message.Create(app.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
			// WndProc is protected on Form, so it is found by name with NonPublic | Instance;
			// invoking it runs the form's message handling as if Windows had delivered m.
			typeof(DACSMiniAppForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new object[] { m });
		}

		public static DACS_IO.Console ConsoleOf(DACSMiniAppForm app)
		{
			return (DACS_IO.Console)typeof(DACSMiniAppForm).GetField("theConsole", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
		}
	}

	[Collection("registry")]
	public class MiniAppTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" format is 32 hex digits with no dashes, giving each test instance a
		/// folder of its own.
		/// </summary>
		private string m_source = Path.Combine(Path.GetTempPath(), "dacs-updates-" + Guid.NewGuid().ToString("N"));

		public MiniAppTests()
		{
			DACSMiniAppForm.PriorProcess();
			Directory.CreateDirectory(m_source);
			// CreateSubKey opens the key, or creates it if it is absent, so the value can also be
			// set on an empty registry.
			Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY).SetValue("UpdateSource", m_source);
		}

		public void Dispose()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY);
			// Passing false to DeleteValue ignores absent values, so cleanup succeeds whether or
			// not a test installed updates or set RalvovikVersion.
			foreach (string name in new string[] { "UpdateSource", "BaseVersion", "RalvovikVersion" })
				key.DeleteValue(name, false);
			Directory.Delete(m_source, true);
		}

		// Two updates at the source, each an archive of the given size.
		private void PublishUpdates(int size)
		{
			// Three entries are listed but only the Base and Ralvovik archives are written below.
			File.WriteAllText(Path.Combine(m_source, DownloadProgressForm.UPDATE_LIST),
				"# list\nBase|Base|0|1.1.0\nRalvovik|Accessory|2|1.2.0\nDino|Accessory|4|1.0.0\n");
			foreach (string name in new string[] { "Base_1.1.0", "Ralvovik_1.2.0" })
			{
				using (ZipArchive zip = ZipFile.Open(Path.Combine(m_source, name + ".zip"), ZipArchiveMode.Create))
				using (Stream s = zip.CreateEntry("UpdateNotes/" + name + ".txt", CompressionLevel.NoCompression).Open())
				{
					// The zero bytes are stored without compression, so each archive is at least
					// size bytes; at 64 << 20, which is 64 MiB, the download runs long enough to
					// be cancelled.
					s.Write(new byte[size], 0, size);
				}
			}
		}

		// Answers the first dialog titled title that opens while action runs, by clicking the button named button.
		private static int Answer(string title, string button, ThreadStart action)
		{
			int answered = 0;
			// This Windows Forms timer ticks through this thread's message loop, so it fires only
			// while action pumps messages, as a modal dialog does.
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Text != title || !form.Visible)
						continue;
					foreach (Control c in form.Controls)
					{
						// Removing "&" drops mnemonic markers, so a button labelled "&Yes" matches
						// "Yes".
						if (c is Button && c.Text.Replace("&", "") == button)
						{
							answered++;
							((Button)c).PerformClick();
							// Only this tick ends here. The timer keeps running, so a later dialog
							// with the same title is also answered and counted.
							return;
						}
					}
				}
			};
			timer.Start();
			action();
			timer.Stop();
			return answered;
		}

		/// <summary>
		/// Takes no arguments and, inside this class, hides System.Threading.ThreadStart.
		/// </summary>
		private delegate void ThreadStart();

		[Fact]
		public void StartShowsTrayIconWithMenuInTheRegistryLanguage()
		{
			DACSMiniAppForm app = MiniApp.Start("-noautoupdate");
			Assert.Equal(Language.awaitingStartDACSSignalString, app.dacsSystemTrayIcon.Text);
			Assert.True(app.dacsSystemTrayIcon.Visible);
			Assert.Equal(3, app.dacsSystemTrayIcon.ContextMenu.MenuItems.Count);
			Assert.True(MiniApp.ConsoleOf(app).DACSConsoleConnected);
			Assert.False(MiniApp.ConsoleOf(app).isConsoleCommunicationIdle());
			// Disposing the NotifyIcon takes it out of the notification area, so icons don't pile
			// up across tests.
			app.dacsSystemTrayIcon.Dispose();
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			Assert.Equal(new Version(1, 0, 8, 0), typeof(DACSMiniAppForm).Assembly.GetName().Version);
			DACSMiniAppForm app = MiniApp.Start("-noautoupdate");
			MenuItem about = null;
			foreach (MenuItem item in app.dacsSystemTrayIcon.ContextMenu.MenuItems)
				if (item.Text == Language.aboutString)
					about = item;
			Assert.Equal(1, Answer(Language.miniAppName, "OK", delegate { about.PerformClick(); }));
			app.dacsSystemTrayIcon.Dispose();
		}

		[Fact]
		public void UpdateInstallsEachNewerUpdate()
		{
			PublishUpdates(100);
			Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY).SetValue("RalvovikVersion", "1.1.0");
			// Base 1.1.0 and Ralvovik 1.2.0, which is newer than the 1.1.0 set above, make two.
			Assert.Equal(2, DownloadProgressForm.checkForUpdates().Count);
			Assert.Equal(1, Answer(Language.dialogTitle, "Yes", delegate { DACSMiniAppForm.attemptDownload(); }));
			Assert.Equal("1.1.0", DACSRegistry.getBaseVersion());
			Assert.Equal("1.2.0", DACSRegistry.getRalvovikVersion());
			Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateNotes/Ralvovik_1.2.0.txt")));
			// The installed versions now equal the listed ones, so nothing is newer.
			Assert.Equal(0, DownloadProgressForm.checkForUpdates().Count);
		}

		[Fact]
		public void UpdateCancelledInstallsNothing()
		{
			PublishUpdates(64 << 20);
			// Both timers watch the same title. The outer one clicks Yes on the question and the
			// inner one clicks the cancel button, and asked counts only the Yes clicks.
			int asked = Answer(Language.dialogTitle, "Yes", delegate
			{
				Answer(Language.dialogTitle, Language.cancelButtonText, delegate { DACSMiniAppForm.attemptDownload(); });
			});
			Assert.Equal(1, asked);
			Assert.Equal("1.0.0", DACSRegistry.getBaseVersion());
			Assert.Equal("1.0.0", DACSRegistry.getRalvovikVersion());
		}

		[Fact]
		public void AutomaticCheckAtStartOffersOnlyAvailableUpdates()
		{
			// none available: nothing is asked
			Assert.Equal(0, Answer(Language.dialogTitle, "No", delegate { MiniApp.Start().Show(); }));
			PublishUpdates(10);
			// A start with no arguments checks and asks once. "-NoAutoUpdate" in mixed case still
			// stops the check, and answering No leaves Base at 1.0.0.
			Assert.Equal(1, Answer(Language.dialogTitle, "No", delegate { MiniApp.Start().Show(); }));
			Assert.Equal(0, Answer(Language.dialogTitle, "No", delegate { MiniApp.Start("-NoAutoUpdate").Show(); }));
			Assert.Equal("1.0.0", DACSRegistry.getBaseVersion());
		}

		[Fact]
		public void CloseRequestNeedsItsSignature()
		{
			DACSMiniAppForm app = MiniApp.Start("-noautoupdate");
			// Both messages carry the same wParam and differ only in lParam; this one must leave
			// the form alive.
			MiniApp.Send(app, 0x0400, 0x0FFFF000, 0x0AAAAFFA);
			Assert.False(app.IsDisposed);
			// its Application.Exit also closes a DACS window that this process runs: that asks for the password, not shuts down
			DACSEnvironment.DACSRegistry.setDACSRegistryStrValue("PasswordSet", "Y");
			MiniApp.Send(app, 0x0400, 0x0FFFF000, 0x0AAAAFFF);
			// Restores "N" so that later tests are not asked for a password.
			DACSEnvironment.DACSRegistry.setDACSRegistryStrValue("PasswordSet", "N");
			Assert.True(app.IsDisposed);
		}

		[Fact]
		public void SessionLockReleasesTheConsoleAndUnlockTakesItBack()
		{
			DACSMiniAppForm app = MiniApp.Start("-noautoupdate");
			MiniApp.Send(app, WindowsApiDeclarations.WM_WTSSESSION_CHANGE, (int)WindowsApiDeclarations.WTS_Messages.WTS_SESSION_LOCK, 0);
			Assert.True(MiniApp.ConsoleOf(app).isConsoleCommunicationIdle());
			MiniApp.Send(app, WindowsApiDeclarations.WM_WTSSESSION_CHANGE, (int)WindowsApiDeclarations.WTS_Messages.WTS_SESSION_UNLOCK, 0);
			Assert.False(MiniApp.ConsoleOf(app).isConsoleCommunicationIdle());
			app.dacsSystemTrayIcon.Dispose();
		}

		private static void ReadTooltip()
		{
			// Runs inside the new domain, storing the tooltip text in that domain's data for the
			// caller to read with GetData. It is static, so it can be a CrossAppDomainDelegate
			// without a target object.
			AppDomain.CurrentDomain.SetData("text", Language.awaitingStartDACSSignalString);
		}

		[Fact]
		public void LanguageComesFromTheRegistryElseEnglish()
		{
			// 1036 gives the French name. Both 2057 and the non-numeric "French" fall back to
			// English.
			string[][] cases = { new string[] { "1036", "Application Support Studio MagiCréa" },
				new string[] { "2057", "Digital Arts and Crafts Studio Support Application" },
				new string[] { "French", "Digital Arts and Crafts Studio Support Application" } };
			foreach (string[] c in cases)
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY))
				{
					key.SetValue("Language", c[0]);
					key.Flush();		// another domain reads it from Mono's registry files
				}
				// Static state is per domain, so Language in a new domain sees the value just
				// written, not one already loaded here.
				AppDomain domain = AppDomain.CreateDomain("language", null, AppDomain.CurrentDomain.SetupInformation);
				domain.DoCallBack(new CrossAppDomainDelegate(ReadTooltip));
				Assert.Equal(c[1], (string)domain.GetData("text"));
				AppDomain.Unload(domain);
			}
			// DeleteValue without false throws on an absent value; the loop above has set it.
			Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY).DeleteValue("Language");
		}

		[Fact]
		public void PowerSwitchOnStartsDACS()
		{
			DACSMiniAppForm app = MiniApp.Start("-noautoupdate");
			DACSMiniAppForm.theDACSMiniAppForm = app;
			// A key-down message (0x0100) for F12 goes through the console's message filter and is
			// then processed, as the console's power switch.
			Message key = Message.Create(app.Handle, 0x0100, (IntPtr)(int)Keys.F12, IntPtr.Zero);
			MiniApp.ConsoleOf(app).PreFilterMessage(ref key);
			MiniApp.ConsoleOf(app).acquireAndProcessInputs();
			Assert.Equal(Language.startingDACSString, app.dacsSystemTrayIcon.Text);
			// Waits for the started process to appear before IsDACSRunning checks for it.
			System.Threading.Thread.Sleep(500);
			Assert.True(MiniAppExe::SwitchWatcher.IsDACSRunning());
			foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
				if (p.Id != System.Diagnostics.Process.GetCurrentProcess().Id && SwitchWatcherSees(p))
					p.Kill();
			app.dacsSystemTrayIcon.Dispose();
		}

		private static bool SwitchWatcherSees(System.Diagnostics.Process p)
		{
			// The file holds this process's command line. A process that has exited or cannot be
			// read counts as not seen.
			try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("DACS.exe"); }
			catch (Exception) { return false; }
		}

		[Fact]
		public void VersionComparisonAndRegistryDefault()
		{
			// Parts compare as numbers, so 10 beats 9, where text order would put "1.10" first.
			// Unparseable input is never newer.
			Assert.True(DownloadProgressForm.isNewer("1.10.0", "1.9.2"));
			Assert.False(DownloadProgressForm.isNewer("1.0.0", "1.0.0"));
			Assert.False(DownloadProgressForm.isNewer("garbage", "1.0.0"));
			Assert.Equal("fallback", DACSRegistry.getDACSRegistryStrValue("NoSuchValue", "fallback"));
		}
	}
}
