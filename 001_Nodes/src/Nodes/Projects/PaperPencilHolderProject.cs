/*
 * Builds the pencil holder craft as an intro, one design step and a print step, and composes a
 * single 792 by 612 page. GenerateProjectOutput draws the template and pastes one region of the
 * unrotated design onto it, with no version check. One instruction image is returned.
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
    public sealed class PaperPencilHolderProject : Project
    {
        public PaperPencilHolderProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsPencilHolder;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p07870", "p07872", "p07873", "p07874" }, new object[] { null, 2, null, null } };

            // The intro, design and print steps are added in that order, with the print step
            // numbered 2 after the single design step.
            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR5MN001.png", introCaptions, 204); 
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1CR5STEP1.png", "p07880", loc + "/A1CR5TP1L2.png", 1);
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
            string baseImg = FilePaths.BaseCraftsPencilHolder + "/A1CR5TP2L1.png";
            Bitmap page = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(page);
            Image background = Image.FromFile(baseImg);

            g.DrawImage(background, 0, 0, background.Width, background.Height);

            // Print output 1 matches the number passed to the only design step.
            Image img = this.GetPrintOutput(1);

            PrintUtilities.CopyRectangleSubregion(page, img, new Point(16, 152), new Rectangle(132, 231, 757, 309));

            // The template and the design are released, and page is returned to the caller.
            g.Dispose();
            img.Dispose();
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
            Bitmap[] retVal = new Bitmap[1];
            // Loaded from the pencil holder folder each time this is called.
            retVal[0] = new Bitmap(FilePaths.BaseCraftsPencilHolder + "/A1CR5INST1.png");
            return retVal;
        }
    }
}
