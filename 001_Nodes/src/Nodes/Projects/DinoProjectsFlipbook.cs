/*
 * Builds a dinosaur flipbook project from an intro, three design steps and a print step, then
 * turns the three designs into three printable pages. GenerateProjectOutput gives each design its
 * own 792 by 612 page and draws a template onto it. It then copies four regions of the matching
 * design onto that page, so page n is built only from design n. The twelve copy calls follow one
 * pattern: top left, top right, bottom left, bottom right, each done for pages 1, 2 and 3 in turn.
 * All graphics objects, designs and templates are disposed before the pages are returned.
 */
using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects {
    /// <summary>
    /// A project in the form of a flipbook of three printed pages,
    /// each designed in its own step.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsDino)]
    public sealed class DinoProjectsFlipbook : Project {
        
        /// <summary>
        /// This method constructs a DinoProjectsFlipbook with
        /// the Summary page.
        /// </summary>
        /// <param name="parentNode"></param>
        public DinoProjectsFlipbook(Node parentNode)
            : base(parentNode) {
            string introPath = FilePaths.DinoProjectsIntro;
            string path = FilePaths.DinoProjectsFlipbook;
            // The second row pairs a value with each clip: 4 beside "p07522", null for the rest.
            object[][] summaryText = new object[][] {
                new string[] {"p39290", "p07522", "p30294", "p07043"},
                new object[] {null, 4, null, null}
            };
            // The three design steps share the clip "p30110" and differ only in step image,
            // template and step number 1 to 3. The print step is numbered 4.
            AddStep(new IntroProjectStep(this, introPath + @"/A3NPSET001.png", introPath + @"/A3NP4MN001.png", summaryText, 212));
            AddStep(new DesignProjectStep(this, path + @"/A3NP4STEP1.png", "p30110", path + @"/A3NP4TP1L1.png", 1));
            AddStep(new DesignProjectStep(this, path + @"/A3NP4STEP2.png", "p30110", path + @"/A3NP4TP2L1.png", 2));
            AddStep(new DesignProjectStep(this, path + @"/A3NP4STEP3.png", "p30110", path + @"/A3NP4TP3L1.png", 3));
            AddStep(new PrintProjectStep(this, 4));
        }
        /// <summary>
        /// Generates the printable output page(s).  
        /// A flipbook composed of three pages, each with pictures.
        /// </summary>
        /// <returns></returns>
        public override Bitmap[] GenerateProjectOutput() {
            // Each page has its own template variable and path, loaded and disposed separately.
            string topPath = FilePaths.DinoProjectsFlipbook + @"/A3NP4TP4L1.png";
            string topcenterPath = FilePaths.DinoProjectsFlipbook + @"/A3NP4TP4L1.png";
            string centerPath = FilePaths.DinoProjectsFlipbook + @"/A3NP4TP4L1.png";
            // Pages are filled as pages1, pages2, pages3 and returned at indexes 0, 1 and 2 in
            // that order.
            Bitmap pages1 = new Bitmap(792, 612);
            Bitmap pages2 = new Bitmap(792, 612);
            Bitmap pages3 = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(pages1);
            Graphics b1 = Graphics.FromImage(pages2);
            Graphics b2 = Graphics.FromImage(pages3);
            Image PageTop = Image.FromFile(topPath);
            Image PageTopCenter = Image.FromFile(topcenterPath);
            Image PageCenter = Image.FromFile(centerPath);
            // Templates are drawn first, at native size from the top-left corner, so the design
            // regions copied afterwards land on top of them.
            g.DrawImage(PageTop, 0, 0, PageTop.Width, PageTop.Height);
            b1.DrawImage(PageTopCenter, 0, 0, PageTopCenter.Width, PageTopCenter.Height);
            b2.DrawImage(PageCenter, 0, 0, PageCenter.Width, PageCenter.Height);

            // grab the bitmap of the printable output
            Image printResult1 = GetPrintOutput(1);
            // Every copy call passes the target page, the design, a destination point, a rectangle
            // and scale 1.0F. Here the point is (21, 11) and the rectangle sits at (137, 90) with
            // size 360 by 282, an offset of 116 in x and 79 in y.
            PrintUtilities.CopyRectangleSubregion(pages1,
                                                  printResult1,
                                                  new Point(21, 11),
                                                  new Rectangle(137, 90, 360, 282),
                                                  1.0F);
            // Each design is fetched once and reused for all four of its regions.
            Image printResult2 = GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(pages2,
                                                  printResult2,
                                                  new Point(21, 11),
                                                  new Rectangle(137, 90, 360, 282),
                                                  1.0F);
            Image printResult3 = GetPrintOutput(3);
            PrintUtilities.CopyRectangleSubregion(pages3,
                                                  printResult3,
                                                  new Point(21, 11),
                                                  new Rectangle(137, 90, 360, 282),
                                                  1.0F);
            // top right
            PrintUtilities.CopyRectangleSubregion(pages1,
                                                  printResult1,
                                                  new Point(409, 11),
                                                  new Rectangle(524, 90, 360, 282),
                                                  1.0F);
            // Top right, shown here for page 2 as for page 1 above: the rectangle x grows by 387
            // (137 to 524) while the point x grows by 388 (21 to 409). The vertical values match
            // the top left call.
            PrintUtilities.CopyRectangleSubregion(pages2,
                                                  printResult2,
                                                  new Point(409, 11),
                                                  new Rectangle(524, 90, 360, 282),
                                                  1.0F);
            PrintUtilities.CopyRectangleSubregion(pages3,
                                                  printResult3,
                                                  new Point(409, 11),
                                                  new Rectangle(524, 90, 360, 282),
                                                  1.0F);
            // bottom left
            PrintUtilities.CopyRectangleSubregion(pages1,
                                                  printResult1,
                                                  new Point(21, 321),
                                                  new Rectangle(137, 400, 360, 282),
                                                  1.0F);
            // Bottom left, for page 2 as for page 1 above: both y values grow by 310, the
            // rectangle from 90 to 400 and the point from 11 to 321, keeping the vertical offset
            // of 79.
            PrintUtilities.CopyRectangleSubregion(pages2,
                                                  printResult2,
                                                  new Point(21, 321),
                                                  new Rectangle(137, 400, 360, 282),
                                                  1.0F);
            PrintUtilities.CopyRectangleSubregion(pages3,
                                                  printResult3,
                                                  new Point(21, 321),
                                                  new Rectangle(137, 400, 360, 282),
                                                  1.0F);
            // bottom right
            PrintUtilities.CopyRectangleSubregion(pages1,
                                                  printResult1,
                                                  new Point(409, 321),
                                                  new Rectangle(524, 400, 360, 282),
                                                  1.0F);
            // Bottom right, for page 2 as for page 1 above: it combines the top right x values
            // with the bottom left y values, point (409, 321) and rectangle at (524, 400).
            PrintUtilities.CopyRectangleSubregion(pages2,
                                                  printResult2,
                                                  new Point(409, 321),
                                                  new Rectangle(524, 400, 360, 282),
                                                  1.0F);
            PrintUtilities.CopyRectangleSubregion(pages3,
                                                  printResult3,
                                                  new Point(409, 321),
                                                  new Rectangle(524, 400, 360, 282),
                                                  1.0F);
            // The graphics objects and all images are disposed once every copy is done. The three
            // pages are returned undisposed.
            g.Dispose();
            b1.Dispose();
            b2.Dispose();
            printResult1.Dispose();
            printResult2.Dispose();
            printResult3.Dispose();
            PageTop.Dispose();
            PageTopCenter.Dispose();
            PageCenter.Dispose();

            Bitmap[] output = new Bitmap[3];
            output[0] = pages1;
            output[1] = pages2;
            output[2] = pages3;
            return output;
        }
        /// <summary>
        /// Returns a single instruction image, read from its file on each call.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions() {

            Bitmap[] instructions = new Bitmap[1];
            instructions[0] = new Bitmap(FilePaths.DinoProjectsFlipbook + @"/A3NP4INST1.png");

            return instructions;
        }
    }
}
