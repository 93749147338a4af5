/*
 * Picks one row of user-visible strings when the type is initialised and exposes it through
 * read-only static fields. The static constructor builds a table with one string array per
 * language and reads a language ID from the DACS registry value named Language. It maps that ID to
 * a row by its position in languageIDsSupported, and falls back to US English when the value
 * cannot be parsed or is not listed. The form reads fields such as exitString and aboutString for
 * its tray menu, so the choice is fixed once per application domain.
 */
using System;

using DACSEnvironment;

namespace DACSMiniApp
{
/// <summary>
	/// Static language strings and methods to get them, short of localizing this whole DACS_MiniApp app.
	/// </summary>
	public class Language
	{
		// Something that would be in the registry, if nothing is in the registry use this default:
		private static int [] languageIDsSupported =
		{
			0x0409,		// 1033 = English US
			0x040c,		// 1036 = French Standard
			0x040a,		// 1034 = Spanish Standard
			0x0407,		// 1031 = German Standard
			0x0413,		// 1043 = Netherlands
			0x0408,		// 1032 = Greek Greece
		};
		/// <summary>
		/// Holds the chosen language ID after the static constructor runs; it starts at zero and is
		/// replaced before any string is assigned.
		/// </summary>
		private static int m_languageID = 0;
		/// <summary>
		/// Row index into userVisibleStrings that matches m_languageID's position in
		/// languageIDsSupported; it stays -1 until the constructor resolves it.
		/// </summary>
		private static int m_languageIndex = -1;

		/// <summary>
		/// Each public field below is set exactly once from the chosen row, so its value cannot
		/// change after the class is first used.
		/// </summary>
		public static readonly string awaitingStartDACSSignalString;
		public static readonly string startingDACSString;
		public static readonly string checkingForUpdatesString;
		public static readonly string updateAvailableString;
		public static readonly string obtainingUpdateString;
		public static readonly string updateString;
		public static readonly string aboutString;
		public static readonly string exitString;
		public static readonly string dialogTitle;
		public static readonly string oneUpdateMessage;

		public static readonly string complete;
		public static readonly string downloading;
		public static readonly string of;
		public static readonly string cancelButtonText;

		public static readonly string miniAppName;
		public static readonly string theVersion;

		/// <summary>
		/// Jagged table whose row order must follow languageIDsSupported and whose column order
		/// must follow the field assignments at the end of the static constructor; each row
		/// therefore needs 16 entries, or indexing throws during type initialisation.
		/// </summary>
		private static string [][] userVisibleStrings;

		static Language()
		{
			userVisibleStrings = new string [][]
			{
				// eng-US
				new string []
				{
					"Digital Arts and Crafts Studio Support Application",
					"Starting the Digital Arts and Crafts Studio",
					"Checking for updates",
					"Update available",
					"Obtaining update",
					"Update",
					"About",
					"Exit",
					"Digital Arts and Crafts Studio Update",
					"Updates are available for your\nDigital Arts and Crafts Studio software.\nWould you like to download and install\nthem now?\n\nIf you click No, you will be prompted again.",
					"complete",
					"Downloading update",
					"of",
					"Cancel",

					"Digital Arts and Crafts Studio Support Application",
					"Version",
				},
				// fr-fr
				new string []
				{
					"Application Support Studio MagiCréa",
					"Démarrage de Studio MagiCréa",
					"Vérification des mises à jour",
					"Mise à jour disponible",
					"Obtention de la mise à jour...",
					"Mise à jour",
					"À propos de",
					"Quitter",
					"Mise à jour de Studio MagiCréa",
					"Des mises à jour sont disponibles pour\nton logiciel Studio MagiCréa.\nVeux-tu les télécharger et les installer\nmaintenant\u00A0?\n\nSi tu cliques sur Non, on te le reproposera plus tard.",
					"terminé",
					"Téléchargement de la mise à jour en cours",
					"de",
					"Annuler",

					"Application Support Studio MagiCréa",
					"Version",
				},
				//es-es
				new string []
				{
					"Aplicación de soporte: Estudio Digital de Artes y Manualidades",
					"Iniciando Estudio Digital de Artes y Manualidades",
					"Verificando si hay actualizaciones",
					"Actualización disponible",
					"Obteniendo actualización",
					"Actualizar",
					"Acerca de",
					"Salir",
					"Actualización de Estudio Digital de Artes y Manualidades",
					"Hay actualizaciones disponibles para\nsu software Estudio Digital de Artes y Manualidades.\n¿Desea descargarlas e instalarlas ahora?\n\nSi hace clic en No, se le preguntará nuevamente.",
					"completo",
					"Descargando actualización",
					"de",
					"Cancelar",

					"Aplicación de soporte de Estudio Digital de Artes y Manualidades",
					"Versión",
				},
				// de-de
				new string []
				{
					"Support-Anwendung für \"Digitales Mal- und Bastel-Studio\"",
					"\"Digitales Mal- und Bastel-Studio\" wird gestartet.",
					"Aktualisierungen werden gesucht.",
					"Aktualisierung vorhanden",
					"Aktualisierung wird übertragen.",
					"Aktualisierung",
					"Info",
					"Ende",
					"Aktualisierung für \"Digitales Mal- und Bastel-Studio\"",
					"Für die Software \"Digitales Mal- und Bastel-Studio\" \nsind Aktualisierungen vorhanden.\nSollen sie jetzt heruntergeladen und installiert \nwerden?\n\nBei der Auswahl \"Nein\" wird später eine erneute \nAufforderung erscheinen.",
					"abgeschlossen",
					"Aktualisierung wird heruntergeladen",
					"von",
					"Abbrechen",

					"Support-Anwendung für \"Digitales Mal- und Bastel-Studio\"",
					"Version",
				},
				// nl-nl
				new string []
				{
					"Digital Arts and Crafts Studio-ondersteuningstoepassing",
					"Digital Arts and Crafts Studio starten",
				    "Controleren of er updates zijn",
					"Update beschikbaar",
					"Update ophalen",
					"Update",
					"Info",
					"Afsluiten",
					"Digital Arts and Crafts Studio-update",
					"Er zijn updates beschikbaar voor je \nDigital Arts and Crafts Studio-software.\nWil je ze nu downloaden en installeren?\n\nAls je op Nee klikt, wordt je dit \nopnieuw gevraagd.",
					"voltooid",
					"Bezig met downloaden update",
					"van",
					"Annuleren",

					"Digital Arts and Crafts Studio-ondersteuningstoepassing",
					"Versie",
				},
				// el-gr
				new string []
				{
					"Αίτηση Υποστήριξης για το \"Καλλιτεχνικό Εργαστήρι\"",
					"Έναρξη του προγράμματος \"Καλλιτεχνικό Εργαστήρι\"",
					"Έλεγχος για αναβάθμιση λογισμικού",
					"Διαθέσιμη αναβάθμιση λογισμικού",
					"Απόκτηση αναβάθμισης λογισμικού",
					"Αναβάθμιση Λογισμικού",
					"Σχετικά",
					"Έξοδος",
					"Αναβάθμιση του προγράμματος \"Καλλιτεχνικό Εργαστήρι\"",
					"Διαθέσιμες αναβαθμίσεις για το πρόγραμμα \n\"Καλλιτεχνικό Εργαστήρι\nΘέλετε να κατεβάσετε και να αναβαθμίσετε το \nπρόγραμμα τώρα;\n\nΑν επιλέξετε \"Όχι\" θα έχετε κι άλλη \nυπενθύμιση",
					"ολοκληρώθηκε",
					"Κατέβασμα αναβάθμισης",
					"του",
					"Άκυρο",

					"Πρόγραμμα \"Καλλιτεχνικό Εργαστήρι\".",
					"Έκδοση",
				},
			};

			// 1033 is both the fallback ID and, as text, the second argument passed with the
			// registry lookup.
			int languageID = 1033;    // english
			string registryValue = DACSRegistry.getDACSRegistryStrValue("Language", languageID + "" );
			// Preset to English so that a failed parse below leaves a usable ID in place.
			m_languageID = languageID;
			// Int32.Parse throws on null, non-numeric or out-of-range text, and the empty catch
			// keeps the English preset; for example "abc" leaves 1033.
			try
			{
				m_languageID = Int32.Parse(registryValue);
			}
			catch (Exception )
			{}

			// should always be found!
			m_languageIndex = Array.IndexOf(languageIDsSupported, m_languageID );
			// A number that parses but is not listed, such as 2057, gives -1 here, so both the ID
			// and the index are reset to English, which sits at index 0.
			if (m_languageIndex < 0)
			{
				m_languageID    = languageID;
				m_languageIndex = Array.IndexOf(languageIDsSupported, languageID );		// english
			}

			// Worked case: registry text "1036" parses to 0x040c, which sits at position 1 in
			// languageIDsSupported, so every field below reads from the French row.
			awaitingStartDACSSignalString =      userVisibleStrings[m_languageIndex][ 0];
			startingDACSString            =      userVisibleStrings[m_languageIndex][ 1];
			checkingForUpdatesString      =      userVisibleStrings[m_languageIndex][ 2];
			updateAvailableString         =      userVisibleStrings[m_languageIndex][ 3];
			obtainingUpdateString         =      userVisibleStrings[m_languageIndex][ 4];
			// Indices 5 to 7 become the Update, About and Exit menu captions that DACSMiniAppForm
			// sets in its constructor.
			updateString                  =      userVisibleStrings[m_languageIndex][ 5];
			aboutString                   =      userVisibleStrings[m_languageIndex][ 6];
			exitString                    =      userVisibleStrings[m_languageIndex][ 7];
			dialogTitle                   =      userVisibleStrings[m_languageIndex][ 8];
			oneUpdateMessage              =      userVisibleStrings[m_languageIndex][ 9];
			complete                      =      userVisibleStrings[m_languageIndex][10];
			downloading                   =      userVisibleStrings[m_languageIndex][11];
			of                            =      userVisibleStrings[m_languageIndex][12];
			cancelButtonText              =      userVisibleStrings[m_languageIndex][13];

			// Positions 14 and 15 hold the About box title and message head, and the label shown
			// before the version number.
			miniAppName                   =      userVisibleStrings[m_languageIndex][14];
			theVersion                    =      userVisibleStrings[m_languageIndex][15];
		}
	}
}
