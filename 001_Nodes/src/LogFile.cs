using System;
using System.IO;

namespace DACS
{
	/// <summary>
	/// The log both programs write: ZenneVio\DACS\DACS.log in the user's application-data folder.
	/// </summary>
	public class LogFile
	{
		public static string LogFilePath
		{
			get
			{
				// The path is worked out on each call; nothing here creates the folder.
				return Path.Combine(Path.Combine(Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenneVio"), "DACS"), "DACS.log");
			}
		}

		// Appends the line with the time; never throws, as it is called from exception handlers.
		public static void Log(string line)
		{
			try
			{
				// The folder is created on every call, so the first line written on a new machine
				// does not fail.
				Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
				File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine);
			}
			catch (Exception)
			{}
		} // Log()
	}
}
