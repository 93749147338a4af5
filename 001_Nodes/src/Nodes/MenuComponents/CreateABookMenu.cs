/*
 * Builds a menu for adding one page to an existing book project, choosing its images and spoken
 * prompts from the active accessory and the kind of book. Static tables indexed by the accessory
 * value minus one supply the image path prefixes and the sound rows. The constructor picks one
 * prefix and one sound row, then builds five buttons whose image names follow from that prefix.
 * Each rollover speaks the matching entry of m_sounds. Each click adds a page with a two-letter
 * type code to the book and returns to the project.
 */
using Microsoft.DirectX.Direct3D;

using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
	public sealed class CreateABookMenu : Menu
	{
		/// <summary>
		/// Five clip names chosen in the constructor. Indexes 0 to 4 belong to the title, picture
		/// type, type, comic and blank buttons, in that order.
		/// </summary>
		private	string[]	m_sounds;

		/// <summary>
		/// One row per accessory, indexed by the accessory value minus one. Each row holds five
		/// clips in the button order that m_sounds uses.
		/// </summary>
		private static string[][] m_soundByAccessory = 
			new string[5][] 
			{
				new string[] { "p10460", "p10480", "p10500", "p10520", "p10540" },	// base sounds
				new string[] { "p10460", "p40300", "p40320", "p40310", "p40420" },	// Ralvovik sounds
				new string[] { "p10460", "p61160", "p61170", "p61180", "p10540" },	// Talrefen sounds
				new string[] { "p10460", "p10480", "p10500", "p10520", "p10540" },	// Dino sounds
				new string[] { "p10460", "p50060", "p50070", "p50080", "p10540" }	// Pritevio sounds
			};

		private static string[] m_imagePrefixByAccessory = 
			new string[5]
			{
				FilePaths.BaseCreateABookMenu		+ "/A1CBMEN00",
				FilePaths.RalvovikCreateABookMenu		+ "/A2CBMEN00",
				FilePaths.TalrefenCreateABookMenu		+ "/A5CBMEN00",
				FilePaths.DinoCreateABookMenu		+ "/A3CBMEN00",
				FilePaths.PritevioCreateABookMenu		+ "/A4CBMEN00"
			};
		
		/// <summary>
		/// Used instead of m_imagePrefixByAccessory for the three special book classes. The first
		/// and fourth rows keep the base create-a-book prefix.
		/// </summary>
		private static string[] m_imagePrefixByAccessorySpecial = 
			new string[5]
			{
				FilePaths.BaseCreateABookMenu		+ "/A1CBMEN00",		// Base
				FilePaths.RalvovikProjectsScrapbookMenu	+ "/A2NP5MEN0",	// Ralvovik Scrapbook
				FilePaths.TalrefenProjectsAlbumMenu		+ "/A5NP5MEN0",	// Talrefen Album
				FilePaths.BaseCreateABookMenu		+ "/A1CBMEN00",		// Dino
				FilePaths.PritevioProjectsJournalMenu		+ "/A4NP5MEN0"		// Pritevio Book
			};
		
		private HighlightedButton title		= null;
		private HighlightedButton picType	= null;
		private HighlightedButton type		= null;
		private HighlightedButton comic		= null;
		private HighlightedButton blank		= null;

		private BookProject m_book;

		private string highlightPath=null;
		
		public CreateABookMenu(Node parentNode, BookProject book):base(parentNode)
		{
			m_book = book;

			// A book counts as special only when it is one of the three accessory book classes
			// tested on the next line.
			bool special = false;
			if(m_book is RalvovikProjectsScrapbook || m_book is TalrefenProjectsAlbum || m_book is PritevioProjectsJournal)
				special = true;

			// The subtraction means accessory values must run from 1 to 5: a value of 2 selects
			// index 1, while 0 or anything above 5 throws IndexOutOfRangeException. Non-special
			// books still get per-accessory images but always use sound row 0.
			string basePath = special ? m_imagePrefixByAccessorySpecial[(int)m_AcsActive - 1] : m_imagePrefixByAccessory[(int)m_AcsActive - 1]; 
			m_sounds		= special ? m_soundByAccessory[(int)m_AcsActive - 1] : m_soundByAccessory[0];
			
			// For example, with the base prefix this yields FilePaths.BaseCreateABookMenu +
			// "/A1CBMEN003.png".
			highlightPath	=	basePath + "3.png";

			//Since the spelling was backwards for the Ralvovik scrapbook we need to check the version
			string currentVersion = DACSEnvironment.DACSRegistry.getRalvovikVersion();
			// Substring throws ArgumentOutOfRangeException if the version string has fewer than
			// three characters, and the menu is then not built.
			currentVersion = currentVersion.Substring(0,3);
			// The condition reduces to this: take the first branch unless the accessory is
			// Ralvovik, the version starts with "1.0" and the book is a RalvovikProjectsScrapbook.
			if( m_AcsActive!=AcsID.AcsRalvovik ||
				( m_AcsActive==AcsID.AcsRalvovik && 
				(!(currentVersion=="1.0") || 
				 (currentVersion=="1.0" && !(m_book is RalvovikProjectsScrapbook))
				)
				))
			{
				m_menuImage			=	new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, basePath + "1.png");

				title				=	new HighlightedButton(this, 200,	260,	basePath + "4.png", highlightPath);
				title.Rollover		+=	new ButtonRolloverEventHandler(TitleRollover);
				title.Click			+=	new ButtonClickEventHandler(TitleClick);

				picType				=	new HighlightedButton(this, 380,	260,	basePath + "5.png", highlightPath);
				picType.Rollover	+=	new ButtonRolloverEventHandler(PicTypeRollover);
				picType.Click		+=	new ButtonClickEventHandler(PicTypeClick);

				type				=	new HighlightedButton(this, 560,	260,	basePath + "6.png", highlightPath);
				type.Rollover		+=	new ButtonRolloverEventHandler(TypeRollover);
				type.Click			+=	new ButtonClickEventHandler(TypeClick);

				comic				=	new HighlightedButton(this, 290,	436,	basePath + "7.png", highlightPath);
				comic.Rollover		+=	new ButtonRolloverEventHandler(ComicRollover);
				comic.Click			+=	new ButtonClickEventHandler(ComicClick);

				blank				=	new HighlightedButton(this, 470,	436,	basePath + "8.png", highlightPath);
				blank.Rollover		+=	new ButtonRolloverEventHandler(BlankRollover);
				blank.Click			+=	new ButtonClickEventHandler(BlankClick);
			}
			else	// keep current Ralvovik with new option
			{
				// This branch replaces the highlight with the base menu's image and numbers the
				// button images 2 to 6 instead of 4 to 8. Here basePath + "3.png" serves as the
				// picture-type button image, not the highlight.
				highlightPath = FilePaths.BaseCreateABookMenu + "/A1CBMEN003.png";
				m_menuImage			=	new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, basePath + "1.png");

				title				=	new HighlightedButton(this, 200,	260,	basePath + "2.png", highlightPath);
				title.Rollover		+=	new ButtonRolloverEventHandler(TitleRollover);
				title.Click			+=	new ButtonClickEventHandler(TitleClick);

				picType				=	new HighlightedButton(this, 380,	260,	basePath + "3.png", highlightPath);
				picType.Rollover	+=	new ButtonRolloverEventHandler(PicTypeRollover);
				picType.Click		+=	new ButtonClickEventHandler(PicTypeClick);

				type				=	new HighlightedButton(this, 560,	260,	basePath + "4.png", highlightPath);
				type.Rollover		+=	new ButtonRolloverEventHandler(TypeRollover);
				type.Click			+=	new ButtonClickEventHandler(TypeClick);

				comic				=	new HighlightedButton(this, 290,	436,	basePath + "5.png", highlightPath);
				comic.Rollover		+=	new ButtonRolloverEventHandler(ComicRollover);
				comic.Click			+=	new ButtonClickEventHandler(ComicClick);

				blank				=	new HighlightedButton(this, 470,	436,	basePath + "6.png", highlightPath);
				blank.Rollover		+=	new ButtonRolloverEventHandler(BlankRollover);
				blank.Click			+=	new ButtonClickEventHandler(BlankClick);
			}
			
			// Both branches assign all five button fields before these adds run.
			m_childNode.Add(title);
			m_childNode.Add(picType);
			m_childNode.Add(type);
			m_childNode.Add(comic);
			m_childNode.Add(blank);
		}
		
		#region Event handlers
		
		private void TitleRollover()				{	Sound.Sfx("Highlight");		Sound.say(m_sounds[0], "[450]");	}
		private void PicTypeRollover()				{	Sound.Sfx("Highlight");		Sound.say(m_sounds[1], "[450]");	}
		private void TypeRollover()					{	Sound.Sfx("Highlight");		Sound.say(m_sounds[2], "[450]");	}
		private void ComicRollover()				{	Sound.Sfx("Highlight");		Sound.say(m_sounds[3], "[450]");	}
		private void BlankRollover()				{	Sound.Sfx("Highlight");		Sound.say(m_sounds[4], "[450]");	}
			
		/// <summary>
		/// Each click sends its own page code: TL, PT, TY, CM or BL.
		/// </summary>
		private void TitleClick()					{	Sound.Sfx("Select");		AppendPage("TL");				}
		private void PicTypeClick()					{	Sound.Sfx("Select");		AppendPage("PT");				}
		private void TypeClick()					{	Sound.Sfx("Select");		AppendPage("TY");				}
		private void ComicClick()					{	Sound.Sfx("Select");		AppendPage("CM");				}
		private void BlankClick()					{	Sound.Sfx("Select");		AppendPage("BL");				}

		/// <summary>
		/// The page is added before ReturnToProject is called, so the book already holds the new
		/// page when control goes back to the project.
		/// </summary>
		private void AppendPage(string pageType)
		{
			m_book.AddPage(pageType);

			World.theWorld.ReturnToProject();
		}
		#endregion
	}
}
