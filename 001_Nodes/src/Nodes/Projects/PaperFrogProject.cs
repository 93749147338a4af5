/*
 * Builds the jumping frog craft and composes one 1650 by 1275 page from its two designs. The first
 * design is pasted three times through polygon regions and the second four times through
 * rectangles. In-place rotations between the pastes take each copy at a different orientation. The
 * template is drawn first and, when the base version starts with 1.1, again last. Two instruction
 * pages are returned.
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
    public sealed class PaperFrogProject : Project
    {
        public PaperFrogProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsJumpingFrog;

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p08050", "p08052", "p08053", "p08054" }, new object[] { null, 3, null, null } };

            object[][] step1Captions = new object[][] { new string[] { "p08060", "p08062" }, new object[] { null, null } };

            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR6MN001.png", introCaptions, 208);
            DesignProjectStep step1 = new DesignProjectStep(this, loc + "/A1CR6STEP2.png", step1Captions, loc + "/A1CR6TP1L2.png", 1);
            DesignProjectStep step2 = new DesignProjectStep(this, loc + "/A1CR6STEP1.png", "p08160", loc + "/A1CR6TP2L2.png", 2);
           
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
            string baseImg = FilePaths.BaseCraftsJumpingFrog + "/A1CR6TP3L1.png";
            Bitmap page = new Bitmap(1650, 1275);
            Graphics g = Graphics.FromImage(page);
            Image background = Image.FromFile(baseImg);

            g.DrawImage(background, 0, 0, background.Width, background.Height);

            Image img = this.GetPrintOutput(1);

            // This first polygon copy is taken before any rotation, from the design exactly as
            // GetPrintOutput returned it.
            PrintUtilities.CopyPolygonSubregion(page, img, new Point(700, 1220), new Point[] { new Point(384, 676), new Point(643, 676), new Point(515, 92), new Point(509, 92) }, 1f);
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // RotateFlip works in place, so from here on the triangle's points refer to the image
            // turned 90 degrees.
            PrintUtilities.CopyPolygonSubregion(page, img, new Point(395, 485), new Point[] { new Point(500, 354), new Point(777, 354), new Point(935, 511) }, 1f);
            // Rotations accumulate: 90 plus 180 leaves img turned 270 degrees from its original
            // for this last triangle.
            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
            PrintUtilities.CopyPolygonSubregion(page, img, new Point(975, 485), new Point[] { new Point(245, 354), new Point(524, 354), new Point(89, 510) }, 1f);

            Image img2 = this.GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(235,  970),new Rectangle(107, 343, 344, 253));
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(1070,  970),new Rectangle( 571, 343, 344, 253));

            // img2 is rotated only after both unrotated rectangle copies; moving these lines would
            // change which orientation the earlier copies read.
            img2.RotateFlip(RotateFlipType.Rotate90FlipNone);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(390,  340),new Rectangle(692, 259, 288, 145));            
            // Again cumulative, so this last copy reads from img2 turned 270 degrees in total.
            img2.RotateFlip(RotateFlipType.Rotate180FlipNone);
            PrintUtilities.CopyRectangleSubregion(page, img2, new Point(973,  340),new Rectangle(43, 260, 288, 145));


            string ver = DACSEnvironment.DACSRegistry.getBaseVersion();
            ver = ver.Substring(0, 3);
            // Only the first three characters count, so 1.10 would also match; on a match the
            // template is drawn over every pasted region.
            if (ver == "1.1")
            {
                g.DrawImage(background, 0, 0, background.Width, background.Height);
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
            // Two instruction pages, loaded fresh on each call, in the order INST1 then INST2.
            Bitmap[] retVal = new Bitmap[2];
            retVal[0] = new Bitmap(FilePaths.BaseCraftsJumpingFrog + "/A1CR6INST1.png");
            retVal[1] = new Bitmap(FilePaths.BaseCraftsJumpingFrog + "/A1CR6INST2.png");
            return retVal;
        }
    }
}
