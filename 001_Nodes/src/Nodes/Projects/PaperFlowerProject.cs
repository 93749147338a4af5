/*
 * Builds the paper flower craft and composes a single 792 by 612 page from its two designs.
 * GenerateProjectOutput draws the template, pastes three regions of the first design and two of
 * the second, then copies a small area of the page onto itself twice. It then checks the first
 * three characters of the base version. On 1.1 it redraws the template over everything; otherwise
 * it draws five small black X marks.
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
    public sealed class PaperFlowerProject : Project
    {
        public PaperFlowerProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsPaperFlower;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p07520", "p07522", "p07523", "p07524" }, new object[] { null, 3, null, null } };

            object[][] step1Captions = new object[][] { new string[] { "p07530", "p11160" }, new object[] { null, null } };

            // introCaptions lists four caption IDs with a matching second row in which only the
            // second entry carries a value.
            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR4MN001.png", introCaptions, 209);
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1CR4STEP1.png", step1Captions, loc + "/A1CR4TP1L2.png", 1);
            DesignProjectStep step2 = new DesignProjectStep(this, loc + "/A1CR4STEP2.png", "p11170", loc + "/A1CR4TP2L2.png", 2);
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
            string baseImg = FilePaths.BaseCraftsPaperFlower + "/A1CR4TP3L1.png";
            Bitmap page = new Bitmap(792, 612);
            Graphics g = Graphics.FromImage(page);
            Image background = Image.FromFile(baseImg);

            g.DrawImage(background, 0, 0, background.Width, background.Height);

            Image img = this.GetPrintOutput(1);
            // Neither design is rotated on this page, unlike the airplane and frog pages.
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(13, 6),new Rectangle(163, 166, 437, 448));
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(468, 7),new Rectangle(593, 126, 285, 292));
            PrintUtilities.CopyRectangleSubregion(page, img, new Point(53, 445),new Rectangle(613, 447, 122, 119));

            Image img2 = this.GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(346, 426),new Rectangle(281, 198, 438, 189));
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(408, 308),new Rectangle(346, 417, 308, 122));

            // page is both source and target here, so these copies repeat content already composed
            // above and must stay after the design pastes. The same 30 by 30 rectangle is used at
            // two different points.
            PrintUtilities.CopyRectangleSubregion(page, page, new Point(442, 103),new Rectangle(215, 515, 30, 30));
            PrintUtilities.CopyRectangleSubregion(page, page, new Point(457, 259),new Rectangle(215, 515, 30, 30));

            string ver = DACSEnvironment.DACSRegistry.getBaseVersion();
            ver = ver.Substring(0, 3);
            // On 1.1 the template is redrawn last so it lies above the pasted art and the X marks
            // are skipped; Substring needs a version string of at least three characters.
            if (ver == "1.1")
            {
                g.DrawImage(background, 0, 0, background.Width, background.Height);
            }
            else
            {
                // Each pair of lines crosses a 14 by 14 box: 222,229 to 236,243 and 236,229 to
                // 222,243 form an X whose top left corner is 222,229.
                Pen blackPen = new Pen(Color.Black);
                g.DrawLine(blackPen, 222, 229, 236, 243);
                g.DrawLine(blackPen, 236, 229, 222, 243);

                g.DrawLine(blackPen, 600, 151, 614, 165);
                g.DrawLine(blackPen, 614, 151, 600, 165);

                g.DrawLine(blackPen, 102, 496, 116, 510);
                g.DrawLine(blackPen, 116, 496, 102, 510);

                g.DrawLine(blackPen, 558, 514, 572, 528);
                g.DrawLine(blackPen, 572, 514, 558, 528);

                g.DrawLine(blackPen, 558, 364, 572, 378);
                g.DrawLine(blackPen, 572, 364, 558, 378);

               
                // The pen is created only in this branch, so it is released here rather than with
                // the other objects below.
                blackPen.Dispose();
            }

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
            Bitmap[] retVal = new Bitmap[1];
            // One instruction bitmap, loaded anew on each call.
            retVal[0] = new Bitmap(FilePaths.BaseCraftsPaperFlower + "/A1CR4INST1.png");
            return retVal;
        }
    }
}
