/*
 * Tests the gallery, saving and reopening projects, sharing, printing, volume, the parent utility,
 * passwords and power off, end to end. These tests write to the real user folders under FilePaths
 * and to the registry. So each one finds the files it made by comparing directory listings taken
 * before and after an action, deletes what it made, and restores the settings it changed in
 * finally blocks. Thumbnails are gallery files ending in _T.png; each one's project folder has the
 * same name without that suffix, under the projects folder.
 */
using System;
using System.IO;
using Keys = System.Windows.Forms.Keys;
using Xunit;

using DACS.Nodes;
using DACS.Nodes.MenuComponents;

namespace DACS.Tests
{
	// The gallery, the child and parent utility menus, power off.
	public class GalleryTests
	{
		// A free drawing with paint at (300, 300).
		private static World PaintedDrawing()
		{
			World world = ConsoleTests.FreeDrawing();
			Program.Press(Keys.F5);
			Program.Tap(300, 300);
			return world;
		}

		private static string[] Thumbnails()
		{
			return Directory.GetFiles(FilePaths.DACSThisUserGallery, "*_T.png");
		}

		private static string NewFile(string[] before, string[] after)
		{
			// Returns the first path in after that is missing from before, or null when no new
			// file appeared.
			return Array.Find(after, delegate(string f) { return Array.IndexOf(before, f) < 0; });
		}

		private static string ProjectFolder(string thumb)
		{
			// For example ".../PRJ.FreedrawProject.000003_T.png" maps to the projects folder plus
			// "/PRJ.FreedrawProject.000003".
			return FilePaths.DACSThisUserProjects + "/" + Path.GetFileName(thumb).Replace("_T.png", "");
		}

		[Fact]
		public void SavedDrawingOpensFromTheGalleryAndIsDeletedAfterYes()
		{
			World world = PaintedDrawing();
			string[] before = Thumbnails();
			Program.Press(Keys.U);
			Program.Tap("saveButton_Click");
			string thumb = NewFile(before, Thumbnails());
			// A saved drawing's folder holds one PNG for the background layer and one for the
			// foreground layer of the first page.
			Assert.True(File.Exists(ProjectFolder(thumb) + "/s0_b.png"));
			Assert.True(File.Exists(ProjectFolder(thumb) + "/s0_f.png"));

			// the newest item comes first: open it
			Program.Tap("galleryButton_Click");
			// m_gallery is private and read by reflection; item 0 must be the thumbnail just
			// saved.
			Assert.Equal(thumb, ((GalleryData)Program.Field(typeof(GalleryMenu), "m_gallery").GetValue(Program.CurrentMenu()))[0]);
			Program.Tap("SelectChoice");
			Program.Tap("OnClickOk");
			Program.Tap("OnClickNo");		// the save prompt for the drawing on screen
			Assert.IsType<DACS.Nodes.Projects.FreedrawProject>(world.GetCurrentProject());
			Assert.True(world.IsPaintingEnabled());

			Program.Press(Keys.U);
			Program.Tap("galleryButton_Click");
			Program.Tap("SelectChoice");
			Program.Tap("OnClickTrash");
			// Trash followed by Yes deletes both the thumbnail and the whole project folder.
			Program.Tap("OnClickYes");
			Assert.False(File.Exists(thumb));
			Assert.False(Directory.Exists(ProjectFolder(thumb)));
		}

		[Fact]
		public void AGuidedProjectFromTheRenamedFilesAndABookReopenFromTheGallery()
		{
			// Two starting paths: a paper project, reached by three taps, and a book, reached by
			// two.
			string[][] starts = { new string[] { "PaperProjectsClick", "NotepaperClick", "MoveToNextStep" }, new string[] { "BookClick", "TitleClick" } };
			foreach (string[] start in starts)
			{
				World world = Program.Studio(Node.AcsID.AcsBase);
				foreach (string click in start)
					Program.Tap(click);
				Type kind = world.GetCurrentProject().GetType();
				string[] before = Thumbnails();
				Program.Press(Keys.U);
				Program.Tap("saveButton_Click");
				string thumb = NewFile(before, Thumbnails());
				Program.Tap("galleryButton_Click");
				Program.Tap("SelectChoice");
				Program.Tap("OnClickOk");
				// The save prompt may or may not appear here, so No is tapped only when it does.
				if (Program.CurrentMenu() is SaveProjectMenu)
					Program.Tap("OnClickNo");
				Assert.IsType(kind, world.GetCurrentProject());
				// Cleanup runs inline, after the type check for each kind of project.
				File.Delete(thumb);
				Directory.Delete(ProjectFolder(thumb), true);
			}
		}

		[Fact]
		public void ChildUtilitySharesPrintsAndKeepsTheVolume()
		{
			PaintedDrawing();
			Program.Press(Keys.U);
			string[] before = Directory.GetFiles(FilePaths.DACSThisUserShare);
			Program.Tap("shareButton_Click");
			string shared = NewFile(before, Directory.GetFiles(FilePaths.DACSThisUserShare));
			using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(shared))
				Assert.True(page.Width > 0);
			File.Delete(shared);

			// one page to the default printer, if there is one: the session's count of pages is put back
			System.Reflection.FieldInfo pages = Program.Field(typeof(DACSPrint), "m_pagesPrintedThisSession");
			int printed = (int)pages.GetValue(null);
			string volume = PersistentData.getValueOf("VolumeFractionOfRange");
			try
			{
				Program.Tap("printButton_Click");
				Assert.Equal(printed + (new System.Drawing.Printing.PrinterSettings().IsValid ? 1 : 0), (int)pages.GetValue(null));
				Assert.IsType<ChildUtilityMenu>(Program.CurrentMenu());

				// Two taps on the decrease button must lower the stored fraction below its
				// starting value.
				Program.Tap("decreaseVolumeButton_Click");
				Program.Tap("decreaseVolumeButton_Click");
				double set = double.Parse(PersistentData.getValueOf("VolumeFractionOfRange"), System.Globalization.CultureInfo.InvariantCulture);
				Assert.True(set < double.Parse(volume, System.Globalization.CultureInfo.InvariantCulture));
				Program.Tap("okButton_Click");
				Program.Press(Keys.U);
				VolumeControl control = (VolumeControl)Program.Find(delegate(Node n) { return n is VolumeControl; });
				// Reopening the utility menu must show the saved fraction, compared to 6 decimal
				// places.
				Assert.Equal(set, control.FractionOfRange, 6);
			}
			finally
			{
				// Both the page counter and the audio volume are put back, whatever the test's
				// outcome.
				pages.SetValue(null, printed);
				AudioPlayer.VolumeFractionOfRange = double.Parse(volume, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		[Fact]
		public void PicturesAddedByTheParentAreTheLastStampAndBackgroundCategory()
		{
			string added = FilePaths.DACSThisUserAddPictures + "/dog.png";
			using (System.Drawing.Bitmap dog = new System.Drawing.Bitmap(40, 30))
				dog.Save(added, System.Drawing.Imaging.ImageFormat.Png);
			try
			{
				Program.Studio(Node.AcsID.AcsBase);
				string[][][] stamps = (string[][][])Program.Field(typeof(Node), "m_paintMediumTextureFileName").GetValue(null);
				string[][] backgrounds = (string[][])Program.Field(typeof(Node), "m_backgroundFileName").GetValue(null);
				// The added picture must appear as the last category of stamp set 3 and as the
				// last background category, each as a one-file list.
				Assert.Equal(new string[] { added }, stamps[3][stamps[3].Length - 1]);
				Assert.Equal(new string[] { added }, backgrounds[backgrounds.Length - 1]);
			}
			finally
			{
				File.Delete(added);
			}
		}

		[Fact]
		public void ParentUtilityOpensOnlyWithThePasswordAndKeepsItsSettings()
		{
			string password = PersistentData.getValueOf("Password");
			string hint = PersistentData.getValueOf("HintQuestionIndex");
			try
			{
				PersistentData.setValueOf("PasswordSet", "Y");
				PersistentData.setValueOf("Password", "ABC1");
				PersistentData.setValueOf("PrintLimitSelected", "N");
				PersistentData.setValueOf("MaxPrintPagesPerSession", "05");
				Program.Studio(Node.AcsID.AcsBase);
				Program.Press(Keys.U);
				Program.Tap("OnClickParentUtil");
				// A wrong password must leave the child utility menu on screen.
				Program.Type("ABC2");
				Program.Tap("OnClickOK");
				Assert.IsType<ChildUtilityMenu>(Program.CurrentMenu());
				Program.Tap("OnClickParentUtil");
				Program.Type("ABC1");
				Program.Tap("OnClickOK");
				Assert.IsType<ParentUtilityMenu>(Program.CurrentMenu());

				// print tab: limit the prints to 15 a session
				Program.Tap(221, 431);
				// One Increase tap takes the limit from 05 to 15 and turns the print limit on, as
				// the next asserts show; 16 pages then exceed it.
				Program.Tap("Increase");
				Program.Tap("onClickOK");
				Assert.Equal("Y", PersistentData.getValueOf("PrintLimitSelected"));
				Assert.Equal("15", PersistentData.getValueOf("MaxPrintPagesPerSession"));
				Assert.True(DACSPrint.IsPrintLimitReached(16));

				// the help tab's questions open their answers; the version tab shows the base version
				Program.Tap("OnClickParentUtil");
				Program.Type("ABC1");
				Program.Tap("OnClickOK");
				ParentUtilityMenu menu = (ParentUtilityMenu)Program.CurrentMenu();
				Program.Tap(600, 207);
				// Tab indices as the asserts expect them: password 1, help 2, version 3, and 10
				// for the opened answer.
				Assert.Equal(2, menu.m_tabIndex);
				Program.Tap("StartMenuAnswer2");
				Assert.Equal(10, menu.m_tabIndex);
				Program.Tap("BackToHelp");
				Program.Tap(765, 207);
				Assert.Equal(3, menu.m_tabIndex);
				TextBox version = (TextBox)Program.Field(typeof(ParentUtilityMenu), "versionBase").GetValue(menu);
				Assert.Equal(DACSEnvironment.DACSRegistry.getBaseVersion(), version.Text);

				// password tab: a new password and the next hint question, then no password at all
				Program.Tap(395, 207);
				Assert.Equal(1, menu.m_tabIndex);
				Program.Type("NEW2");
				Program.Tap("nextHintImage");
				Program.Tap(178, 294);
				Program.Tap("passwordSet");
				Assert.Equal("NEW2", PersistentData.getValueOf("Password"));
				// The hint question advances by one modulo 4, so a stored "3" becomes "0".
				Assert.Equal(((int.Parse(hint) + 1) % 4).ToString(), PersistentData.getValueOf("HintQuestionIndex"));
				// After the tap at (178, 294), no password is set, so the parent utility opens
				// without a password prompt.
				Assert.Equal("N", PersistentData.getValueOf("PasswordSet"));
				Program.Tap("OnClickParentUtil");
				Assert.IsType<ParentUtilityMenu>(Program.CurrentMenu());
			}
			finally
			{
				PersistentData.setValueOf("HintQuestionIndex", hint);
				PersistentData.setValueOf("Password", password);
				PersistentData.setValueOf("PasswordSet", "N");
				EnvironmentTests.SetSetting("PrintLimitSelected", null);
				EnvironmentTests.SetSetting("MaxPrintPagesPerSession", null);
			}
		}

		[Fact]
		public void PowerOffSavesTheDrawingAWrongPasswordGoesBackToItTheRightOneEndsTheProgram()
		{
			string password = PersistentData.getValueOf("Password");
			try
			{
				PersistentData.setValueOf("PasswordSet", "Y");
				PersistentData.setValueOf("Password", "ABC1");
				World world = PaintedDrawing();
				string[] before = Thumbnails();
				Program.Press(Keys.F12);
				Program.Tap("SaveProjectFiles");
				string thumb = NewFile(before, Thumbnails());
				Assert.NotNull(thumb);
				// Power off offers to save first; SaveProjectFiles must write a new thumbnail
				// before the password prompt appears.
				Assert.IsType<PasswordControl>(Program.CurrentMenu());
				Program.Type("XYZ");
				Program.Tap("OnClickOK");
				// A wrong password closes the prompt and returns to the drawing, with painting
				// enabled.
				Assert.Null(Program.CurrentMenu());
				Assert.True(world.IsPaintingEnabled());
				GalleryHelper.Delete(thumb);

				// off again, the right password: the program ends
				Program.Press(Keys.F12);
				// Power off, then No to the save prompt and the right password, must dispose the
				// main form.
				Program.Press(Keys.F12);
				Program.Tap("OnClickNo");
				Program.Type("ABC1");
				Program.Tap("OnClickOK");
				Assert.True(DACSForm.theForm.IsDisposed);
			}
			finally
			{
				// This keeps a failure midway from leaving the power switched off for the tests
				// that follow.
				if (!DACSForm.theForm.IsDisposed && !(bool)Program.Field(typeof(DACS_IO.Console), "m_powerOn").GetValue(DACS_IO.Console.theConsole))
					Program.Press(Keys.F12);		// the switch back on
				PersistentData.setValueOf("Password", password);
				PersistentData.setValueOf("PasswordSet", "N");
			}
		}

		[Fact]
		public void NextNamesFollowTheHighestNumberInUse()
		{
			// A GUID-named temporary folder keeps this test away from real user files and from
			// earlier runs.
			string folder = Path.Combine(Path.GetTempPath(), "dacs-names-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				Assert.Equal("Share000001", FilePaths.nextFileName(folder, "Share"));
				File.WriteAllText(folder + "/Share000001.png", "");
				File.WriteAllText(folder + "/Share000007.png", "");
				File.WriteAllText(folder + "/Gallery000009.png", "");
				// The next number follows the highest in use, 7 becoming 8, padded to six digits;
				// Gallery000009 has another prefix and is ignored.
				Assert.Equal("Share000008", FilePaths.nextFileName(folder, "Share"));
				Assert.Equal("PRJ.FreedrawProject.000001", FilePaths.nextFolderName(folder, "PRJ.FreedrawProject."));
				Directory.CreateDirectory(folder + "/PRJ.FreedrawProject.000002");
				Directory.CreateDirectory(folder + "/PRJ.BookProject.000005");
				// Folder names follow the same rule: 000002 gives 000003, and the BookProject
				// folder is not counted.
				Assert.Equal("PRJ.FreedrawProject.000003", FilePaths.nextFolderName(folder, "PRJ.FreedrawProject."));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void GalleryListsNewestFirstAndOnlyThisPacksProjects()
		{
			Program.Started();
			string[] names = { "PRJ.FreedrawProject.900001", "PRJ.RalvovikProjectsDolls.900002", "PRJ.FreedrawProject.900003" };
			string[] thumbs = new string[names.Length];
			Node.AcsID active = Node.m_AcsActive;
			try
			{
				for (int i = 0; i < names.Length; i++)
				{
					thumbs[i] = FilePaths.DACSThisUserGallery + "/" + names[i] + "_T.png";
					File.WriteAllText(thumbs[i], "");
					// The offsets are +10 days for i = 0, +11 for i = 1 and 10 − 2 = +8 for i = 2,
					// so newest first the order is 1, 0, 2, with all three dated ahead of any real
					// gallery file.
					File.SetLastWriteTimeUtc(thumbs[i], DateTime.UtcNow.AddDays(10 + i * ((i == 2) ? -1 : 1)));
				}
				Node.m_AcsActive = Node.AcsID.AcsBase;
				string[] items = new GalleryData().Items;
				// In the Base pack the Ralvovik project is left out, giving 0 then 2; with
				// Ralvovik active all three are listed, in date order.
				Assert.Equal(new string[] { thumbs[0], thumbs[2] }, new string[] { items[0], items[1] });
				Assert.DoesNotContain(thumbs[1], items);
				Node.m_AcsActive = Node.AcsID.AcsRalvovik;
				items = new GalleryData().Items;
				Assert.Equal(new string[] { thumbs[1], thumbs[0], thumbs[2] }, new string[] { items[0], items[1], items[2] });
			}
			finally
			{
				Node.m_AcsActive = active;
				foreach (string thumb in thumbs)
					File.Delete(thumb);
			}
		}

		[Fact]
		public void OnlyThePasswordsFirstEightLettersCount()
		{
			string password = PersistentData.getValueOf("Password");
			try
			{
				PersistentData.setValueOf("Password", "ABCDEFGHIJ");
				// A ten-letter password is cut to its first eight letters; a shorter one is kept
				// as it is.
				Assert.Equal("ABCDEFGH", PasswordControl.GetCurrentPassword());
				PersistentData.setValueOf("Password", "AB1");
				Assert.Equal("AB1", PasswordControl.GetCurrentPassword());
			}
			finally
			{
				PersistentData.setValueOf("Password", password);
			}
		}
	}
}
