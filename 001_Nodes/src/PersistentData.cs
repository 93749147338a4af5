namespace DACS
{
	/// <summary>
	/// The settings DACS keeps between sessions (password, print limit, volume, first run),
	/// as text values in the registry beside DACS's install information (DACSRegistry).
	/// A value that was never stored reads as its default.
	/// </summary>
	public static class PersistentData
	{
		public static string getValueOf(string key)
		{
			// A key that was never stored reads as its entry in getDefaultValueOf, and a key not
			// listed there reads as the empty string.
			return DACSEnvironment.DACSRegistry.getDACSRegistryStrValue(key, getDefaultValueOf(key));
		}

		public static void setValueOf(string key, string value)
		{
			// Every setting is stored as text, so callers format and parse numbers themselves.
			DACSEnvironment.DACSRegistry.setDACSRegistryStrValue(key, value);
		}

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
				// An unlisted key has an empty default, so reading it cannot be told apart from
				// reading a stored empty value.
				default:						return "";
			} // switch
		} // getDefaultValueOf()

	}
}
