/*
 * Confirmation step that can't be painted on and shows a background and a prompt image with Yes
 * and No buttons over them. Begin speaks the prompt phrase, and hovering a button plays a
 * highlight sound and speaks that button's phrase. Yes moves the parent project to its next step
 * and No to its previous one. The step keeps no result of its own, so End has nothing to store.
 */
using DACS.Nodes;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Images;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public class PrintProjectStep : ProjectStep
    {
        private TextureImage m_bkgImage;
        private TextureImage m_menuImage;

        public PrintProjectStep(Project parentProject, int stepId)
            : base(parentProject)
        {
            // The base constructor takes only the project, so the step id is set here.
            m_stepId = stepId;
            string prefix = FilePaths.BasePrintDialog + "/";
            m_bkgImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                FilePaths.BaseProjectStudio + "/A1MENUBKD3.png");
            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                prefix + "A1UTPRWN01.png");

            // Both buttons use A1UTPRWN04 as their second image, while their first images differ.
            HighlightedButton bYes = new HighlightedButton(this, 346f, 340f,
                prefix + "A1UTPRWN02.png", prefix + "A1UTPRWN04.png");
            bYes.Rollover += new ButtonRolloverEventHandler(RolloverYes);
            bYes.Click += new ButtonClickEventHandler(ClickYes);

            HighlightedButton bNo = new HighlightedButton(this, 545f, 340f,
                prefix + "A1UTPRWN03.png", prefix + "A1UTPRWN04.png");
            bNo.Rollover += new ButtonRolloverEventHandler(RolloverNo);
            bNo.Click += new ButtonClickEventHandler(ClickNo);

            m_childNode.Add(bYes);
            m_childNode.Add(bNo);
        }

        private void RolloverNo()
        {
            Sound.Sfx("Highlight");
            Sound.say("p11310");
        }

        private void RolloverYes()
        {
            Sound.Sfx("Highlight");
            Sound.say("p11305");
        }

        private void ClickNo()
        {
            project.MoveToPrevStep();
        }

        private void ClickYes()
        {
            project.MoveToNextStep();
        }

        public override void Begin()
        {
            Sound.say("p11300");
        }

        public override void End()
        {
        }

        public override bool IsPaintable()
        {
            return false;
        }

        public override void Render()
        {
            // Stacking order: background, then prompt image, then the buttons drawn by
            // RenderChildNodes on top.
            if (m_bkgImage != null)
            {
                m_bkgImage.SafeRender(0, 0);
            }
            if (m_menuImage != null)
            {
                m_menuImage.SafeRender(0, 0);
            }
            RenderChildNodes();
        }

        public override void Dispose()
        {
            // Both images are null-checked before disposal, as in Render, and the base Dispose
            // runs last.
            if (m_bkgImage != null)
            {
                m_bkgImage.Dispose();
            }
            if (m_menuImage != null)
            {
                m_menuImage.Dispose();
            }
            base.Dispose();
        }
    }
}
