using System;
using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects
{
    /// <summary>
    /// Summary description for PritevioProjectsStarPocket.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsPritevio)]
    public sealed class PritevioProjectsStarPocket : Project
    {
        /// <summary>
        /// Initializes an instance of a <see cref="PritevioProjectsStarPocket"/>.
        /// </summary>
        /// <param name="parentNode">The Node hierarchy calling us.</param>
        public PritevioProjectsStarPocket(Node parentNode)
            : base(parentNode)
        {
            // intro
            string templatesFile = FilePaths.PritevioProjectsIntro;
            object[][] INTRO_may_I = new Object[][] { 
                    new string[] { "p50190", "p07522", "p50170", "p07043" },
                    new Object[] { null, 3, null, null } };

            // projects
            string projectFile = FilePaths.PritevioProjectsStarPocket;

            AddStep(new IntroProjectStep(this, templatesFile + "/A4NPSET001.png", templatesFile + "/A4NP1MN001.png", INTRO_may_I,
                206));
            // The STEP2 image goes with id 1, which is the postcard; the STEP1 image goes with id
            // 2, which is the letter. GenerateProjectOutput relies on these ids.
            AddStep(new DesignProjectStep(this, projectFile + "/A4NP1STEP2.png",
                "p50250", projectFile + "/A4NP1TP2L4.png", 1));
            AddStep(new DesignProjectStep(this, projectFile + "/A4NP1STEP1.png",
                "p50350", projectFile + "/A4NP1TP2L2.png", 2));
            AddStep(new PrintProjectStep(this, 3));
        }

        /// <summary>
        /// Generates the final project.
        /// </summary>
        /// <returns>The fully generated project.</returns>
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string backgroundFile = FilePaths.PritevioProjectsStarPocket + "/A4NP1TP2L5.png";

            // generate star pocket from background and images
            System.Drawing.Bitmap val = new System.Drawing.Bitmap(792, 612);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(val);
            System.Drawing.Image background = System.Drawing.Image.FromFile(backgroundFile);

            // render background
            graphics.DrawImage(background, 0, 0, background.Width, background.Height);

            // render letter
            System.Drawing.Image letter = GetPrintOutput(2);
            // The upright copy must come first: the next copy reads from the same image after it
            // has been rotated in place.
            PrintUtilities.CopyRectangleSubregion(val, letter,
                new System.Drawing.Point(44, 43),
                new System.Drawing.Rectangle(378, 250, 268, 268), 1.0f);

            // render another letter, but at a different point and rotated
            letter.RotateFlip(RotateFlipType.Rotate180FlipNone);
            // RotateFlip changed the letter itself, so this source rectangle is read in rotated
            // coordinates. It lands at (44,316), just below the first copy, which ends at y 311.
            PrintUtilities.CopyRectangleSubregion(val, letter,
                new System.Drawing.Point(44, 316),
                new System.Drawing.Rectangle(378, 505, 268, 268), 1.0f);

            // render postcard
            System.Drawing.Image postcard = GetPrintOutput(1);
            // The 439x538 postcard at (330,47) ends at (769,585), inside the page.
            PrintUtilities.CopyRectangleSubregion(val, postcard,
                new System.Drawing.Point(330, 47),
                new System.Drawing.Rectangle(292, 117, 439, 538), 1.0f);


            // free memory
            graphics.Dispose();
            postcard.Dispose();
            // The letter is disposed only after both copies have been made from it.
            letter.Dispose();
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
            // A new bitmap is created on each call; the caller disposes it.
            return new Bitmap[]
                       {
                           new Bitmap(FilePaths.PritevioProjectsStarPocket + "/A4NP1INST1.png")                            
                       };
        }
    }
}
