/*
 * Defines a dinosaur card project as an intro step, three design steps and a print step, then
 * builds two printable pages from the three designs. GenerateProjectOutput draws a template onto
 * each blank 792 by 612 page. It copies regions of designs 1 and 3 onto the second page and design
 * 2 onto the first. When the registry's dino version starts with "1.1", it draws the templates
 * again on top. Graphics objects, design images and templates are disposed before the two page
 * bitmaps are returned.
 */
using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents.Buttons;

using DACSEnvironment;

namespace DACS.Nodes.Projects {
    /// <summary>
    /// This class lets the user choose dinosaurs and
    /// options, and the printable output is a picture.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsDino)]
    public sealed class DinoProjectsCard : Project {

        /// <summary>
        /// This method constructs a DinoProjectsCard with
        /// the Summary page.
        /// </summary>
        /// <param name="parentNode"></param>
        public DinoProjectsCard(Node parentNode)
            : base(parentNode) {

            string introPath = FilePaths.DinoProjectsIntro;
            string path = FilePaths.DinoProjectsCard;

            // The two rows are parallel: clip identifiers, then one value per clip, here 4 beside
            // "p07522" and null elsewhere.
            object[][] summaryText = new object[][] {
                new string[] {"p30270", "p07522", "p30273", "p07043"},
                new object[] {null, 4, null, null}
            };
            object[][] t2text = new object[][] {
                new string[] {"p30100", "p30102"},
                new object[] {null, null}
            };
            // Steps are added in order. The design steps are numbered 1 to 3 and the print step 4,
            // and the same numbers 1 to 3 are later passed to GetPrintOutput.
            AddStep(new IntroProjectStep(this, introPath + @"/A3NPSET001.png", introPath + @"/A3NP2MN001.png", summaryText, 210));
            // The first design step takes a two-row text table, while the next two take a single
            // clip identifier.
            AddStep(new DesignProjectStep(this, path + @"/A3NP2STEP1.png", t2text, path + @"/A3NP2TP1L1.png", 1));
            AddStep(new DesignProjectStep(this, path + @"/A3NP2STEP2.png", "p04000", path + @"/A3NP2TP2L1.png", 2));
            AddStep(new DesignProjectStep(this, path + @"/A3NP2STEP3.png", "p04130", path + @"/A3NP2TP3L1.png", 3));
            AddStep(new PrintProjectStep(this, 4));
        }

        /// <summary>
        /// Generates the printable output pages:
        /// the front and the back of the cards.
        /// </summary>
        /// <returns>a list of printable images</returns>
        public override Bitmap[] GenerateProjectOutput() {
            string letterTopPath = FilePaths.DinoProjectsCard + @"/A3NP2TP4L2.png";
            string letterBotPath = FilePaths.DinoProjectsCard + @"/A3NP2TP4L3.png";
            // Both pages start blank at 792 by 612; cards1 is returned as output[0] and cards2 as
            // output[1].
            Bitmap cards1 = new Bitmap(792, 612);
            Bitmap cards2 = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(cards1);
            Graphics bg = Graphics.FromImage(cards2);
            Image letterTop = Image.FromFile(letterTopPath);
            Image letterBot = Image.FromFile(letterBotPath);
            g.DrawImage(letterTop, 0, 0, letterTop.Width, letterBot.Height);
            bg.DrawImage(letterBot, 0, 0, letterBot.Width, letterBot.Height);

            // get the  back bitmap of the printable output
            Image printResult1 = GetPrintOutput(1);
            // Design 1 is placed on cards2 at x 399 and design 3 on cards2 at x 0, so the second
            // page carries two designs side by side. cards1 carries design 2 alone at (5, 1).
            PrintUtilities.CopyRectangleSubregion(cards2,
                                                  printResult1,
                                                  new Point(399, 0),
                                                  new Rectangle(314, 77, 391, 608),
                                                  1.0F);
            // get the top bitmap of the printable output
            Image printResult2 = GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(cards1,
                                                  printResult2,
                                                  new Point(5, 1),
                                                  new Rectangle(117, 83, 787, 606),
                                                  1.0F);
            Image printResult3 = GetPrintOutput(3);
            PrintUtilities.CopyRectangleSubregion(cards2,
                                                  printResult3,
                                                  new Point(0, 1),
                                                  new Rectangle(313, 77, 392, 608),
                                                  1.0F);

            // get the pdf version number
            string version = DACSRegistry.getDinoVersion();
            // Only the first three characters are compared, and a version string shorter than
            // three characters makes Substring throw.
            version = version.Substring(0,3);
            
            // draw the numbers for the pdf only
            if (version == "1.1")
            {
                // Drawing the templates again after the copies lays the template artwork over the
                // copied designs, so for version 1.1 the template is on top.
                g.DrawImage(letterTop, 0, 0, letterTop.Width, letterBot.Height);
                bg.DrawImage(letterBot, 0, 0, letterBot.Width, letterBot.Height);
            }
            

            // The graphics objects and every loaded image are disposed here. The two page bitmaps
            // are returned undisposed, for whoever receives the array.
            g.Dispose();
            bg.Dispose();
            printResult1.Dispose();
            printResult2.Dispose();
            printResult3.Dispose();
            letterTop.Dispose();
            letterBot.Dispose();


            Bitmap[] output = new Bitmap[2];
            output[0] = cards1;
            output[1] = cards2;
            return output;
        }
        /// <summary>
        /// Obtains the project instructions: two slides.
        /// </summary>
        /// <returns></returns>
        public override Bitmap[] ObtainProjectInstructions() {

            Bitmap[] instructions = new Bitmap[2];
            // Each Bitmap is read from its file when this method runs, so every call returns new
            // image objects.
            instructions[0] = new Bitmap(FilePaths.DinoProjectsCard + @"/A3NP2INST1.png");
            instructions[1] = new Bitmap(FilePaths.DinoProjectsCard + @"/A3NP2INST2.png");

            return instructions;
        }
    }
}
