/*
 * Builds a tabbed parent settings screen drawn on a Direct3D canvas, with pages for a print limit,
 * a password, help and version details. Each page is an index shared by m_folderPath, m_tabImage
 * and m_menuComponent, and m_tabIndex names the current page. The constructors load each page's
 * images and child nodes and wire their events to handlers that either write settings to
 * PersistentData or change m_tabIndex. Render and the stylus handlers act only on the current
 * page's component list. Help answers are extra page indexes beyond the four tabs, reached through
 * question buttons and a continue and back chain.
 */
using System;
using System.Drawing;
using System.Collections;
using Microsoft.DirectX.Direct3D;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
	/// <summary>
	/// Parent utility menu with print, password, help and version tabs.
	/// </summary>
	public sealed class ParentUtilityMenu : Menu
	{
		#region Fields

		/// <summary>
		/// Number of top tabs that OnStylusDown hit-tests. It must not exceed the length of
		/// m_minTabX and m_maxTabX, which hold four entries each.
		/// </summary>
		private int MAX_NUMBER_TABS = 4;
		/// <summary>
		/// Size of m_hintImage and the bound for hint cycling. nextHintImage and prHintImage keep
		/// m_hintIndex in 0..3, which matches the four strings passwordSet can store.
		/// </summary>
		private int MAX_NUMBER_HINT_IMAGES = 4;
		/// <summary>
		/// Length of the per-page arrays in the main constructor. It must stay above the highest
		/// page index in use, which is 14.
		/// </summary>
		private int MAX_NEMBER_MENU = 15;

		/// <summary>
		/// Page indexes are used both as array slots and as values of m_tabIndex. Indexes 0 to 3
		/// are the top tabs, in the same order as m_minTabX, so a click on tab i sets m_tabIndex to
		/// i. Indexes 7 to 14 are help answer pages.
		/// </summary>
		private const int m_TAB_INDEX_PRINT = 0;
		private const int m_TAB_INDEX_PASSWORD = 1;
		private const int m_TAB_INDEX_HELP = 2;
		private const int m_TAB_INDEX_VERSION = 3;
		private const int m_TAB_CONFIRM_PASSWORD = 4;
		private const int m_TAB_HELP_ANSWER_1 = 7;
		/// <summary>
		/// In the continue and back chain, 1_1 sits between ANSWER_1 and ANSWER_1_2.
		/// </summary>
		private const int m_TAB_HELP_ANSWER_1_1 = 8; // 2019-10-07, developers insert screen between 1.0 and 1.2
		private const int m_TAB_HELP_ANSWER_1_2 = 9; // 2019-10-07, changed to 1.2 from 1.1
		private const int m_TAB_HELP_ANSWER_2 = 10;
		private const int m_TAB_HELP_ANSWER_3 = 11;
		private const int m_TAB_HELP_ANSWER_3_1 = 12;
		private const int m_TAB_HELP_ANSWER_4 = 13;
		private const int m_TAB_HELP_ANSWER_5 = 14;
		private const int m_TAB_INDEX_SHARE = 5;
		private const int m_TAB_INDEX_IMPORT = 6;

		/// <summary>
		/// Vertical band of the tab strip. OnStylusDown compares the cursor y against it after
		/// adding the cursor hot-point offset.
		/// </summary>
		private float m_minTabY = 182f;
		private float m_maxTabY = 232f;

        /// <summary>
        /// Every tab strip image is drawn at this y. Answer images are drawn lower, at the second
        /// value.
        /// </summary>
        private const float m_TAB_Y_POSITION = 120f;
        private const float m_TAB_Y_POSITION_ANSWER = 140f;

        /// <summary>
        /// Horizontal hit ranges of the four tabs, listed in tab index order, with no overlap
        /// between them. For example, x = 400 falls inside 300..490, which selects tab 1, the
        /// password tab.
        /// </summary>
        private float[] m_minTabX = { 130f, 300f, 500f, 710f };
		private float[] m_maxTabX = { 290f, 490f, 700f, 820f };

		/// <summary>
		/// Offsets passed to every OffsetButton and keyboard key built here.
		/// </summary>
		private const float OFFSET_X = 0f;
		private const float OFFSET_Y = 3f;
        /// <summary>
        /// Row heights shared by keyXY and the backspace key. The number row sits above three
        /// letter rows that are 50 apart.
        /// </summary>
        private const float NUMBER_KEYS_Y_POS = 340f;
        private const float LETTER_KEYS_ROW_1_Y_POS = 390f;
		private const float LETTER_KEYS_ROW_2_Y_POS = 440f;
		private const float LETTER_KEYS_ROW_3_Y_POS = 490f;

		/// <summary>
		/// Together m_confirmPsw and m_EntryPsw decide which handlers
		/// LoadTabPasswordMenuComponentsNew attaches to OK. With the initial values false and true,
		/// that OK saves the password. m_EntryPsw also controls whether the hint arrows are added,
		/// whether the entry layout is drawn, and whether tab clicks are honoured.
		/// </summary>
		private bool m_confirmPsw = false;
		private bool m_EntryPsw = true;
        /// <summary>
        /// Set only by the create constructor. It switches Render to the create layout and turns
        /// off tab hit-testing.
        /// </summary>
        private bool m_CreatePsw = false;

		/// <summary>
		/// Indexed by page. Slots for pages that were never loaded stay null, and Dispose skips
		/// them.
		/// </summary>
		private DACS.Images.TextureImage [ ] m_tabImage;
		/// <summary>
		/// Four hint images. m_hintIndex picks the one Render draws on the password page.
		/// </summary>
		private DACS.Images.TextureImage [ ] m_hintImage;
		/// <summary>
		/// One ArrayList of Node objects per page. The same button instance can appear in several
		/// help pages' lists, for example the OK and return buttons.
		/// </summary>
		private ArrayList [ ] m_menuComponent;
		/// <summary>
		/// Folder for each page's images. setupPasswordKeyboard reads the password slot, so that
		/// slot must be set before the keys are built.
		/// </summary>
		private string [ ] m_folderPath;

		/// <summary>
		/// The current page. Render and the stylus handlers index m_menuComponent with it, so it
		/// must always name a page whose list was created.
		/// </summary>
		public int    m_tabIndex;
		/// <summary>
		/// Being static, m_hintIndex and m_hintIndexToSave are shared by every instance. Each
		/// constructor reloads them from the persisted HintQuestionIndex.
		/// </summary>
		private static int    m_hintIndex = 0;
		private static int    m_hintIndexToSave = 0;
		/// <summary>
		/// Password text captured by passwordCheck. The comparison handlers that run after it on
		/// the same OK click read this value.
		/// </summary>
		private string passwordTry;
		/// <summary>
		/// Accumulates key presses into the string shown in passwordControl. Each password page
		/// build resets it.
		/// </summary>
		private KeyboardSupport passwordKBSupport = new KeyboardSupport ( 8 );

		private TextBox passwordControl;
		private TextBox versionFirmware;
		private TextBox versionBase;
		private TextBox versionAccessories;

        /// <summary>
        /// Reported by IsPassCreate. It is true only after the create constructor has run.
        /// </summary>
        private bool m_passCreate = false;
        #endregion

        /// <summary>
        /// Opens on the print tab.
        /// </summary>
        public ParentUtilityMenu( Node parentNode ) : this (parentNode, m_TAB_INDEX_PRINT)
        {
        }

        #region Constructors

        /// <summary>
        /// startTab becomes m_tabIndex directly, so it must be 0..3 or a help answer index. Index 9
        /// is only valid for the languages that load that page.
        /// </summary>
        public ParentUtilityMenu( Node parentNode, int startTab ) : base( parentNode )
        {
            m_tabIndex = startTab;
            string folder = FilePaths.BaseUtilitiesParent + "/";
			m_menuImage = new DACS.Images.TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT,  folder + "A1UTPAR001.png" );

			m_folderPath = new string[MAX_NEMBER_MENU];
			m_tabImage = new DACS.Images.TextureImage[MAX_NEMBER_MENU];
			m_hintImage = new DACS.Images.TextureImage[MAX_NUMBER_HINT_IMAGES];
			m_menuComponent = new ArrayList[MAX_NEMBER_MENU];

			// Any stored value other than "0".."3" maps to 0. The arrow buttons move m_hintIndex,
			// while m_hintIndexToSave holds the value last saved.
			m_hintIndexToSave = getNumberOfHintIndex (PersistentData.getValueOf ("HintQuestionIndex") );
			m_hintIndex = m_hintIndexToSave;

			// Each loader fills its own page slots. The password loader sets m_folderPath for its
			// page before it builds the keyboard that needs that path.
			LoadTabPrintMenuComponents ();
			LoadTabPasswordMenuComponentsNew ();
			LoadTabVersionMenuComponents ();
			LoadTabHelpMenuComponents ();
		}

        /// <summary>
        /// Choosing this overload enters create mode whatever createPsw holds. Only the password
        /// page is built, and tab clicks are ignored.
        /// </summary>
        public ParentUtilityMenu(Node parentNode, bool createPsw) : base(parentNode)
        {
            m_tabIndex = m_TAB_INDEX_PASSWORD;
            m_CreatePsw = true;
            string folder = FilePaths.BaseUtilitiesParent + "/";
            m_menuImage = new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, folder + "A1UTPAR001.png");

            // Only slot 1 is filled in these three-slot arrays. That is safe here because
            // m_tabIndex stays at the password page, since OnStylusDown skips tab switching in
            // create mode.
            m_folderPath = new string[3];
            m_tabImage = new DACS.Images.TextureImage[3];
            m_hintImage = new DACS.Images.TextureImage [MAX_NUMBER_HINT_IMAGES];
            m_menuComponent = new ArrayList[3];

            m_hintIndexToSave = getNumberOfHintIndex(PersistentData.getValueOf("HintQuestionIndex"));
            m_hintIndex = m_hintIndexToSave;
            // Lets callers tell this create-mode screen apart through IsPassCreate.
            m_passCreate = true;

            LoadTabPasswordMenuComponentsCreate();
        }

        /// <summary>
        /// True only for instances built by the create constructor.
        /// </summary>
        public bool IsPassCreate()
        {
            return m_passCreate;
        }

        /// <summary>
        /// Releases the tab and hint textures and every Node held in any page list, skipping null
        /// slots and non-Node entries, and then calls the base Dispose.
        /// </summary>
        public override void Dispose()
		{
			if (m_tabImage != null)
			{
				for (int i = 0; i < m_tabImage.Length; i++)
				{
					if (m_tabImage [i] != null)
					{
						m_tabImage [i].Dispose ();
					}
				}
			}

			if (m_hintImage != null)
			{
				for (int i = 0; i < m_hintImage.Length; i++)
				{
					if (m_hintImage [i] != null)
					{
						m_hintImage [i].Dispose ();
					}
				}
			}

			if (m_menuComponent != null)
			{
				for (int i = 0; i < m_menuComponent.Length; i++)
				{
					if (m_menuComponent [i] != null)
					{
						for (int j = 0; j < m_menuComponent [i].Count; j++)
						{
							if ( (m_menuComponent [i] [j] != null) && ( m_menuComponent [i] [j] is Node) )
							{
								((Node) m_menuComponent [i] [j]).Dispose ();
							}
						}
					}
				}
			}

			base.Dispose ();
		}
		#endregion

		#region Events
		/// <summary>
		/// Compares the captured attempt with PasswordControl's current password. On a match it
		/// sets Node.passwordTryResult and calls DACSForm.Shutdown; otherwise it only plays a
		/// sound. passwordCheck must run earlier on the same click to fill passwordTry.
		/// </summary>
		private void ConfimPassword()
		{
			if (passwordTry == PasswordControl.GetCurrentPassword ())
			{
				Node.passwordTryResult = true;
				DACSForm.Shutdown ();
			}
			else
			{
				Sound.Sfx( "Highlight" );
			}
		}
		/// <summary>
		/// On a match, replaces the current menu with a fresh ParentUtilityMenu on the print tab.
		/// On a mismatch nothing happens.
		/// </summary>
		private void ConfimPasswordEntry()
		{
			if (passwordTry == PasswordControl.GetCurrentPassword ())
			{
				World.theWorld.StartMenu (new DACS.Nodes.MenuComponents.ParentUtilityMenu ((Node) World.theWorld) );
			}
		}

		/// <summary>
		/// Rollover sound for the print digit buttons.
		/// </summary>
		private void OnTopAny()
		{
			Sound.Sfx( "Highlight" );
		}

		/// <summary>
		/// Validates the persisted print settings, writes them back in normalized form, and builds
		/// the print page. A stored count that is missing, unparseable or outside 0..99 resets both
		/// the limit flag and the count to their defaults. The default count is parsed outside any
		/// try, so a bad default throws out of the constructor.
		/// </summary>
		private void LoadTabPrintMenuComponents()
		{
			// Any stored value other than "N", including an empty string, counts as limited
			// printing.
			bool defaultPrintLimitSelected = PersistentData.getDefaultValueOf("PrintLimitSelected") != "N";
			bool printLimitSelected = defaultPrintLimitSelected;
			try
			{
				printLimitSelected = (PersistentData.getValueOf ("PrintLimitSelected") != "N");
			}
			catch (Exception) {}

			int defaultPrintPagesPerSession = int.Parse( PersistentData.getDefaultValueOf ("MaxPrintPagesPerSession") );
			int maxPrintPagesPerSession = defaultPrintPagesPerSession;
			try
			{
				maxPrintPagesPerSession = int.Parse (PersistentData.getValueOf ("MaxPrintPagesPerSession") );
				// For example, a stored count of 150 fails this range check, so both the flag and
				// the count fall back to their defaults.
				if ( (maxPrintPagesPerSession < 0) || ( 99 < maxPrintPagesPerSession) )
				{
					printLimitSelected = defaultPrintLimitSelected;

					maxPrintPagesPerSession = defaultPrintPagesPerSession;
				}
			}
			catch (Exception)
			{
				printLimitSelected = defaultPrintLimitSelected;

				maxPrintPagesPerSession = defaultPrintPagesPerSession;
			}

			// Failures while saving are swallowed, so the page is still built with the values in
			// hand.
			try
			{
				PersistentData.setValueOf ("PrintLimitSelected", (printLimitSelected ? "Y" : "N") );
				// Padding keeps the stored count at two digits, for example 7 becomes "07". The
				// digit change handlers rely on this when they rebuild the value one digit at a
				// time.
				PersistentData.setValueOf ("MaxPrintPagesPerSession", maxPrintPagesPerSession.ToString().PadLeft(2, '0') );
			}
			catch (Exception) {}

			m_folderPath[m_TAB_INDEX_PRINT] = FilePaths.BaseUtilitiesParentPrintControls;
			m_tabImage[m_TAB_INDEX_PRINT] = new DACS.Images.TextureImage( m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA01.png");
			m_menuComponent [m_TAB_INDEX_PRINT] = new ArrayList ();

			OffsetButton plusTensButton = new OffsetButton(this, 500f, 360f, OFFSET_X, OFFSET_Y, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA04.png");
			OffsetButton minusTensButton = new OffsetButton(this, 500f, 440f, OFFSET_X, OFFSET_Y, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA05.png");

			OffsetButton plusOnesButton = new OffsetButton(this, 550f, 360f, OFFSET_X, OFFSET_Y, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA04.png");
			OffsetButton minusOnesButton = new OffsetButton(this, 550f, 440f, OFFSET_X, OFFSET_Y, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA05.png");

			// Three handlers are attached: a spoken prompt, onClickOK's navigation, and
			// OnTrayClose.
			HighlightedButton okButton = new HighlightedButton(this, 655f, 523f, FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB05.png", FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB06.png");
			okButton.Click += new ButtonClickEventHandler (HandleOk);

			okButton.Click += new ButtonClickEventHandler(onClickOK);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.OnTrayClose);

			// 2019-10-04 Check the menu settings
			if (printLimitSelected)
			{
				// The digit buttons can only be used while a limit is selected. This setup mirrors
				// the LimitPrint and UnlimitPrint wiring further down.
				plusTensButton.Enable ();
				minusTensButton.Enable ();
				plusOnesButton.Enable ();
				minusOnesButton.Enable ();
			}
			else
			{
				plusTensButton.Disable ();
				minusTensButton.Disable ();
				plusOnesButton.Disable ();
				minusOnesButton.Disable ();
			}

			// One spinner per decimal digit, each limited to 0..9.
			NumericUpDown printTensControl = new NumericUpDown(this, 500f, 400f, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA03.png", 18, 0, 9);
			NumericUpDown printOnesControl = new NumericUpDown(this, 550f, 400f, m_folderPath[m_TAB_INDEX_PRINT] + "/A1UTPARA03.png", 18, 0, 9);

			// The stored count is loaded one Increase per unit. For 37, ones is increased seven
			// times and tens three times. The ChangeNumber handlers are attached after this, so
			// these calls do not rewrite PersistentData.
			for (int i = 0; i < (maxPrintPagesPerSession % 10); i++)
			{
				printOnesControl.Increase ();
			}

			for (int i = 0; i < ( (maxPrintPagesPerSession % 100) / 10); i++)
			{
				printTensControl.Increase ();
			}

			// The radio pair that switches between limited and unlimited printing.
			PrintChoiceControl printChoice = new PrintChoiceControl(this, 100f, 350f);  // 2019-10-08

			//
			// 2019-10-04 Connect the event handlers to the buttons
			//
			minusTensButton.Click += new ButtonClickEventHandler(printTensControl.Decrease);
			// The up and down buttons step the spinners directly. Each spinner then reports its
			// new digit through ChangeNumber.
			plusTensButton.Click += new ButtonClickEventHandler(printTensControl.Increase);
			minusOnesButton.Click += new ButtonClickEventHandler(printOnesControl.Decrease);
			plusOnesButton.Click += new ButtonClickEventHandler(printOnesControl.Increase);

			minusTensButton.Rollover += new ButtonRolloverEventHandler(OnTopAny);
			plusTensButton.Rollover += new ButtonRolloverEventHandler(OnTopAny);
			minusOnesButton.Rollover += new ButtonRolloverEventHandler(OnTopAny);
			plusOnesButton.Rollover += new ButtonRolloverEventHandler(OnTopAny);

			// Every digit change rewrites the stored two-digit count.
			printTensControl.ChangeNumber += new NumberChangedEventHandler(printTensControl_ChangeNumber);
			printOnesControl.ChangeNumber += new NumberChangedEventHandler(printOnesControl_ChangeNumber);

			// Switching to unlimited disables all four digit buttons, and switching to limited
			// enables them. The two handlers attached after these persist the flag.
			printChoice.UnlimitPrint += new PrintChangedEventHandler(plusTensButton.Disable);
			printChoice.UnlimitPrint += new PrintChangedEventHandler(plusOnesButton.Disable);
			printChoice.UnlimitPrint += new PrintChangedEventHandler(minusTensButton.Disable);
			printChoice.UnlimitPrint += new PrintChangedEventHandler(minusOnesButton.Disable);

			printChoice.LimitPrint += new PrintChangedEventHandler(plusTensButton.Enable);
			printChoice.LimitPrint += new PrintChangedEventHandler(plusOnesButton.Enable);
			printChoice.LimitPrint += new PrintChangedEventHandler(minusTensButton.Enable);
			printChoice.LimitPrint += new PrintChangedEventHandler(minusOnesButton.Enable);

			printChoice.UnlimitPrint += new PrintChangedEventHandler(printChoice_UnlimitPrint);
			printChoice.LimitPrint += new PrintChangedEventHandler(printChoice_LimitPrint);

			// The initial state is set after every handler is attached, so any event this raises
			// reaches them.
			if (printLimitSelected)
			{
				printChoice.setLimitedPrints ();
			}
			else
			{
				printChoice.setUnlimitedPrints ();
			}

			// Components receive Render and stylus calls in the order they are added here.
			m_menuComponent [m_TAB_INDEX_PRINT].Add (okButton);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (printChoice);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (printTensControl);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (printOnesControl);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (minusTensButton);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (plusTensButton);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (minusOnesButton);
			m_menuComponent [m_TAB_INDEX_PRINT].Add (plusOnesButton);

			Sound.playMusic ("Menu");
		}

		/// <summary>
		/// Chooses the next menu from a shared visit value: the project studio menu when that entry
		/// equals 100, and the child utility menu otherwise.
		/// </summary>
		private void onClickOK()
		{
			if (Node.m_visitProj[32] == 100)
			{
				World.theWorld.StartProjectStudioMenu();
			}
			else
			{
				World.theWorld.StartChildUtilityMenu();
			}
		}

		/// <summary>
		/// Persists unlimited printing as "N".
		/// </summary>
		private void printChoice_UnlimitPrint ()
		{
			Sound.Sfx( "Select" );
			PersistentData.setValueOf ("PrintLimitSelected", "N");
		}

		/// <summary>
		/// Persists limited printing as "Y".
		/// </summary>
		private void printChoice_LimitPrint ()
		{
			Sound.Sfx( "Select" );
			PersistentData.setValueOf ("PrintLimitSelected", "Y");
		}

		/// <summary>
		/// Persists the password-on choice as "Y".
		/// </summary>
		private void PassSetRadioButton_PasswordOn ()
		{
			Sound.Sfx( "Select" );
			PersistentData.setValueOf ("PasswordSet", "Y");
		}

		/// <summary>
		/// Persists the password-off choice as "N".
		/// </summary>
		private void PassSetRadioButton_PasswordOff ()
		{
			Sound.Sfx( "Select" );
			PersistentData.setValueOf ("PasswordSet", "N");
		}

		/// <summary>
		/// Keeps the stored ones digit and replaces the tens digit. For example, stored "37" with
		/// tens set to 5 gives "5" + "7" = "57", and tens set to 0 gives "07". The stored value
		/// must parse as an int.
		/// </summary>
		private void printTensControl_ChangeNumber (int valueNow)
		{
			int currentValue = int.Parse( PersistentData.getValueOf ("MaxPrintPagesPerSession") );
			PersistentData.setValueOf ("MaxPrintPagesPerSession", valueNow + "" + (currentValue % 10) + "");
		}

		/// <summary>
		/// Keeps the stored tens digit and replaces the ones digit. For example, stored "37" with
		/// ones set to 2 gives 37 / 10 = 3, then "3" + "2" = "32", and stored "07" gives "0" + "2"
		/// = "02".
		/// </summary>
		private void printOnesControl_ChangeNumber (int valueNow)
		{
			int currentValue = int.Parse(PersistentData.getValueOf ("MaxPrintPagesPerSession") );
			PersistentData.setValueOf ("MaxPrintPagesPerSession", (currentValue / 10) + "" + valueNow);
		}

		/// <summary>
		/// Shared by every letter key and by backspace. The key's character goes into
		/// passwordKBSupport, and the regenerated display string becomes passwordControl.Text,
		/// which passwordSet and passwordCheck later read.
		/// </summary>
		private void modifyPasswordControl(object key, char keyLetter)
		{
            Sound.Sfx( "Type_01" );
            passwordKBSupport.modifyTextString(keyLetter);
			passwordControl.Text = passwordKBSupport.generateDisplayString();
		}

        /// <summary>
        /// Builds the single page used in create mode, with its own full-canvas background and hint
        /// images. Its OK runs the prompt, then passwordSet, then StartDACS.
        /// </summary>
        private void LoadTabPasswordMenuComponentsCreate()
        {
            string folder = FilePaths.BaseUtilitiesParent + "/";

            m_folderPath[m_TAB_INDEX_PASSWORD] = FilePaths.BaseUtilitiesParentPasswordSet;
            m_tabImage[m_TAB_INDEX_PASSWORD] = new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, FilePaths.BaseCreatePassword + "/A1UTPARB30.png");
            m_menuComponent[m_TAB_INDEX_PASSWORD] = new ArrayList();

            m_hintImage[0] = new DACS.Images.TextureImage(FilePaths.BaseCreatePassword + "/A1UTPARB23.png");
            m_hintImage[1] = new DACS.Images.TextureImage(FilePaths.BaseCreatePassword + "/A1UTPARB24.png");
            m_hintImage[2] = new DACS.Images.TextureImage(FilePaths.BaseCreatePassword + "/A1UTPARB25.png");
            m_hintImage[3] = new DACS.Images.TextureImage(FilePaths.BaseCreatePassword + "/A1UTPARB26.png");

            PasswordChoiceControl passChoice = new PasswordChoiceControl(this, 197f, 312f, 0);
            // Any stored PasswordSet value other than "N" or "Y" leaves the radio pair in its
            // default state.
            if (PersistentData.getValueOf("PasswordSet") == "N") passChoice.setPasswordOff();
            else if (PersistentData.getValueOf("PasswordSet") == "Y") passChoice.setPasswordOn();

            // The hint arrows cycle m_hintIndex, which Render uses to pick the hint picture that
            // is shown and passwordSet stores.
            HighlightedButton prevHintImageButton = new HighlightedButton(this, 139f, 210f, FilePaths.BaseCreatePassword + "/A1UTPARB31.png", FilePaths.BaseCreatePassword + "/A1UTPARB33.png");
            HighlightedButton nextHintImageButton = new HighlightedButton(this, 488f, 210f, FilePaths.BaseCreatePassword + "/A1UTPARB32.png", FilePaths.BaseCreatePassword + "/A1UTPARB34.png");

            // If the font cannot be created, the system menu font is used instead, so the text box
            // always gets a font.
            System.Drawing.Font fontNew;
            try { fontNew = new System.Drawing.Font("Times New Roman", 20, System.Drawing.FontStyle.Bold); }
            catch { fontNew = System.Windows.Forms.SystemInformation.MenuFont; }
            Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(DACS.Nodes.Node.m_videoCard, fontNew);
            passwordControl = new TextBox(this, 620f, 250f, 500f, 60f, font, 10);
            passwordControl.TextFormat = Microsoft.DirectX.Direct3D.DrawTextFormat.WordBreak | Microsoft.DirectX.Direct3D.DrawTextFormat.VerticalCenter;
            // Clears any text typed on an earlier page build, so the box starts empty.
            passwordKBSupport.resetTextString();

            // Must come after m_folderPath for the password page is set, because each key's image
            // path is built from it.
            KeyboardOffsetButtonLetter[] passwordKeys = setupPasswordKeyboard();
            DACS.Images.TextureImage BSimage = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB15.png");

            // Backspace sends '\b' through the same modifyPasswordControl path as the letter keys.
            KeyboardButton BSbutton = new KeyboardButton(this, 220f, NUMBER_KEYS_Y_POS, OFFSET_X, OFFSET_Y, '\b', BSimage, null);

            HighlightedButton okButton = new HighlightedButton(this, 645f, 523f, FilePaths.BaseCreatePassword + "/A1UTPARB40.png", FilePaths.BaseCreatePassword + "/A1UTPARB41.png");
            okButton.Click += new ButtonClickEventHandler(HandleOk);
            okButton.Click += new ButtonClickEventHandler(passwordSet);
            okButton.Click += new ButtonClickEventHandler(StartDACS);

            //
            // 2019-10-14: connect buttons to event callbacks

            passChoice.PasswordOff += new PasswordChangedEventHandler(PassSetRadioButton_PasswordOff);
            passChoice.PasswordOn += new PasswordChangedEventHandler(PassSetRadioButton_PasswordOn);

            for (int i = 0; i < passwordKeys.Length; i++)
            {
                passwordKeys[i].KeyPress += new KeyPressEventHandler(modifyPasswordControl);
            }
            BSbutton.KeyPress += new KeyPressEventHandler(modifyPasswordControl);

            prevHintImageButton.Click += new ButtonClickEventHandler(prHintImage);
            nextHintImageButton.Click += new ButtonClickEventHandler(nextHintImage);

            m_menuComponent[m_TAB_INDEX_PASSWORD].Add(passChoice);
            m_menuComponent[m_TAB_INDEX_PASSWORD].Add(okButton);
            for (int i = 0; i < passwordKeys.Length; i++)
            {
                m_menuComponent[m_TAB_INDEX_PASSWORD].Add(passwordKeys[i]);
            }
            m_menuComponent[m_TAB_INDEX_PASSWORD].Add(BSbutton);
            m_menuComponent[m_TAB_INDEX_PASSWORD].Add(passwordControl);

            // m_EntryPsw is true from its initializer, so the hint arrows are added here.
            if (m_EntryPsw)
            {
                m_menuComponent[m_TAB_INDEX_PASSWORD].Add(prevHintImageButton);
                m_menuComponent[m_TAB_INDEX_PASSWORD].Add(nextHintImageButton);
            }
        }

        /// <summary>
        /// With more than one accessory, opens the accessory choice menu. Otherwise it makes the
        /// base project active, clears the world and opens the project studio menu.
        /// </summary>
        private void StartDACS()
        {
            if (Node.m_numAccessories > 1) // if there are more than one accessory, the it open Accessory Selection menu
            {
                World.theWorld.StartGlobalChoiceMenu();
            }
            else
            {
                // If not, then just activate the baseproject and open the Project Selection menu
                Node.m_AcsActive = AcsID.AcsBase;

                World.theWorld.Clear();
                World.theWorld.StartProjectStudioMenu();
            }
        }
        
        /// <summary>
        /// Builds the password tab of the normal settings screen. The two flags below decide
        /// whether OK saves the typed password or checks it.
        /// </summary>
        private void LoadTabPasswordMenuComponentsNew()
        {
            string folder = FilePaths.BaseUtilitiesParent + "/";
            m_folderPath[m_TAB_INDEX_PASSWORD] = FilePaths.BaseUtilitiesParentPasswordSet;
			m_tabImage[m_TAB_INDEX_PASSWORD] = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB01.png");
			m_menuComponent [m_TAB_INDEX_PASSWORD] = new ArrayList ();

			m_hintImage[0] = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB08.png");
			m_hintImage[1] = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB09.png");
			m_hintImage[2] = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB10.png");
			m_hintImage[3] = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB11.png");

			// Same radio pair as the create page, but built with a different last argument and
			// position.
			PasswordChoiceControl passChoice = new PasswordChoiceControl(this, 197f, 312f, 1);
			if (PersistentData.getValueOf ("PasswordSet") == "N")
				passChoice.setPasswordOff();
			else
				if (PersistentData.getValueOf ("PasswordSet") == "Y")
					passChoice.setPasswordOn();

			HighlightedButton prevHintImageButton = new HighlightedButton(this, 245f, 240f, m_folderPath[m_TAB_INDEX_PASSWORD] + "/A1UTPARB17.png", m_folderPath[m_TAB_INDEX_PASSWORD] + "/A1UTPARB19.png");
			HighlightedButton nextHintImageButton = new HighlightedButton(this, 512f, 240f, m_folderPath[m_TAB_INDEX_PASSWORD] + "/A1UTPARB18.png", m_folderPath[m_TAB_INDEX_PASSWORD] + "/A1UTPARB20.png");

			System.Drawing.Font fontNew;
			try { fontNew = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Bold); }
            catch { fontNew = System.Windows.Forms.SystemInformation.MenuFont; }
			Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(DACS.Nodes.Node.m_videoCard, fontNew);
			// Replaces passwordControl. Only one password page exists per instance, so it is the
			// box every password handler reads.
			passwordControl = new TextBox(this, 635f, 282f, 500f, 60f, font, 10);
			passwordControl.TextFormat = Microsoft.DirectX.Direct3D.DrawTextFormat.WordBreak | Microsoft.DirectX.Direct3D.DrawTextFormat.VerticalCenter;
            passwordKBSupport.resetTextString();

            KeyboardOffsetButtonLetter[] passwordKeys = setupPasswordKeyboard();
            DACS.Images.TextureImage BSimage = new DACS.Images.TextureImage(FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB15.png");

            KeyboardButton BSbutton = new KeyboardButton(this, 220f, NUMBER_KEYS_Y_POS, OFFSET_X, OFFSET_Y, '\b', BSimage, null);

            HighlightedButton okButton = new HighlightedButton(this, 655f, 523f, FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB05.png", FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB06.png");
			
			// HandleOk and the child utility menu request are attached before the flag-dependent
			// handlers below.
			okButton.Click += new ButtonClickEventHandler(HandleOk);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.StartChildUtilityMenu);

			passChoice.PasswordOff += new PasswordChangedEventHandler(PassSetRadioButton_PasswordOff);
			passChoice.PasswordOn += new PasswordChangedEventHandler(PassSetRadioButton_PasswordOn);

			// Chooses what OK does from the two flags. Entry without confirm saves the password
			// and hint. Entry with confirm only captures the attempt. With neither, the attempt is
			// captured and, on a match, the menu reopens. Confirm without entry captures the
			// attempt and, on a match, shuts down. In every checking branch passwordCheck is
			// attached first, so passwordTry is filled before the comparison.
			if(!m_confirmPsw && m_EntryPsw)
			{
				okButton.Click += new ButtonClickEventHandler(passwordSet);
			}
			else if(m_confirmPsw && m_EntryPsw)
			{
				okButton.Click += new ButtonClickEventHandler(passwordCheck);
			}
			else if (!m_confirmPsw && !m_EntryPsw)
			{
				okButton.Click += new ButtonClickEventHandler(passwordCheck);
				okButton.Click += new ButtonClickEventHandler(ConfimPasswordEntry);
			}
			else if(m_confirmPsw && !m_EntryPsw)
			{
				okButton.Click += new ButtonClickEventHandler(passwordCheck);
				okButton.Click += new ButtonClickEventHandler(ConfimPassword);
			}

            for (int i = 0; i < passwordKeys.Length; i++)
            {
                passwordKeys[i].KeyPress += new KeyPressEventHandler(modifyPasswordControl);
            }
            BSbutton.KeyPress += new KeyPressEventHandler(modifyPasswordControl);

			prevHintImageButton.Click += new ButtonClickEventHandler(prHintImage);
			nextHintImageButton.Click += new ButtonClickEventHandler(nextHintImage);

			// OK and the radio pair come first in the page list, then the keys, backspace and the
			// text box.
			m_menuComponent [m_TAB_INDEX_PASSWORD].Add (okButton);
			m_menuComponent [m_TAB_INDEX_PASSWORD].Add (passChoice);

            for (int i = 0; i < passwordKeys.Length; i++)
            {
                m_menuComponent[m_TAB_INDEX_PASSWORD].Add(passwordKeys[i]);
            }

            m_menuComponent[m_TAB_INDEX_PASSWORD].Add (BSbutton);
			m_menuComponent [m_TAB_INDEX_PASSWORD].Add (passwordControl);

			if (m_EntryPsw)
			{
				m_menuComponent [m_TAB_INDEX_PASSWORD].Add (prevHintImageButton);
				m_menuComponent [m_TAB_INDEX_PASSWORD].Add (nextHintImageButton);
			}
		}
        #region Setup the Keyboard on Password Page
		/// <summary>
		/// Creates one key per character of the password key sequence. Each key takes its position
		/// from keyXY at the same index and shows the upper-case form of its character. keyXY holds
		/// 46 positions, so a longer sequence would index past its end.
		/// </summary>
		private KeyboardOffsetButtonLetter[] setupPasswordKeyboard()
		{
			string keySequence = KeyboardSupport.standardKeyboardSupport.getKeySequence ( KeyboardSupport.KeyboardType.Password );
			KeyboardOffsetButtonLetter [ ] passwordKeyboardKeys = new KeyboardOffsetButtonLetter [ keySequence.Length ];

			for ( int key = 0; key < keySequence.Length; key ++ )
			{
				passwordKeyboardKeys [ key ] =
					new KeyboardOffsetButtonLetter( this, keyXY [key] [0], keyXY [key] [1], OFFSET_X, OFFSET_Y, KeyboardSupport.toUpper(keySequence[key]), m_folderPath[m_TAB_INDEX_PASSWORD] + "/A1UTPARB13.png");
			}

			return passwordKeyboardKeys;
		}
		/// <summary>
		/// Key positions in key-sequence order: 10 on the number row, 14 on each of the first two
		/// letter rows, and 8 on the third. The third row's x values step outward from the centre,
		/// alternating right and left, so later characters fill that row from the middle out.
		/// </summary>
		private static float[][] keyXY =
			{
				new float[]{328f,NUMBER_KEYS_Y_POS},
				new float[]{378f,NUMBER_KEYS_Y_POS},
				new float[]{428f,NUMBER_KEYS_Y_POS},
				new float[]{478f,NUMBER_KEYS_Y_POS},
				new float[]{528f,NUMBER_KEYS_Y_POS},
				new float[]{578f,NUMBER_KEYS_Y_POS},
				new float[]{625f,NUMBER_KEYS_Y_POS},
				new float[]{675f,NUMBER_KEYS_Y_POS},
				new float[]{725f,NUMBER_KEYS_Y_POS},
				new float[]{775f,NUMBER_KEYS_Y_POS},
				new float[]{160f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{210f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{260f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{308f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{358f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{408f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{458f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{505f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{555f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{605f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{655f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{705f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{755f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{803f,LETTER_KEYS_ROW_1_Y_POS},
				new float[]{160f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{210f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{260f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{308f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{358f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{408f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{458f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{505f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{555f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{605f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{655f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{705f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{755f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{805f,LETTER_KEYS_ROW_2_Y_POS},
				new float[]{458f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{505f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{555f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{408f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{605f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{358f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{655f,LETTER_KEYS_ROW_3_Y_POS},
				new float[]{308f,LETTER_KEYS_ROW_3_Y_POS}
			};
		#endregion

		/// <summary>
		/// Maps "0".."3" to the same integer. Any other string, including null, gives 0.
		/// </summary>
		private int getNumberOfHintIndex (string str)
		{
			if("0" == str)
				return 0;
			else if("1" == str)
				return 1;
			else if("2" == str)
				return 2;
			else if("3" == str)
				return 3;

			return 0;
		}

		/// <summary>
		/// Saves the password text and the hint index as strings. m_hintIndex is kept in 0..3 by
		/// the arrow handlers, so the lookup cannot go out of range.
		/// </summary>
		private void passwordSet()
		{
			string[ ] hintQuestionIndexStrings =
			{
				"0",
				"1",
				"2",
				"3"
			};
			
			// The chosen hint becomes the saved one, so later constructors start from it.
			m_hintIndexToSave = m_hintIndex;
			PersistentData.setValueOf ("Password", passwordControl.Text);
			PersistentData.setValueOf ("HintQuestionIndex", hintQuestionIndexStrings[m_hintIndexToSave]);
		}

		/// <summary>
		/// Copies the typed text for the comparison handlers that follow it on the same click.
		/// </summary>
		private void passwordCheck()
		{
			passwordTry = passwordControl.Text;
		}

		/// <summary>
		/// Steps forward through the hints and wraps from 3 back to 0.
		/// </summary>
		private void nextHintImage()
		{
			if(m_hintIndex < MAX_NUMBER_HINT_IMAGES - 1)
			{
				m_hintIndex++;
			}
			else
				m_hintIndex = 0;
		}
		/// <summary>
		/// Steps back through the hints and wraps from 0 to 3.
		/// </summary>
		private void prHintImage()
		{
			if(m_hintIndex >= 1)
			{
				m_hintIndex--;
			}
			else
				m_hintIndex = MAX_NUMBER_HINT_IMAGES - 1;
		}

		/// <summary>
		/// Builds the help question page and its answer pages. Question buttons start at x = 0 for
		/// French and Spanish and at x = 260 otherwise. Answer 1_2 and the continue button that
		/// leads to it exist only for English, Dutch, German and Greek. For other languages page 9
		/// stays null and nothing navigates to it.
		/// </summary>
		private void LoadTabHelpMenuComponents()
		{
			string folder = FilePaths.BaseUtilitiesParent + "/";
			float QuestionButtonstartX = 260;

			if( (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.French)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish) )
				QuestionButtonstartX = 0;

			m_folderPath[m_TAB_INDEX_HELP] = FilePaths.BaseUtilitiesParentHelp;
			m_tabImage[m_TAB_INDEX_HELP] = new DACS.Images.TextureImage(m_folderPath[m_TAB_INDEX_HELP] + "/A1UTPARC01.png");
			m_menuComponent [m_TAB_INDEX_HELP] = new ArrayList ();				

			m_folderPath[m_TAB_HELP_ANSWER_1] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_1] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_1] + "/A1UTPARC30.png");
			m_menuComponent [m_TAB_HELP_ANSWER_1] = new ArrayList ();

			m_folderPath[m_TAB_HELP_ANSWER_1_1] = FilePaths.BaseUtilitiesParentHelpAnswers;  // 2019-10-07, for developers usage only
			// Uses the ANSWER_1 folder slot, which holds the same answers folder as this page's
			// own slot.
			m_tabImage[m_TAB_HELP_ANSWER_1_1] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_1] + "/A1UTPARC31.png");
			m_menuComponent [m_TAB_HELP_ANSWER_1_1] = new ArrayList ();

			// 2019-10-07, Add the screen for translators only, only for Dutch, German, English and Greek
			if( (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.English)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Dutch)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.German)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek) )
			{
				m_folderPath [m_TAB_HELP_ANSWER_1_2] = FilePaths.BaseUtilitiesParentHelpAnswers;
				m_tabImage [m_TAB_HELP_ANSWER_1_2] = new DACS.Images.TextureImage (m_folderPath [m_TAB_HELP_ANSWER_1]	+ "/A1UTPARC37.png");
				m_menuComponent [m_TAB_HELP_ANSWER_1_2] = new ArrayList ();
			}

			m_folderPath[m_TAB_HELP_ANSWER_2] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_2] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_2] + "/A1UTPARC32.png");
			m_menuComponent [m_TAB_HELP_ANSWER_2] = new ArrayList ();

			m_folderPath[m_TAB_HELP_ANSWER_3] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_3] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_3] + "/A1UTPARC33.png");
			m_menuComponent [m_TAB_HELP_ANSWER_3] = new ArrayList ();

			//2019-03-05
			m_folderPath[m_TAB_HELP_ANSWER_3_1] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_3_1] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_3_1] + "/A1UTPARC34.png");
			m_menuComponent [m_TAB_HELP_ANSWER_3_1] = new ArrayList ();
			
			m_folderPath[m_TAB_HELP_ANSWER_4] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_4] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_4] + "/A1UTPARC35.png");
			m_menuComponent [m_TAB_HELP_ANSWER_4] = new ArrayList ();
			
			m_folderPath[m_TAB_HELP_ANSWER_5] = FilePaths.BaseUtilitiesParentHelpAnswers;
			m_tabImage[m_TAB_HELP_ANSWER_5] = new DACS.Images.TextureImage(m_folderPath[m_TAB_HELP_ANSWER_5] + "/A1UTPARC36.png");
			m_menuComponent [m_TAB_HELP_ANSWER_5] = new ArrayList ();		

			// Each question button jumps straight to its answer page.
			HighlightedButton question_1_Button = new HighlightedButton(this, QuestionButtonstartX, 260f, FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC02.png", FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC07.png");
			question_1_Button.Click += new ButtonClickEventHandler(StartMenuAnswer1_0);

			HighlightedButton question_2_Button = new HighlightedButton(this, QuestionButtonstartX, 310f, FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC03.png", FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC08.png");
			question_2_Button.Click += new ButtonClickEventHandler(StartMenuAnswer2);

			HighlightedButton question_3_Button = new HighlightedButton(this, QuestionButtonstartX, 360f, FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC04.png", FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC09.png");
			question_3_Button.Click += new ButtonClickEventHandler(StartMenuAnswer3);

			HighlightedButton question_4_Button = new HighlightedButton(this, QuestionButtonstartX, 410f, FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC05.png", FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC10.png");
			question_4_Button.Click += new ButtonClickEventHandler(StartMenuAnswer4);

			HighlightedButton question_5_Button = new HighlightedButton(this, QuestionButtonstartX, 460f, FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC06.png", FilePaths.BaseUtilitiesParentHelpQuestions + "/A1UTPARC11.png");
			question_5_Button.Click += new ButtonClickEventHandler(StartMenuAnswer5);

			// Continue and back are single instances shared across the answer pages. Their
			// handlers decide the target from the current m_tabIndex.
			HighlightedButton continueAnswerButton = new HighlightedButton(this, 400f, 553f, FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC20.png", FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC23.png");
			continueAnswerButton.Click += new ButtonClickEventHandler (ContinueAnswer);
			HighlightedButton backQuestionButton = new HighlightedButton(this, 490f, 553f, FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC21.png", FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC24.png");
			backQuestionButton.Click += new ButtonClickEventHandler (BackToHelpAnswer1_0);

			// Return always goes back to the question page, whatever answer page is showing.
			HighlightedButton returnButton = new HighlightedButton(this, 200f, 525f, FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC22.png", FilePaths.BaseUtilitiesParentHelpAnswers + "/A1UTPARC25.png");
			returnButton.Click += new ButtonClickEventHandler (BackToHelp);
			
			// One OK instance is shared by the question page and every answer page.
			HighlightedButton okButton = new HighlightedButton(this, 655f, 523f, FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB05.png", FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB06.png");
			okButton.Click += new ButtonClickEventHandler (HandleOk);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.StartChildUtilityMenu);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.OnTrayClose);

			m_menuComponent[m_TAB_INDEX_HELP].Add(okButton);
			m_menuComponent[m_TAB_INDEX_HELP].Add(question_1_Button);
			m_menuComponent[m_TAB_INDEX_HELP].Add(question_2_Button);
			m_menuComponent[m_TAB_INDEX_HELP].Add(question_3_Button);
			m_menuComponent[m_TAB_INDEX_HELP].Add(question_4_Button);
			m_menuComponent[m_TAB_INDEX_HELP].Add(question_5_Button);

			m_menuComponent[m_TAB_HELP_ANSWER_1].Add(continueAnswerButton);
			m_menuComponent[m_TAB_HELP_ANSWER_1].Add(returnButton);
			m_menuComponent[m_TAB_HELP_ANSWER_1].Add(okButton);

			m_menuComponent[m_TAB_HELP_ANSWER_1_1].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_1_1].Add(returnButton);

			// Continue is added to page 1_1 only where page 1_2 exists.
			if( (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.English)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Dutch)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.German)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek) )
			{
				m_menuComponent [m_TAB_HELP_ANSWER_1_1].Add (continueAnswerButton);
			}

			m_menuComponent[m_TAB_HELP_ANSWER_1_1].Add(backQuestionButton);

			// 2019-10-07, developers insert screen between 1.0 and 1.2
			if( (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.English)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Dutch)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.German)
				|| (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek) )
			{
				m_menuComponent [m_TAB_HELP_ANSWER_1_2].Add (okButton);
				m_menuComponent [m_TAB_HELP_ANSWER_1_2].Add (returnButton);
			    m_menuComponent [m_TAB_HELP_ANSWER_1_2].Add (backQuestionButton);
			}

			m_menuComponent[m_TAB_HELP_ANSWER_2].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_2].Add(returnButton);

			m_menuComponent[m_TAB_HELP_ANSWER_3].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_3].Add(continueAnswerButton);
			m_menuComponent[m_TAB_HELP_ANSWER_3].Add(returnButton);

			m_menuComponent[m_TAB_HELP_ANSWER_3_1].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_3_1].Add(returnButton);
			m_menuComponent[m_TAB_HELP_ANSWER_3_1].Add(backQuestionButton);

			m_menuComponent[m_TAB_HELP_ANSWER_4].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_4].Add(returnButton);

			m_menuComponent[m_TAB_HELP_ANSWER_5].Add(okButton);
			m_menuComponent[m_TAB_HELP_ANSWER_5].Add(returnButton);
		}
		/// <summary>
		/// Moves forward along answer sub-pages: 7 to 8, 8 to 9, and 11 to 12. Any other page is
		/// left as it is.
		/// </summary>
		private void ContinueAnswer()
		{
			if (m_tabIndex == m_TAB_HELP_ANSWER_1)
			{
				m_tabIndex = m_TAB_HELP_ANSWER_1_1;
			}
            // 2019-10-08, developers insert screen between 1.0 and 1.2
            else if (m_tabIndex == m_TAB_HELP_ANSWER_1_1)
            {
                m_tabIndex = m_TAB_HELP_ANSWER_1_2;
            }
            else if (m_tabIndex == m_TAB_HELP_ANSWER_3)
			{
				m_tabIndex = m_TAB_HELP_ANSWER_3_1;
			}
		}
		/// <summary>
		/// Opens the first answer page for question 1, the start of the 1, 1_1, 1_2 chain.
		/// </summary>
		private void StartMenuAnswer1_0()
		{
			m_tabIndex = m_TAB_HELP_ANSWER_1;
		}
		/// <summary>
		/// Opens the single answer page for question 2.
		/// </summary>
		private void StartMenuAnswer2()
		{
			m_tabIndex = m_TAB_HELP_ANSWER_2;
		}
		/// <summary>
		/// Opens the first answer page for question 3, which continues to 3_1.
		/// </summary>
		private void StartMenuAnswer3()
		{
			m_tabIndex = m_TAB_HELP_ANSWER_3;
		}
		/// <summary>
		/// Opens the answer page for question 4.
		/// </summary>
		private void StartMenuAnswer4()
		{
			m_tabIndex = m_TAB_HELP_ANSWER_4;
		}
		/// <summary>
		/// Opens the answer page for question 5.
		/// </summary>
		private void StartMenuAnswer5()
		{
			m_tabIndex = m_TAB_HELP_ANSWER_5;
		}
		/// <summary>
		/// Returns to the question page.
		/// </summary>
		private void BackToHelp()
		{
			m_tabIndex = m_TAB_INDEX_HELP;
		}
		/// <summary>
		/// Steps back one answer page: 9 to 8, 8 to 7, 12 to 11. First-level answer pages return to
		/// the help page. The back button is only placed on pages 8, 9 and 12.
		/// </summary>
		private void BackToHelpAnswer1_0()
		{
			if (m_tabIndex == m_TAB_HELP_ANSWER_1)
			{
				m_tabIndex = m_TAB_INDEX_HELP;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_1_1)
			{
				m_tabIndex = m_TAB_HELP_ANSWER_1;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_1_2)
			{
				m_tabIndex = m_TAB_HELP_ANSWER_1_1;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_2)
			{
				m_tabIndex = m_TAB_INDEX_HELP;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_3)
			{
				m_tabIndex = m_TAB_INDEX_HELP;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_3_1)
			{
				m_tabIndex = m_TAB_HELP_ANSWER_3;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_4)
			{
				m_tabIndex = m_TAB_INDEX_HELP;
			}
			else if (m_tabIndex == m_TAB_HELP_ANSWER_5)
			{
				m_tabIndex = m_TAB_INDEX_HELP;
			}
		}

		/// <summary>
		/// Builds three read-only text boxes, with insertion points turned off, for the firmware,
		/// base and accessory versions. Their text is read once when the screen is built and is not
		/// refreshed while it is open.
		/// </summary>
		private void LoadTabVersionMenuComponents()
		{
			string folder = FilePaths.BaseUtilitiesParent + "/";

			System.Drawing.Font fontNew;
			try { fontNew = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Bold); }
            catch { fontNew = System.Windows.Forms.SystemInformation.MenuFont; }
			Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(DACS.Nodes.Node.m_videoCard, fontNew);
			Microsoft.DirectX.Direct3D.DrawTextFormat textFormat = Microsoft.DirectX.Direct3D.DrawTextFormat.WordBreak | Microsoft.DirectX.Direct3D.DrawTextFormat.VerticalCenter;
			versionFirmware = new TextBox(this, 580f, 335f, 500f, 60f, font, 10);
			versionFirmware.TextFormat = textFormat;
			versionFirmware.insertionPoint = false;
			versionBase = new TextBox(this, 580f, 385f, 500f, 60f, font, 25);
			versionBase.TextFormat = textFormat;
			versionBase.insertionPoint = false;
			versionAccessories = new TextBox(this, 580f, 440f, 280f, 80f, font, 46);
			versionAccessories.TextFormat = textFormat;
			versionAccessories.insertionPoint = false;

			m_folderPath[m_TAB_INDEX_VERSION] = FilePaths.BaseUtilitiesParentVersion;
			m_tabImage[m_TAB_INDEX_VERSION] = new DACS.Images.TextureImage(m_folderPath[m_TAB_INDEX_VERSION] + "/A1UTPARD01.png");
			m_menuComponent[m_TAB_INDEX_VERSION] = new ArrayList ();

			HighlightedButton okButton = new HighlightedButton(this, 655f, 523f, FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB05.png", FilePaths.BaseUtilitiesParentPasswordSet + "/A1UTPARB06.png");
			okButton.Click += new ButtonClickEventHandler(HandleOk);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.StartChildUtilityMenu);
			okButton.Click += new ButtonClickEventHandler(World.theWorld.OnTrayClose);

			m_menuComponent[m_TAB_INDEX_VERSION].Add(okButton);
			m_menuComponent[m_TAB_INDEX_VERSION].Add(versionFirmware);
			m_menuComponent[m_TAB_INDEX_VERSION].Add(versionBase);
			m_menuComponent[m_TAB_INDEX_VERSION].Add(versionAccessories);

			versionFirmware.Text = DACS_IO.Console.theConsole.FirmwareVersion;
			versionBase.Text = DACSEnvironment.DACSRegistry.getBaseVersion();
			versionAccessories.Text = DACSEnvironment.DACSRegistry.getAccessoryProjectNumberList();
		}

		/// <summary>
		/// Spoken prompt played first by every OK button.
		/// </summary>
		private void HandleOk() 
		{
			Sound.say( "p11130" );
		}

		#endregion

		#region Events - menu protocol
		/// <summary>
		/// Draws the current state of this Choice Component.
		/// </summary>
		public override void Render()
		{
			// Every normal page draws the backdrop, then the other tab strips, and the current tab
			// last, so the current tab sits on top of the strips at the same position. Answer
			// pages also draw their answer image below the strips.
			switch (m_tabIndex)
			{
				case m_TAB_INDEX_PRINT:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                            break;
				// Create mode draws only the create background and the hint picture, because the
				// other tab images were never loaded in that mode.
				case m_TAB_INDEX_PASSWORD:
                    // 2019-10-15: change for both entry and create
                    if ((m_EntryPsw) && (!m_CreatePsw))
                    {
                        m_menuImage.SafeRender(m_topLeftX, m_topLeftY);
                        m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                        m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                        m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                        m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);

                        m_hintImage[m_hintIndex].SafeRender(314f, 268f);
                    }
                    else if (m_CreatePsw)
                    {
                        m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(m_topLeftX, m_topLeftY + 5);
                        m_hintImage[m_hintIndex].SafeRender(220, 240);
                    }
                    break;
				case m_TAB_INDEX_VERSION:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    break;
				case m_TAB_INDEX_HELP:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    break;
				case m_TAB_HELP_ANSWER_1:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_1].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
                    break;

				/* 2019-10-07 Added the version update screen to explain the changes made by the developer for translation */
				case m_TAB_HELP_ANSWER_1_1:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
					m_tabImage [m_TAB_HELP_ANSWER_1_1].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;
				case m_TAB_HELP_ANSWER_1_2:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_1_2].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;

				case m_TAB_HELP_ANSWER_2:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_2].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;
				case m_TAB_HELP_ANSWER_3:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_3].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;
				case m_TAB_HELP_ANSWER_3_1: //2019-03-05
					m_menuImage.SafeRender(m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_3_1].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
                    break;
				case m_TAB_HELP_ANSWER_4:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_4].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;
				case m_TAB_HELP_ANSWER_5:
					m_menuImage.SafeRender (m_topLeftX, m_topLeftY);
                    m_tabImage[m_TAB_INDEX_PRINT].SafeRender (0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_PASSWORD].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_VERSION].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_INDEX_HELP].SafeRender(0f, m_TAB_Y_POSITION);
                    m_tabImage[m_TAB_HELP_ANSWER_5].SafeRender(0f, m_TAB_Y_POSITION_ANSWER);
					break;
			}

			// The current page's list must exist, because a null slot here would throw.
			for (int i = 0; i < m_menuComponent[m_tabIndex].Count; i++)
			{
				((Node) m_menuComponent[m_tabIndex][i]).Render ();
			}
		}
		/// <summary>
		/// Checks if the cursor is not over this Choice Component
		/// </summary>
		/// <param name="stylusX">the x coordinate of the cursor on the canvas</param>
		/// <param name="stylusY">the y coordinate of the cursor on the canvas</param>
		public override void OnStylusMove(float stylusX, float stylusY)
		{
			// Forwards the cursor position to every component on the current page.
			int componentCt = m_menuComponent[m_tabIndex].Count;
			for (int i = 0; i < componentCt; i++)
			{
				((Node) m_menuComponent[m_tabIndex][i]).OnStylusMove (stylusX, stylusY);
			}
		}

		/// <summary>
		/// Checks if the cursor is not over the OK button of this Choice Component
		/// </summary>
		/// <param name="stylusX">the x coordinate of the cursor on the canvas</param>
		/// <param name="stylusY">the y coordinate of the cursor on the canvas</param>
		public override void OnStylusUp(float stylusX, float stylusY)
		{
			// Count is re-read on every pass, but always on this captured list.
			ArrayList components = m_menuComponent[m_tabIndex];	// a click may switch the tab
			for (int i = 0; i < components.Count; i++)
			{
				((Node) components[i]).OnStylusUp (stylusX, stylusY);
			}
		}

		/// <summary>
		/// Checks if the cursor is over the OK button of this Choice Component
		/// </summary>
		/// <param name="stylusX">the x coordinate of the cursor on the canvas</param>
		/// <param name="stylusY">the y coordinate of the cursor on the canvas</param>
		public override void OnStylusDown(float stylusX, float stylusY)
		{
			// Components see the press first. Then, outside create mode, the tab strip is
			// hit-tested.
			int componentCt = m_menuComponent[m_tabIndex].Count;
			int i;
			for (i = 0; i < componentCt; i++)
			{
				((Node) m_menuComponent[m_tabIndex][i]).OnStylusDown (stylusX, stylusY);
			}

			// 2019-10-15: tabs are only selectable on the entry screen, not while creating a password
			if (!m_CreatePsw && m_EntryPsw && !m_CreatePsw)
			{
				// The hot-point offsets shift the position, so the tab test uses the cursor's hot
				// point.
				stylusX += World.theWorld.GetCurrentCursor().GetHotPointXOffset();
				stylusY += World.theWorld.GetCurrentCursor().GetHotPointYOffset();
				// For example, a hot point at (400, 200) lies inside 182..232 and inside 300..490,
				// so m_tabIndex becomes 1. The tab ranges do not overlap, so at most one tab
				// matches.
				if ( (stylusY >= m_minTabY) && (stylusY <= m_maxTabY) )
				{
					for (i = 0; i < MAX_NUMBER_TABS; i++)
					{
						if ( (stylusX >= m_minTabX[i]) && (stylusX <= m_maxTabX [i]) )
						{
							m_tabIndex = i;
						}	
					}
				}
			}
		}
		#endregion
	}
}
