/*
 * Builds the menu that starts one of six paper projects, using the artwork for whichever ACS mode
 * is active. The constructor picks an image folder and prefix digit from Node.m_AcsActive and
 * loads the background. It then creates six highlighted buttons that share one highlight image and
 * adds them as child nodes. Each rollover handler plays the highlight effect and a spoken prompt.
 * Each click handler plays the select effect and passes a new project, parented to World.theWorld,
 * to StartProject.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS;
using DACS.Nodes;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using System.Windows.Forms;

namespace DACS.Nodes.MenuComponents {
    public sealed class PaperProjectMenu : Menu {
        public PaperProjectMenu(Node parentNode)
            : base(parentNode) {
            string folderImages = "";
            string initialLetter = "";

            // Any value other than these four cases leaves both strings empty, so file names
            // become bare paths such as "APPMEN001.png" with no folder.
            switch (Node.m_AcsActive) {
                case Node.AcsID.AcsBase:
                    folderImages = FilePaths.BasePaperProjectsMenu + @"/";
                    initialLetter = "1";
                    break;
                case Node.AcsID.AcsPritevio:
                    folderImages = FilePaths.PritevioPaperProjectsMenu + @"/";
                    initialLetter = "4";
                    break;
                case Node.AcsID.AcsDino:
                    folderImages = FilePaths.DinoPaperProjectsMenu + @"/";
                    initialLetter = "3";
                    break;
                case Node.AcsID.AcsTalrefen:
                    folderImages = FilePaths.TalrefenPaperProjectsMenu + @"/";
                    initialLetter = "5";
                    break;
            }

            // Every file name in this menu is this prefix plus "PPMEN00n.png". For example, in
            // AcsBase the background is BasePaperProjectsMenu + "/A1PPMEN001.png".
            string fileImages = folderImages + "A" + initialLetter;
            // All six buttons use this same highlight image.
            string fileHighImages = fileImages + "PPMEN003.png";

            // The background image is sized to the full canvas.
            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, fileImages + "PPMEN001.png");

            // Four buttons sit on one row at y 260 and two more below at y 436, in coordinates
            // local to this menu.
            HighlightedButton buttonCard = new HighlightedButton(this, 112.0f, 260.0f, fileImages + "PPMEN004.png", fileHighImages);
            buttonCard.Rollover += new ButtonRolloverEventHandler(CardRollover);
            buttonCard.Click += new ButtonClickEventHandler(CardClick);

            HighlightedButton buttonEnvelope = new HighlightedButton(this, 294.0f, 260.0f, fileImages + "PPMEN005.png", fileHighImages);
            buttonEnvelope.Rollover += new ButtonRolloverEventHandler(EnvelopeRollover);
            buttonEnvelope.Click += new ButtonClickEventHandler(EnvelopeClick);

            HighlightedButton buttonNotepaper = new HighlightedButton(this, 476.0f, 260.0f, fileImages + "PPMEN006.png", fileHighImages);
            buttonNotepaper.Rollover += new ButtonRolloverEventHandler(NotepaperRollover);
            buttonNotepaper.Click += new ButtonClickEventHandler(NotepaperClick);

            HighlightedButton buttonCertificate = new HighlightedButton(this, 657.0f, 260.0f, fileImages + "PPMEN007.png", fileHighImages);
            buttonCertificate.Rollover += new ButtonRolloverEventHandler(CertificateRollover);
            buttonCertificate.Click += new ButtonClickEventHandler(CertificateClick);

            HighlightedButton buttonCalendar = new HighlightedButton(this, 300.0f, 436.0f, fileImages + "PPMEN008.png", fileHighImages);
            buttonCalendar.Rollover += new ButtonRolloverEventHandler(CalendarRollover);
            buttonCalendar.Click += new ButtonClickEventHandler(CalendarClick);

            HighlightedButton buttonInstructions = new HighlightedButton(this, 480.0f, 436.0f, fileImages + "PPMEN009.png", fileHighImages);
            buttonInstructions.Rollover += new ButtonRolloverEventHandler(InstructionsRollover);
            buttonInstructions.Click += new ButtonClickEventHandler(InstructionsClick);


            m_childNode.Add(buttonCard);
            m_childNode.Add(buttonEnvelope);
            m_childNode.Add(buttonNotepaper);
            m_childNode.Add(buttonCertificate);

            m_childNode.Add(buttonCalendar);
            m_childNode.Add(buttonInstructions);
        }


        //Rollovers
        private void CardRollover() {
            // Every rollover handler follows this pattern and differs only in the two clip names
            // and the final integer passed to say. The clip list comes first, followed by the
            // "[450]" entry and the integer.
            DACS.Sound.Sfx("Highlight");
            DACS.Sound.say(new object[][] { new string[] { "p03670", "p03681" }, 
														 new object[] {"[450]", 4} 
													   });
        }

        private void EnvelopeRollover() {
            DACS.Sound.Sfx("Highlight");
DACS.Sound.say(new object[][] { new string[] { "p03700", "p03711" }, 
														 new object[] {"[450]", 4} 
													   });
        }

        private void NotepaperRollover() {
            DACS.Sound.Sfx("Highlight");
DACS.Sound.say(new object[][] { new string[] { "p03730", "p03741" }, 
														 new object[] {"[450]", 3} 
													   });
        }

        private void CertificateRollover() {
            DACS.Sound.Sfx("Highlight");
DACS.Sound.say(new object[][] { new string[] { "p03760", "p03771" }, 
														 new object[] {"[450]", 6} 
													   });
        }

        private void CalendarRollover() {
            DACS.Sound.Sfx("Highlight");
DACS.Sound.say(new object[][] { new string[] { "p03790", "p03801" }, 
														 new object[] {"[450]", 4} 
													   });
        }

        private void InstructionsRollover() {
            DACS.Sound.Sfx("Highlight");
DACS.Sound.say(new object[][] { new string[] { "p03821", "p03831" }, 
														 new object[] {"[450]", 2} 
													   });
        }


        //Click handlers
        private void CardClick() {
            // The select effect plays before StartProject, and each click builds a new project
            // instance rather than reusing an earlier one.
            DACS.Sound.Sfx("Select");
            // The project is given the same world object as its parent node that is asked to start
            // it.
            DACS.Nodes.World.theWorld.StartProject(new GreetingCardProject(DACS.Nodes.World.theWorld));
        }

        private void EnvelopeClick() {
            DACS.Sound.Sfx("Select");
            DACS.Nodes.World.theWorld.StartProject(new EnvelopeProject(DACS.Nodes.World.theWorld));
        }

        private void NotepaperClick() {
            DACS.Sound.Sfx("Select");
            DACS.Nodes.World.theWorld.StartProject(new NotepaperProject(DACS.Nodes.World.theWorld));
        }

        private void CertificateClick() {
            DACS.Sound.Sfx("Select");
            DACS.Nodes.World.theWorld.StartProject(new CertificateProject(DACS.Nodes.World.theWorld));
        }

        private void CalendarClick() {
            DACS.Sound.Sfx("Select");
            DACS.Nodes.World.theWorld.StartProject(new CalendarProject(DACS.Nodes.World.theWorld));
        }

        private void InstructionsClick() {
            DACS.Sound.Sfx("Select");
            DACS.Nodes.World.theWorld.StartProject(new InstructionFolderProject(DACS.Nodes.World.theWorld));
        }
    } //PaperProjectMenu
} //namespace
