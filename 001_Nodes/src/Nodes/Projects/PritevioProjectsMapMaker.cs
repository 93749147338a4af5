using System;
using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects
{
    /// <summary>
    /// Summary description for PritevioProjectsMapMaker.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsPritevio)]
    public sealed class PritevioProjectsMapMaker : Project
    {
        /// <summary>
        /// Initializes an instance of a <see cref="PritevioProjectsMapMaker"/>.
        /// </summary>
        /// <param name="parentNode">The Node hierarchy calling us.</param>
        public PritevioProjectsMapMaker(Node parentNode)
            : base(parentNode)
        {
            // intro
            string templatesFile = FilePaths.PritevioProjectsIntro;
            object[][] INTRO_may_I = new Object[][] {
                    new string[] { "p50220", "p07522", "p07043" },
                    new Object[] { null, 2, null } };

            // projects
            string projectFile = FilePaths.PritevioProjectsMapMaker;
           
            AddStep(new IntroProjectStep(this, templatesFile + "/A4NPSET001.png", templatesFile + "/A4NP2MN001.png", INTRO_may_I,
                -1));
            // Step id 1 is the one GenerateProjectOutput reads with GetPrintOutput(1); the print
            // step follows as 2.
            AddStep(new DesignProjectStep(this, projectFile + "/A4NP2STEP1.png",
                "p50260", projectFile + "/A4NP2TP1L2.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }

        /// <summary>
        /// Generates the final project.
        /// </summary>
        /// <returns>The fully generated project.</returns>
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            // The background comes from the shared studio folder, not from this project's folder.
            string backgroundFile = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

            // generate map from background and image
            System.Drawing.Bitmap val = new System.Drawing.Bitmap(792, 612);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(val);
            System.Drawing.Image background = System.Drawing.Image.FromFile(backgroundFile);

            // render background
            graphics.DrawImage(background, 0, 0, background.Width, background.Height);

            // render map
            System.Drawing.Image map = GetPrintOutput(1);
            // The 788x608 region at (1,1) ends at (789,609), leaving a 1-pixel margin at the top
            // and left and 3 pixels at the right and bottom of the 792x612 page.
            PrintUtilities.CopyRectangleSubregion(val, map,
                new System.Drawing.Point(1, 1),
                new System.Drawing.Rectangle(118, 81, 788, 608), 1.0f);


            // free memory
            graphics.Dispose();
            // val is returned undisposed; the caller owns it.
            map.Dispose();
            background.Dispose();

            // return!
            return new Bitmap[] { val };
        }

        /// <summary>
        /// Obtains a project instruction sequence.
        /// </summary>
        /// <returns>A <see cref="Bitmap"/>[] of called instructions, indexed by step.</returns>
        public override Bitmap[] ObtainProjectInstructions()
        {
            // Returns an empty array rather than null, so callers must cope with having no
            // instruction pages.
            return new Bitmap[] {};
        }
    }
}
