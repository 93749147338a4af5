/*
 * Builds the picture frame craft, in which the user picks one of three frames and then sees only
 * that choice's design step. The choice is read from the second registered step. The nextStep and
 * prevStep tables turn the choice and the current step index into the next or previous index.
 * GenerateProjectOutput and ObtainProjectInstructions branch on the same choice, so the page and
 * the instruction image follow the path taken.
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
    public sealed class PaperPictureFrameProject : Project
    {
        /// <summary>
        /// Rows are indexed by frame choice and columns by current step index, one column per added
        /// step. With choice 2 at step 1, nextStep[2][1] is 3, skipping step 2, and nextStep[2][3]
        /// is 5, the print step; row 0 always returns to step 1.
        /// </summary>
        private int[][] nextStep = new int[][] { new int[] { 1, 1, 1, 1, 1, 1 },new int[] { 1, 2, 5, 6, 6,6 }, new int[] { 1, 3, 3, 5,5,6 }, new int[] { 1, 4, 4, 4,5,6 } };
        /// <summary>
        /// Mirrors nextStep: with choice 2, prevStep[2][5] is 3 and prevStep[2][3] is 1, so going
        /// back retraces only the design step that was visited.
        /// </summary>
        private int[][] prevStep = new int[][] { new int[] { 0, 0, 0, 0, 0, 1 }, new int[] { 0, 0, 1, 0,0,2 }, new int[] { 0, 0, 0, 1,0,3 }, new int[] { 0, 0, 0, 0,1,4 } };
        public PaperPictureFrameProject(Node parentNode)
            : base(parentNode)
        {
            string introLoc = FilePaths.BaseCraftsIntro;
            string loc = FilePaths.BaseCraftsPictureFrame;
            string menuLoc = FilePaths.BaseCraftsPictureFrame + "/00_Menu"; //this is the nodes subfolder where the menu img is kept

            // --- Define the captions for the steps

            // Introduction Step
            object[][] introCaptions = new object[][] { new string[] { "p06430", "p06432", "p06433", "p06434" }, new object[] { null, 3, null, null } };

            object[][] step1Captions = new object[][] { new string[] { "p06440", "p06442" }, new object[] { null, null } };

            IntroProjectStep step0 = new IntroProjectStep(this, introLoc + "/A1CRSET001.png", introLoc + "/A1CR1MN001.png", introCaptions, 203);
            // This step must stay the second one added, since GetFrameChoice reads index 1 and
            // casts it to PictureFrameChoiceStep.
            PictureFrameChoiceStep step1 = new PictureFrameChoiceStep(this, menuLoc + "/A1CR1MEN01.png", step1Captions, 1);
            // The three design steps share the number 2, because each choice routes through only
            // one of them.
            DesignProjectStep step2 = new DesignProjectStep(this, loc + "/A1CR1STEP1.png", "p06560", loc + "/A1CR1TP1L2.png", 2);
            DesignProjectStep step3 = new DesignProjectStep(this, loc + "/A1CR1STEP2.png", "p06560", loc + "/A1CR1TP2L2.png", 2);
            DesignProjectStep step4 = new DesignProjectStep(this, loc + "/A1CR1STEP3.png", "p06560", loc + "/A1CR1TP3L2.png", 2);
            PrintProjectStep step5 = new PrintProjectStep(this, 3);
            AddStep(step0);
            AddStep(step1);
            AddStep(step2);
            AddStep(step3);
            AddStep(step4);
            AddStep(step5);
        }

        /// <summary>
        /// This is used to direct user to correct step
        /// </summary>
        public override int NextStepIndex()
        {
            // Throws IndexOutOfRangeException if the choice is outside 0 to 3 or the step index is
            // outside 0 to 5.
            return nextStep[this.GetFrameChoice()][this.m_projStepIndex];
        }

        /// <summary>
        /// This is used to direct user to correct step
        /// </summary>
        public override int PrevStepIndex()
        {
            return prevStep[this.GetFrameChoice()][this.m_projStepIndex];
        }

        /// <summary>
        /// Generates the project output.
        /// </summary>
        public override Bitmap[] GenerateProjectOutput()
        {
            int choice = this.GetFrameChoice();

            Bitmap page = new Bitmap(792, 612);

            Graphics g = Graphics.FromImage(page);
            Image background = null;
            Image img = null;

            // Each choice reads the print output whose number equals the design step it routes
            // through: 2, 3 or 4. Only choices 1 to 3 assign background and img, and the disposals
            // below rely on one of these branches having run.
            if (choice == 1)
            {
                string baseImg = FilePaths.BaseCraftsPictureFrame + "/A1CR1TP1L3.png";
                background = Image.FromFile(baseImg);
                g.DrawImage(background, 0, 0, background.Width, background.Height);
                img = this.GetPrintOutput(2);
                PrintUtilities.CopyRectangleSubregion(page, img, new Point(2, 0), new Rectangle(118, 78, 787, 610));

                g.DrawLine(new Pen(Color.Black, 3), 643, 68, 723, 2);
            }
            else if (choice == 2)
            {
                string baseImg2 = FilePaths.BaseCraftsPictureFrame + "/A1CR1TP2L3.png";
                background = Image.FromFile(baseImg2);

                // This background is drawn 4 pixels left of the page origin, and the one for
                // choice 3 is drawn at -3,-3.
                g.DrawImage(background, -4, 0, background.Width, background.Height);
                img = this.GetPrintOutput(3);
                img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                PrintUtilities.CopyRectangleSubregion(page, img, new Point(392, -2),new Rectangle(440, 205, 400, 616));
            }
            else if (choice == 3)
            {
                string baseImg = FilePaths.BaseCraftsPictureFrame + "/A1CR1TP3L3.png";
                background = Image.FromFile(baseImg);

                g.DrawImage(background, -3, -3, background.Width, background.Height);
                img = this.GetPrintOutput(4);
                img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                PrintUtilities.CopyRectangleSubregion(page, img, new Point(393, 0),new Rectangle(185, 205, 399, 610));
            }

            g.Dispose();
            img.Dispose();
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
            // Choice 1 gets the first instruction sheet; every other value, including 0, gets the
            // second.
            if (this.GetFrameChoice() == 1)
            {
                Bitmap[] retVal = new Bitmap[1];
                retVal[0] = new Bitmap(FilePaths.BaseCraftsPictureFrame + "/A1CR1INST1.png");
                return retVal;
            }
            else
            {
                Bitmap[] retVal = new Bitmap[1];
                retVal[0] = new Bitmap(FilePaths.BaseCraftsPictureFrame + "/A1CR1INST2.png");
                return retVal;
            }
        }

        //gets the users frame choice 
        private int GetFrameChoice()
        {
           return ((PictureFrameChoiceStep)(this.m_projectStep[1])).Choice;
        }

    }
}
