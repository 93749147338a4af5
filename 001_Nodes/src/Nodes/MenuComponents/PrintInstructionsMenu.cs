/*
 * Asks with a voice prompt whether to print the project's instructions. Yes rotates each bitmap
 * 270 degrees in place, prints them, disposes them, and then opens SaveProjectMenu for the
 * project, with the project studio menu as its completion callback. No opens the same save menu
 * without printing or disposing anything. Both choices leave this menu for the save step.
 */
namespace DACS.Nodes.MenuComponents
{
	using System.Drawing;
	using Microsoft.DirectX.Direct3D;
	using Microsoft.DirectX;

	using DACS.Images;
	using DACS.Nodes;
	using DACS.Nodes.MenuComponents.Buttons;
	using DACS.Nodes.Projects;

	/// <summary>
	/// This class contains the menu where users will set some instrution wether they want
	/// to print their stuff.
	/// </summary>
	public sealed class PrintInstructionsMenu : Menu
	{
		private Project m_project;
		/// <summary>
		/// On Yes these bitmaps are rotated and disposed, so the caller cannot use them afterwards;
		/// on No they are left untouched.
		/// </summary>
		private Bitmap[] m_instructions;

		public PrintInstructionsMenu(Node parentNode, Project project, Bitmap[] instructions)
			: base(parentNode)
		{
			m_project = project;
			m_instructions = instructions;
			string baseFile = FilePaths.BaseInstructionsDialog + "/";

			// Create menu background.
			m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
				baseFile + "A1UTINWN01.png");

			// Create Yes button.
			HighlightedButton yes = new HighlightedButton(this, 346, 340,
				baseFile + "A1UTINWN02.png",
				baseFile + "A1UTINWN04.png");
			yes.Rollover += new ButtonRolloverEventHandler(OnRolloverYes);
			yes.Click += new ButtonClickEventHandler(PrintInstructions);

			// Create No button.
			HighlightedButton no = new HighlightedButton(this, 545, 340,
				baseFile + "A1UTINWN03.png",
				baseFile + "A1UTINWN04.png");
			no.Rollover +=new ButtonRolloverEventHandler(OnRolloverNo);
			no.Click += new ButtonClickEventHandler(SkipInstructions);

			m_childNode.Add(yes);
			m_childNode.Add(no);

			Sound.say("p02740");
		}

		private void OnRolloverYes()
		{
			Sound.Sfx("Highlight");
			Sound.say("p04770");
		}

		private void OnRolloverNo()
		{
			Sound.Sfx("Highlight");
			Sound.say("p04780");
		}

		private void PrintInstructions()
		{
			Sound.Sfx("Select");
			Sound.say("p04790");

			// RotateFlip changes the caller's bitmaps in place, so printing twice would rotate
			// them again.
			foreach(Bitmap inst in m_instructions)
			{
				inst.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}

			DACSPrint.Print(m_instructions);
			// Disposal waits until Print returns, and only then does the save menu start.
			PrintUtilities.DisposeAll(m_instructions);
			World.theWorld.StartMenu(new SaveProjectMenu(World.theWorld, m_project, 
				new MenuDoneCallback(World.theWorld.StartProjectStudioMenu)));
		}

		private void SkipInstructions()
		{
			World.theWorld.StartMenu(new SaveProjectMenu(World.theWorld, m_project, 
				new MenuDoneCallback(World.theWorld.StartProjectStudioMenu)));
		}
	}
} 
