/*
 * Presents a portrait-or-landscape choice for a calendar project and remembers the pick as an
 * integer. The constructor builds two highlighted buttons from images in the calendar style menu
 * folder, wires their clicks to the select handlers and adds them as child nodes so Render draws
 * them. Save writes the integer to a data.txt file under the given prefix and Load reads it back,
 * so both must use the same prefix.
 */
using System.IO;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public sealed class CalendarOrientationStep : IntroProjectStep
    {
        public int Orientation
        {
            get { return m_Orientation; }
        }
        /// <summary>
        /// Stays 0 until a button is clicked. Portrait sets 1 and landscape sets 2, and this is the
        /// value Save stores.
        /// </summary>
        private int m_Orientation = 0;

        private HighlightedButton btnPortrait, btnLandscape;

        public CalendarOrientationStep(Project parentProject, string baseImageName,
            object phrase, int stepId)
            : base(parentProject, baseImageName, null, phrase, -2)
        {
            m_stepId = stepId;
            string dir = FilePaths.BasePaperProjectsCalendar + "/00_Menu/01_Style";

            btnPortrait = new HighlightedButton(this, 240f, 268f,
                dir + "/A1PP5MEN02.png", dir + "/A1PP5MEN04.png");
            btnPortrait.Click += new ButtonClickEventHandler(SelectPortrait);

            btnLandscape = new HighlightedButton(this, m_HALF_CANVAS_WIDTH, 268f,
                dir + "/A1PP5MEN03.png", dir + "/A1PP5MEN05.png");
            btnLandscape.Click += new ButtonClickEventHandler(SelectLandscape);

            m_childNode.Add(btnPortrait);
            m_childNode.Add(btnLandscape);
        }

        private void SelectPortrait()
        {
            Sound.Sfx("Select");
            // The two Selected flags are set as a pair so only one button shows as chosen at a
            // time.
            btnPortrait.Selected = true;
            btnLandscape.Selected = false;
            m_Orientation = 1;
        }

        private void SelectLandscape()
        {
            Sound.Sfx("Select");
            btnLandscape.Selected = true;
            btnPortrait.Selected = false;
            m_Orientation = 2;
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
            w.WriteLine(m_Orientation);
            w.Close();
        }

        public override void Load(string stepInputPrefix)
        {
            StreamReader r = new StreamReader(stepInputPrefix + "data.txt");
            m_Orientation = int.Parse(r.ReadLine());
            r.Close();
        }
    }
}
