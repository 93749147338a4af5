/*
 * Builds a party hat craft from an intro, one design step and a print step, and lays the finished
 * design onto a hat template page. The design step uses the longer DesignProjectStep overload,
 * which takes a null argument and three float values. GenerateProjectOutput draws the template,
 * copies the design from step 1 over it, and on base version 1.1 draws the template once more so
 * it lies on top.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;
using DACSEnvironment;

namespace DACS.Nodes.Projects
{
    public sealed class PartyHatProject : Project
    {
        #region Lifetime
        public PartyHatProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyPartyHat;

            // Parallel arrays of four IDs and four values for the intro step.
            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p09420", "p09422", "p09423", "p09424" },
                new object[]{ null, 2, null, null } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP3MN001.png", introStepInitObjs, 206));
            // Unlike the short form, this call passes null plus the int and three floats that
            // follow; they go unchanged to DesignProjectStep.
            AddStep(new DesignProjectStep(
                this,
                gameBaseDir + "/A1CP3STEP1.png",
                /*stickerSoundID*/"p09430",
                gameBaseDir + "/A1CP3TP1L2.png",
                null,
                1,
                149.0f,
                -61.0f,
                -45.0f));
            AddStep(new PrintProjectStep(this, 2));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sPartyHatPath = FilePaths.BaseCreateAPartyPartyHat + "/A1CP3TP2L1.png";

            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgPartyHat = Image.FromFile(sPartyHatPath);
            gr1.DrawImage(imgPartyHat, 0, 0, imgPartyHat.Width, imgPartyHat.Height);

            // Step 1 is the design step; its output is copied to point (162, 21) on the page.
            Image imgCard1 = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(162, 21), new Rectangle(371, 159, 567, 571), 1.0f);

            // Only the first three characters count, so any version beginning "1.1" takes the
            // redraw branch. A string under three characters throws in Substring.
            string dacscore = DACSRegistry.getBaseVersion();
            dacscore = dacscore.Substring(0, 3);
            if (dacscore == "1.1")
            {
                // Drawing the template after the design lets its opaque pixels cover the copied
                // design.
                gr1.DrawImage(imgPartyHat, 0, 0, imgPartyHat.Width, imgPartyHat.Height);
            }

            // bmpCard is returned undisposed for the caller to own; everything else, including the
            // image holding the template file open, is released.
            gr1.Dispose();
            imgCard1.Dispose();
            imgPartyHat.Dispose();
            return new Bitmap[] { bmpCard };
        }
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCreateAPartyPartyHat + "/A1CP3INST1.png")
            };
        }
        #endregion
    }
}
