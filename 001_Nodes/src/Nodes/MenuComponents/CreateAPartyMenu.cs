/*
 * Builds a party-crafts menu of eight buttons in two rows of four, with images taken from a folder
 * chosen by the active accessory. The constructor maps the accessory to a folder and a digit,
 * builds one prefix from them, and loads the background and the buttons from that prefix with a
 * shared highlight image. It then wires each button's Rollover and Click events and adds the
 * buttons as child nodes. Rollovers play "Highlight" and queue a spoken prompt. Clicks play
 * "Select" and start a new party project through World.theWorld.
 */
using Microsoft.DirectX.Direct3D;

using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
	public sealed class CreateAPartyMenu : Menu
	{
		public CreateAPartyMenu(Node parentNode):base(parentNode)
		{
			string dir = "";
			string acs = "";
			// Only four accessory values have a case. Any other value, such as AcsRalvovik, leaves
			// dir and acs empty, so basePath is just "A" and images are looked up under names like
			// "ACPMEN001.png" with no folder.
			switch(m_AcsActive)
			{	
				case	AcsID.AcsBase:	dir =	FilePaths.BaseCreateAPartyMenu	+ "/";	acs = "1";	break;
				case	AcsID.AcsPritevio:	dir =	FilePaths.PritevioCreateAPartyMenu	+ "/";	acs = "4";	break;	
				case	AcsID.AcsDino:	dir =	FilePaths.DinoCreateAPartyMenu	+ "/";	acs = "3";	break;	
				case	AcsID.AcsTalrefen:	dir =	FilePaths.TalrefenCreateAPartyMenu	+ "/";	acs = "5";	break;	
			}

			// For example, AcsDino gives the prefix FilePaths.DinoCreateAPartyMenu + "/A3", so the
			// highlight image is that folder's "A3CPMEN003.png".
			string basePath		=	dir + "A" + acs;
			string highlightPath	=	basePath + "CPMEN003.png";
			
			// The background is sized to the inherited canvas dimensions, like the other menus.
			m_menuImage			=	new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, basePath + "CPMEN001.png");
			
			// The four columns sit at x 120, 300, 480 and 660, and the two rows at y 260 and 436.
			HighlightedButton invitationButton	= new HighlightedButton(this, 120,	260,	basePath + "CPMEN004.png", highlightPath);
			invitationButton.Rollover += new ButtonRolloverEventHandler(InvitationRollover);
			invitationButton.Click	+= new ButtonClickEventHandler(InvitationClick);

			HighlightedButton crownButton		= new HighlightedButton(this, 300,	260,	basePath + "CPMEN005.png", highlightPath);
			crownButton.Rollover	+= new ButtonRolloverEventHandler(CrownRollover);
			crownButton.Click		+= new ButtonClickEventHandler(CrownClick);

			HighlightedButton hatButton		= new HighlightedButton(this, 480,	260,	basePath + "CPMEN006.png", highlightPath);
			hatButton.Rollover		+= new ButtonRolloverEventHandler(HatRollover);
			hatButton.Click		+= new ButtonClickEventHandler(HatClick);

			HighlightedButton signButton= new HighlightedButton(this, 660,	260,	basePath + "CPMEN007.png", highlightPath);
			signButton.Rollover		+= new ButtonRolloverEventHandler(SignRollover);
			signButton.Click	+= new ButtonClickEventHandler(SignClick);

			HighlightedButton giftTagButton		= new HighlightedButton(this, 120,	436,	basePath + "CPMEN008.png", highlightPath);
			giftTagButton.Rollover	+= new ButtonRolloverEventHandler(GiftTagRollover);
			giftTagButton.Click		+= new ButtonClickEventHandler(GiftTagClick);

			HighlightedButton nameCardButton	= new HighlightedButton(this, 300,	436,	basePath + "CPMEN009.png", highlightPath);
			nameCardButton.Rollover	+= new ButtonRolloverEventHandler(NameCardRollover);
			nameCardButton.Click	+= new ButtonClickEventHandler(NameCardClick);

			HighlightedButton placematButton	= new HighlightedButton(this, 480,	436,	basePath + "CPMEN010.png", highlightPath);
			placematButton.Rollover	+= new ButtonRolloverEventHandler(PlacematRollover);
			placematButton.Click	+= new ButtonClickEventHandler(PlacematClick);

			HighlightedButton menuButton		= new HighlightedButton(this, 660,	436,	basePath + "CPMEN011.png", highlightPath);
			menuButton.Rollover		+= new ButtonRolloverEventHandler(MenuRollover);
			menuButton.Click		+= new ButtonClickEventHandler(MenuClick);

			// Buttons are added in row order, left to right, matching the order in which they were
			// built.
			m_childNode.Add(invitationButton);
			m_childNode.Add(crownButton);
			m_childNode.Add(hatButton);
			m_childNode.Add(signButton);
			m_childNode.Add(giftTagButton);
			m_childNode.Add(nameCardButton);
			m_childNode.Add(placematButton);
			m_childNode.Add(menuButton);
		}

		#region Event handlers

		/// <summary>
		/// Plays the shared highlight effect, then gives Sound.say two rows: this button's two clip
		/// names, and a "[450]" entry with a count that varies between buttons.
		/// </summary>
		private void InvitationRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08510","p08521"},
                    new object[] {"[450]",4}});
		}
		private void CrownRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08540","p08551"},
                    new object[] {"[450]",3}});
		}
		
		private void HatRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08570","p08581"},
                    new object[] {"[450]",2}});
		}
		
		private void SignRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08600","p08611"},
                    new object[] {"[450]",2}});
		}
		
		private void GiftTagRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p11180","p08641"},
                    new object[] {"[450]",3}});
		}
		
		/// <summary>
		/// Same pattern as the other rollovers; only the clip pair and the count change.
		/// </summary>
		private void NameCardRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08661","p08671"},
                    new object[] {"[450]",2}});
		}
		
		private void PlacematRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p08690","p08701"},
                    new object[] {"[450]",2}});
		}
		
		private void MenuRollover()
		{
			Sound.Sfx("Highlight");
			Sound.say(
				new object[][] {new string[] {"p11210","p08731"},
                    new object[] {"[450]",2}});
		}

		
		/// <summary>
		/// Each click plays "Select" and passes StartProject a newly constructed project bound to
		/// World.theWorld, so every click creates a new project object.
		/// </summary>
		private void InvitationClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyInvitationProject(World.theWorld));
		}
		private void CrownClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyCrownProject(World.theWorld));
		}
		
		private void HatClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyHatProject(World.theWorld));
		}
		
		private void SignClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartySignProject(World.theWorld));
		}
		
		private void GiftTagClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyGiftTagProject(World.theWorld));
		}
		
		private void NameCardClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyNameCardProject(World.theWorld));
		}
		
		private void PlacematClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyPlacematProject(World.theWorld));
		}
		
		/// <summary>
		/// Despite the button name, this starts a PartyMenuProject, just as the other seven clicks
		/// start their projects; it does not open another menu screen.
		/// </summary>
		private void MenuClick()
		{
			Sound.Sfx("Select");
			World.theWorld.StartProject(new PartyMenuProject(World.theWorld));
		}
		#endregion
		

	}
}
