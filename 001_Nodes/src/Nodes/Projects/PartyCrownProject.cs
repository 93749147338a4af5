/*
 * Builds a crown craft whose route depends on a choice made at step 1: intro (0), CrownChoiceStep
 * (1), two alternative design steps (2 and 3) and print (4). NextStepIndex and PrevStepIndex look
 * the move up in two tables, with the row picked by the crown choice and the column by the current
 * step index, so only one design step is visited. GenerateProjectOutput reads the same choice to
 * pair the matching outline with that design's output, then copies the design twice onto one page.
 */
using System.Drawing;
using System.Windows.Forms;
using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects
{
    public sealed class PartyCrownProject : Project
    {
        // Given the project step index, this table returns the index of the next step to go to.
        private int[][] nextStep = new int[][] { 
            new int[] { 1, 1, 1, 1, 1 },
            new int[] { 1, 2, 4, 4, 5 },
            new int[] { 1, 3, 3, 4, 5 }
        };
        // Given the project step index, this table returns the index of the prev step to go to.
        private int[][] prevStep = new int[][] { 
            new int[] { 0, 0, 0, 0, 1 },
            new int[] { 0, 0, 1, 1, 2 },
            new int[] { 0, 0, 0, 1, 3 }
        };
        //--------------------------------------------------------------------------------


        #region Lifetime
        public PartyCrownProject(Node parentNode)
            : base(parentNode)
        {
            string projIntroPath = FilePaths.BaseCreateAPartyIntro;
            string gameBaseDir = FilePaths.BaseCreateAPartyCrown;
            string menuDir = FilePaths.BaseCreateAPartyCrown + "/00_Menu";

            object[][] introStepInitObjs = new object[][]{
                new string[]{ "p09240", "p09242", "p09243", "p09244" },
                new object[]{ null, 3, null, null } };

            AddStep(new IntroProjectStep(this, projIntroPath + "/A1CPSET001.png",
                projIntroPath + "/A1CP2MN001.png", introStepInitObjs, 206));
            // Must stay at position 1: GetCrownChoice casts m_projectStep[1] to CrownChoiceStep,
            // and moving this step makes that cast throw InvalidCastException.
            AddStep(new CrownChoiceStep(this, menuDir + "/A1CP2MEN01.png",
                /* txtSound */"p09250", /* defChoice */1));
            // Position 2, used for crown choice 1; its output is paired with outline TP2L3 in
            // GenerateProjectOutput.
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP2STEP2.png",
                /*stickerSoundID*/"p09251", gameBaseDir + "/A1CP2TP2L2.png", 2));
            // Position 3, used for crown choice 2 with outline TP1L3.
            AddStep(new DesignProjectStep(this, gameBaseDir + "/A1CP2STEP1.png",
                /*stickerSoundID*/"p09251", gameBaseDir + "/A1CP2TP1L2.png", 2));
            AddStep(new PrintProjectStep(this, 3));
        }
        #endregion

        #region DecidingStep overrides
        /// <summary>
        /// Row is the crown choice, column the current step. With choice 1 the route is 0→1→2→4→5,
        /// skipping step 3. With choice 2 it is 0→1→3→4→5. Row 0 sends every step to the choice
        /// step. 5 is one past the last step. A choice above 2 or a step index above 4 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override int NextStepIndex()
        {
            return nextStep[GetCrownChoice()][m_projStepIndex];
        }
        /// <summary>
        /// Going back, choice 1 runs 4→2→1→0 and choice 2 runs 4→3→1→0, so leaving print returns to
        /// the design step that was actually used.
        /// </summary>
        public override int PrevStepIndex()
        {
            return prevStep[GetCrownChoice()][m_projStepIndex];
        }
        #endregion

        #region Project overrides
        public override System.Drawing.Bitmap[] GenerateProjectOutput()
        {
            int crownChoice = GetCrownChoice();
            string sOutlinePath = null;

            Bitmap bmpCard = new Bitmap(792, 612);
            Graphics gr1 = Graphics.FromImage(bmpCard);

            Image imgOutline = null;
            Image imgCard = null;
            // Only choices 1 and 2 load an outline and a design; the copy and Dispose calls below
            // need one of these branches to have run, or imgCard and imgOutline stay null.
            if (crownChoice == 1)
            {
                sOutlinePath = FilePaths.BaseCreateAPartyCrown + "/A1CP2TP2L3.png";
                imgOutline = Image.FromFile(sOutlinePath);
                gr1.DrawImage(imgOutline, 0, 0, imgOutline.Width, imgOutline.Height);
                imgCard = GetPrintOutput(2);
            }
            else if (crownChoice == 2)
            {
                sOutlinePath = FilePaths.BaseCreateAPartyCrown + "/A1CP2TP1L3.png";
                imgOutline = Image.FromFile(sOutlinePath);
                gr1.DrawImage(imgOutline, 0, 0, imgOutline.Width, imgOutline.Height);
                imgCard = GetPrintOutput(3);
            }

            // The first copy goes to y 12; the same design is copied again below at y 311.
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard,
                new Point(21, 12), new Rectangle(136, 239, 752, 290), 1.0f);
            // RotateFlip changes imgCard in place. A 180° rotation followed by a horizontal flip
            // amounts to a vertical flip, so the second copy is the first design mirrored top to
            // bottom.
            imgCard.RotateFlip(RotateFlipType.Rotate180FlipX);
            PrintUtilities.CopyRectangleSubregion(bmpCard, imgCard,
                new Point(21, 311), new Rectangle(136, 495, 753, 290), 1.0f);

            gr1.Dispose();
            imgCard.Dispose();
            imgOutline.Dispose();

            return new Bitmap[] { bmpCard };
        }
        public override System.Drawing.Bitmap[] ObtainProjectInstructions()
        {
            return new Bitmap[]
            {
                new Bitmap(FilePaths.BaseCreateAPartyCrown + "/A1CP2INST1.png")
            };
        }
        /// <summary>
        /// The transition tables accept choices 0 to 2, but GenerateProjectOutput produces a page
        /// only for 1 and 2.
        /// </summary>
        private int GetCrownChoice()
        {
            return ((CrownChoiceStep)m_projectStep[1]).Choice;
        }
        #endregion
    }
}
