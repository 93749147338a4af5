/*
 * Builds a three-step paper craft: an intro screen, one design step and a print step. The
 * constructor registers them with AddStep, and their order gives the positions 0, 1 and 2 that the
 * rest of the class refers to. When the craft is printed, GenerateProjectOutput copies the design
 * from position 1 onto a background page. ObtainProjectInstructions loads a single instruction
 * page from disk.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects
{
    public sealed class PaperPrincessProject : Project
    {
        #region Lifetime
        public PaperPrincessProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCraftsIntro;
            string gameBaseDir = FilePaths.BaseCraftsPaperPeople;

            // Two arrays of equal length, four IDs and four values, handed unchanged to the intro
            // step.
            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p06780", "p06782", "p06783", "p06784" },
                new object[]{ null, 2, null, null } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CRSET001.png",
                projIntroPath + "/A1CR2MN001.png", introStepInitObjs, 208));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CR2STEP1.png",
                /*stickerSoundID*/"p06870", gameBaseDir + "/A1CR2TP1L2.png", 1));
            AddStep(new PrintProjectStep(this, 2));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sBottomPath = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

            // The page that is returned; the caller owns it and must dispose it.
            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgBottom = Image.FromFile(sBottomPath);
            // Giving width and height draws the background at its pixel size, not scaled by the
            // resolution stored in the file.
            gr1.DrawImage(imgBottom, 0, 0, imgBottom.Width, imgBottom.Height);

            // Index 1 is the design step, the second step added in the constructor.
            Image imgCard1 = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(0, 0), new Rectangle(125, 97, 770, 577), 1.0f);

            // Image.FromFile keeps its file locked until the image is disposed, so both source
            // images are released here and only bmpCard outlives the call.
            gr1.Dispose();
            imgCard1.Dispose();
            imgBottom.Dispose();

            return new Bitmap[] { bmpCard };
        }
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCraftsPaperPeople + "/A1CR2INST1.png")
            };
        }
        #endregion
    }
}
