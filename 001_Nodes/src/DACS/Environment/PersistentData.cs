using System;
using System.Collections;
using Microsoft.Win32;

namespace DACS
{
	/// <summary>
	/// The settings DACS keeps between sessions (password, print limit, volume, first run),
	/// as text values under HKEY_CURRENT_USER\Software\ZenneVio\DACS.
	/// A value that was never stored reads as its default. Never throws: when the registry
	/// can't be read or written, the values set in this session are still kept.
	/// </summary>
	public static class PersistentData
	{
		private const string m_KEY_PATH = @"Software\ZenneVio\DACS";

		// Values set in this session, so that they hold even without a registry.
		private static Hashtable m_sessionValues = new Hashtable();

		/// <summary>
		/// The stored value of the setting, or its default when none is stored.
		/// </summary>
		public static string getValueOf(string key)
		{
			if (key == null)
			{
				return "";
			} // if

			lock (m_sessionValues.SyncRoot)
			{
				if (m_sessionValues.ContainsKey(key))
				{
					return (string)m_sessionValues[key];
				} // if
			}

			string stored = ReadRegistry(key);
			if (stored != null)
			{
				return stored;
			} // if

			return getDefaultValueOf(key);
		} // getValueOf()

		public static void setValueOf(string key, string value)
		{
			if (key == null)
			{
				return;
			} // if
			if (value == null)
			{
				value = "";
			} // if

			lock (m_sessionValues.SyncRoot)
			{
				m_sessionValues[key] = value;
			}

			try
			{
				using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(m_KEY_PATH))
				{
					if (regKey != null)
					{
						regKey.SetValue(key, value);
					} // if
				}
			}
			catch (Exception e)
			{
				LogFile.Log("PersistentData: could not store " + key + ": " + e.Message);
			}
		} // setValueOf()

		/// <summary>
		/// The value a setting has on a fresh installation.
		/// </summary>
		public static string getDefaultValueOf(string key)
		{
			switch (key)
			{
				case "Installation":			return "1";		// "1": ask for the parent's password on the first start
				case "PasswordSet":				return "N";
				case "Password":				return "";
				case "HintQuestionIndex":		return "0";
				case "VolumeFractionOfRange":	return "0.5";	// invariant culture
				case "PrintLimitSelected":		return "N";
				case "MaxPrintPagesPerSession":	return "10";	// two digits
				default:						return "";
			} // switch
		} // getDefaultValueOf()

		// The value's text, or null when it is absent or the registry can't be read.
		private static string ReadRegistry(string key)
		{
			try
			{
				using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(m_KEY_PATH))
				{
					if (regKey != null)
					{
						object value = regKey.GetValue(key);
						if (value != null)
						{
							return value.ToString();
						} // if
					} // if
				}
			}
			catch (Exception)
			{}
			return null;
		} // ReadRegistry()
	}
}
