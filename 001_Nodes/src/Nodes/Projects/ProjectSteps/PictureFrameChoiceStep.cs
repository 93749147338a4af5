/*
 * Lets the user pick a large, medium or small picture frame and stores the pick as an integer
 * exposed through Choice. Three highlighted buttons are built from the frame menu images, with
 * large on an upper row and medium and small on a lower row. Each button has its own rollover
 * handler, which plays a sound and speaks a phrase, and its own click handler, which records the
 * size. The buttons become child nodes that Render draws inside a scene. Save writes the integer
 * to data.txt under a prefix and Load parses it back.
 */
using System.IO;
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public sealed class PictureFrameChoiceStep : IntroProjectStep
    {
        public int Choice
        {
            get { return m_frameType; }
        }
        /// <summary>
        /// Starts at 0 for no choice. Large is 1, medium 2 and small 3, in the order the buttons
        /// are added.
        /// </summary>
        private int m_frameType = 0;

        private HighlightedButton buttonLarge, buttonMedium, buttonSmall;

        public PictureFrameChoiceStep(Project parentProject, string baseImageName,
            object phrase, int stepId)
            : base(parentProject, baseImageName, null, phrase, -2)
        {
            m_stepId = stepId;
            string dir = FilePaths.BaseCraftsPictureFrame + "/00_Menu";

            buttonLarge = new HighlightedButton(this, 375, 168,
                dir + "/A1CR1MEN02.png", dir + "/A1CR1MEN05.png");
            buttonLarge.Rollover += new ButtonRolloverEventHandler(RolloverLarge);
            buttonLarge.Click += new ButtonClickEventHandler(SelectLarge);

            buttonMedium = new HighlightedButton(this, 240, 368,
                dir + "/A1CR1MEN03.png", dir + "/A1CR1MEN06.png");
            buttonMedium.Rollover += new ButtonRolloverEventHandler(RolloverMedium);
            buttonMedium.Click += new ButtonClickEventHandler(SelectMedium);

            buttonSmall = new HighlightedButton(this, m_HALF_CANVAS_WIDTH, 368,
                dir + "/A1CR1MEN04.png", dir + "/A1CR1MEN07.png");
            buttonSmall.Rollover += new ButtonRolloverEventHandler(RolloverSmall);
            buttonSmall.Click += new ButtonClickEventHandler(SelectSmall);

            m_childNode.Add(buttonLarge);
            m_childNode.Add(buttonMedium);
            m_childNode.Add(buttonSmall);
        }

        private void SelectLarge()
        {
            Sound.Sfx("Select");
            // Each select handler sets all three Selected flags, so after any click exactly one
            // button is marked as chosen.
            m_frameType = 1;
            buttonLarge.Selected = true;
            buttonMedium.Selected = false;
            buttonSmall.Selected = false;
        }

        private void SelectMedium()
        {
            Sound.Sfx("Select");
            m_frameType = 2;
            buttonLarge.Selected = false;
            buttonMedium.Selected = true;
            buttonSmall.Selected = false;
        }

        private void SelectSmall()
        {
            Sound.Sfx("Select");
            m_frameType = 3;
            buttonLarge.Selected = false;
            buttonMedium.Selected = false;
            buttonSmall.Selected = true;
        }

        private void RolloverSmall()
        {
            Sound.Sfx("Highlight");
            Sound.say("p06460");  // "Small Frame"
        }

        private void RolloverMedium()
        {
            Sound.Sfx("Highlight");
            Sound.say("p06470"); // "Medium Frame"
        }

        private void RolloverLarge()
        {
            Sound.Sfx("Highlight");
            Sound.say("p06480"); // "Large Frame"
        }

        public override void Render()
        {
            // Child buttons are drawn between BeginScene and EndScene, after whatever the base
            // step renders.
            base.Render();
            VideoCardAware.m_videoCard.BeginScene();
            RenderChildNodes();
            VideoCardAware.m_videoCard.EndScene();
        }

        public override void Save(string stepOutputPrefix)
        {
            // Passing false opens the file for overwrite, so each save replaces the previous value
            // instead of appending to it.
            StreamWriter w = new StreamWriter(stepOutputPrefix + "data.txt", false);
            w.WriteLine(m_frameType);
            w.Close();
        }

        public override void Load(string stepInputPrefix)
        {
            StreamReader r = new StreamReader(stepInputPrefix + "data.txt");
            m_frameType = int.Parse(r.ReadLine());
            r.Close();
        }
    }
}
