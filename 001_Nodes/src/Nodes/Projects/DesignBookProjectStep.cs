using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects {
	/// <summary>
	/// This is a design step for one book page. It keeps the page type so BookProject.Save can
	/// write it and Load can rebuild the page.
	/// </summary>
	public class DesignBookProjectStep : DesignProjectStep {
		
		// the page type (character identifier)
		private string m_pageType;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="parentProj"></param>
		/// <param name="phrase"></param>
		/// <param name="maskName"></param>
		/// <param name="pageType"></param>
		public DesignBookProjectStep( Project parentProj,
			object phrase, 
			string maskName,
			string pageType )
		:	base( 
			parentProj,
			null,
			phrase,
			maskName,
			null,
			-1,
			0f,
			0f,
			0f
		) { 
			// The page type is stored as given, and no check against the known types happens here.
			m_pageType = pageType;
		}

		// returns the page type of the step 
		public string GetPageType() {
			return m_pageType;
		}
	}
}
