/*
 * Builds a gift tag craft with an intro, two design steps and a print step, then puts both designs
 * side by side over a tag template. Each design step receives object[][] prompt data in place of a
 * single sticker sound ID. GenerateProjectOutput puts the design from step 2 on the left and the
 * one from step 1 on the right. On base version 1.1 it draws the template again on top of the
 * designs.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;
using DACSEnvironment;

namespace DACS.Nodes.Projects
{
    public sealed class PartyGiftTagProject : Project
    {
        #region Lifetime
        public PartyGiftTagProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyGiftTag;

            // Four IDs with four matching values; only the second value is filled in.
            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p09765", "p09762", "p09763", "p09764" },
                new object[]{ null, 4, null, null } };
            // One entry that wraps two equal-length arrays; this overload of DesignProjectStep
            // takes it where other projects pass a sound ID string.
            object[][] forWhoStepInitObjs = new object[][]{
                new object[]{ new string[]{ "p09771", "p11190" },
                        new object[]{ null, null } } };
            object[][] fromWhoStepInitObjs = new object[][]{
                new object[]{ new string[]{ "p09771", "p11200" },
                        new object[]{ null, null } } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP5MN001.png", introStepInitObjs, 207));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP5STEP2.png",
                /*stickerSoundID*/forWhoStepInitObjs, gameBaseDir + "/A1CP5TP1L2.png", 1));
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP5STEP1.png",
                /*stickerSoundID*/fromWhoStepInitObjs, gameBaseDir + "/A1CP5TP2L2.png", 2));
            AddStep(new PrintProjectStep(this, 3));
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            string sTagPath = FilePaths.BaseCreateAPartyGiftTag + "/A1CP5TP3L1.png";

            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgTag = Image.FromFile(sTagPath);
            gr1.DrawImage(imgTag, 0, 0, imgTag.Width, imgTag.Height);

            // Step 2's design is copied to x 21 and step 1's to x 398, both at y 171, so the page
            // order is the reverse of the step order.
            Image imgCard1 = GetPrintOutput(2);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard1,
                new Point(21, 171), new Rectangle(323, 250, 373, 264), 1.0f);
            Image imgCard2 = GetPrintOutput(1);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard2,
                new Point(398, 171), new Rectangle(327, 250, 373, 264), 1.0f);

            // Only the first three characters are compared, so "1.1" and "1.10" both match. A
            // version string shorter than three characters makes Substring throw
            // ArgumentOutOfRangeException.
            string dacscore = DACSRegistry.getBaseVersion();
            dacscore = dacscore.Substring(0, 3);
            if (dacscore == "1.1")
            {
                // A second pass of the template after the copies puts its pixels back over the
                // designs wherever the template is opaque.
                gr1.DrawImage(imgTag, 0, 0, imgTag.Width, imgTag.Height);
            }

            // Every image except bmpCard is disposed, which also releases the template file that
            // Image.FromFile held open.
            gr1.Dispose();
            imgCard2.Dispose();
            imgCard1.Dispose();
            imgTag.Dispose();

            return new Bitmap[] { bmpCard };
        }
        /// <summary>
        /// The bitmap keeps its file open until the caller, who owns it, disposes it.
        /// </summary>
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCreateAPartyGiftTag + "/A1CP5INST1.png")
            };
        }
        #endregion
    }
}
