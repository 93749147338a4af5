/*
 * Builds a utility menu with a background, buttons for print, save, share, the parent utility
 * menu, the gallery and closing, and a volume control with step buttons. Whether print, save and
 * share get handlers depends on the static remembered project when the menu is built. Print also
 * depends on the print limit. Print, save and share act on that same static project. Each then
 * shows a short two-keyframe animation with an overlay, added to the world's child list, and the
 * animation's Finished event removes it through World.RemoveAnimation. The parent button goes
 * through a password control when one is stored.
 */
namespace DACS.Nodes.MenuComponents
{
	using System;
	using DACS;
	using DACS.Images;
	using DACS.Nodes.MenuComponents.Buttons;

	public sealed class ChildUtilityMenu : Menu
	{
		/// <summary>
		/// Kept as a field because the volume step handlers read and change it after construction.
		/// </summary>
		VolumeControl m_volume;

		public ChildUtilityMenu(Node parentNode) : base(parentNode)
		{
			// Folder prefix for every image of this menu; the trailing slash lets plain file names
			// be appended.
			string A1_UTMEN = FilePaths.BaseUtilitiesChild + "/";

			m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
				A1_UTMEN + "A1UTMEN001.png");

			HighlightedButton printButton, saveButton, shareButton;
			// Print, save and share get Click handlers only on this branch, so those handlers use
			// m_rememberedProject without a null check and rely on the check made here.
			if (DACS.Nodes.Node.m_rememberedProject != null &&
				DACS.Nodes.Node.m_rememberedProject.IsSavable()) //re-activate buttons
			{
				saveButton = new HighlightedButton
					(this, 380 , 150 , 
					A1_UTMEN + "A1UTMEN006.png", A1_UTMEN + "A1UTMEN003.png");

				shareButton = new HighlightedButton
					(this, 500, 310, 
					A1_UTMEN + "A1UTMEN010.png", A1_UTMEN + "A1UTMEN003.png");

				saveButton.Rollover +=
					new ButtonRolloverEventHandler(saveButton_OnTop);
				saveButton.Click +=
					new ButtonClickEventHandler(saveButton_Click);

				shareButton.Rollover +=
					new ButtonRolloverEventHandler(shareButton_OnTop);
				shareButton.Click +=
					new ButtonClickEventHandler(shareButton_Click);

				// Once the print limit is reached, the print button gets the same image for both
				// states and only a rollover prompt, with no Click handler.
				if (DACSPrint.IsPrintLimitReached(1))
				{
					printButton = new HighlightedButton
						(this, 140 , 150 , 
						A1_UTMEN + "A1UTMEN005.png", A1_UTMEN + "A1UTMEN005.png");

					printButton.Rollover +=
						new ButtonRolloverEventHandler(PrintLimited);
				}
				else
				{
					printButton = new HighlightedButton
						(this, 140 , 150 , 
						A1_UTMEN + "A1UTMEN004.png", A1_UTMEN + "A1UTMEN003.png");
					
					printButton.Rollover +=
						new ButtonRolloverEventHandler(printButton_OnTop);
					printButton.Click +=
						new ButtonClickEventHandler(printButton_Click);
					}
			}
			else //disable buttons
			{
				// Without a savable project, print, save and share are still created and added as
				// children, but with one image for both states and no handlers.
				printButton = new HighlightedButton
					(this, 140 , 150 , 
					A1_UTMEN + "A1UTMEN005.png", A1_UTMEN + "A1UTMEN005.png");

				saveButton = new HighlightedButton
					(this, 380 , 150, 
					A1_UTMEN + "A1UTMEN007.png", A1_UTMEN + "A1UTMEN007.png");

				shareButton = new HighlightedButton
					(this, 500, 310, 
					A1_UTMEN + "A1UTMEN030.png", A1_UTMEN + "A1UTMEN030.png");
			}
			
			HighlightedButton parentButton = new HighlightedButton
				(this, 628, 150, 
				A1_UTMEN + "A1UTMEN008.png", A1_UTMEN + "A1UTMEN003.png");

			parentButton.Rollover +=
				new ButtonRolloverEventHandler(parentButton_OnTop);
			parentButton.Click +=
				new ButtonClickEventHandler(OnClickParentUtil);

			HighlightedButton galleryButton = new HighlightedButton
				(this, 260, 310, 
				A1_UTMEN + "A1UTMEN009.png", A1_UTMEN + "A1UTMEN003.png");

			galleryButton.Rollover +=
				new ButtonRolloverEventHandler(galleryButton_OnTop);
			galleryButton.Click +=
				new ButtonClickEventHandler(galleryButton_Click);

			HighlightedButton okButton = new HighlightedButton
				(this, 620, 430, 
				A1_UTMEN + "A1UTMEN011.png", A1_UTMEN + "A1UTMEN027.png");
			okButton.Rollover +=
				new ButtonRolloverEventHandler(okButton_OnTop);
			okButton.Click +=
				new ButtonClickEventHandler(okButton_Click);

			m_volume = new VolumeControl
				(this, 100, 500, A1_UTMEN + "A1UTMEN012.png");

			HighlightedButton decreaseVolumeButton =
				new HighlightedButton
					(this, 240, 496,
					A1_UTMEN + "A1UTMEN013.png", A1_UTMEN + "A1UTMEN028.png");
			decreaseVolumeButton.Rollover +=
				new ButtonRolloverEventHandler(decreaseVolumeButton_OnTop);
			decreaseVolumeButton.Click +=
				new ButtonClickEventHandler(decreaseVolumeButton_Click);

			HighlightedButton increaseVolumeButton =
				new HighlightedButton
					(this, 440, 496,
					A1_UTMEN + "A1UTMEN014.png", A1_UTMEN + "A1UTMEN028.png");
			increaseVolumeButton.Rollover +=
				new ButtonRolloverEventHandler(increaseVolumeButton_OnTop);
			increaseVolumeButton.Click +=
				new ButtonClickEventHandler(increaseVolumeButton_Click);

			// All nine components are added as children here, including any created without
			// handlers.
			this.m_childNode.Add(printButton);
			this.m_childNode.Add(saveButton);
			this.m_childNode.Add(parentButton);
			this.m_childNode.Add(galleryButton);
			this.m_childNode.Add(shareButton);
			this.m_childNode.Add(okButton);
			this.m_childNode.Add(m_volume);
			this.m_childNode.Add(decreaseVolumeButton);
			this.m_childNode.Add(increaseVolumeButton);

			Sound.Sfx("Actions");
			Sound.say("p02601"); 
		} //end constructor

		/// <summary>
		/// Opens the parent utility menu behind the password control when the stored "PasswordSet"
		/// value is exactly "Y"; any other value opens it directly.
		/// </summary>
		private void OnClickParentUtil()
		{
			Sound.Sfx("select");
			if (PersistentData.getValueOf("PasswordSet")=="Y") 
			{
				// The password control gets two callbacks, one reopening the child utility menu
				// and one opening the parent utility menu; which one runs is up to
				// PasswordControl.
				World.theWorld.StartMenu
					(new PasswordControl
					(World.theWorld,
					new DACS.Nodes.MenuComponents.MenuDoneCallback
					(World.theWorld.StartChildUtilityMenu),
					new DACS.Nodes.MenuComponents.MenuDoneCallback
					(StartParentUtilityMenu),"Parental"));
			}
			else
			{
				StartParentUtilityMenu();
			}
		}

		private void StartParentUtilityMenu()
		{
			World.theWorld.StartMenu
				(new ParentUtilityMenu(World.theWorld));
		}

		private void decreaseVolumeButton_OnTop()
		{
			Sound.Sfx("Highlight");
		}

		private void increaseVolumeButton_OnTop()
		{
			Sound.Sfx("Highlight");
		}

		private void printButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p02710");
		}
		
		/// <summary>
		/// Rollover handler for a print button that has hit the limit; it plays a prompt but no
		/// highlight effect.
		/// </summary>
		private void PrintLimited() {
			Sound.say("p02830");
		}

		private void saveButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p02620");
		}

		private void parentButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p11320");
		}

		private void galleryButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p02851");
		}

		private void shareButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p02880");
		}

		private void okButton_OnTop()
		{
			Sound.Sfx("Highlight");
			Sound.say("p11130");
		}

		private void saveButton_Click()
		{	
			string thumbFileName = 
				FilePaths.nextFileName(FilePaths.DACSThisUserGallery, "Gallery") + ".png";

			Sound.Sfx("Save");

			DACS.Nodes.Node.m_rememberedProject.Save();

			// The stamp and background category indices are captured before LoadLookupTables and
			// written back after it, so reloading the tables leaves them as they were, whatever
			// the reload sets.
			int stampCategoryIndex = DACS.Nodes.Node.m_stampCategoryIndex;
			int backgroundCategoryIndex = DACS.Nodes.Node.m_backgroundCategoryIndex;

			DACS.Nodes.Node.LoadLookupTables();

			DACS.Nodes.Node.m_stampCategoryIndex = stampCategoryIndex;
			DACS.Nodes.Node.m_backgroundCategoryIndex = backgroundCategoryIndex;

			string A1_UTMEN = FilePaths.BaseUtilitiesChild + "/";

			// Every PNG in the save-animation folder becomes a frame, in the order
			// FilePaths.getFilePaths returns them.
			TextureImage[] animCellList1 = AnimationSequence2D.RetrieveAnimationCells(
				FilePaths.getFilePaths(A1_UTMEN + "A1UTSAV", "*.png"));

			float x = 240; 
			float y = 30; 

			AnimationSequence2D.KeyFrame[] savedKF1 = 
				new AnimationSequence2D.KeyFrame[2];

			// Both keyframes share position and scale: the first, at time 0, carries the frames,
			// and the second, at 750, carries none and marks the end.
			savedKF1[0] = new AnimationSequence2D.KeyFrame(animCellList1,
				0, x, y, 1.0f, 1.0f);
			savedKF1[1] = new AnimationSequence2D.KeyFrame(null,
				750, x, y, 1.0f, 1.0f);

			AnimationSequence2D anim1 = 
				new AnimationSequence2D(this);
			anim1.m_keyFrame.Add(savedKF1[0]);
			anim1.m_keyFrame.Add(savedKF1[1]);

			// Only the main animation has a Finished handler; the overlay gets none.
			anim1.Finished += new AnimationFinishedEventHandler(ClearAnimation);

			TextureImage[] overlayTextureList = new TextureImage[] { 
				new TextureImage(A1_UTMEN + "A1UTMEN026.png") };

			AnimationSequence2D.KeyFrame[] overlayKF = 
				new AnimationSequence2D.KeyFrame[2];

			// The overlay sits 45 units above the animation: at (240, -15) for an animation at
			// (240, 30). It ends at the same time, 750.
			overlayKF[0] = new AnimationSequence2D.KeyFrame(overlayTextureList,
				0, x, y - 45, 1.0f, 1.0f);
			overlayKF[1] = new AnimationSequence2D.KeyFrame(null,
				750, x, y - 45, 1.0f, 1.0f);

			AnimationSequence2D overlayAnim = new AnimationSequence2D(this);
			overlayAnim.m_keyFrame.Add(overlayKF[0]);
			overlayAnim.m_keyFrame.Add(overlayKF[1]);

			World.theWorld.m_childNode.Add(overlayAnim);
			World.theWorld.m_childNode.Add(anim1);

			overlayAnim.StartAnimation();
			anim1.StartAnimation();
		}

		private void shareButton_Click()
		{
			Sound.Sfx("Share");

			// End the current design step before generating output
			PrepareCurrentStep();

			// Save each generated bitmap to the share dir as a PNG
			System.Drawing.Bitmap[] bm = DACS.Nodes.Node.m_rememberedProject.GenerateProjectOutput();

			// Each bitmap gets a new share file name, requested after the previous one was
			// written, and is disposed right after saving, so this method ends the bitmaps'
			// lifetime.
			foreach (System.Drawing.Bitmap aBitmap in bm)
			{
				string shareFilePath = FilePaths.DACSThisUserShare + "/"
					+ FilePaths.nextFileName(FilePaths.DACSThisUserShare, "Share")
					+ ".png";
				aBitmap.Save(shareFilePath, 
					System.Drawing.Imaging.ImageFormat.Png);
				aBitmap.Dispose();
			}

			string A1_UTMEN = FilePaths.BaseUtilitiesChild + "/";

			TextureImage[] animCellList1 = AnimationSequence2D.RetrieveAnimationCells(
				FilePaths.getFilePaths(A1_UTMEN + "A1UTSHARE", "*.png"));

			float x = 400; 
			float y = 190; 
			AnimationSequence2D.KeyFrame[] doneKFAVI = 
				new AnimationSequence2D.KeyFrame[2];
			doneKFAVI[0] = new AnimationSequence2D.KeyFrame(animCellList1,
				0, x, y, 1.0f, 1.0f);
			doneKFAVI[1] = new AnimationSequence2D.KeyFrame(null,
				1000, x, y, 1.0f, 1.0f);
			// This animation is parented to the world, not to this menu. It sits at (400, 190)
			// with the overlay at (400, 145), and both end at 1000.
			AnimationSequence2D anim1 = new AnimationSequence2D(World.theWorld);
			anim1.m_keyFrame.Add(doneKFAVI[0]);
			anim1.m_keyFrame.Add(doneKFAVI[1]);
			anim1.Finished += new AnimationFinishedEventHandler(ClearAnimation);

			TextureImage[] overlayTextureList = new TextureImage[] { 
				new TextureImage(A1_UTMEN + "A1UTMEN026.png") };
			AnimationSequence2D.KeyFrame[] overlayKF = 
				new AnimationSequence2D.KeyFrame[2];
			overlayKF[0] = new AnimationSequence2D.KeyFrame(overlayTextureList,
				0, x, y - 45, 1.0f, 1.0f);
			overlayKF[1] = new AnimationSequence2D.KeyFrame(null,
				1000, x, y - 45, 1.0f, 1.0f);

			AnimationSequence2D overlayAnim = new AnimationSequence2D(this);
			overlayAnim.m_keyFrame.Add(overlayKF[0]);
			overlayAnim.m_keyFrame.Add(overlayKF[1]);
			World.theWorld.m_childNode.Add(overlayAnim);
			World.theWorld.m_childNode.Add(anim1);
			overlayAnim.StartAnimation();
			anim1.StartAnimation();
		}

		private void printButton_Click()
		{
			// The generated bitmaps go straight to DACSPrint.Print and, unlike in sharing, are not
			// disposed in this method.
			Sound.Sfx("Save");

			// End the current design step before printing
			PrepareCurrentStep();

			// Print each generated bitmap.
			DACSPrint.Print(DACS.Nodes.Node.m_rememberedProject.GenerateProjectOutput());

			string A1_UTMEN = FilePaths.BaseUtilitiesChild + "/";

			// Make an animation of all the print images
			string[] allPrintFrames = FilePaths.catenateFileLists(
				FilePaths.getFilePaths(A1_UTMEN + "A1UTPRIN", "A1UTPRIN0*.png"),
				FilePaths.getFilePaths(A1_UTMEN + "A1UTPRIN", "A1UTPRIN1*.png"));

			// The two lists are joined one after the other, so sorting puts all frames back in
			// file-name order, by the default culture-sensitive comparison, before they become
			// cells.
			Array.Sort(allPrintFrames);
			TextureImage[] animCellList1 = 
				AnimationSequence2D.RetrieveAnimationCells(allPrintFrames);
			// Drawn at (0, 30) with the overlay at (0, -15); both end at keyframe time 1000.
			float x = 0; 
			float y = 30; 

			AnimationSequence2D.KeyFrame[] doneKF = 
				new AnimationSequence2D.KeyFrame[2];
			doneKF[0] = new AnimationSequence2D.KeyFrame(animCellList1,
				0, x, y, 1.0f, 1.0f);
			doneKF[1] = new AnimationSequence2D.KeyFrame(null,
				1000, x, y, 1.0f, 1.0f);

			AnimationSequence2D anim1 = 
				new AnimationSequence2D(World.theWorld);
			anim1.m_keyFrame.Add(doneKF[0]);
			anim1.m_keyFrame.Add(doneKF[1]);

			anim1.Finished += new AnimationFinishedEventHandler(ClearAnimation);

			TextureImage[] overlayTextureList = new TextureImage[] { 
				new TextureImage(FilePaths.BaseUtilitiesChild + "/A1UTMEN026.png") };

			AnimationSequence2D.KeyFrame[] overlayKF = 
				new AnimationSequence2D.KeyFrame[2];

			overlayKF[0] = new AnimationSequence2D.KeyFrame(overlayTextureList,
				0, x, y - 45, 1.0f, 1.0f);
			overlayKF[1] = new AnimationSequence2D.KeyFrame(null,
				1000, x, y - 45, 1.0f, 1.0f);

			AnimationSequence2D overlayAnim = new AnimationSequence2D(this);
			overlayAnim.m_keyFrame.Add(overlayKF[0]);
			overlayAnim.m_keyFrame.Add(overlayKF[1]);

			World.theWorld.m_childNode.Add(overlayAnim);
			World.theWorld.m_childNode.Add(anim1);

			overlayAnim.StartAnimation();
			anim1.StartAnimation();
		}

		private void galleryButton_Click()
		{
			Sound.Sfx("Gallery");
            World.theWorld.StartMenu(new GalleryMenu(World.theWorld));
		}

		private void okButton_Click()
		{
			Sound.Sfx("Close");
			World.theWorld.RestoreWorldState();
		}

		/// <summary>
		/// The control steps first and its fraction is then copied into AudioPlayer. Music already
		/// playing is replayed, and nothing is started while music is silent.
		/// </summary>
		private void decreaseVolumeButton_Click()
		{
			m_volume.DecreaseVolume();
			AudioPlayer.VolumeFractionOfRange = m_volume.FractionOfRange;
			if (Sound.music.Playing)
			{
				Sound.music.replay();
			}
		}

		private void increaseVolumeButton_Click()
		{
			m_volume.IncreaseVolume();
			AudioPlayer.VolumeFractionOfRange = m_volume.FractionOfRange;
			if (Sound.music.Playing)
			{
				Sound.music.replay();
			}
		}

		/// <summary>
		/// Shared Finished handler for the main animations of save, share and print.
		/// </summary>
		private void ClearAnimation() 
		{
			World.theWorld.RemoveAnimation();
		}

		/// <summary>
		/// Ends the current step only when it is a DesignProjectStep; a null step or any other step
		/// type is left alone. Share and print call this before generating output.
		/// </summary>
		private void PrepareCurrentStep()
		{
			DACS.Nodes.Projects.ProjectSteps.ProjectStep curStep = 
				DACS.Nodes.Node.m_rememberedProject.GetCurrentProjectStep();
			if (curStep != null)
			{
				if (curStep is DACS.Nodes.Projects.ProjectSteps.DesignProjectStep)
				{
					curStep.End();
				}
			}
		}
	}
}
