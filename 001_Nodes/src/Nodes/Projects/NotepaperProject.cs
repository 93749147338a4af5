/*
 * Builds a four-step paper project (intro, two design steps and a print step) and composes its
 * single printed page. The constructor registers the steps in sequence, giving the two design
 * steps the numbers 1 and 2. GenerateProjectOutput reads the print outputs with those same
 * numbers. It lays both designs, turned 270 degrees, over a 792 by 612 studio background. No
 * instruction pages are supplied.
 */
namespace DACS.Nodes.Projects
{
    using System.Drawing;

    using DACS.Nodes;
    using DACS.Nodes.Projects;
    using DACS.Nodes.Projects.ProjectSteps;

    /// <summary>
    /// A paper project.
    /// </summary>
    public sealed class NotepaperProject : Project
    {
	public NotepaperProject(Node parentNode) : base(parentNode)
        {
            string introLoc = FilePaths.BasePaperProjectsIntro;
            string loc = FilePaths.BasePaperProjectsNotepaper;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p04820", "p04822", "p04823" }, new object[] { null, 3, null } };

            //step 1
            object[][] step1Captions = new object[][] { new string[] { "p04830", "p04832" }, new object[] { null, null } };

            // introCaptions pairs a row of caption IDs with a second row that has one entry per
            // ID: null everywhere except the value 3 under the second ID.
            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1PPSET001.png", introLoc + "/A1PP4MN001.png", introCaptions, -1);
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1PP3STEP1.png", step1Captions, loc + "/A1PP3TP1L2.png", 1);
            DesignProjectStep step2 = new DesignProjectStep(this, loc + "/A1PP3STEP2.png", "p04940", loc + "/A1PP3TP2L2.png", 2);
            PrintProjectStep step3 = new PrintProjectStep(this, 3);
            AddStep(step0);
            AddStep(step1);
            AddStep(step2);
            AddStep(step3);
        }

        /// <summary>
        /// Generates the project output.
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            string baseImg = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";
            Bitmap page = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(page);
            Image background = Image.FromFile(baseImg);

            g.DrawImage(background, 0, 0, background.Width, background.Height);

            Image img = this.GetPrintOutput(1);
            // RotateFlip turns the design in place by 270 degrees, so the coordinates passed below
            // refer to the rotated image, not the one GetPrintOutput returned.
            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(0, 1), new Rectangle(287, 208, 193, 608));

            Image img2 = this.GetPrintOutput(2);
            img2.RotateFlip(RotateFlipType.Rotate270FlipNone);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(202, 1), new Rectangle(89, 208, 594, 608));

            // Only the Graphics, the two designs and the background are released here; page is
            // returned undisposed, so the caller owns it.
            g.Dispose();
            img.Dispose();
            img2.Dispose();
            background.Dispose();

            Bitmap[] retVal = new Bitmap[1];
            retVal[0] = page;
            return retVal; 
        }

        /// <summary>
        /// Obtains the project instructions.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            // An empty array rather than null, so callers get zero instruction pages.
            return new Bitmap[0];
        }
    }
}
