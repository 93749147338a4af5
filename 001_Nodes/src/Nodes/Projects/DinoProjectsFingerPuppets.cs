using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects {
    /// <summary>
    /// This class prints finger puppets, given an Intro for use with Project Studio,
    /// one design page and one printable page.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsDino)]
    public sealed class DinoProjectsFingerPuppets : Project {

        /// <summary>
        /// This method constructs a DinoProjectsFingerPuppets with
        /// the Summary page.
        /// </summary>
        /// <param name="parentNode"></param>
        public DinoProjectsFingerPuppets(Node parentNode)
            : base(parentNode) {
            // The 2 in the second row of summaryText sits under the second caption key and equals
            // the number passed to PrintProjectStep below.
            string introPath = FilePaths.DinoProjectsIntro;
            string path = FilePaths.DinoProjectsFingerPuppets;
            object[][] summaryText = new object[][] {
                new string[] {"p30280", "p07522", "p30283", "p07043"},
                new object[] {null, 2, null, null}
            };
            m_numberSteps = 2;
            AddStep(new IntroProjectStep(this, introPath + @"/A3NPSET001.png", introPath + @"/A3NP3MN001.png", summaryText, 208));
            // The trailing 1 is the same number GenerateProjectOutput passes to GetPrintOutput to
            // read this step's page back.
            AddStep(new DesignProjectStep(this, path + @"/A3NP3STEP1.png", "p30080", path + @"/A3NP3TP1L1.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }
        /// <summary>
        /// Generates the printable output page.  
        /// </summary>
        /// <returns></returns>
        public override Bitmap[] GenerateProjectOutput() {
            string puppetsPath = FilePaths.DinoProjectsFingerPuppets + @"/A3NP3TP2L1.png";
            // The output is a fixed 792 by 612 page. Giving DrawImage an explicit width and height
            // draws the template at its pixel size from the top-left corner, whatever its
            // resolution, and anything past the page edge is clipped.
            Bitmap puppets = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(puppets);
            Image puppetsTemplate = Image.FromFile(puppetsPath);
            g.DrawImage(puppetsTemplate, 0, 0, puppetsTemplate.Width, puppetsTemplate.Height);

            // get the back page bitmap of the printable output
            Image printResult = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(puppets,
                                                  printResult,
                                                  new Point(50, 25),
                                                  new Rectangle(174, 102, 670, 570),
                                                  1.0F);
            // The Graphics and both source images are released here, but the returned bitmap is
            // not; it belongs to the caller. Image.FromFile keeps the template file locked until
            // its image is disposed.
            g.Dispose();
            printResult.Dispose();
            puppetsTemplate.Dispose();

            Bitmap[] output = new Bitmap[1];
            output[0] = puppets;
            return output;
        }
        public override Bitmap[] ObtainProjectInstructions() {

            Bitmap[] instructions = new Bitmap[1];
            instructions[0] = new Bitmap(FilePaths.DinoProjectsFingerPuppets + @"/A3NP3INST1.png");

            return instructions;
        }
    }
}
