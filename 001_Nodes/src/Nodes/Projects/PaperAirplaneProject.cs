/*
 * Builds the paper airplane craft as an intro, two design steps and a print step, and lays both
 * designs onto one 1650 by 1275 template page. GenerateProjectOutput draws the template first. It
 * then pastes two regions of each design with a 2.04 factor and, when the base version starts with
 * 1.1, draws the template again on top. ObtainProjectInstructions returns a single instruction
 * image from the same folder.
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
    public sealed class PaperAirplaneProject : Project
    {
        public PaperAirplaneProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsPaperAirplane;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p07040", "p07042", "p07043" }, new object[] { null, 3, null } };

            object[][] step1Captions = new object[][] { new string[] { "p07050", "p07052" }, new object[] { null, null } };

            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR3MN001.png", introCaptions, 208);
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1CR3STEP1.png", step1Captions, loc + "/A1CR3TP1L2.png", 1);
            DesignProjectStep step2 = new DesignProjectStep(this, loc + "/A1CR3STEP2.png", "p07180", loc + "/A1CR3TP2L2.png", 2);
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
            string baseImg = FilePaths.BaseCraftsPaperAirplane + "/A1CR3TP3L1.png";
            Bitmap page = new Bitmap(1650, 1275);
            Graphics g = Graphics.FromImage(page);
            Image background = Image.FromFile(baseImg);

            g.DrawImage(background, 0, 0, background.Width, background.Height);

            Image img = this.GetPrintOutput(1);
            // Only the first design is turned, by 90 degrees in place, so both copies from img use
            // the rotated orientation while img2 is used as loaded.
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(55, 30), new Rectangle(440, 195, 400, 300), 2.04f);
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(55, 635),new Rectangle(440, 530, 400, 300), 2.04f);

            Image img2 = this.GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(410, 765),new Rectangle(220, 385, 585, 230), 2.04f);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(410, 35), new Rectangle(220, 150, 585, 230), 2.04f);

            // Only the first three characters are compared, so a version such as 1.10 also
            // matches; a version string shorter than three characters makes Substring throw.
            string ver = DACSEnvironment.DACSRegistry.getBaseVersion();
            ver = ver.Substring(0, 3);
            if (ver == "1.1")
            {                
                // Drawing the template a second time puts it above the pasted designs, so wherever
                // it is opaque it covers them.
                g.DrawImage(background, 0, 0, background.Width, background.Height);
            }

            g.Dispose();
            img.Dispose();
            img2.Dispose();
            background.Dispose();

            // The composed page is the only entry, and it is handed to the caller undisposed.
            Bitmap[] retVal = new Bitmap[1];
            retVal[0] = page;
            return retVal;
        }

        /// <summary>
        /// Obtains the project instructions.
        /// </summary>
        public override Bitmap[] ObtainProjectInstructions()
        {
            Bitmap[] retVal = new Bitmap[1];
            // A new Bitmap is loaded from the file on every call, and the caller owns it.
            retVal[0] = new Bitmap(FilePaths.BaseCraftsPaperAirplane + "/A1CR3INST1.png");
            return retVal;
        }
    }
}
