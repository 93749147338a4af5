/*
 * A book project that changes only its page masks, so pages added through AddPage or reloaded from
 * data.txt use album art with BookProject's behaviour.
 */
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents;

namespace DACS.Nodes.Projects {
	[AccessoryProject( Node.AcsID.AcsTalrefen )]
	public class TalrefenProjectsAlbum : BookProject {
		
		// album page masks
		private string[] m_albumMasks = {	
				FilePaths.TalrefenProjectsAlbum + "/A5NP5TP2L2.png",
				FilePaths.TalrefenProjectsAlbum + "/A5NP5TP1L2.png",
				FilePaths.TalrefenProjectsAlbum + "/A5NP5TP3L2.png",
				FilePaths.TalrefenProjectsAlbum + "/A5NP5TP4L2.png",
				FilePaths.BaseCreateABookBlankPage + "/A1CB5TP1L2.png"
		};

		/// <summary>
		/// The constructor body runs after the base one, so this swap takes effect; entries keep
		/// TL, PT, TY, CM, BL order, and the blank entry reuses the shared mask.
		/// </summary>
		public TalrefenProjectsAlbum( Node parentNode )
		: base( parentNode ) {
			// override base masks from resource files
			m_maskByPageType = m_albumMasks;
		}
	}
}
