using System;
using Microsoft.Win32;

namespace DACSEnvironment
{
	/// <summary>
	/// Install and version information kept in the registry under Software\ZenneVio\DACS,
	/// shared by DACS and the MiniApp.
	/// </summary>
	public class DACSRegistry
	{
		public const string DACS_REGISTRY_KEY = @"Software\ZenneVio\DACS";

		private static readonly string[] m_accessoryNames = { "Ralvovik", "Talrefen", "Dino", "Pritevio" };

		// The value's text, or the default when it is absent or the registry can't be read.
		public static string getDACSRegistryStrValue(string valueName, string defaultValue)
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DACS_REGISTRY_KEY))
				{
					if (key != null)
					{
						object value = key.GetValue(valueName);
						if (value != null)
							return value.ToString();
					}
				}
			}
			catch (Exception)
			{}
			return defaultValue;
		} // getDACSRegistryStrValue()

		public static void setDACSRegistryStrValue(string valueName, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DACS_REGISTRY_KEY))
			{
				key.SetValue(valueName, value);
			}
		} // setDACSRegistryStrValue()

		// The retail builds: Target and Jalvavia.
		public static bool IsTargetVersion()
		{
			return getDACSRegistryStrValue("TargetVersion", "0") == "1";
		}

		public static bool IsJalvaviaVersion()
		{
			return getDACSRegistryStrValue("JalvaviaVersion", "0") == "1";
		}

		public static string getBaseVersion()
		{
			return getDACSRegistryStrValue("BaseVersion", "1.0.0");
		}

		public static string getRalvovikVersion()
		{
			return getDACSRegistryStrValue("RalvovikVersion", "1.0.0");
		}

		public static string getTalrefenVersion()
		{
			return getDACSRegistryStrValue("TalrefenVersion", "1.0.0");
		}

		public static string getDinoVersion()
		{
			return getDACSRegistryStrValue("DinoVersion", "1.0.0");
		}

		// The accessories whose versions the installer recorded, e.g. "Ralvovik 1.0.0, Dino 1.1.0".
		public static string getAccessoryProjectNumberList()
		{
			string list = "";
			foreach (string name in m_accessoryNames)
			{
				string version = getDACSRegistryStrValue(name + "Version", null);
				if (version != null)
					list += (list.Length > 0 ? ", " : "") + name + " " + version;
			}
			return list;
		} // getAccessoryProjectNumberList()
	}
}
