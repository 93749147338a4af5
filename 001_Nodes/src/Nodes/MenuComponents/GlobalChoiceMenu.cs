/*
 * Lets the user page through the accessories, showing one intro image at a time as a clickable
 * button between prev and next arrows. The current position is kept in a static index, so it
 * survives when the menu is rebuilt. Each arrow click wraps the index and replaces the intro
 * button. Clicking the intro sets the active accessory by matching a name inside the intro image
 * path, reloads the lookup tables and starts that accessory's introduction. For the base accessory
 * it goes straight to the project studio menu instead.
 */
using System;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents 
{
    public class GlobalChoiceMenu : Menu 
    {
        /// <summary>
        /// Static, so every instance shares it and it persists between visits. It indexes
        /// Node.m_IntroTextureFileName, and the wrap helpers keep it within 0 to
        /// m_numAccessories-1.
        /// </summary>
        protected static int m_acsChoiceIndex = 0;
	    protected HighlightedButton m_introButton = null;

	    // constructor
	    public GlobalChoiceMenu(Node parentNode) : base(parentNode) 
	    {
            string prevArrowImage = FilePaths.BaseIntro+ "/A1STFRM044.png";
            string nextArrowImage = FilePaths.BaseIntro + "/A1STFRM045.png";

            OffsetButton prev = new OffsetButton(this, 0, 300f, 0, 3f, prevArrowImage);
            prev.Click += new ButtonClickEventHandler(this.MoveToPrevAccessory);
            prev.Rollover += new ButtonRolloverEventHandler(this.PrevButtonRollover);

            OffsetButton next = new OffsetButton(this, 910f, 300f, 0, 3f, nextArrowImage);
            next.Click += new ButtonClickEventHandler(this.MoveToNextAccessory);
            next.Rollover += new ButtonRolloverEventHandler(this.NextButtonRollover);

            this.m_childNode.Add(prev);
            this.m_childNode.Add(next);
               
            this.CreateIntroButton();

            // Stops any sound still playing before the menu music starts.
            Sound.stopAllSound();
            Sound.playMusic("Menu");
            Inactivity.cancelResponseForInactivity();
        }

        private void CreateIntroButton()
        {
            // The old button is disposed and removed before a new one is built, so only one intro
            // button is ever among the children.
            if (m_introButton != null)
            {
                m_introButton.Dispose();
                m_childNode.Remove(m_introButton);
            }

            // The same image is passed for both button states.
            m_introButton = new HighlightedButton(this, 
                0,
                -100f, 
                Node.m_IntroTextureFileName[m_acsChoiceIndex],
                Node.m_IntroTextureFileName[m_acsChoiceIndex]);

            m_introButton.Click += new ButtonClickEventHandler(OnIntroClick);
            m_introButton.Rollover += new ButtonRolloverEventHandler(IntroRollover);
            m_childNode.Add(m_introButton);
        }

        private void IntroRollover()
        {      
            Sound.say("p11330");
            // The checks run in order, so a path containing several of these names matches the
            // first one. The base intro speaks only the prompt and requests no playlist.
            if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Base") != -1)
            {
                return;
            }

            if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Ralvovik") != -1)
            {
                Sound.getPlaylistFile(1);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Talrefen") != -1)
            {
                Sound.getPlaylistFile(2);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Dino") != -1)
            {
                Sound.getPlaylistFile(3);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Pritevio") != -1)
            {
                Sound.getPlaylistFile(4);
            }
        }

        private void OnIntroClick()
        {
            Node intro = null;

            Sound.Sfx("Select");
            // Clears the world before either of the branches below runs.
            World.theWorld.Clear();
            if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Base") != -1)
            {
                Node.m_AcsActive = Node.AcsID.AcsBase;
                World.theWorld.StartProjectStudioMenu();
                return;
            }
            if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Ralvovik") != -1)
            {
                Node.m_AcsActive = Node.AcsID.AcsRalvovik;
                intro = new RalvovikIntroSequence(World.theWorld);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Talrefen") != -1)
            {
                Node.m_AcsActive = Node.AcsID.AcsTalrefen;
                intro = new TalrefenIntroSequence(World.theWorld);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Dino") != -1)
            {
                Node.m_AcsActive = Node.AcsID.AcsDino;    
                intro = new DinoIntroSequence(World.theWorld);
            } 
            else if (Node.m_IntroTextureFileName[m_acsChoiceIndex].IndexOf("Pritevio") != -1)
            {
                Node.m_AcsActive = Node.AcsID.AcsPritevio;  
                intro = new PritevioIntroSequence(World.theWorld);
            }

            // Must follow the m_AcsActive assignments above, so the reload sees the newly chosen
            // accessory.
            Node.LoadLookupTables();	//reloads the look-up tables to treate accessory dependent items as new.

            // Turns the accessory id into a playlist number by subtracting one from its enum
            // value.
            Sound.getPlaylistFile((int)(Node.m_AcsActive)-1);
            World.theWorld.StartIntroduction(intro);
        }

        private void PrevButtonRollover()
        {
            Sound.say("p00060");
        }

        private void NextButtonRollover()
        {
            Sound.say("p00050");
        }

        private void MoveToNextAccessory()
        {
            Sound.Sfx("Select");
            m_acsChoiceIndex = NextAccessoryIndex();
            CreateIntroButton();
        }

        private void MoveToPrevAccessory()
        {
            Sound.Sfx("Select");
            m_acsChoiceIndex = PrevAccessoryIndex();
            CreateIntroButton();
        }

        private int NextAccessoryIndex()
        {
            // Wraps forward; for example, with 5 accessories, index 4 goes to 0.
            return (m_acsChoiceIndex+1) % Node.m_numAccessories;
        }

        private int PrevAccessoryIndex()
        {
            // Wraps backward, so index 0 moves to the last accessory.
            if (m_acsChoiceIndex == 0) 
                return Node.m_numAccessories - 1;
            else return m_acsChoiceIndex - 1;
        }	
    }
}
