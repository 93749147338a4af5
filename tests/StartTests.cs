/*
 * Drives the running DACS program through the Program helper by starting the world, tapping named
 * handlers, typing text and pressing keys. Each test then checks the current menu's type or values
 * in PersistentData. Program.Until polls a condition up to a limit and returns whether the
 * condition came true. PersistentData is shared by all tests, so a test that sets PasswordSet to
 * "Y" puts it back to "N" at its end.
 */
using System;
using System.Collections;
using Xunit;

using DACS.Nodes;
using DACS.Nodes.MenuComponents;

namespace DACS.Tests
{
	// The start, the first run and closing the window, from DACS's start.
	public class StartTests
	{
		[Fact]
		public void FirstRunCreatesThePasswordThenOffersThePacks()
		{
			World world = Program.Started();
			// Setting these before the splash makes the start expect a first run: a
			// password-creation menu, with Installation reset to "0".
			PersistentData.setValueOf("Installation", "1");
			PersistentData.setValueOf("PasswordSet", "Y");
			world.StartDACSSplash();
			Assert.True(Program.Until(delegate { return Program.CurrentMenu() is ParentUtilityMenu; }, 30));
			Assert.True(((ParentUtilityMenu)Program.CurrentMenu()).IsPassCreate());
			Assert.Equal("0", PersistentData.getValueOf("Installation"));

			Program.Type("ABC1");
			Program.Tap("passwordSet");
			Assert.Equal("ABC1", PersistentData.getValueOf("Password"));
			Assert.IsType<GlobalChoiceMenu>(Program.CurrentMenu());

			// the next start goes straight to the packs
			world.StartDACSSplash();
			Assert.True(Program.Until(delegate { return Program.CurrentMenu() is GlobalChoiceMenu; }, 30));
			// Restores the shared flag so other tests don't start behind a password.
			PersistentData.setValueOf("PasswordSet", "N");
		}

		[Fact]
		public void EachInstalledPackPlaysItsIntroAndOpensItsStudio()
		{
			World world = Program.Started();
			// Reads a private static field through reflection, so the loop count of five matches
			// the number of installed packs.
			Assert.Equal(5, (int)Program.Field(typeof(Node), "m_numAccessories").GetValue(null));
			Hashtable studios = new Hashtable();
			for (int i = 0; i < 5; i++)
			{
				world.StartGlobalChoiceMenu();
				Program.Tap("MoveToNextAccessory");
				Program.Tap("OnIntroClick");
				Assert.True(Program.Until(delegate { return Program.CurrentMenu() != null && Program.CurrentMenu().GetType().Name.EndsWith("ProjectStudioMenu"); }, 60));
				// Keyed by the pack active after each pass, so each of the five passes must reach
				// a different pack for every assertion below to find an entry.
				studios[Node.m_AcsActive] = Program.CurrentMenu().GetType().Name;
			}
			Assert.Equal("ProjectStudioMenu", studios[Node.AcsID.AcsBase]);
			Assert.Equal("RalvovikProjectStudioMenu", studios[Node.AcsID.AcsRalvovik]);
			Assert.Equal("TalrefenProjectStudioMenu", studios[Node.AcsID.AcsTalrefen]);
			Assert.Equal("DinoProjectStudioMenu", studios[Node.AcsID.AcsDino]);
			Assert.Equal("PritevioProjectStudioMenu", studios[Node.AcsID.AcsPritevio]);
		}

		[Fact]
		public void ClosingTheWindowAsksForTheShutdownPassword()
		{
			PersistentData.setValueOf("PasswordSet", "Y");
			Program.Studio(Node.AcsID.AcsBase);		// no drawing left to save
			DACSForm.theForm.Close();
			// The close is expected to be held back: the form stays undisposed and a password
			// prompt becomes the current menu.
			Assert.False(DACSForm.theForm.IsDisposed);
			Assert.IsType<PasswordControl>(Program.CurrentMenu());
			PersistentData.setValueOf("PasswordSet", "N");
		}
	}
}

namespace DACS.Tests
{
	public class InactivityTests
	{
		[Fact]
		public void TheStudiosIdlePromptPlaysAfterAQuietSpellAndANewMenuOrTheStylusPutsItOff()
		{
			// The condition locks SyncRoot while it reads the list of played files and keeps the
			// first file that matches in said.
			ArrayList played = Microsoft.DirectX.AudioVideoPlayback.Audio.Played;
			string said = null;		// the first of the studio's prompts (p03...) played
			Program.Condition prompted = delegate
			{
				lock (played.SyncRoot)
					foreach (string file in played)
						if (file.Contains("p03"))
							return (said = file) != null;
				return false;
			};

			// the studio is entered from the pack choice; the stylus stays still
			World world = Program.Studio(Node.AcsID.AcsBase);
			// Clearing first means only prompts played after entering the studio count.
			played.Clear();
			Assert.True(Program.Until(prompted, 25));
			Assert.Contains("p03090", said);

			world.StartGlobalChoiceMenu();
			played.Clear();
			Assert.False(Program.Until(prompted, 18));

			// a stylus that keeps moving puts the prompt off
			Program.Studio(Node.AcsID.AcsBase);
			played.Clear();
			Assert.False(Program.Until(delegate
			{
				// The x position switches between 600 and 610 each second, because TickCount /
				// 1000 % 2 is 0 or 1, times 10. A WM_MOUSEMOVE (0x0200) is also passed to the
				// console filter on each poll.
				System.Windows.Forms.Cursor.Position = new System.Drawing.Point(600 + Environment.TickCount / 1000 % 2 * 10, 500);
				System.Windows.Forms.Message move = System.Windows.Forms.Message.Create(DACSForm.theForm.Handle, 0x0200, IntPtr.Zero, IntPtr.Zero);
				DACS_IO.Console.theConsole.PreFilterMessage(ref move);
				return prompted();
			}, 18));
			world.StartGlobalChoiceMenu();
		}

		[Fact]
		public void OpeningOrClosingATrayRemovesTheToolFlashes()
		{
			World world = ConsoleTests.FreeDrawing();
			Program.Condition flashing = delegate
			{
				// The flash is found by its animation id, the same 1001 passed to StartHelpFlash.
				return Program.Find(delegate(Node n) { return n is AnimationSequence2D && ((AnimationSequence2D)n).m_animationID == 1001; }) != null;
			};
			world.StartHelpFlash(1001);
			Assert.True(flashing());
			Program.Press(System.Windows.Forms.Keys.D);
			Assert.False(flashing());
			world.StartHelpFlash(1001);
			// A second press of D, after a new flash starts, must remove that flash as well.
			Program.Press(System.Windows.Forms.Keys.D);
			Assert.False(flashing());
		}

		[Fact]
		public void AProjectsIntroStepInvitesTheChildToFetchItsSupplies()
		{
			World world = Program.Studio(Node.AcsID.AcsBase);
			Program.Tap("PaperProjectsClick");
			Program.Tap("CardClick");
			Assert.IsType<DACS.Nodes.Projects.GreetingCardProject>(world.GetCurrentProject());
			Assert.NotNull(Program.Find(delegate(Node n) { return n is HelpSupplyInvite; }));
		}
	}
}
