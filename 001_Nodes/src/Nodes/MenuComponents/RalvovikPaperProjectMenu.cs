/*
 * Builds the paper-projects menu: a full-canvas background plus eight buttons in a four-by-two
 * grid, all sharing one highlight image. Each button gets two handlers. On rollover it plays the
 * Highlight effect and queues a Sound.say request. On click it plays the Select effect and passes
 * a newly built project to World.theWorld.StartProject. The buttons are created and wired first,
 * then added to m_childNode together.
 */
using System;
using DACS.Images;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents
{
	public sealed class RalvovikPaperProjectMenu : Menu
	{
		/// <summary>
		/// Each button is constructed with this menu as its parent but must still be added to
		/// m_childNode below, the same list Project adds to and removes from to show and hide its
		/// step buttons.
		/// </summary>
		public RalvovikPaperProjectMenu(Node parentNode) : base(parentNode)
		{
			//create the button to reference
			string path=FilePaths.RalvovikPaperProjectsMenu+"/";

			// One highlight image serves all eight buttons; only the face image differs per
			// button.
			string highlightPath = path + "A2PPMEN003.png";

			// The background is sized from the inherited m_CANVAS_WIDTH and m_CANVAS_HEIGHT, so it
			// fills the canvas whatever those values are.
			m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, path + "A2PPMEN001.png");

			//create the buttons of the menu
			HighlightedButton makeACardButton = new HighlightedButton(this, 110, 260, path + "A2PPMEN004.png", highlightPath);
			// The handlers take no arguments, matching the parameterless
			// ButtonRolloverEventHandler and ButtonClickEventHandler delegates they are wrapped
			// in.
			makeACardButton.Rollover += new ButtonRolloverEventHandler(CardRollover);
			makeACardButton.Click += new ButtonClickEventHandler(CardClick);

			HighlightedButton envelopeButton= new HighlightedButton(this, 290, 260, path + "A2PPMEN005.png", highlightPath);
			envelopeButton.Rollover += new ButtonRolloverEventHandler(EnvelopeRollover);
			envelopeButton.Click += new ButtonClickEventHandler(EnvelopeClick);

			HighlightedButton notepaperButton= new HighlightedButton(this, 470, 260, path + "A2PPMEN006.png", highlightPath);
			notepaperButton.Rollover += new ButtonRolloverEventHandler(NotepaperRollover);
			notepaperButton.Click += new ButtonClickEventHandler(NotepaperClick);

			HighlightedButton certificateButton= new HighlightedButton(this, 655, 260, path + "A2PPMEN007.png", highlightPath);
			certificateButton.Rollover += new ButtonRolloverEventHandler(CertificateRollover);
			certificateButton.Click += new ButtonClickEventHandler(CertificateClick);

			// Second row: the same x values 110, 290, 470 and 655, with y moving from 260 to 436;
			// a new button needs a free cell or the others must shift.
			HighlightedButton calendarButton = new HighlightedButton(this, 110, 436, path + "A2PPMEN008.png", highlightPath);
			calendarButton.Rollover += new ButtonRolloverEventHandler(CalendarRollover);
			calendarButton.Click += new ButtonClickEventHandler(CalendarClick);

			HighlightedButton folderButton = new HighlightedButton(this, 290, 436, path + "A2PPMEN009.png", highlightPath);
			folderButton.Rollover += new ButtonRolloverEventHandler(FolderRollover);
			folderButton.Click += new ButtonClickEventHandler(FolderClick);

			HighlightedButton signButton= new HighlightedButton(this, 470, 436, path + "A2PPMEN010.png", highlightPath);
			signButton.Rollover += new ButtonRolloverEventHandler(SignRollover);
			signButton.Click += new ButtonClickEventHandler(SignClick);

			HighlightedButton menuButton = new HighlightedButton(this, 655, 436, path + "A2PPMEN011.png", highlightPath);
			menuButton.Rollover += new ButtonRolloverEventHandler(MenuRollover);
			menuButton.Click += new ButtonClickEventHandler(MenuClick);

			//add the buttons to the menu
			m_childNode.Add(makeACardButton);
			m_childNode.Add(envelopeButton);
			m_childNode.Add(notepaperButton);
			m_childNode.Add(certificateButton);
			m_childNode.Add(calendarButton);
			m_childNode.Add(folderButton);
			m_childNode.Add(signButton);
			m_childNode.Add(menuButton);
		}

		#region Action Handlers
		/// <summary>
		/// Every rollover handler has this shape: the shared Highlight effect, then one Sound.say
		/// call taking a two-row jagged array, a row of two clip ids and a row holding "[450]" and
		/// an integer that varies per button.
		/// </summary>
		private void CardRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03670","p03681" }, new object[] {"[450]",4}
			});
		}

		private void EnvelopeRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03700","p03711" }, new object[] {"[450]",4}
				});
		}

		private void NotepaperRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03730","p03741" }, new object[] {"[450]",3}
				});
		}

		private void CertificateRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03760","p03771" }, new object[] {"[450]",6}
				});
		}

		private void CalendarRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03790","p03801" }, new object[] {"[450]",4}
				});
		}

		private void FolderRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p03821","p03831" }, new object[] {"[450]",2}
				});
		}

		private void SignRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p08600","p08611" }, new object[] {"[450]",2}
				});
		}

		private void MenuRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say (new object[][] {
				new string[] {"p11210","p08731" }, new object[] {"[450]",2}
				});
		}

		/// <summary>
		/// Every click handler builds a new project with World.theWorld as its parent node, and the
		/// Project constructor creates its steps and step buttons, so each click starts from a
		/// fresh instance.
		/// </summary>
		private void CardClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new GreetingCardProject(World.theWorld));
		}

		private void EnvelopeClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new EnvelopeProject(World.theWorld));
		}

		private void NotepaperClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new NotepaperProject(World.theWorld));
		}

		private void CertificateClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new CertificateProject(World.theWorld));
		}

		private void CalendarClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new CalendarProject(World.theWorld));
		}

		private void FolderClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new InstructionFolderProject(World.theWorld));
		}

		private void SignClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartySignProject(World.theWorld));
		}

		private void MenuClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyMenuProject(World.theWorld));
		}
		#endregion
	}

}
