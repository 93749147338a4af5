using System;
using System.IO;
using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;
using DACS.Nodes.MenuComponents;

namespace DACS.Nodes.Projects {
	/// <summary>
	/// BookProject
	/// 
	/// generic project for book creation with a configurable number of pages and masks
	/// </summary>
	public class BookProject : Project {
		
		// the maximum number of total possible book pages
		private static int m_MaxNumberOfPages = 7;

		// valid identifiers of page types
		protected static string[] m_pageTypeList = { "TL", "PT", "TY", "CM", "BL" };

		// default masks for each page type
		protected string[] m_maskByPageType = {	
				FilePaths.BaseCreateABookTitlePage + "/A1CB1TP1L2.png",
				FilePaths.BaseCreateABookPictureTypePage + "/A1CB2TP1L2.png",
				FilePaths.BaseCreateABookTypePage + "/A1CB3TP1L2.png",
				FilePaths.BaseCreateABookComicPage + "/A1CB4TP1L2.png",
				FilePaths.BaseCreateABookBlankPage + "/A1CB5TP1L2.png"
		};

		// index of blank page type identifier
		protected static int BLANK_PAGE_INDEX = 4; 
		
		// index of accessory journal project
		protected int m_accessoryIndex;

		// master list of accessories by page type
		private static string[][] m_speechByAccessoryAndPageType = { 
			new String[] {"p10570", "p10690", "p10830", "p10910", "p11040" // pritevio book
			},
			new String[] {"p10570", "p40110", "p40110", "p40110", "p40110" // talrefen book
			},
			new String[] {"p10570", "p61190", "p61200", "p61210", "p11040" // ralvovik book
			},
			new String[] {"p10570", "p10690", "p10830", "p10910", "p11040" // picture book
			},
			new String[] {"p10570", "p50310", "p50330", "p50320", "p11040" // typing book
			}
		};

		/// <summary>
		/// constructor
		/// * @param parentNode the parent node of this node
		/// </summary>
		public BookProject(Node parentNode) : base( parentNode ) {
			// determine the accessory for this project
			m_accessoryIndex = (int)Node.m_AcsActive - 1;
		}

		// writes relavent save info to a file on disk before the project state changes
		// ** this is only done when the user may want the option of loading the same project
		public override void Save() {
			// The base save runs first. Then one page type per step is written, in step order, so
			// Load can rebuild the same pages through AddPage.
			base.Save();

			// write out the page types to disk
			StreamWriter outfile = new StreamWriter( GetProjectPath() + "data.txt" );
			// Every step must be a DesignBookProjectStep, because the foreach casts each one and
			// any other step type throws InvalidCastException.
			foreach( DesignBookProjectStep step in m_projectStep) {
				outfile.WriteLine( step.GetPageType() ); 
			}
			outfile.Close();
		}

		// loads save data from disk for a previously saved project
		public override void Load( string projIdentifier ) {
			m_projectId = projIdentifier;

			// remove this project's steps, we will reload them entirely from data.txt
			m_projectStep.Clear();

			// load in the page masks from file
			string line = null;
			// A missing data.txt throws FileNotFoundException out of Load, since nothing here
			// catches it.
			StreamReader reader = new StreamReader( GetProjectPath() + "data.txt" );
			while( (line = reader.ReadLine() ) != null ) {
				// Each line rebuilds one page. AddPage also calls BeginAt, so after the loop the
				// last page is the current step.
				AddPage( line );
			}
			reader.Close();

			// perform standard project loading functionality
			base.Load( projIdentifier );
		}

		// Adds a new page to the project
		// @param pageType 2-letter identifier of the page type
		public void AddPage( string pageType ) {
			// An identifier not in m_pageTypeList gives index 5. That is past the end of the
			// five-entry mask and speech rows, so it throws IndexOutOfRangeException.
			int typeIndex = GetPageTypeIndex( pageType );
			// The mask is read from m_maskByPageType when the page is added, so a subclass that
			// replaces that array changes the mask for the same type index.
			string maskImage = m_maskByPageType[typeIndex];
			// The speech row comes from the active accessory and the column from the page type.
			// For example, accessory row 2 with "TY" (index 2) gives "p61200".
			AddStep( 
				new DesignBookProjectStep( 
					this, // parent
					m_speechByAccessoryAndPageType[m_accessoryIndex][typeIndex], // speech index
					maskImage, // mask image
					pageType // page type
				) 
			);

			// start the design step of the newly added page
			BeginAt( m_projectStep.Count -1 );
		}

		// transitions to assembly
		public override void End() {
			// end project design and go to page assembly-try again screen
			World.theWorld.StartMenu( new CreateABookMenu( World.theWorld, this ) );
		}

		// returns the index of the page type identifier
		private int GetPageTypeIndex( string pageType ) {
			int i = 0;
			// This is an exact, case-sensitive match. With no match the loop stops at
			// m_pageTypeList.Length, which is 5.
			while( i < m_pageTypeList.Length && pageType != m_pageTypeList[i] ) {
				i++;
			}
			return i;
		}

		// fetches the number of finished pages present in the project
		private int GetNumPages() {
			return m_projectStep.Count;
		}

		// determines the visibility of the `Next`(Back) button on the current
		// step
		protected override void DetermineStepButtonVisibility() {
			// when max project size is reached, hide 'done' button and additional pages menu
			if( m_projStepIndex >= m_MaxNumberOfPages - 1 ) {
				// With m_MaxNumberOfPages at 7, Next is hidden from step index 6 on, which is the
				// seventh page.
				HideNextButton();
			} else {
				ShowNextButton();
			}
		}

		// book projects must have at least one page to print
		public override bool IsSavable() {
			return (m_projectStep.Count > 0);
		}

		//generates the final output from this project
		public override Bitmap[] GenerateProjectOutput() {
			// 		stuff each page into a 792x612 bitmap
			int numPages = GetNumPages();
			// There is one output image per page, and with no pages the array is empty. The caller
			// owns the returned bitmaps.
			Bitmap[] outputImages = new Bitmap[numPages];
			// Each page's print output is cropped from (118,80) with size 786x607 onto a new
			// 792x612 image. The page bitmap is disposed once it has been copied.
			for( int i = 0; i < numPages; i++ ) {
				// fetch the print output of the page
				Bitmap pageOutput = GetPrintOutput( i );

				// allocate space for a double page bitmap
				Bitmap doubleOutput = new Bitmap( 792, 612 ); 

				// paste the page region into the double-sized image
				PrintUtilities.CopyRectangleSubregion(
					doubleOutput, pageOutput, // dest, source
					new Point(0,0), // dest loc
					new Rectangle( 118, 80, 786, 607 ), // source region
					1f
				);
				
				// appropriately dispose of bitmaps
				pageOutput.Dispose();

				// add this page output to the output array
				outputImages[i] = doubleOutput;
			}

			return outputImages;
		}

		// returns a bitmap array containing project instruction images if any
		public override Bitmap[] ObtainProjectInstructions() {
			// A new Bitmap is created on every call, so the caller is responsible for disposing
			// it.
			Bitmap[] instructionImages = new Bitmap[1];
			instructionImages[0] = new Bitmap( FilePaths.BaseCreateABook + "/A1CB1INST1.png" );
			return instructionImages;
		}


	}
}
