/*
 * Builds a folded invitation from an intro, three design steps and a print step.
 * GenerateProjectOutput rotates each design output before copying it onto a folded-card template.
 * Step 2 fills the left column, and steps 1 and 3 are stacked in the right column. As in the other
 * party crafts, base version 1.1 draws the template again over the result.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;
using DACSEnvironment;

namespace DACS.Nodes.Projects
{
    public sealed class PartyInvitationProject : Project
    {
        #region Lifetime
        public PartyInvitationProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyInvitation;

            // Only three IDs and three values here. The intro step also gets -1 as its last
            // argument, where some projects pass a positive number.
            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p08760", "p08762", "p08763" },
                new object[]{ null, 4, null } };
            // A single entry wrapping two equal-length arrays, passed to step 1 in place of a
            // sound ID string.
            object[][] whatTypeStepInitObjs = new object[][]{
                new object[]{ new string[]{ "p08770", "p08772" },
                        new object[]{ null, null } } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP1MN001.png", introStepInitObjs, -1));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP1STEP1.png",
                /*stickerSoundID*/whatTypeStepInitObjs, gameBaseDir + "/A1CP1TP1L2.png", 1));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP1STEP2.png",
                /*stickerSoundID*/"p08900", gameBaseDir + "/A1CP1TP2L2.png", 2));
            // Step 3 uses the same layer image, TP1L2, as step 1, and GenerateProjectOutput copies
            // its output with step 1's rectangle.
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP1STEP3.png",
                /*stickerSoundID*/"p09030", gameBaseDir + "/A1CP1TP1L2.png", 3));
            AddStep(new PrintProjectStep(this, 4));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sFoldedPath = FilePaths.BaseCreateAPartyInvitation + "/A1CP1TP3L1.png";

            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgFolded = Image.FromFile(sFoldedPath);
            gr1.DrawImage(imgFolded, 0, 0, imgFolded.Width, imgFolded.Height);

            Image imgCard1 = GetPrintOutput(1);
            // RotateFlip turns the image in place, swapping its width and height. Steps 1 and 3
            // turn 270° clockwise and step 2 turns 90° clockwise, so the two columns face opposite
            // ways.
            imgCard1.RotateFlip(RotateFlipType.Rotate270FlipNone);
            // Steps 1 and 3 share x 400 and one source rectangle, stacked at y 1 and y 307; step 2
            // goes to (2, 1) with a region 604 pixels tall.
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(400, 1), new Rectangle(189, 361, 391, 302), 1.0f);

            Image imgCard2 = GetPrintOutput(2);
            imgCard2.RotateFlip(RotateFlipType.Rotate90FlipNone);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard2,
                new Point(2, 1), new Rectangle(445, 209, 388, 604), 1.0f);

            Image imgCard3 = GetPrintOutput(3);
            imgCard3.RotateFlip(RotateFlipType.Rotate270FlipNone);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard3,
                new Point(400, 307), new Rectangle(189, 361, 391, 302), 1.0f);

            // A prefix check on the first three characters. A version string shorter than three
            // characters throws ArgumentOutOfRangeException.
            string dacscore = DACSRegistry.getBaseVersion();
            dacscore = dacscore.Substring(0, 3);
            if (dacscore == "1.1")
            {
                // The template is redrawn so its opaque parts sit over all three copied designs.
                gr1.DrawImage(imgFolded, 0, 0, imgFolded.Width, imgFolded.Height);
            }

            // The three design images and the template are disposed; only bmpCard leaves the
            // method.
            gr1.Dispose();
            imgCard2.Dispose();
            imgCard1.Dispose();
            imgCard3.Dispose();
            imgFolded.Dispose();

            return new Bitmap[] { bmpCard };
        }
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCreateAPartyInvitation + "/A1CP1INST1.png")
            };
        }
        #endregion
    }
}
