/*
 * A book project that uses its own page masks; page limits, speech, saving and printing all stay
 * with BookProject, and only the mask list that AddPage indexes by page type changes.
 */
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents;

namespace DACS.Nodes.Projects {
	[AccessoryProject( Node.AcsID.AcsPritevio )]
	public class PritevioProjectsJournal : BookProject {

		// journal page masks
		private string[] m_journalMasks = {	
				FilePaths.PritevioProjectsJournal + "/A4NP5TP2L2.png",
				FilePaths.PritevioProjectsJournal + "/A4NP5TP1L2.png",
				FilePaths.PritevioProjectsJournal + "/A4NP5TP3L2.png",
				FilePaths.PritevioProjectsJournal + "/A4NP5TP4L2.png",
				FilePaths.BaseCreateABookBlankPage + "/A1CB5TP1L2.png"
		};

		/// <summary>
		/// Runs after the base constructor, so the swap wins; entries must follow the TL, PT, TY,
		/// CM, BL order of m_pageTypeList, and the blank entry reuses the shared mask.
		/// </summary>
		public PritevioProjectsJournal( Node parentNode )
		: base( parentNode ) {
			// override base masks from resource files
			m_maskByPageType = m_journalMasks;
		}
	}
}
