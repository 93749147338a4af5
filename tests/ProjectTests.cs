/*
 * Drives DACS as a user would, tapping on-screen buttons found by their click handlers, and checks
 * the projects the studio opens. RunToPrintStep advances any project to its print step, taking
 * known choices on the way. PdfFolder, Pdfs and NewPdfPages watch the PDF printer's output folder,
 * so a real print can be counted in pages. One test walks every project menu of each pack and
 * compares sorted page and instruction counts; another fills a book and opens each pack's book.
 * Each test starts from Program.Studio, which clears the world and opens the pack's studio menu.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.PaintingTools;
using DACS.Nodes.Projects;
using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Tests
{
	// Colouring and dot-to-dot pages, guided projects to their print step, books.
	public class ProjectTests
	{
		private static object Get(object o, string field)
		{
			// Program.Field searches base classes too, so private fields declared on a base type
			// are found.
			return Program.Field(o.GetType(), field).GetValue(o);
		}

		// Next through the project's steps to its print step, making each choice step's first choice.
		private static void RunToPrintStep(Project project)
		{
			// Pairs: a choice step's type name, followed by the handler to tap on it.
			string[] choices = { "CrownChoiceStep", "SelectKing", "PictureFrameChoiceStep", "SelectSmall", "CalendarOrientationStep", "SelectLandscape" };
			// At most ten steps are taken, so a project that never reaches printing fails the
			// assert below instead of looping.
			for (int i = 0; i < 10 && !(project.GetCurrentProjectStep() is PrintProjectStep); i++)
			{
				// A step name sits at an even index, so choice + 1 is its handler; for example,
				// CrownChoiceStep at 0 gives SelectKing.
				int choice = Array.IndexOf(choices, project.GetCurrentProjectStep().GetType().Name);
				if (choice >= 0)
					Program.Tap(choices[choice + 1]);
				Program.Tap("MoveToNextStep");
			}
			Assert.IsType<PrintProjectStep>(project.GetCurrentProjectStep());
		}

		// The folder CUPS-PDF writes this user's jobs to: its "Out" setting, ${HOME} being the home the system gives the user.
		private static string PdfFolder()
		{
			// Used when the configuration has no "Out" line.
			string folder = "${HOME}/PDF";
			foreach (string line in File.ReadAllLines("/etc/cups/cups-pdf.conf"))
				if (line.StartsWith("Out "))
					folder = line.Substring(4).Trim();
			// The sixth colon-separated field of a passwd line is the home directory.
			foreach (string line in File.ReadAllLines("/etc/passwd"))
				if (line.StartsWith(Environment.UserName + ":"))
					folder = folder.Replace("${HOME}", line.Split(':')[5]);
			return folder.Replace("${USER}", Environment.UserName);
		}

		private static ArrayList Pdfs()
		{
			// A missing folder gives an empty list, so the first PDF written into it still counts
			// as new.
			return Directory.Exists(PdfFolder()) ? new ArrayList(Directory.GetFiles(PdfFolder(), "*.pdf")) : new ArrayList();
		}

		// The pages of the first whole PDF that appears beside those listed, within a minute; -1 if none.
		private static int NewPdfPages(ArrayList before)
		{
			// Polls every 200 ms for up to 60 seconds.
			for (int end = Environment.TickCount + 60000; Environment.TickCount < end; System.Threading.Thread.Sleep(200))
				foreach (string pdf in Pdfs())
				{
					// Files already listed read as empty and are skipped. Code page 28591 maps
					// each byte to one character, so binary content reads without error, and a
					// file not yet ending in %%EOF is retried on the next pass.
					string text = before.Contains(pdf) ? "" : File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591));
					if (text.TrimEnd().EndsWith("%%EOF"))
						return Regex.Matches(text, @"/Type\s*/Page(?![s\w])").Count;
				}
			return -1;
		}

		[Fact]
		public void ColouringAndDotToDotPagesOpenWithTheirMasks()
		{
			World world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("ColouringClick");
			Program.Tap("MoveToNext");			// the strip moves on by one page
			Program.Tap("StartColouringPage");
			FreedrawProject page = Assert.IsType<FreedrawProject>(world.GetCurrentProject());
			// The strip moved on one page, so the mask is the second colouring page; dot-to-dot
			// below opens the first.
			Assert.Equal(((string[])Program.Field(typeof(Node), "m_coloringPageTextureFileName").GetValue(null))[1], Get(page, "m_maskImage"));
			Assert.NotNull(Get(page.GetCurrentProjectStep(), "m_backStepMask"));
			Assert.IsType<BucketPaintingTool>(world.GetCurrentPaintingTool());
			Assert.True(world.IsPaintingEnabled());

			world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("Dot2DotClick");
			Program.Tap("StartDot2DotPage");
			page = Assert.IsType<FreedrawProject>(world.GetCurrentProject());
			Assert.Equal(((string[])Program.Field(typeof(Node), "m_dotToDotPageTextureFileName").GetValue(null))[0], Get(page, "m_maskImage"));
			Assert.NotNull(Get(page.GetCurrentProjectStep(), "m_backStepMask"));
		}

		[Fact]
		public void AGreetingCardRunToItsPrintStepPrintsItsPageThenItsInstructions()
		{
			World world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("PaperProjectsClick");
			Program.Tap("CardClick");
			Project card = world.GetCurrentProject();
			Assert.IsType<IntroProjectStep>(card.GetCurrentProjectStep());
			Program.Tap("MoveToNextStep");
			ProjectStep first = card.GetCurrentProjectStep();
			Assert.IsType<DesignProjectStep>(first);
			Assert.True(world.IsPaintingEnabled());
			Program.Tap("MoveToNextStep");
			Program.Tap("MoveToPrevStep");
			Assert.Same(first, card.GetCurrentProjectStep());

			RunToPrintStep(card);
			// The count is static and outlives this test, so it is saved here and put back in the
			// finally block.
			System.Reflection.FieldInfo printed = Program.Field(typeof(DACSPrint), "m_pagesPrintedThisSession");
			object printedBefore = printed.GetValue(null);
			try
			{
				ArrayList before = Pdfs();
				Program.Tap("ClickYes");
				Assert.IsType<PrintInstructionsMenu>(Program.CurrentMenu());
				Assert.Equal(1, NewPdfPages(before));
				before = Pdfs();
				Program.Tap("PrintInstructions");
				Assert.IsType<SaveProjectMenu>(Program.CurrentMenu());
				Assert.Equal(1, NewPdfPages(before));
			}
			finally
			{
				printed.SetValue(null, printedBefore);		// the session's print limit is another test's
			}
		}

		[Fact]
		public void EachProjectOfferedPrintsItsOwnPagesAndInstructions()
		{
			// Each entry is "type pages+instructions", kept in ordinal order to match found once
			// it is sorted.
			string[] expected = {
				"CalendarProject 1+1", "CertificateProject 1+0", "DinoProjectsCard 2+2", "DinoProjectsFingerPuppets 1+1",
				"DinoProjectsFlipbook 3+1", "DinoProjectsGlider 1+2", "DinoProjectsMask 1+1", "EnvelopeProject 1+1",
				"GreetingCardProject 1+1", "InstructionFolderProject 1+0", "NotepaperProject 1+0", "PaperAirplaneProject 1+1",
				"PaperFlowerProject 1+1", "PaperFrogProject 1+2", "PaperMobileProject 2+1", "PaperPencilHolderProject 1+1",
				"PaperPictureFrameProject 1+1", "PaperPrincessProject 1+1", "PaperSupermanProject 1+1", "PartyCrownProject 1+1",
				"PartyGiftTagProject 1+1", "PartyHatProject 1+1", "PartyInvitationProject 1+1", "PartyMenuProject 1+0",
				"PartyNameCardProject 1+1", "PartyPlacematProject 1+0", "PartySignProject 1+0", "PritevioProjectsChecklist 1+0",
				"PritevioProjectsExplorerHat 2+2", "PritevioProjectsMapMaker 1+0", "PritevioProjectsStarPocket 1+1",
				"RalvovikProjectsBibbleMask 1+1", "RalvovikProjectsDollOutfits 2+1", "RalvovikProjectsDolls 1+1",
				"RalvovikProjectsPendant 1+1", "TalrefenProjectsAnimalFactsCard 2+1", "TalrefenProjectsBadge 1+1",
				"TalrefenProjectsJungleDiorama 2+1", "TalrefenProjectsScope 1+1" };
			ArrayList found = new ArrayList();
			Hashtable seen = new Hashtable();
			foreach (Node.AcsID pack in new Node.AcsID[] { Node.AcsID.AcsBase, Node.AcsID.AcsRalvovik, Node.AcsID.AcsTalrefen, Node.AcsID.AcsDino, Node.AcsID.AcsPritevio })
				foreach (string menu in Clicks(Program.Studio(pack).GetCurrentMenu()))
				{
					// Only menu buttons whose handlers end in "ProjectsClick", plus "CraftsClick",
					// lead to projects.
					if (!menu.EndsWith("ProjectsClick") && menu != "CraftsClick")
						continue;
					Program.Tap(menu);
					foreach (string click in Clicks(Program.CurrentMenu()))
					{
						// Opening a project leaves the menu, so each choice starts from a fresh
						// studio and taps the menu again.
						World world = Program.Studio(pack);
						Program.Tap(menu);
						Program.Tap(click);
						Project project = world.GetCurrentProject();
						if (project == null || seen.Contains(project.GetType()))		// a book starts at its menu
							continue;
						// A project type reached from several menus is counted only once.
						seen[project.GetType()] = project;
						RunToPrintStep(project);
						Bitmap[] pages = project.GenerateProjectOutput();
						Bitmap[] instructions = project.ObtainProjectInstructions();
						// A project without instructions counts 0.
						found.Add(project.GetType().Name + " " + pages.Length + "+" + (instructions == null ? 0 : instructions.Length));
						PrintUtilities.DisposeAll(pages);
						if (instructions != null)
							PrintUtilities.DisposeAll(instructions);
					}
					Program.Studio(pack);
				}
			// Ordinal sorting makes the order independent of culture, matching expected.
			found.Sort(StringComparer.Ordinal);
			Assert.Equal(string.Join("\n", expected), string.Join("\n", (string[])found.ToArray(typeof(string))));
		}

		// The click handlers of the buttons on a menu, but for going back.
		private static ArrayList Clicks(Node menu)
		{
			ArrayList clicks = new ArrayList();
			// Throws if the menu is not a Container.
			foreach (Node button in ((Container)menu).m_childNode)
				foreach (string name in Program.Handlers(button).Split(' '))
					if (name.EndsWith("Click") && !clicks.Contains(name))
						clicks.Add(name);
			return clicks;
		}

		[Fact]
		public void ABookTakesEachPageTypeUpToSevenPagesAndEachPackHasItsBook()
		{
			World world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("BookClick");
			BookProject book = null;
			// Seven pages, the last three blank; types holds the page code each one must report.
			string[] clicks = { "TitleClick", "PicTypeClick", "TypeClick", "ComicClick", "BlankClick", "BlankClick", "BlankClick" };
			string[] types = { "TL", "PT", "TY", "CM", "BL", "BL", "BL" };
			for (int i = 0; i < clicks.Length; i++)
			{
				Assert.IsType<CreateABookMenu>(Program.CurrentMenu());
				Program.Tap(clicks[i]);
				Assert.Null(Program.CurrentMenu());
				book = Assert.IsType<BookProject>(world.GetCurrentProject());
				Assert.Equal(types[i], ((DesignBookProjectStep)book.GetCurrentProjectStep()).GetPageType());
				// Taps the book's own next button, which brings back the page-type menu.
				Program.Tap((Node)Get(book, "m_nextButton"));
			}
			// the seventh page has no next: the book can take no more pages
			Assert.Null(Program.CurrentMenu());
			Bitmap[] output = book.GenerateProjectOutput();
			// One bitmap per page.
			Assert.Equal(7, output.Length);
			PrintUtilities.DisposeAll(output);

			Node.AcsID[] packs = { Node.AcsID.AcsRalvovik, Node.AcsID.AcsTalrefen, Node.AcsID.AcsPritevio };
			string[] menus = { "RalvovikProjectsClick", "TalrefenProjectsClick", "PritevioProjectsClick" };
			string[] books = { "ScrapbookClick", "AlbumClick", "JournalClick" };
			Type[] kinds = { typeof(RalvovikProjectsScrapbook), typeof(TalrefenProjectsAlbum), typeof(PritevioProjectsJournal) };
			// The four arrays run in parallel: the pack, its projects menu, its book button and
			// the book's type.
			for (int i = 0; i < packs.Length; i++)
			{
				world = Program.Studio(packs[i]);
				Program.Tap(menus[i]);
				Program.Tap(books[i]);
				Assert.IsType<CreateABookMenu>(Program.CurrentMenu());
				Program.Tap("PicTypeClick");
				Assert.IsType(kinds[i], world.GetCurrentProject());
				Assert.IsAssignableFrom<DesignBookProjectStep>(world.GetCurrentProject().GetCurrentProjectStep());
			}
		}
	}
}
