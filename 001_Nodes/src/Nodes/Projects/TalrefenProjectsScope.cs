/*
 * Defines the Talrefen scope project as an intro, one design step and a print step, then renders
 * the design onto one printable page. GenerateProjectOutput draws a template onto a blank 792 by
 * 612 page, copies a region of design 1 on top, then copies two small patches of the template back
 * over the design. When the registry's Talrefen version starts with "1.1", it redraws the whole
 * template on top. The graphics object, design and template are disposed before the single page is
 * returned.
 */
using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents.Buttons;

using DACSEnvironment;

namespace DACS.Nodes.Projects {
    /// <summary>
    /// This class implements the Talrefen's projects jungle scope.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsTalrefen)]
    public sealed class TalrefenProjectsScope : Project {

        /// <summary>
        /// Creates the Talrefen projects scope.
        /// </summary>
        /// <param name="parentNode">the world</param>
        public TalrefenProjectsScope(Node parentNode)
            : base(parentNode) {

            string introPath = FilePaths.TalrefenProjectsIntro;
            string path = FilePaths.TalrefenProjectsScope;


            // The value 2 beside "p07522" matches the value the scope's rollover in
            // TalrefenProjectsMenu pairs with that clip.
            object[][] summaryText = new object[][] {
                new string[] {"p61010", "p07522", "p61025", "p07043"},
                new object[] {null, 2, null, null}
            };
            // The intro, design step 1 and print step 2 are added in that order. Design number 1
            // is the index later passed to GetPrintOutput.
            AddStep(new IntroProjectStep(this, introPath + @"/A5NPSET001.png", introPath + @"/A5NP4MN001.png", summaryText, 206));
            AddStep(new DesignProjectStep(this, path + @"/A5NP4STEP1.png", "p61040", path + @"/A5NP4TP1L2.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }


        /// <summary>
        /// Generates the printable output page.
        /// </summary>
        /// <returns>an array of bitmap(s) of the printable output page(s)</returns>
        public override Bitmap[] GenerateProjectOutput() {
            string path = FilePaths.TalrefenProjectsScope + @"/A5NP4TP1L3.png";
            Bitmap picture = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(picture);

            Image borderletters = Image.FromFile(path);
            g.DrawImage(borderletters, 0, 0, borderletters.Width, borderletters.Height);

            // get the bitmap of the printable output
            // draw the first page
            Image printResult = GetPrintOutput(1);
            // The point (16, 18) and the rectangle origin (132, 95) differ by 116 in x and 77 in
            // y; the rectangle size is 760 by 580.
            PrintUtilities.CopyRectangleSubregion(picture,
                                                  printResult,
                                                  new Point(16, 18),
                                                  new Rectangle(132, 95, 760, 580),
                                                  1.0F);

            // draw the registration marks
            PrintUtilities.CopyRectangleSubregion(picture,
                                                  borderletters,
                                                  new Point(22, 173),
                                                  new Rectangle(22, 173, 14, 24),
                                                  1.0F);
            // Both registration copies use the same point and rectangle on the template: 14 by 24
            // at (22, 173) and at (414, 21). Each copies that template patch back onto the same
            // spot, over the design.
            PrintUtilities.CopyRectangleSubregion(picture,
                                                  borderletters,
                                                  new Point(414, 21),
                                                  new Rectangle(414, 21, 14, 24),
                                                  1.0F);


            // get the pdf version number
            string version = DACSRegistry.getTalrefenVersion();
            // Only the first three characters are compared, and a string shorter than three
            // characters makes Substring throw.
            version = version.Substring(0,3);
            
            // draw the numbers for the pdf only
            if (version == "1.1")
            {
                // Redrawing the whole template last lays all of it over the design, including the
                // registration areas copied earlier.
                g.DrawImage(borderletters, 0, 0, borderletters.Width, borderletters.Height);
            }
           

            // The graphics object, the design and the template are disposed here, and the page
            // bitmap is returned undisposed.
            g.Dispose();
            printResult.Dispose();
            borderletters.Dispose();

            Bitmap[] output = new Bitmap[1];
            output[0] = picture;
            return output;
        }


        public override Bitmap[] ObtainProjectInstructions() {

            Bitmap[] instructions = new Bitmap[1];
            // Returns one instruction image, read from its file each time the method is called.
            instructions[0] = new Bitmap(FilePaths.TalrefenProjectsScope + @"/A5NP4INST1.png");

            return instructions;
        }
    }
}
