using DACS.Images;

namespace DACS.Nodes.Projects.ProjectSteps
{
    /// <summary>
    /// A level-3 <see cref="Project"/> component.
    /// </summary>
    /// Project steps, by definition, are to be part of
    /// a <see cref="Project"/>, and are basically different
    /// sections of code over which we can break up the
    /// the flow of a project. This is helpful when the
    /// child needs specific assistance in a set period
    /// of a program, or when doing a save/load.
    /// 
    /// See <see cref="Project"/> for more information
    /// on projects as a whole, child nodes, etc. This
    /// is an abstract class and cannot be instantiated.
    public abstract class ProjectStep : Container
    {
        /// <summary>The <see cref="Project"/> we are a part of.</summary>
        protected Project                   project;

        /// <summary>The base image to use (the scrapbook page).</summary>
        protected TextureImage m_baseImage;

        /// <summary>An integer that represents your place in the title's list of steps.</summary>
        protected int m_stepId;

        /// <summary>
        /// Initializes a <see cref="ProjectStep"/>.
        /// </summary>
        /// <param name="parentProject">The project we are part of.</param>
        public ProjectStep(Project parentProject) : base(parentProject)
        {
            // The project is kept as a Project, not a Node, so steps can call MoveToNextStep and
            // MoveToPrevStep.
            project = parentProject;

            // defaults
            m_stepId = -1;
            // Stays -1 unless a subclass constructor sets m_stepId after this runs.
            m_baseImage = null;
        }

        /// <summary>
        /// Determines whether a user can draw into the project.
        /// </summary>
        /// <returns><c>true</c> if user input should be passed to this Container,
        /// <c>false</c> otherwise.</returns>
        /// The most common determiner of this is whether a user is
        /// decorating a page or not. This function is used when
        /// determining if the user will be allowed to draw on the
        /// screen or not, a main use being the menu buttons (those
        /// should still be available even if the user is not allowed
        /// to draw).
        public abstract bool IsPaintable();

        /// <summary>
        /// Gets the step number of this step.
        /// </summary>
        public int StepNumber { get { return m_stepId; } }

        /// <summary>
        /// Starts the step.
        /// </summary>
        /// This represents the beginning of the step, and
        /// may contain an introduction phrase, initialization
        /// of other nodes/components, etc. Also, it is a good idea
        /// to keep track of what steps have been passed through,
        /// or displayed, so that on the event the project "rebuilds"
        /// itself, that we know if we have already inserted the components
        /// in question yet.
        public abstract void Begin();

        /// <summary>
        /// Ends the step.
        /// </summary>
        /// This represents the ending of the step, and
        /// may contain an congratulation phrase, additional
        /// clean-up code, etc.
        public abstract void End();

        /// <summary>
        /// Implements save functionality.
        /// </summary>
        /// <param name="stepOutputPrefix">The path that our save
        /// method is to add its information to.</param>
        /// This function is given the directory that our save method(s)
        /// is to place the Project information in for reading later. This
        /// method is optional and by the default, it assumes your step
        /// does not need to save anything, meaning you will not have to
        /// deal with Load functionality at all <see cref="Load"/>. We recommend
        /// using the prefix to save a "part" of what you are doing to
        /// onto a bookproject file for archiving reasons. An excellent
        /// example of saving is <see cref="DACS.Nodes.Projects.ProjectSteps.ColourProjectStep"/>.
        public virtual void Save(string stepOutputPrefix) {}

        /// <summary>
        /// Implements load functionality.
        /// </summary>
        /// <param name="stepInputPrefix">The path that our load
        /// method is to read from.</param>
        /// This function is given the directory that our load method(s)
        /// is to use to find <see cref="Save"/> files from. This method is optional and by 
        /// the default, it assumes your step does not need to save anything, meaning you will 
        /// not have to deal with Save functionality at all<see cref="Load"/>. We recommend using the 
        /// prefix to load a "part" of what you are doing to onto a scrapbook project file. An 
        /// excellent example of loading information is <see cref="DACS.Nodes.Projects.ProjectSteps.ColourProjectStep"/>.
        public virtual void Load(string stepInputPrefix) {}

        /// <summary>
        /// Frees memory as necessary.
        /// </summary>
        /// This function is called by the parent node (typically,
        /// a Project) when it is destroyed.
        public override void Dispose()
        {
            // Subclasses dispose their own extra images first and call this last, so the base
            // image is freed once here.
            if (m_baseImage != null)
            {
                m_baseImage.Dispose();
            }
            base.Dispose();
        }
    }
}
