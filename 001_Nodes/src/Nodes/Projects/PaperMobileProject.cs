/*
 * Builds the mobile craft with a single design step and composes two 792 by 612 pages from that
 * one design. Each page has its own template and Graphics. The design is pasted twice onto each
 * page, turned 180 degrees in place, then pasted twice more onto each. No version check is made,
 * and one instruction image is returned.
 */
namespace DACS.Nodes.Projects
{
    using System.Drawing;

    using DACS.Nodes;
    using DACS.Nodes.Projects;
    using DACS.Nodes.Projects.ProjectSteps;

    /// <summary>
    /// A craft project.
    /// </summary>
    public sealed class PaperMobileProject : Project
    {
        public PaperMobileProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsMobile;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p08340", "p08342", "p08343", "p08344" }, new object[] { null, 2, null, null } };

            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR7MN001.png", introCaptions, 205);
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1CR7STEP1.png", "p08350", loc + "/A1CR7TP1L2.png", 1);
            // With only one design step, the print step takes the number 2 and
            // GenerateProjectOutput reads only print output 1.
            PrintProjectStep step2 = new PrintProjectStep(this, 2);
            AddStep(step0);
            AddStep(step1);
            AddStep(step2);
        }

        /// <summary>
        /// Generates the project output.
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            string baseImg = FilePaths.BaseCraftsMobile + "/A1CR7TP2L1.png";
            string baseImg2 = FilePaths.BaseCraftsMobile + "/A1CR7TP2L2.png";
            // Both pages are created up front so the design can be pasted onto either one before
            // and after its rotation.
            Bitmap[] retVal = new Bitmap[2];
            retVal[0] = new Bitmap(792, 612);
            retVal[1] = new Bitmap(792, 612);

            // g draws onto the first page and g2 onto the second; each background below is drawn
            // onto its own page.
            Graphics g = Graphics.FromImage(retVal[0]);
            Graphics g2 = Graphics.FromImage(retVal[1]);

            Image background1 = Image.FromFile(baseImg);
            Image background2 = Image.FromFile(baseImg2);
            g.DrawImage(background1, 0, 0, background1.Width, background1.Height);
            g2.DrawImage(background2, 0, 0, background2.Width, background2.Height);

            Image img = this.GetPrintOutput(1);
            
            PrintUtilities.CopyRectangleSubregion(retVal[0], img, new Point(156, 308), new Rectangle(242, 157, 202, 204));

            PrintUtilities.CopyRectangleSubregion(retVal[0], img, new Point(436, 308),new Rectangle(242, 409, 202, 205));

            PrintUtilities.CopyRectangleSubregion(retVal[1], img, new Point(55, 104),new Rectangle(564, 153, 216, 211));

            PrintUtilities.CopyRectangleSubregion(retVal[1], img, new Point(385, 104), new Rectangle(564, 404, 216, 212));

            // A 180 degree turn keeps the width and height, but the four copies after it use the
            // turned design, so their order relative to this line matters.
            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
            PrintUtilities.CopyRectangleSubregion(retVal[0], img, new Point(437, 98),new Rectangle(580, 409, 200, 204));

            PrintUtilities.CopyRectangleSubregion(retVal[0], img, new Point(157, 98), new Rectangle(580, 660, 200, 204));

            PrintUtilities.CopyRectangleSubregion(retVal[1], img, new Point(189, 295),new Rectangle(241, 657, 216, 225));

            PrintUtilities.CopyRectangleSubregion(retVal[1], img, new Point(521, 288),new Rectangle(241, 401, 216, 225));

            // Both Graphics objects, the design and both templates are released, while the two
            // page bitmaps in retVal go to the caller.
            g.Dispose();
            g2.Dispose();
            img.Dispose();
            background1.Dispose();
            background2.Dispose();

            return retVal;
        }

        /// <summary>
        /// Obtains the project instructions.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            Bitmap[] retVal = new Bitmap[1];
            // One instruction page, loaded anew on every call.
            retVal[0] = new Bitmap(FilePaths.BaseCraftsMobile + "/A1CR7INST1.png");
            return retVal;
        }
    }
}
