/*
 * Shows a yes/no dialog that saves a project when the file system reports free space, and
 * otherwise first offers to delete a gallery item. The no button and a completed save both end in
 * the MenuDoneCallback given to the constructor. A confirmed delete instead clears the buttons and
 * rebuilds this menu as the save dialog.
 */
using System;
using DACS;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Images;


namespace DACS.Nodes.MenuComponents
{
		public sealed class SaveProjectMenu : Menu
	{
		Project m_project;
		MenuDoneCallback m_onDone;

		public SaveProjectMenu (Node parentNode, Project project, MenuDoneCallback done) : base (parentNode) {
			
			m_project = project;
			m_onDone = done;
			// The choice is made only here; after a delete, the save dialog is built without
			// checking space again.
			if (DACSEnvironment.FileSystem.IsSpaceAvailable()) {
				BuildSaveMenu ();
			} else {
				BuildDeleteMenu ();
			}

		}

		private void BuildSaveMenu () {
			String imagePath = FilePaths.BaseSaveDialog + @"/";
			m_menuImage = new TextureImage (m_CANVAS_WIDTH, m_CANVAS_HEIGHT, imagePath + "A1UTSVWN01.png");
			HighlightedButton yes = new HighlightedButton (this, 346, 340, imagePath + "A1UTSVWN02.png", imagePath + "A1UTSVWN04.png" );
			yes.Rollover += new ButtonRolloverEventHandler (OnRolloverSaveYes);
			yes.Click += new ButtonClickEventHandler (SaveProjectFiles);
			HighlightedButton no = new HighlightedButton (this, 545, 340, imagePath + "A1UTSVWN03.png", imagePath + "A1UTSVWN04.png");
			no.Rollover += new ButtonRolloverEventHandler (OnRolloverSaveNo);
			no.Click += new ButtonClickEventHandler (OnClickNo);
			// Added after OnClickNo, so the select sound plays before the callback runs.
			no.Click += new ButtonClickEventHandler (m_onDone.Invoke);
			m_childNode.Add (yes);
			m_childNode.Add (no);
			Sound.say ("p02645");
		}

		private void BuildDeleteMenu () {
			String imagePath = FilePaths.BaseDeleteDialog + @"/";
			m_menuImage = new TextureImage (m_CANVAS_WIDTH, m_CANVAS_HEIGHT, imagePath + "A1UTDLWN01.png");
			HighlightedButton yes = new HighlightedButton (this, 346, 340, imagePath + "A1UTDLWN02.png", imagePath + "A1UTDLWN04.png" );
			yes.Rollover += new ButtonRolloverEventHandler (OnRolloverDeleteYes);
			yes.Click += new ButtonClickEventHandler (DeleteGalleryItem);
			HighlightedButton no = new HighlightedButton (this, 545, 340, imagePath + "A1UTDLWN03.png", imagePath + "A1UTDLWN04.png");
			no.Rollover += new ButtonRolloverEventHandler (OnRolloverDeleteNo);
			no.Click += new ButtonClickEventHandler (OnClickNo);
			no.Click += new ButtonClickEventHandler (m_onDone.Invoke);
			m_childNode.Add (yes);
			m_childNode.Add (no);
			Sound.Sfx ("Full");
			Sound.say ("p02661");
		}

		private void OnRolloverSaveYes () {
			Sound.Sfx("Highlight");
			Sound.say("p03020");
		}

		private void OnRolloverSaveNo () {
			Sound.Sfx("Highlight");
			Sound.say("p03030");
		}

		private void OnRolloverDeleteYes () {
			Sound.Sfx("Highlight");
			Sound.say("p02670");
		}

		private void OnRolloverDeleteNo () {
			Sound.Sfx("Highlight");
			Sound.say("p02680");
		}

		private void OnClickNo () {
			Sound.Sfx("Select");
		}

		private void SaveProjectFiles () {
			Sound.Sfx("Save");
			m_project.Save();
			// Lookup tables are reloaded after the save and before the callback hands control
			// back.
			Node.LoadLookupTables();
			m_onDone ();
		}

		private void DeleteGalleryItem () {
			Sound.Sfx("Trash");
			GalleryData gData = new GalleryData ();
			// Deletes the entry at Count - 1, the last one GalleryData lists. With an empty
			// gallery nothing is deleted, but the menu still switches to the save dialog.
			if (gData.Count > 0) {
				string name = gData [gData.Count - 1];
				GalleryHelper.Delete (name);
			}
			Node.LoadLookupTables();
			// The old yes/no pair is removed before BuildSaveMenu adds its own, so only two
			// buttons remain.
			m_childNode.Clear();
			BuildSaveMenu();
		}
	}
}
