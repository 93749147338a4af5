/*
 * Builds a crafts menu screen of eight image buttons in two rows of four, all sharing one
 * highlight image. The constructor loads the background and the button images from a single folder
 * prefix. It then wires each button's Rollover and Click events to a private handler and adds the
 * buttons to the inherited child node list. A rollover plays the "Highlight" effect and queues a
 * spoken prompt. A click plays "Select" and passes a newly built paper project to
 * World.theWorld.StartProject.
 */
using Microsoft.DirectX.Direct3D;

using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
	public sealed class CraftMenu : Menu
	{
		public CraftMenu(Node parentNode):base(parentNode)
		{
			// Every image path below is basePath plus a file name, so all files share this folder
			// and the "A1" prefix. For example, the background resolves to
			// FilePaths.BaseCraftsMenu + "/A1CRMEN001.png".
			string basePath		=	FilePaths.BaseCraftsMenu+"/A1";
			// All eight buttons receive this same path as their highlight image, so one highlight
			// graphic serves the whole menu.
			string highlightPath	=	basePath + "CRMEN003.png";
			
			// The background is sized to the inherited canvas width and height fields rather than
			// to fixed numbers.
			m_menuImage			=	new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, basePath + "CRMEN001.png");
			
			// Buttons sit on a grid. The four columns are at x 110, 290, 470 and 655, the top row
			// is at y 260 and the bottom row at y 436.
			HighlightedButton picFrameButton	= new HighlightedButton(this, 110,	260,	basePath + "CRMEN004.png",  highlightPath);
			picFrameButton.Rollover += new ButtonRolloverEventHandler(PicFrameRollover);
			picFrameButton.Click	+= new ButtonClickEventHandler(PicFrameClick);

			HighlightedButton guyDollButton		= new HighlightedButton(this, 290,	260,	basePath + "CRMEN005A.png", highlightPath);
			guyDollButton.Rollover	+= new ButtonRolloverEventHandler(GuyDollRollover);
			guyDollButton.Click		+= new ButtonClickEventHandler(GuyDollClick);

			HighlightedButton girlDollButton	= new HighlightedButton(this, 470,	260,	basePath + "CRMEN005B.png", highlightPath);
			girlDollButton.Rollover	+= new ButtonRolloverEventHandler(GirlDollRollover);
			girlDollButton.Click	+= new ButtonClickEventHandler(GirlDollClick);

			HighlightedButton airplaneButton	= new HighlightedButton(this, 655,	260,	basePath + "CRMEN006.png",  highlightPath);
			airplaneButton.Rollover	+= new ButtonRolloverEventHandler(AirplaneRollover);
			airplaneButton.Click	+= new ButtonClickEventHandler(AirplaneClick);

			HighlightedButton flowerButton		= new HighlightedButton(this, 110,	436,	basePath + "CRMEN007.png",  highlightPath);
			flowerButton.Rollover	+= new ButtonRolloverEventHandler(FlowerRollover);
			flowerButton.Click		+= new ButtonClickEventHandler(FlowerClick);

			HighlightedButton pencilHolderButton= new HighlightedButton(this, 290,	436,	basePath + "CRMEN008.png",  highlightPath);
			pencilHolderButton.Rollover	+= new ButtonRolloverEventHandler(PencilHolderRollover);
			pencilHolderButton.Click	+= new ButtonClickEventHandler(PencilHolderClick);

			HighlightedButton frogButton		= new HighlightedButton(this, 470,	436,	basePath + "CRMEN009.png",  highlightPath);
			frogButton.Rollover		+= new ButtonRolloverEventHandler(FrogRollover);
			frogButton.Click		+= new ButtonClickEventHandler(FrogClick);

			HighlightedButton mobileButton		= new HighlightedButton(this, 655,	436,	basePath + "CRMEN010.png",  highlightPath);
			mobileButton.Rollover	+= new ButtonRolloverEventHandler(MobileRollover);
			mobileButton.Click		+= new ButtonClickEventHandler(MobileClick);
			
			// Buttons are built and wired first, then added here in the same
			// top-row-then-bottom-row, left-to-right order.
			m_childNode.Add(picFrameButton);
			m_childNode.Add(guyDollButton);
			m_childNode.Add(girlDollButton);
			m_childNode.Add(airplaneButton);
			m_childNode.Add(flowerButton);
			m_childNode.Add(pencilHolderButton);
			m_childNode.Add(frogButton);
			m_childNode.Add(mobileButton);
		}

		#region Event handlers

		/// <summary>
		/// Plays the shared highlight effect, then passes Sound.say a two-row jagged array. The
		/// first row holds this button's two clip names; the second holds a "[450]" entry and a
		/// count that differs between buttons.
		/// </summary>
		private void PicFrameRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06210","p06221"},
                    new object[] {"[450]",3}});
		}
		/// <summary>
		/// Uses the same clip pair and the same values as GirlDollRollover, so both doll buttons
		/// give an identical prompt.
		/// </summary>
		private void GuyDollRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06240","p06251"},
                    new object[] {"[450]",2}});
		}
		
		/// <summary>
		/// Same arguments as GuyDollRollover; only the click handlers tell the two doll buttons
		/// apart.
		/// </summary>
		private void GirlDollRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06240","p06251"},
                    new object[] {"[450]",2}});
		}
		
		private void AirplaneRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06270","p06281"},
                    new object[] {"[450]",3}});
		}
		
		private void FlowerRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06300","p06311"},
                    new object[] {"[450]",3}});
		}
		
		private void PencilHolderRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06330","p06341"},
                    new object[] {"[450]",2}});
		}
		
		private void FrogRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06360","p06371"},
                    new object[] {"[450]",3}});
		}
		
		private void MobileRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p06390","p06401"},
                    new object[] {"[450]",2}});
		}

		
		/// <summary>
		/// Each click handler follows the same two steps: play "Select", then construct the
		/// matching project with World.theWorld and pass it to StartProject. A fresh project object
		/// is built on every click.
		/// </summary>
		private void PicFrameClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperPictureFrameProject(World.theWorld));
		}
		private void GuyDollClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperSupermanProject(World.theWorld));
		}
		
		private void GirlDollClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperPrincessProject(World.theWorld));
		}
		
		private void AirplaneClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperAirplaneProject(World.theWorld));
		}
		
		private void FlowerClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperFlowerProject(World.theWorld));
		}
		
		private void PencilHolderClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperPencilHolderProject(World.theWorld));
		}
		
		private void FrogClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PaperFrogProject(World.theWorld));
		}
		
		private void MobileClick()
		{
			Sound.Sfx("Select");
			// Last of the eight click handlers, wired to the bottom-right button at x 655, y 436.
			World.theWorld.StartProject(new PaperMobileProject(World.theWorld));
		}
		#endregion
	}
}
