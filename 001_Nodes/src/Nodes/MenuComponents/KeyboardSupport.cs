/*
 * Turns on-screen keyboard input into text for the current UI language, and maps typed characters
 * to key-top image files. The constructor resolves the language once into an index that selects
 * the matching row of the parallel keySequence and accentedChars tables, and every instance method
 * depends on that index. modifyTextString applies one key at a time to a string. It handles
 * backspace, and accent keys that rewrite the letter typed before them. The parameterless
 * overloads keep a per-instance buffer, capped at an optional maximum length. The static
 * constructor fills fontMap before it builds the shared standardKeyboardSupport, and
 * keytopFilePath reads that map to pick a font folder.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using System.Windows.Forms;

namespace DACS.Nodes.MenuComponents
{
	public sealed class KeyboardSupport
	{
		private int m_languageID = 0;
		/// <summary>
		/// Row index into languageIDsSupported and the parallel tables; the constructor keeps it
		/// from staying -1 by falling back to 1033, which is in the list.
		/// </summary>
		private int m_languageIndex = -1;

		/// <summary>
		/// Order matters: position i here selects row i of keySequence and accentedChars, so all
		/// three tables must gain or lose entries together and keep the same 11-row length.
		/// </summary>
		public static readonly int[] languageIDsSupported = { 
																1030,
																1031,
																1032,
																1033,
																1034,
																1035,
																1036,
																1040,
																1043,
																1044,
																1053
															};

		/// <summary>
		/// Each row holds two key layouts indexed by KeyboardType: element 0 is used for Stamper
		/// and element 1 for Password.
		/// </summary>
		private static readonly string[][] keySequence = new string[11][] { 
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzæøå!?.,’-", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZÆØÅ!?.,’-"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzäöü!?.-:,„“ß", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÜ.-"},
			new string[] {"1234567890αβγδεζηθικλμνξοπρσςτυφχψω/€!;.-΄,«»<>", "1234567890ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ.-,"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyz-’,!?.", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ!?.,-"},
			new string[] {"1234567890abcdefghijklmnñopqrstuvwxyz¿?¡!.,-´", "1234567890ABCDEFGHIJKLMNÑOPQRSTUVWXYZ´¡!.?,¿-"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzåäö!?.,’-", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ!?.,’-"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzç?!.,-´`^¨", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZÇ?-´`,^.¨!"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyz?!.,‘´`", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ?!.,‘´`"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyz-’,!?.", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ!?.,-"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzøå!?.,’-", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZØÅ!?.,’-"},
			new string[] {"1234567890abcdefghijklmnopqrstuvwxyzåäö!?.,’-", "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖ!?.,’-"}		
		};


		//font folder, font letter, font name
		private static Hashtable fontMap = new Hashtable();

		private static string[][] fontMapInitialData = {
														   new string[] { FilePaths.BaseDrawingToolsTypeArialUnicode, "A", "Arial"},
														   new string[] { FilePaths.BaseDrawingToolsTypeTimesUnicode, "B", "Times New Roman"},
														   new string[] { FilePaths.BaseDrawingToolsTypeItalicUnicode, "C", "Georgia"},
														   new string[] { FilePaths.BaseDrawingToolsTypeImpactUnicode, "D","Impact"}
													   };


		/// <summary>
		/// For each row this adds letter to folder, name to folder and folder to letter.
		/// Hashtable.Add throws on a duplicate key, so no letter, name or folder may repeat across
		/// rows or equal another key, and the method must run only once, which the static
		/// constructor ensures.
		/// </summary>
		private static void  initializeFontMap()
		{
			for (int i=0; i<fontMapInitialData.Length; i++)
			{
				fontMap.Add(fontMapInitialData[i][1], fontMapInitialData[i][0]);
				fontMap.Add(fontMapInitialData[i][2], fontMapInitialData[i][0]);
				fontMap.Add(fontMapInitialData[i][0], fontMapInitialData[i][1]);
			}
		}

		public static string keytopFilePath(char kbdChar)
		{
			return keytopFilePath("A", kbdChar);
		}
		/// <summary>
		/// A fontInfo containing the platform directory separator is used as the folder directly;
		/// otherwise it is looked up as a letter or font name. Example: fontInfo "A" and 'A' (65,
		/// hex 41) give the folder mapped to "A" plus "/A1TLTYA0041.png".
		/// </summary>
		public static string keytopFilePath(string fontInfo, char kbdChar)
		{
			string file = null;
			int intChar;
			
			try{
				// An unknown key yields null from the Hashtable, and the next lookup with a null
				// key throws ArgumentNullException, which is caught below and leaves file null.
				string fontFolder = (fontInfo.IndexOf(Path.DirectorySeparatorChar)>=0)?(fontInfo):((string)fontMap[fontInfo]);

				string fontLetter = (string)fontMap[fontFolder];

				intChar = (int)kbdChar;
				// Lowercase hex padded to at least four digits, so 'é' (233) becomes "00e9".
				string charHex = intChar.ToString("x").PadLeft(4, '0');

				file = fontFolder + @"/A1TLTY" + fontLetter + charHex + ".png";
			}catch(Exception){}

			// Handles both a swallowed exception (File.Exists returns false for null) and a
			// missing glyph image by falling back to the '?' key-top (hex 003f) in the "A" font
			// folder; the fallback path is returned as built.
			if (!File.Exists(file))
			{
				intChar = (int)'?';
				string charHex = intChar.ToString("x").PadLeft(4, '0');

				file = fontMap["A"] + @"/A1TLTYA" + charHex + ".png";
			}

			return file;
		}

		public static char toUpper(char c)
		{
			// The two case strings are parallel by position, so a hit maps to the same index in
			// the other string. Characters outside them, such as digits or 'á', come back
			// unchanged.
			int index = lowerCaseCharacters.IndexOf(c);
			if (index >= 0)
			{
				return upperCaseCharacters[index];
			}
			else
			{
				return c;
			}
		}

		public static char toLower(char c)
		{
			int index = upperCaseCharacters.IndexOf(c);
			if (index >= 0)
			{
				return lowerCaseCharacters[index];
			}
			else
			{
				return c;
			}
		}

		/// <summary>
		/// Both strings must keep equal length and order; ß and ς sit at the same index in each, so
		/// they map to themselves in both directions.
		/// </summary>
		private static readonly string lowerCaseCharacters = "abcdefghijklmnopqrstuvwxyzæøåäëïöüéèêóßñçαβγδεζηθικλμνξοπρσςτυφχψω";
		private static readonly string upperCaseCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZÆØÅÄËÏÖÜÉÈÊÓßÑÇΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣςΤΥΦΧΨΩ";




		//STATIC VARIABLES TO HANDLE ACCENTED CHARACTERS
		private static string[][][] accentedChars = new string[11][][] 
			{
				//Danish
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//German
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//Greek
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//English
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//Spanish
				new string[3][]
				{
					new string[1] {"´"},
					new string[1] {"aeiouAEIOU"},
					new string[1] {"áéíóúÁÉÍÓÚ"} 
					
				},
				//Finnish
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//French
				new string[3][]
				{
					new string[1] {"´`^¨"},
					new string[4] {"eE", "aeuAEU", "aeiouAEIOU", "aeiuyAEIUY"},
					new string[4] {"éÉ", "àèùÀÈÙ", "âêîôûÂÊÎÔÛ", "äëïüÿÄËÏÜŸ" } 
					
				},
				//Italian
				new string[3][]
				{
					new string[1] {"´`"},
					new string[2] {"eoEO", "aeiouAEIOU"},
					new string[2] {"éóÉÓ", "àèìòùÀÈÌÒÙ"} 
					
				},
				//Dutch
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//Norwegian
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
					
				},
				//Swedish
				new string[3][]
				{
					new string[1] {""},
					new string[0] {},
					new string[0] {} 
				}
			};

		/// <summary>
		/// The integer value of each member indexes the inner arrays of keySequence, so the member
		/// order must match the column order there.
		/// </summary>
		public enum KeyboardType{Stamper, Password};

		public static string getKeySequence(int languageID, KeyboardType keyboardType)
		{
			// An unknown ID gives an empty string rather than throwing.
			int index = Array.IndexOf(languageIDsSupported, languageID);

			if (index >= 0)
			{
				return keySequence[index][(int)keyboardType];
			}
			else
			{
				return "";
			}
		}

		public string getKeySequence(KeyboardType keyboardType)
		{
			return keySequence[m_languageIndex][(int)keyboardType];
		}

		private int m_textStringMaxLength = 0;
		private string m_textString = "";

		public KeyboardSupport()
		{
			int defaultLanguageID = 1033;
			// The language is read once here, so a later change to the environment language does
			// not affect an existing instance, including standardKeyboardSupport.
			m_languageID = (int)DACSEnvironment.DACSLanguage.GetLanguage();
			m_languageIndex = Array.IndexOf(languageIDsSupported, m_languageID);
			if (m_languageIndex < 0)
			{
				m_languageID = defaultLanguageID;
				m_languageIndex = Array.IndexOf(languageIDsSupported, defaultLanguageID);
			}
		}


		/// <summary>
		/// Chains to the default constructor so the language is resolved first; a maximum of 0 or
		/// less leaves the buffer unlimited.
		/// </summary>
		public KeyboardSupport(int textStringMaxLength):this()
		{
			m_textStringMaxLength = textStringMaxLength;
		}


		/// <summary>
		/// Applies one key to textString and returns the result, without touching m_textString or
		/// the length limit. Null is treated as empty, and a backspace on an empty string is
		/// ignored.
		/// </summary>
		public string modifyTextString(string textString, char newChar)
		{
			if (textString == null)
			{
				textString = string.Empty;
			}

			// An accent key typed into an empty string is simply appended, because there is no
			// letter for it to modify.
			if (textString.Length == 0)
			{
				//add char unless it's backspace
				if (newChar != '\b')
				{
					textString += newChar;
				}
			}
			else
			{
				//other cases
				if (newChar == '\b')
				{
					//remove last char
					textString = textString.Substring(0, textString.Length - 1);
				}
				else
				{
					//append
					//either with or without accent
					int accentedCharIndex = KeyboardSupport.accentedChars[m_languageIndex][0][0].IndexOf(newChar);
					
					// accentedChars[lang][0][0] lists the accent keys. For the k-th accent, [1][k]
					// lists the base letters it combines with, and [2][k] holds the results at the
					// same positions.
					if (accentedCharIndex >= 0)
					{
						int baseLetterIndex = KeyboardSupport.accentedChars[m_languageIndex][1][accentedCharIndex].IndexOf(textString[textString.Length - 1]);

						if (baseLetterIndex >= 0)
						{
							// Example for the row labelled Spanish: "cafe" plus '´' finds accent 0
							// and 'e' at position 1 of "aeiouAEIOU". It replaces that letter with
							// position 1 of "áéíóúÁÉÍÓÚ", giving "café".
							textString = textString.Substring(0, textString.Length - 1) + KeyboardSupport.accentedChars[m_languageIndex][2][accentedCharIndex][baseLetterIndex];
						}
						else
						{
							//accent key but no accentuation
							textString += newChar;
						}
					}
					else
					{
						//regular key
						textString += newChar;
					}
				}
			}

			return textString;
		}

		public string generateDisplayString(string textString)
		{
			// This substitution is for display only, so the result can be longer than the stored
			// text; length limits apply to the stored text. It throws on null, but the instance
			// overload never passes null.
			return textString.Replace("§", "SS");
		}


		public void modifyTextString(char newChar)
		{
			// Truncating after the edit drops a key that would exceed the limit (max 3: "abc" +
			// 'd' becomes "abcd", then "abc"). An accent that replaces a letter still works at the
			// limit.
			m_textString = modifyTextString(m_textString, newChar);

			//check max length
			if (m_textStringMaxLength > 0 && m_textString.Length > m_textStringMaxLength)
			{
				//keep from the begining
				m_textString = m_textString.Substring(0, m_textStringMaxLength);
			}
		}

		public string generateDisplayString()
		{
			return generateDisplayString(m_textString);
		}

		public void resetTextString()
		{
			m_textString = "";
		}

		public void resetTextString(string resetValue)
		{
			// Null becomes empty so m_textString is never null, and the value is cut to the limit
			// just like typed input.
			m_textString = (resetValue == null)?"":resetValue;

			if (m_textStringMaxLength > 0 && m_textString.Length > m_textStringMaxLength)
			{
				//keep from the begining
				m_textString = m_textString.Substring(0, m_textStringMaxLength);
			}
		}


		//create the static objects in class initializer, and doNOT mutate

		public static KeyboardSupport standardKeyboardSupport = null;

		/// <summary>
		/// Static field initializers run before this body, so fontMapInitialData exists when the
		/// map is filled, and the map is ready before standardKeyboardSupport is built.
		/// </summary>
		static KeyboardSupport()
		{
			initializeFontMap();
			standardKeyboardSupport = new KeyboardSupport();
		}

	}

}
