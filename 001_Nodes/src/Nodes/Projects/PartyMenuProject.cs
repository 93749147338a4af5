/*
 * Builds a party menu craft from an intro, one design step and a print step. GenerateProjectOutput
 * copies the design from step 1 over the studio background into one page bitmap.
 * ObtainProjectInstructions returns no pages.
 */
using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects
{
    public sealed class PartyMenuProject : Project
    {
        #region Lifetime
        public PartyMenuProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyPartyMenu;

            // Here the outer array has a single element that wraps both the ID array and the value
            // array.
            object[][] introStepInitObjs = new object[][]{
                new object[]{ new string[]{ "p11220", "p10282", "p10283" },
                    new object[]{ null, 2, null } } };

            // The intro step's last argument is -1 here.
            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP8MN001.png", introStepInitObjs, -1));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP8STEP1.png",
                /*stickerSoundID*/"p10291", gameBaseDir + "/A1CP8TP1L2.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sBottomPath = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

            // Returned to the caller, who becomes responsible for disposing it.
            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgBottom = Image.FromFile(sBottomPath);
            // Explicit size draws the background at its pixel dimensions regardless of its stored
            // DPI.
            gr1.DrawImage(imgBottom, 0, 0, imgBottom.Width, imgBottom.Height);

            // The design comes from step 1 and is copied to (2, 2) on the page.
            Image imgCard1 = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(2, 2), new Rectangle(117, 80, 788, 608), 1.0f);

            // Disposing the loaded background releases the file lock Image.FromFile holds.
            gr1.Dispose();
            imgCard1.Dispose();
            imgBottom.Dispose();

            return new Bitmap[] { bmpCard };
        }
        /// <summary>
        /// An empty array, so callers get zero instruction pages for this craft.
        /// </summary>
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[] {};
        }
        #endregion
    }
}
