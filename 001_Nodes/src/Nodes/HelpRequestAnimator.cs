namespace DACS.Nodes
{
	/// <summary>
	/// Ids of the help flash animations (World.StartHelpFlash, HelpFlash).
	/// Tool and base project studio flashes lie in 1000..1099, which Tray removes on close.
	/// Values are those the inactivity responses pass (World.cs, *ProjectStudioMenu.cs), matched by voice prompt.
	/// </summary>
	public sealed class HelpRequestAnimator
	{
		/// <summary>
		/// Private constructor so the class is never instantiated; it only groups the flash id
		/// constants.
		/// </summary>
		private HelpRequestAnimator() { }

		// Tools
		public const int FLASH_PENCIL_TOOLBAR = 1001;
		public const int FLASH_PENCIL_ORANGE = 1002;
		public const int FLASH_PENCIL_BLACK = 1003;
		/// <summary>
		/// Each tool takes its own decade: the toolbar flash ends in 1 and its sub-flashes follow,
		/// e.g. pencil 1001..1003, stamper 1061..1063.
		/// </summary>
		public const int FLASH_PAINTBRUSH_TOOLBAR = 1011;
		public const int FLASH_PAINTBRUSH_PURPLE = 1012;
		public const int FLASH_SPRAYPAINT_TOOLBAR = 1021;
		public const int FLASH_SPRAYPAINT_GREEN = 1022;
		public const int FLASH_ERASER_TOOLBAR = 1031;
		public const int FLASH_ERASER_PURPLE = 1032;
		public const int FLASH_SPECIALEFFECTS_TOOLBAR = 1041;	// full screen eraser tray
		public const int FLASH_BACKGROUND_TOOLBAR = 1051;
		public const int FLASH_BACKGROUND_CATEGORIES = 1052;
		public const int FLASH_STAMPER_TOOLBAR = 1061;
		public const int FLASH_STAMPER_CATEGORIES = 1062;
		public const int FLASH_STAMPER_ITEMS = 1063;
		public const int FLASH_PAINTBUCKET_TOOLBAR = 1071;
		public const int FLASH_SPE_TOOLBAR = 1081;				// special effects tray

		// Base project studio
		public const int FLASH_PS_CHARACTERS = 1091;	// p03100
		/// <summary>
		/// Base studio ids 1091..1097 fill the top decade of the 1000..1099 range that Tray removes
		/// on close; only 1098 and 1099 remain before a new id would fall outside it.
		/// </summary>
		public const int FLASH_PS_LOCATIONS = 1092;		// p03120
		public const int FLASH_PS_STAMPS = 1093;		// p03600
		public const int FLASH_PS_PLAY_BUTTON = 1094;	// p03180
		public const int FLASH_PS_SCRAPBOOK = 1095;		// p03220
		public const int FLASH_PS_SONGS = 1096;			// p03200
		public const int FLASH_PS_RECORD = 1097;		// p03162

		// Ralvovik project studio
		public const int FLASH_RALVOVIK_PS_CHARACTERS = 2001;
		/// <summary>
		/// Studio-specific ids start at 2001 and step by ten per studio, so they lie outside the
		/// 1000..1099 range Tray removes on close.
		/// </summary>
		public const int FLASH_RALVOVIK_PS_LOCATIONS = 2002;
		public const int FLASH_RALVOVIK_PS_STAMPS = 2003;
		/// <summary>
		/// The order within a studio differs from base (record is 2004 here, 1097 in base). Values
		/// must equal what the inactivity responses pass, so renumbering breaks the match.
		/// </summary>
		public const int FLASH_RALVOVIK_PS_RECORD = 2004;
		public const int FLASH_RALVOVIK_PS_PLAY_BUTTON = 2005;
		public const int FLASH_RALVOVIK_PS_SONGS = 2006;		// p40220
		public const int FLASH_RALVOVIK_PS_RENAME = 2007;		// p03220

		// Talrefen project studio
		public const int FLASH_TALREFEN_PS_CHARACTERS = 2011;
		public const int FLASH_TALREFEN_PS_LOCATIONS = 2012;
		public const int FLASH_TALREFEN_PS_STAMPS = 2013;
		public const int FLASH_TALREFEN_PS_RENAME = 2014;		// p60790
		public const int FLASH_TALREFEN_PS_PLAY_BUTTON = 2015;
		public const int FLASH_TALREFEN_PS_SCRAPBOOK = 2016;
		public const int FLASH_TALREFEN_PS_RECORD = 2017;
		public const int FLASH_TALREFEN_PS_SONGS = 2018;

		// Pritevio project studio
		public const int FLASH_PRITEVIO_PS_CHARACTERS = 2021;
		public const int FLASH_PRITEVIO_PS_LOCATIONS = 2022;
		public const int FLASH_PRITEVIO_PS_STAMPS = 2023;
		public const int FLASH_PRITEVIO_PS_RECORD = 2024;
		public const int FLASH_PRITEVIO_PS_PLAY_BUTTON = 2025;
		public const int FLASH_PRITEVIO_PS_SONGS = 2026;
		public const int FLASH_PRITEVIO_PS_SCRAPBOOK = 2027;
		public const int FLASH_PRITEVIO_PS_RENAME = 2028;		// p50010

		// Dino project studio
		public const int FLASH_DINO_PS_CHARACTERS = 2031;
		public const int FLASH_DINO_PS_LOCATIONS = 2032;
		public const int FLASH_DINO_PS_STAMPS = 2033;
		public const int FLASH_DINO_PS_RECORD = 2034;
		public const int FLASH_DINO_PS_PLAY_BUTTON = 2035;
		public const int FLASH_DINO_PS_SONGS = 2036;
		public const int FLASH_DINO_PS_SCRAPBOOK = 2037;
		public const int FLASH_DINO_PS_RENAME = 2038;			// p30135
	}
}
