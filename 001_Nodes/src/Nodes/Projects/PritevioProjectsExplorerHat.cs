/*
 * Defines a four-step printable project made of an intro screen, two design steps numbered 1 and
 * 2, and a print step numbered 3. GenerateProjectOutput reads back the two design outputs by those
 * numbers. It layers them between a background and a border into two 792 by 612 bitmaps that
 * receive identical drawing calls. ObtainProjectInstructions returns one instruction image for
 * each design step.
 */
using System;
using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects
{
    /// <summary>
    /// Summary description for PritevioProjectsExplorerHat.
    /// </summary>
    [AccessoryProject(Node.AcsID.AcsPritevio)]
    public sealed class PritevioProjectsExplorerHat : Project
    {
        /// <summary>
        /// Initializes an instance of a <see cref="PritevioProjectsExplorerHat"/>.
        /// </summary>
        /// <param name="parentNode">The Node hierarchy calling us.</param>
        public PritevioProjectsExplorerHat(Node parentNode)
            : base(parentNode)
        {
            // intro
            string templatesFile = FilePaths.PritevioProjectsIntro;
            // The first row of the intro phrase holds four sound ids, and the second row holds one
            // matching entry per id.
            object[][] INTRO_may_I = new Object[][] { 
                    new string[] { "p50150", "p07522", "p50170", "p07043" },
                    new Object[] { null, 3, null, null } };

            // projects
            string projectFile = FilePaths.PritevioProjectsExplorerHat;
            // The first design step gets a two-id phrase array, while the second is given a single
            // id string. Both are passed as the same phrase parameter.
            object[][] STEPSET_wear_me = new Object[][]
                                         {new string[] { "p50290", "p50300" }, new Object[] { null, null }};
           
            // The intro uses the shared Pritevio template background and this project's icon. Its
            // 206 is passed on to StartHelpSupplyInvite when the step begins.
            AddStep(new IntroProjectStep(this, templatesFile + "/A4NPSET001.png", templatesFile + "/A4NP4MN001.png", INTRO_may_I,
                206));
            // The final 1 is the step number that GenerateProjectOutput later uses in
            // GetPrintOutput(1).
            AddStep(new DesignProjectStep(this, projectFile + "/A4NP4STEP1.png",
                STEPSET_wear_me, projectFile + "/A4NP4TP1L2.png", 1));
            AddStep(new DesignProjectStep(this, projectFile + "/A4NP4STEP2.png",
                "p50305", projectFile + "/A4NP4TP1L4.png", 2));
            // The print step takes number 3, following the two design steps.
            AddStep(new PrintProjectStep(this, 3));
        }

        /// <summary>
        /// Generates the final project.
        /// </summary>
        /// <returns>The fully generated project.</returns>
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            // The background is drawn first and the border last, so the border always covers the
            // copied design output.
            string backgroundFile = FilePaths.PritevioProjectsExplorerHat + "/A4NP4TP1L6.png";
            string borderFile = FilePaths.PritevioProjectsExplorerHat + "/A4NP4TP1L5.png";

            // generate hat from background, images, and border
            System.Drawing.Bitmap val = new System.Drawing.Bitmap(792, 612);
            // This second bitmap receives exactly the same calls as val, so both returned pages
            // carry the same content.
            System.Drawing.Bitmap valFlipped = new System.Drawing.Bitmap(792, 612);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(val);
            System.Drawing.Graphics graphicsFlipped = System.Drawing.Graphics.FromImage(valFlipped);
            System.Drawing.Image background = System.Drawing.Image.FromFile(backgroundFile);
            System.Drawing.Image borderImage = System.Drawing.Image.FromFile(borderFile);

            // render background
            graphics.DrawImage(background, 0, 0, background.Width, background.Height);
            graphicsFlipped.DrawImage(background, 0, 0, background.Width, background.Height);

            // render to both sides
            System.Drawing.Image travelHatImage = GetPrintOutput(1);
            // The output of design step 1 is copied with point (22,16) and rectangle
            // (138,171,748,429), and the output of step 2 with point (22,525) and rectangle
            // (138,348,748,71).
            PrintUtilities.CopyRectangleSubregion(val, travelHatImage,
                new System.Drawing.Point(22, 16),
                new System.Drawing.Rectangle(138, 171, 748, 429), 1.0f);
            PrintUtilities.CopyRectangleSubregion(valFlipped, travelHatImage,
                new System.Drawing.Point(22, 16),
                new System.Drawing.Rectangle(138, 171, 748, 429), 1.0f);


            System.Drawing.Image badgeImage = GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(val, badgeImage,
                new System.Drawing.Point(22, 525),
                new System.Drawing.Rectangle(138, 348, 748, 71), 1.0f);
            PrintUtilities.CopyRectangleSubregion(valFlipped, badgeImage,
                new System.Drawing.Point(22, 525),
                new System.Drawing.Rectangle(138, 348, 748, 71), 1.0f);

            // render border
            graphics.DrawImage(borderImage, 0, 0, borderImage.Width, borderImage.Height);
            graphicsFlipped.DrawImage(borderImage, 0, 0, borderImage.Width, borderImage.Height);

            // free memory
            graphics.Dispose();
            graphicsFlipped.Dispose();
            // The source images are disposed after copying, but the two result bitmaps are
            // returned undisposed and belong to the caller.
            travelHatImage.Dispose();
            badgeImage.Dispose();
            background.Dispose();
            borderImage.Dispose();

            // return!
            return new Bitmap[] { val, valFlipped };
            
        }

        /// <summary>
        /// Obtains a project instruction sequence.
        /// </summary>
        /// <returns>A <see cref="Bitmap"/>[] of called instructions, indexed by step.</returns>
        public override Bitmap[] ObtainProjectInstructions()
        {
            string projectFile = FilePaths.PritevioProjectsExplorerHat;
            // Loads one instruction bitmap per design step from files, in step order, and the
            // caller owns them.
            return new Bitmap[]
                       {
                           new Bitmap(projectFile + "/A4NP4INST1.png"),
                           new Bitmap(projectFile + "/A4NP4INST2.png")                     
                       };
        }
    }
}
