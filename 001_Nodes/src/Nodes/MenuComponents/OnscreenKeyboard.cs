/*
 * Builds a text-entry tray where the user types up to 26 characters, chooses case, font and size,
 * and confirms with an OK button. The constructor creates every control, restores the size saved
 * in the shared Node.m_toolSizeType, wires the click and key-press events, and adds all controls
 * as children. Each key press goes through modifyStampEditControl. That method applies the current
 * case, passes the character to a KeyboardSupport buffer and copies the buffer's display string
 * into the TextBox. The case and style buttons first change m_fontCase or the TextBox font, and
 * only then redraw every keytop, so the new labels use the new state.
 */
using System;
using DACS.Images;
using DACS.Nodes;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
    public sealed class OnscreenKeyboard : Tray
    {
        /// <summary>
        /// Only two cases exist. ToggleCase flips between them and resets any other value to Upper.
        /// </summary>
        private enum Case { Lower = 0, Upper = 1 };
        /// <summary>
        /// Passed to both the KeyboardSupport buffer and the TextBox, so both get the same length
        /// limit.
        /// </summary>
        private const int MAX_CHARS_IN_STAMP = 26;

        private const float SPACE_BETWEEN_ROWS = 50.0f;

        /// <summary>
        /// Rows are 50 apart: row 0 at 200, row 1 at 250, row 2 at 300 and row 3 at 350.
        /// </summary>
        private const float KEYS_ROW_0_Y_POS = 200.0f;
        private const float KEYS_ROW_1_Y_POS = KEYS_ROW_0_Y_POS + SPACE_BETWEEN_ROWS;
        private const float KEYS_ROW_2_Y_POS = KEYS_ROW_1_Y_POS + SPACE_BETWEEN_ROWS;
        private const float KEYS_ROW_3_Y_POS = KEYS_ROW_2_Y_POS + SPACE_BETWEEN_ROWS;

        /// <summary>
        /// Row 0 keys are spaced evenly from startX, with key n at 272 + 46 * n. The tenth key (n =
        /// 9) lands at 686, ahead of the backspace key at 778.
        /// </summary>
        private const float startX = 272.0f;
        private const float intervalX = 46.0f;

        private const float OFFSET_X = 0.0f;
        private const float OFFSET_Y = 3.0f;

        /// <summary>
        /// Shows the typed text. Its FontName is used to redraw keytops, and its CreateStamp runs
        /// when OK is clicked.
        /// </summary>
        private TextBox stampEditControl;
        /// <summary>
        /// Starts as Upper to match the keytops, which are created with uppercase letters and are
        /// not redrawn until the case or style changes.
        /// </summary>
        private Case m_fontCase = Case.Upper;
        /// <summary>
        /// Holds the typed text itself. The TextBox only receives the string this buffer generates.
        /// </summary>
        private KeyboardSupport stampEditKBSupport = new KeyboardSupport(MAX_CHARS_IN_STAMP);

        /// <summary>
        /// One button per character of the Stamper key sequence, in the same order as keyXY.
        /// </summary>
        private KeyboardOffsetButtonLetter[] m_keys;

        /// <summary>
        /// Positions by key index: 10 on row 0, 15 on row 1, 14 on row 2 and 9 on row 3, 48 in all.
        /// Key i of the Stamper sequence uses entry i, so a sequence longer than 48 characters
        /// throws IndexOutOfRangeException in the constructor.
        /// </summary>
        private static float[][] keyXY =
{
         new float[] {startX, KEYS_ROW_0_Y_POS} 
        ,new float[] {startX+intervalX*1, KEYS_ROW_0_Y_POS} 
        ,new float[] {startX+intervalX*2, KEYS_ROW_0_Y_POS} 
        ,new float[] {startX+intervalX*3, KEYS_ROW_0_Y_POS} 
        ,new float[] {startX+intervalX*4, KEYS_ROW_0_Y_POS}
        ,new float[] {startX+intervalX*5, KEYS_ROW_0_Y_POS}
        ,new float[] {startX+intervalX*6, KEYS_ROW_0_Y_POS}
        ,new float[] {startX+intervalX*7, KEYS_ROW_0_Y_POS}
        ,new float[] {startX+intervalX*8, KEYS_ROW_0_Y_POS}
        ,new float[] {startX+intervalX*9, KEYS_ROW_0_Y_POS}

        ,new float[] {214.0f, KEYS_ROW_1_Y_POS} 
        ,new float[] {260.0f, KEYS_ROW_1_Y_POS} 
        ,new float[] {306.0f, KEYS_ROW_1_Y_POS} 
        ,new float[] {352.0f, KEYS_ROW_1_Y_POS} 
        ,new float[] {398.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {444.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {490.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {536.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {582.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {628.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {671.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {720.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {766.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {812.0f, KEYS_ROW_1_Y_POS}
        ,new float[] {858.0f, KEYS_ROW_1_Y_POS}

        ,new float[] {236.0f, KEYS_ROW_2_Y_POS} 
        ,new float[] {281.0f, KEYS_ROW_2_Y_POS} 
        ,new float[] {328.0f, KEYS_ROW_2_Y_POS} 
        ,new float[] {374.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {420.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {466.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {512.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {558.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {604.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {650.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {696.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {742.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {788.0f, KEYS_ROW_2_Y_POS}
        ,new float[] {834.0f, KEYS_ROW_2_Y_POS}

        ,new float[] {466.0f, KEYS_ROW_3_Y_POS} 
        ,new float[] {512.0f, KEYS_ROW_3_Y_POS} 
        ,new float[] {558.0f, KEYS_ROW_3_Y_POS} 
        ,new float[] {604.0f, KEYS_ROW_3_Y_POS} 
        ,new float[] {650.0f, KEYS_ROW_3_Y_POS}
        ,new float[] {696.0f, KEYS_ROW_3_Y_POS}
        ,new float[] {742.0f, KEYS_ROW_3_Y_POS}
        ,new float[] {788.0f, KEYS_ROW_3_Y_POS}
        ,new float[] {832.0f, KEYS_ROW_3_Y_POS}
};

        /// <summary>
        /// Both index overrides report 0 for this tray.
        /// </summary>
        public override int GetAssociatedToolTypeIndex()
        {
            return 0;
        }

        public override int GetAssociatedToolCategoryIndex()
        {
            return 0;
        }

		public OnscreenKeyboard(Node parentNode, int totalTimeInTenthsSeconds):
			base(parentNode, totalTimeInTenthsSeconds)
		{
            string toolTypeFolder = FilePaths.BaseDrawingToolsType + "/";
            
            m_trayImage = new TextureImage(toolTypeFolder + "A1TLTYP001.png");

			SetTrayPosition();

            OffsetButton buttonCase = new OffsetButton(this, 130.0f, 198.0f, 0.0f, 3.0f, toolTypeFolder + "A1TLTYP009.png", toolTypeFolder + "A1TLTYP010.png");  
            OffsetButton buttonStyleButton = new OffsetButton(this, 130.0f, 268.0f, 0.0f, 3.0f, toolTypeFolder + "A1TLTYP011.png");

            RadioButtonGroup radioButtonGroup = new RadioButtonGroup(this);

            OffsetButton btSizeSmall = new OffsetButton(this, 104.0f, 320.0f, 0.0f, 0.0f, toolTypeFolder + "A1TLTYP012.png", toolTypeFolder + "A1TLTYP015.png");
            OffsetButton btSizeMedium = new OffsetButton(this, 104.0f, 357.0f, 0.0f, 0.0f, toolTypeFolder + "A1TLTYP013.png", toolTypeFolder + "A1TLTYP016.png");
            OffsetButton btSizeLarge = new OffsetButton(this, 104.0f, 404.0f, 0.0f, 0.0f, toolTypeFolder + "A1TLTYP014.png", toolTypeFolder + "A1TLTYP017.png");

            TextureImage spaceButtonImage = new TextureImage(toolTypeFolder + "/A1TLTYP005.png");
            TextureImage backspaceButtonImage = new TextureImage(toolTypeFolder + "/A1TLTYP006.png");

            System.Drawing.Font displayFont;
            // Any failure creating the Times New Roman font falls back to the system menu font, so
            // the Direct3D font below always gets a source font.
            try
            {
                displayFont = new System.Drawing.Font("Times New Roman", 26.0f);
            }
            catch
            {
                displayFont = System.Windows.Forms.SystemInformation.MenuFont;
            }
            Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(VideoCardAware.m_videoCard, displayFont);

            #region create stamp edit control

            stampEditControl = new TextBox(this, 140.0f, 40.0f, 680.0f, 120.0f, font, MAX_CHARS_IN_STAMP);
            // Sets a starting font size. The size refresh below overrides it when the saved size
            // is 0, 1 or 2.
            stampEditControl.SetFontSize(1);
            #endregion

            #region line size toggle button refresh

            // Reapplies the size saved in Node.m_toolSizeType. The matching handler resets the
            // font size and plays its sound, and the matching button gets ToggleImageSelect. For
            // any other value no handler runs and size 1 stays.
            if (Node.m_toolSizeType == 0)
            {
                choiceSizeSmall_Click();
                btSizeSmall.ToggleImageSelect();
            }

            if (Node.m_toolSizeType == 1)
            {
                choiceSizeMedium_Click();
                btSizeMedium.ToggleImageSelect();
            }

            if (Node.m_toolSizeType == 2)
            {
                choiceSizeLarge_Click();
                btSizeLarge.ToggleImageSelect();
            }
            #endregion

            #region create letter buttons 

            string standardKeyboardLetters =
                KeyboardSupport.standardKeyboardSupport.getKeySequence(KeyboardSupport.KeyboardType.Stamper);


            // Keys are created with uppercase letters regardless of m_fontCase.
            // modifyStampEditControl and setAllKeytopImages convert them to the current case
            // later.
            m_keys = new KeyboardOffsetButtonLetter[standardKeyboardLetters.Length];
            for (int i = 0; i < m_keys.Length; i++)
                m_keys[i] = new KeyboardOffsetButtonLetter(
                    this,
                    keyXY[i][0], keyXY[i][1], 0.0f, 3.0f,
                    KeyboardSupport.toUpper(standardKeyboardLetters[i]),
                    toolTypeFolder + "/A1TLTYP003.png"
                    );
            #endregion

            #region create space buttons
            // Space and backspace send ' ' and character 8 through the same KeyPress handler as
            // the letter keys.
            KeyboardButton spaceButton = new KeyboardButton(this,
                   236.0f, KEYS_ROW_3_Y_POS, 0.0f, 3.0f, ' ', spaceButtonImage, null);
            KeyboardButton backspaceButton = new KeyboardButton(
               this, 778.0f, KEYS_ROW_0_Y_POS, 0.0f, 3.0f, (char)8/*backspace*/,
               backspaceButtonImage, null);
            HighlightedButton okButton = new HighlightedButton(this, 700.0f, 380.0f,
                toolTypeFolder + "/A1TLTYP008.png",
                FilePaths.BaseUtilitiesParent + "/A1UTPAR003.png");

            #endregion


            #region register callbacks

            // Order matters: NextFont must run before setAllKeytopImages so the keytops are
            // redrawn with the new FontName.
            buttonStyleButton.Click += new ButtonClickEventHandler(click_Style);
            buttonStyleButton.Click += new ButtonClickEventHandler(stampEditControl.NextFont);
            buttonStyleButton.Click += new ButtonClickEventHandler(setAllKeytopImages);

            // ToggleCase runs before setAllKeytopImages so the keytops show the case just chosen.
            buttonCase.Click += new ButtonClickEventHandler(buttonCase.ToggleImage);
            buttonCase.Click += new ButtonClickEventHandler(ToggleCase);
            buttonCase.Click += new ButtonClickEventHandler(setAllKeytopImages);

            // Each size button runs its own handler, calls ToggleImageSelect on itself and calls
            // ToggleImageSelect1 on the other two, so all three images are updated on every size
            // click.
            btSizeSmall.Click += new ButtonClickEventHandler(choiceSizeSmall_Click);
            btSizeSmall.Click += new ButtonClickEventHandler(btSizeSmall.ToggleImageSelect );
            btSizeSmall.Click += new ButtonClickEventHandler(btSizeMedium.ToggleImageSelect1);
            btSizeSmall.Click += new ButtonClickEventHandler(btSizeLarge.ToggleImageSelect1 );

            btSizeMedium.Click += new ButtonClickEventHandler(choiceSizeMedium_Click);
            btSizeMedium.Click += new ButtonClickEventHandler(btSizeMedium.ToggleImageSelect);
            btSizeMedium.Click += new ButtonClickEventHandler(btSizeLarge.ToggleImageSelect1);
            btSizeMedium.Click += new ButtonClickEventHandler(btSizeSmall.ToggleImageSelect1 );

            btSizeLarge.Click += new ButtonClickEventHandler(choiceSizeLarge_Click);
            btSizeLarge.Click += new ButtonClickEventHandler(btSizeLarge.ToggleImageSelect );
            btSizeLarge.Click += new ButtonClickEventHandler(btSizeSmall.ToggleImageSelect1 );
            btSizeLarge.Click += new ButtonClickEventHandler(btSizeMedium.ToggleImageSelect1 );

            // Handlers run in the order added: the sound plays, the TextBox builds the stamp, then
            // the world closes the tray.
            okButton.Click += new ButtonClickEventHandler(click_OK);
            okButton.Click += new ButtonClickEventHandler(stampEditControl.CreateStamp);
            okButton.Click += new ButtonClickEventHandler(World.theWorld.OnTrayClose);


            for (int i = 0; i < m_keys.Length; i++)
            {
                m_keys[i].KeyPress += new KeyPressEventHandler(modifyStampEditControl);
            }

            backspaceButton.KeyPress += new KeyPressEventHandler(modifyStampEditControl);
            spaceButton.KeyPress += new KeyPressEventHandler(modifyStampEditControl);

            #endregion

            #region add children

            m_childNode.Add(btSizeSmall);
            m_childNode.Add(btSizeMedium);
            m_childNode.Add(btSizeLarge);

            m_childNode.Add(buttonCase);
            m_childNode.Add(buttonStyleButton);

            for (int i = 0; i < m_keys.Length; i++)
            {
                m_childNode.Add(m_keys[i]);
            }

            m_childNode.Add(spaceButton);
            m_childNode.Add(backspaceButton);

            m_childNode.Add(stampEditControl);

            m_childNode.Add(okButton);
            #endregion
        }

		/// <summary>
		/// Only flips m_fontCase. The keys are redrawn by the case button's later
		/// setAllKeytopImages handler.
		/// </summary>
		private void ToggleCase()
		{
			Sound.Sfx("Type_02");
			switch (m_fontCase)
			{
                case Case.Upper:
                    m_fontCase = Case.Lower;
                    break;

                case Case.Lower:
                    m_fontCase = Case.Upper;
                    break;

                default:
                    m_fontCase = Case.Upper;
                    break;
			}
		}

		#region callbacks

		/// <summary>
		/// Handles every letter key as well as space and backspace. Backspace (character 8) gets a
		/// different click sound. The character is converted to the current case and passed to the
		/// buffer, and the TextBox text is replaced by the buffer's full display string rather than
		/// appended to. For example, in Lower case the key 'A' reaches the buffer as 'a'.
		/// </summary>
		private void modifyStampEditControl(Object key, char keyLetter)
		{
			if ( keyLetter == (char)8 )
				Sound.Sfx("Type_02");
			else
				Sound.Sfx("Type_01");

			keyLetter = ( m_fontCase == Case.Lower ? KeyboardSupport.toLower(keyLetter) : KeyboardSupport.toUpper(keyLetter) );
			stampEditKBSupport.modifyTextString(keyLetter);
			stampEditControl.Text = stampEditKBSupport.generateDisplayString();
		}

		/// <summary>
		/// Reads each key's stored letter, converts it to the current case, and rebuilds the key's
		/// image in the TextBox's current font.
		/// </summary>
		private void setAllKeytopImages()
		{
			for ( int i = 0; i < m_keys.Length; i++ )
			{
				char character = m_keys[i].KeyLetter; // uppercase by default
				character = ( m_fontCase == Case.Lower ? KeyboardSupport.toLower(character) : KeyboardSupport.toUpper(character) );

				// here we should set the keytop's text string
				m_keys[i].setKeytopImage( stampEditControl.FontName, character );
			}
		}

		/// <summary>
		/// Each size handler stores its choice in the shared Node.m_toolSizeType, which the
		/// constructor reads to restore it next time, and applies the same size to the TextBox.
		/// </summary>
		private void choiceSizeSmall_Click()
		{
			Sound.Sfx("Select_size_sm");
			Node.m_toolSizeType = (int) Node.ZOOM_SIZE.small; 
			stampEditControl.SetFontSize( (int) Node.ZOOM_SIZE.small );
		}

		private void choiceSizeMedium_Click()
		{
			Sound.Sfx("Select_size_med");
			Node.m_toolSizeType = (int) Node.ZOOM_SIZE.medium; 
			stampEditControl.SetFontSize( (int) Node.ZOOM_SIZE.medium );
		}

		private void choiceSizeLarge_Click()
		{
			Sound.Sfx("Select_size_lg");
			Node.m_toolSizeType = (int) Node.ZOOM_SIZE.large; 
			stampEditControl.SetFontSize( (int) Node.ZOOM_SIZE.large );
			// Only the large size clears Node.soundMedium.
			Node.soundMedium = null;
		}

		private void click_OK()
		{
			Sound.Sfx("Select");
			Sound.say("p11130");
		}

		private void click_Style()
		{
			Sound.Sfx("Select_style");
		}

		#endregion

		/// <summary>
		/// Disposes the edit control before the base tray cleanup.
		/// </summary>
		public override void Dispose()
		{
			stampEditControl.Dispose();

			base.Dispose();
		}

	}
}
