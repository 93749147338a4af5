/*
 * Offers a queen or king crown choice for a party crown project and keeps the result as an integer
 * that other steps read through Choice. The constructor creates two highlighted buttons from the
 * crown menu images. It hooks both rollovers to one sound handler and each click to its own select
 * handler, then adds the buttons as children for Render. Save and Load persist the integer in
 * data.txt under the prefix they are given.
 */
using System.IO;
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public sealed class CrownChoiceStep : IntroProjectStep
    {
        public int Choice
        {
            get { return m_CrownType; }
        }
        /// <summary>
        /// 0 means no crown has been chosen yet. Queen is 1 and king is 2, and only the click
        /// handlers or Load set it.
        /// </summary>
        private int m_CrownType = 0;

        private HighlightedButton buttonQueen, buttonKing;

        public CrownChoiceStep(Project parentProject, string baseImageName,
            object phrase, int stepId)
            : base(parentProject, baseImageName, null, phrase, -2)
        {
            m_stepId = stepId;
            string dir = FilePaths.BaseCreateAPartyCrown + "/00_Menu";

            buttonQueen = new HighlightedButton(this, 240, 268,
                dir + "/A1CP2MEN02.png", dir + "/A1CP2MEN04.png");
            buttonQueen.Rollover += new ButtonRolloverEventHandler(RolloverButton);
            buttonQueen.Click += new ButtonClickEventHandler(SelectQueen);

            buttonKing = new HighlightedButton(this, m_HALF_CANVAS_WIDTH, 268,
                dir + "/A1CP2MEN03.png", dir + "/A1CP2MEN05.png");
            buttonKing.Rollover += new ButtonRolloverEventHandler(RolloverButton);
            buttonKing.Click += new ButtonClickEventHandler(SelectKing);

            m_childNode.Add(buttonQueen);
            m_childNode.Add(buttonKing);
        }

        private void SelectQueen()
        {
            Sound.Sfx("Select");
            buttonQueen.Selected = true;
            buttonKing.Selected = false;
            m_CrownType = 1;
        }

        private void SelectKing()
        {
            Sound.Sfx("Select");
            buttonKing.Selected = true;
            buttonQueen.Selected = false;
            m_CrownType = 2;
        }

        /// <summary>
        /// Both buttons share this handler, so it only plays a sound and cannot tell which button
        /// was entered.
        /// </summary>
        private void RolloverButton()
        {
            Sound.Sfx("Highlight");
        }

        public override void Render()
        {
            base.Render();
            VideoCardAware.m_videoCard.BeginScene();
            RenderChildNodes();
            VideoCardAware.m_videoCard.EndScene();
        }

        public override void Save(string stepOutputPrefix)
        {
            StreamWriter w = new StreamWriter(stepOutputPrefix + "data.txt", false);
            w.WriteLine(m_CrownType);
            w.Close();
        }

        public override void Load(string stepInputPrefix)
        {
            StreamReader r = new StreamReader(stepInputPrefix + "data.txt");
            // ReadLine yields null on an empty file, which makes int.Parse throw, and any
            // non-numeric text also makes it throw.
            m_CrownType = int.Parse(r.ReadLine());
            r.Close();
        }
    }
}
