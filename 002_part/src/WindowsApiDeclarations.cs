using System;
using System.Runtime.InteropServices;

namespace DACSMiniApp
{
	/// <summary>
	/// Session change notifications (wtsapi32), so that the console is let go while the session is locked.
	/// </summary>
	public class WindowsApiDeclarations
	{
		public const int WM_WTSSESSION_CHANGE = 0x02B1;

		public enum WTS_Messages
		{
			NOTIFY_FOR_THIS_SESSION = 0,
			WTS_CONSOLE_CONNECT = 1,
			WTS_CONSOLE_DISCONNECT = 2,
			WTS_SESSION_LOCK = 7,
			WTS_SESSION_UNLOCK = 8,
		}

		[DllImport("wtsapi32.dll")]
		public static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

		[DllImport("wtsapi32.dll")]
		public static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);
	}
}
