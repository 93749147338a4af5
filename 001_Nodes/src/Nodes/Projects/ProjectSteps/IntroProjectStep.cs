using System;
using DACS.Images;

namespace DACS.Nodes.Projects.ProjectSteps
{
    /// <summary>
    /// Summary description for IntroProjectStep.
    /// </summary>
    public class IntroProjectStep : ProjectStep
    {
        protected TextureImage m_bkgImage;
        protected TextureImage m_iconImage;
        protected Object m_phrase;
        protected int m_animation;

        /// <summary>
        /// Constructs a step.
        /// </summary>
        /// <param name="parentNode">The project we are part of.</param>
        public IntroProjectStep(Project parentNode, string baseImageName, string iconImageName, Object phrase, int animation)
            : base(parentNode)
        {
            // The phrase goes to Sound.say unchanged. Projects pass either a single prompt or a
            // two-row object array of prompts.
            m_phrase = phrase;
            m_animation = animation;
            m_bkgImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                FilePaths.BaseProjectStudio + "/A1MENUBKD1.png");
            // A null or empty name leaves the image null, and Render then skips it.
            m_baseImage = baseImageName != null && baseImageName != "" ? new TextureImage(baseImageName) : null;
            m_iconImage = iconImageName != null && iconImageName != "" ? new TextureImage(iconImageName) : null;
        }

        /// <summary>
        /// Determines whether a user can draw into the project.
        /// </summary>
        /// <returns><c>true</c> if user input should be passed to this Container,
        /// <c>false</c> otherwise.</returns>
        public override bool IsPaintable()
        {
            return false;
        }

        /// <summary>
        /// Starts the step.
        /// </summary>
        public override void Begin()
        {
            // narrate
            Sound.say(m_phrase);
            World.theWorld.StartHelpSupplyInvite(m_animation);
        }

        /// <summary>
        /// Ends the step.
        /// </summary>
        public override void End()
        {
            World.theWorld.RemoveAnimation();
        }

        /// <summary>
        /// Renders the step.
        /// </summary>
        public override void Render()
        {
            VideoCardAware.m_videoCard.BeginScene();

            if (m_bkgImage != null)
            {
                m_bkgImage.SafeRender(0, 0);
            }

            // render our base image at a predefined point
            if (m_baseImage != null)
            {
                m_baseImage.SafeRender(0, 140);
            }

            // render our icon at a predefined point
            if (m_iconImage != null)
            {
                m_iconImage.SafeRender(509, 241);
            }

            VideoCardAware.m_videoCard.EndScene();
        }

        /// <summary>
        /// Frees resources as necessary.
        /// </summary>
        public override void Dispose()
        {            
            // m_baseImage is disposed by base.Dispose, not here.
            if (m_iconImage != null)
            {
                m_iconImage.Dispose();
            }
            if (m_bkgImage != null)
            {
                m_bkgImage.Dispose();
            }
            base.Dispose();
        }
    }
}
