/*
 * Builds a name card craft with an intro, one design step and a print step. GenerateProjectOutput
 * draws a card template and then copies the single design four times in a two-by-two grid, so one
 * page gives four identical cards. ObtainProjectInstructions loads one instruction image.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects
{
    public sealed class PartyNameCardProject : Project
    {
        #region Lifetime
        public PartyNameCardProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyNameCards;

            // Four IDs paired with four values for the intro step; only the second value is filled
            // in.
            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p09942", "p09944", "p09945", "p09946" },
                new object[]{ null, 2, null, null } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP6MN001.png", introStepInitObjs, 208));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP6STEP1.png",
                /*stickerSoundID*/"p09951", gameBaseDir + "/A1CP6TP1L2.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sCardPath = FilePaths.BaseCreateAPartyNameCards + "/A1CP6TP2L1.png";

            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            // imgCard is the template; the user's design is imgCard1 below.
            Image imgCard = Image.FromFile(sCardPath);
            gr1.DrawImage(imgCard, 0, 0, imgCard.Width, imgCard.Height);

            // One design copied four times. The points at x 97 and 410 and at y 160 and 457 form
            // the grid. Each rectangle is its point shifted by (116, 11), e.g. point (97, 160)
            // with rectangle corner (213, 171).
            Image imgCard1 = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(97,  160), new Rectangle(213, 171, 285, 130), 1.0f);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(410, 160), new Rectangle(526, 171, 285, 130), 1.0f);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(97,  457), new Rectangle(213, 468, 285, 130), 1.0f);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(410, 457), new Rectangle(526, 468, 285, 130), 1.0f);

            // The template's file lock ends when imgCard is disposed; bmpCard is the only image
            // returned.
            gr1.Dispose();
            imgCard1.Dispose();
            imgCard.Dispose();

            return new Bitmap[] { bmpCard };
        }
        /// <summary>
        /// The caller owns the returned bitmap, and its file stays open until it is disposed.
        /// </summary>
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCreateAPartyNameCards + "/A1CP6INST1.png")
            };
        }
        #endregion
    }
}
