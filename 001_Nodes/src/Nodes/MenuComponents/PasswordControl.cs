/*
 * Builds a full-screen password entry menu whose constructor lays out a background, a hint
 * picture, a text box, an on-screen keyboard, and Back and OK buttons. Each key press plays a
 * typing sound and passes its character, including '\b' from backspace, to a KeyboardSupport
 * capped at MAX_PASSWORD_LEN, then copies that object's display string into the text box. OK
 * compares the text box text with the stored password cut to the same length: a match calls the
 * onOkay callback, and anything else behaves exactly like Back and calls onBack. Render draws the
 * base menu with its children and then the hint picture on top.
 */
namespace DACS.Nodes.MenuComponents
{
	using System;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;
	using DACS;
	using System.Drawing;
	using DACS.Images;
	using DACS.Nodes.MenuComponents;
	using DACS.Nodes.MenuComponents.Buttons;

	/// <summary>
	/// A Menu which allows the user to set/change the password
	/// </summary>
	public class PasswordControl : Menu
	{
		/// <summary>
		/// Caps both the typed length and how much of the stored password is compared; for a longer
		/// stored value, only its first 8 characters have to be entered.
		/// </summary>
		public const int MAX_PASSWORD_LEN = 8;

		/// <summary>
		/// The key rows sit 50 pixels apart; KEY_XY and the backspace button take their Y from
		/// these values.
		/// </summary>
		private const float NUMBER_KEYS_Y_POS = 325.0f;
		private const float LETTER_KEYS_ROW_1_Y_POS = 375.0f;
		private const float LETTER_KEYS_ROW_2_Y_POS = 425.0f;
		private const float LETTER_KEYS_ROW_3_Y_POS = 475.0f;


		private String m_purpose = "";
		public String Purpose { get{return m_purpose;} }

		private TextBox m_passwordText;
		private KeyboardSupport m_keyboardSup;

		private TextureImage m_hintImage;

		/// <summary>
		/// Both callbacks are invoked without a null check, so the creator must supply both.
		/// </summary>
		private MenuDoneCallback m_onBack;
		private MenuDoneCallback m_onOkay;

		/// <summary>
		/// makes a new keyboard (a.k.a. the password-entry keyboard)
		/// </summary>
		/// <param name="parentNode"></param>
		/// <param name="onBack"></param>
		/// <param name="onOkay"></param>
		/// <param name="purpose"></param>
		public PasswordControl(Node parentNode, MenuDoneCallback onBack, MenuDoneCallback onOkay, String purpose)
			: base(parentNode)
		{
			m_onBack = onBack;
			m_onOkay = onOkay;
			m_purpose = purpose;


			// Children are added to m_childNode in this order: text box, letter keys, backspace,
			// Back, then OK.
			this.CreateBackground();
			this.CreatePasswordHint();
			this.CreatePasswordBox();
			this.CreateKeyboard();
			this.CreateBackButton();
			this.CreateOKButton();
		}

		private void CreateBackground()
		{
			string backgroundFilePath = FilePaths.BaseEnterPassword + @"/A1UTPARB50.png";
			m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, backgroundFilePath);
		}

		private void CreatePasswordHint()
		{
			// The stored hint index is zero-based and +1 gives the file suffix, so a stored "0"
			// loads the name ending "51.png"; int.Parse throws if the stored value is not an
			// integer.
			int hintType = int.Parse(PersistentData.getValueOf("HintQuestionIndex")) + 1;

			m_hintImage = new TextureImage(FilePaths.BaseEnterPassword + @"/A1UTPARB5" + hintType + ".png");
		}

		private void CreatePasswordBox()
		{
			System.Drawing.Font f;
			// If creating Times New Roman throws, the system menu font is used instead.
			try
			{
				f = new System.Drawing.Font("Times New Roman", 20.0f, FontStyle.Bold);
			}
			catch
			{
				f = System.Windows.Forms.SystemInformation.MenuFont;
			}
			Microsoft.DirectX.Direct3D.Font dxF = new Microsoft.DirectX.Direct3D.Font(
				VideoCardAware.m_videoCard, f);

			m_passwordText = new TextBox(this,
				405, 220, 500, 60, dxF, 10);

			m_passwordText.TextFormat = DrawTextFormat.VerticalCenter | DrawTextFormat.WordBreak;

			// The typing buffer is limited to MAX_PASSWORD_LEN characters, matching the comparison
			// length in GetCurrentPassword.
			m_keyboardSup = new KeyboardSupport(MAX_PASSWORD_LEN);
			m_keyboardSup.resetTextString();

			m_childNode.Add(m_passwordText);
		}

		private void CreateKeyboard()
		{
			TextureImage backspaceImage = new TextureImage(FilePaths.BaseUtilitiesParentPasswordSet +
				@"/A1UTPARB15.png");

			// Backspace sends '\b' through the same KeyPressed handler as the letters, so
			// KeyboardSupport handles the deletion.
			KeyboardButton backspaceButton = new KeyboardButton(this, 
				220, NUMBER_KEYS_Y_POS, 3, 3, '\b', backspaceImage, null);
			backspaceButton.KeyPress += new KeyPressEventHandler(KeyPressed);

			// Each key gets its handler before it is added as a child.
			KeyboardOffsetButtonLetter[] keyboardButtons = SetupPasswordKeyboard();
			for(int i = 0; i < keyboardButtons.Length; i++)
				keyboardButtons[i].KeyPress += new KeyPressEventHandler(KeyPressed);

			for(int i = 0; i < keyboardButtons.Length; i++)
				m_childNode.Add(keyboardButtons[i]);

			m_childNode.Add(backspaceButton);
		}

		private void CreateBackButton()
		{
			HighlightedButton back = new HighlightedButton(this, 100, 515,
				FilePaths.BaseEnterPassword + @"/A1UTPARB55.png",
				FilePaths.BaseEnterPassword + @"/A1UTPARB56.png");

			back.Rollover += new ButtonRolloverEventHandler(RolloverBack);
			back.Click += new ButtonClickEventHandler(OnClickBack);
			
			m_childNode.Add(back);
		}

		private void CreateOKButton()
		{
			HighlightedButton ok = new HighlightedButton(this, 645, 515,
				FilePaths.BaseEnterPassword + @"/A1UTPARB57.png",
				FilePaths.BaseEnterPassword + @"/A1UTPARB58.png");
			ok.Rollover += new ButtonRolloverEventHandler(RolloverOK);
			ok.Click += new ButtonClickEventHandler(OnClickOK);

			m_childNode.Add(ok);
		}

		private void RolloverBack()
		{
			Sound.say("p15617"); //Go back
		}

		private void RolloverOK()
		{
			Sound.say("p11130"); //Okay
		}

		private void OnClickBack()
		{
			m_onBack(); // Go back to the previous menu.
		}

		private void OnClickOK()
		{
			//Validate password.
			String userPass = m_passwordText.Text;
			String actualPass = GetCurrentPassword();

			// Plain string equality, so it is case-sensitive; a mismatch gives no retry and
			// returns through OnClickBack.
			if(userPass == actualPass)
			{
        m_onOkay();
			}
            else
			{
				OnClickBack();
			}
		}

		/// <summary>
		/// obtains the current password of SELBEZO
		/// </summary>
		/// <returns></returns>
		public static String GetCurrentPassword()
		{
			// The value is truncated only when it is longer than the limit: "ABCDEFGHIJ" gives
			// "ABCDEFGH", while "ABC" stays "ABC" because Math.Min keeps Substring within the
			// string.
			String fullPass  = PersistentData.getValueOf("Password");
			return fullPass.Substring(0, Math.Min(MAX_PASSWORD_LEN, fullPass.Length));
		}

		#region keyboard layout
		/// <summary>
		/// holds values for the layout of the keyboard
		/// </summary>
		static readonly float[][] KEY_XY = new float[46][]
		{
			new float[2]{328, NUMBER_KEYS_Y_POS}, new float[2]{378, NUMBER_KEYS_Y_POS},
			new float[2]{428, NUMBER_KEYS_Y_POS}, new float[2]{478, NUMBER_KEYS_Y_POS},
			new float[2]{528, NUMBER_KEYS_Y_POS}, new float[2]{578, NUMBER_KEYS_Y_POS},
			new float[2]{625, NUMBER_KEYS_Y_POS}, new float[2]{675, NUMBER_KEYS_Y_POS},
			new float[2]{725, NUMBER_KEYS_Y_POS}, new float[2]{775, NUMBER_KEYS_Y_POS},
			new float[2]{160, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{210, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{260, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{308, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{358, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{408, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{458, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{505, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{555, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{605, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{655, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{705, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{755, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{803, LETTER_KEYS_ROW_1_Y_POS},
			new float[2]{160, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{210, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{260, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{308, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{358, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{408, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{458, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{505, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{555, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{605, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{655, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{705, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{755, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{805, LETTER_KEYS_ROW_2_Y_POS},
			new float[2]{458, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{505, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{555, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{408, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{605, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{358, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{655, LETTER_KEYS_ROW_3_Y_POS},
			new float[2]{308, LETTER_KEYS_ROW_3_Y_POS}
		};

		/// <summary>
		/// initializes the keyboard's layout
		/// </summary>
		private KeyboardOffsetButtonLetter[] SetupPasswordKeyboard()
		{
			// Character i of this sequence is placed at KEY_XY[i], giving 10 number keys, 14 keys
			// in each of the first two letter rows, and 8 in the third row ordered centre-outward;
			// a sequence longer than 46 characters would index past KEY_XY.
			string keyboardSequence = KeyboardSupport.standardKeyboardSupport.getKeySequence(KeyboardSupport.KeyboardType.Password);

			KeyboardOffsetButtonLetter[] buttons = new KeyboardOffsetButtonLetter[keyboardSequence.Length];
			for(int i = 0; i < keyboardSequence.Length; i++)
			{
				// Every key shares one image and is labelled with the uppercase form of its
				// character.
				buttons[i] = new KeyboardOffsetButtonLetter(this,
									KEY_XY[i][0], KEY_XY[i][1],
									0, 3,
									KeyboardSupport.toUpper(keyboardSequence[i]),
									FilePaths.BaseUtilitiesParentPasswordSet + @"/A1UTPARB13.png");
			}

			return buttons;
		}
		#endregion

		#region key press
		/// <summary>
		/// Whenever a key is pressed
		/// </summary>
		/// <param name="key"></param>
		/// <param name="keyLetter"></param>
		private void KeyPressed(object key, char keyLetter)
		{
			Sound.Sfx("Type_01");

			m_keyboardSup.modifyTextString(keyLetter);
			// The text box shows the display string built by KeyboardSupport, and OnClickOK
			// compares exactly that text.
			m_passwordText.Text = m_keyboardSup.generateDisplayString();
		}
		#endregion

		#region rendering
		public override void Render()
		{
			// Drawing the hint after base.Render places it above the background and children.
			base.Render(); // Render self and children.
			m_hintImage.SafeRender(140, 215);
		}

		public override void Dispose()
		{
			base.Dispose(); // Dispose children
		}

		public override void Restore()
		{
			base.Restore(); // Restore children
		}
		#endregion
	}
}
