/*
 * A book project that takes all five page masks from its own scrapbook folder, while BookProject
 * keeps the speech, page limit, save format and print layout.
 */
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents;

namespace DACS.Nodes.Projects {
	[AccessoryProject( Node.AcsID.AcsRalvovik )]
	public class RalvovikProjectsScrapbook : BookProject {

		// 	scrapbook page masks
		private string[] m_scrapbookMasks = {	
				FilePaths.RalvovikProjectsScrapbook + "/A2NP5TP1L2.png",
				FilePaths.RalvovikProjectsScrapbook + "/A2NP5TP2L2.png",
				FilePaths.RalvovikProjectsScrapbook + "/A2NP5TP3L2.png",
				FilePaths.RalvovikProjectsScrapbook + "/A2NP5TP4L2.png",
				FilePaths.RalvovikProjectsScrapbook + "/A2NP5TP5L2.png"
		};

		/// <summary>
		/// Replaces the inherited list after the base constructor has run; AddPage picks a mask by
		/// page type position, so entries must stay in TL, PT, TY, CM, BL order.
		/// </summary>
		public RalvovikProjectsScrapbook( Node parentNode )
		: base( parentNode ) {
			// override base masks from resource files
			m_maskByPageType = m_scrapbookMasks;
		}
	}
}
