using System;

namespace DACSEnvironment
{
	/// <summary>
	/// The language DACS speaks: the registry's "Language" value (a Windows LCID), as the MiniApp reads it; English otherwise.
	/// </summary>
	public class DACSLanguage
	{
		public enum Language
		{
			English = 1033,
			Spanish = 1034,
			French = 1036,
			German = 1031,
			Dutch = 1043,
			Greek = 1032,
		}

		public static Language GetLanguage()
		{
			try
			{
				int lcid = Int32.Parse(DACSRegistry.getDACSRegistryStrValue("Language", "1033"));
				if (Enum.IsDefined(typeof(Language), lcid))
					return (Language)lcid;
			}
			catch (Exception)
			{}
			return Language.English;
		} // GetLanguage()
	}
}
