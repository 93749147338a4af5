using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;


namespace DACS.Nodes.Projects
{
	/// <summary>
	/// CalendarProject
	/// 
	/// handles all variations on calendar projects + and Project implementation
	/// </summary>
	public sealed class CalendarProject : Project {

		// Configuration, dimensions, and orientation
		private int [][] nextStep = {
			new int [] { 1, 1, 1, 1, 1, 1, 1 },
			new int [] { 1, 2, 4, 5, 5, 6, 7 }, 
			new int [] { 1, 2, 3, 6, 7, 7, 7 }
		};
		/// <summary>
		/// Both tables are indexed as [orientation][current step index]. Steps are 0 intro, 1
		/// orientation, 2 date, 3 to 5 page and design steps, and 6 print. Portrait (row 1) goes
		/// 2→4→5→6, and landscape (row 2) goes 2→3→6. A value of 7 is one past the last step.
		/// </summary>
		private int [][] prevStep = {
			new int [] { 0, 0, 1, 1, 1, 1, 1 },
			new int [] { 0, 0, 1, 2, 2, 4, 5 }, 
			new int [] { 0, 0, 1, 2, 2, 2, 3 }
		};

		#region --- methods ---	

		// constructor
		public CalendarProject( Node parentNode )
		: base(parentNode) {

			string introDirectory = FilePaths.BasePaperProjectsIntro;
			string projectDirectory = FilePaths.BasePaperProjectsCalendar;
			string menuDirectory = FilePaths.BasePaperProjectsCalendar + "/00_Menu";
			
			// The second row gives a duration for each speech id at the same position, so both
			// rows must stay the same length.
			object[][] introSpeech = {
				new string[] { "p05600", "p05602", "p05603" },	// msg 1, msg 2, ask 1
				new object[] { null, 4, null }			// intro length (sec), ask length
			};
		
			// subfunctional project steps
			CalendarOrientationStep orientationStep 
				= new CalendarOrientationStep( this, menuDirectory+"/01_Style/A1PP5MEN01.png", "p05612", 1 );
			// Both steps are built before they are added, because the CalendarPageSteps below are
			// given references to them.
			CalendarMonthYearStep dateStep
				= new CalendarMonthYearStep( this, menuDirectory+"/02_Date/A1PP5MEN07.png",  "p05613", 2 );
			
			// define project header, style, and dates step functionality
			AddStep(
				new IntroProjectStep( 
					this, 
					introDirectory+"/A1PPSET001.png",		// set frame
					introDirectory+"/A1PP5MN001.png",	    // background
					introSpeech, 							// speech
					-1
				)
			);
			// The orientation step must stay at index 1, since GetOrientation casts
			// m_projectStep[1].
			AddStep( orientationStep );
			AddStep( dateStep );
		
			// define project editing steps 
			AddStep(
				new CalendarPageStep(
					this,
					projectDirectory + "/A1PP5STEP3.png", 
					"p05870", 
					projectDirectory + "/A1PP5TP1L2.png",
					3, 
					orientationStep,
					dateStep					
				)
			);
			AddStep(
				new DesignProjectStep(
					this,
					projectDirectory + "/A1PP5STEP1.png",
					"p05871",
					projectDirectory + "/A1PP5TP2L2.png",
					3
				)
			);
			AddStep(
				new CalendarPageStep(
					this,
					projectDirectory + "/A1PP5STEP2.png",
					"p05872",
					projectDirectory + "/A1PP5TP3L2.png",
					3,
					orientationStep,
					dateStep
				)
			);
			AddStep( new PrintProjectStep( this, 4) );

		}
		
		// determines the next step index from the present step and our orientation
		public override int NextStepIndex() {
			// The step index must be 0 to 6. An orientation above 2 is out of range for these
			// tables.
			return nextStep[GetOrientation()][m_projStepIndex];
		}

		// determines the previous step index from the present step and our orientation
		public override int PrevStepIndex() {
			return prevStep[GetOrientation()][m_projStepIndex];
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			int orientation = GetOrientation();

			// grab our background mask
			string maskBackground = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

			// create output project bitmap
			Bitmap output = new Bitmap(792,612);

			// create: Graphics instance that allows us to draw on that bitmap (output)
			//         Image to represent the background mask
			Graphics g = System.Drawing.Graphics.FromImage( output );
			// Image.FromFile keeps the file open until bkg is disposed below.
			Image bkg = Image.FromFile( maskBackground );

			// draw the bkg image onto the output, starting at (0,0)
			g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );

			// Place printed project image(s) on the output
			if( orientation == 1 ) { // portrait
				Image sourceBitmap;

				// stuff each page of the project into output
				// The first stored project step is the cover which we
				// ignore
				sourceBitmap = GetPrintOutput( /* monthindex */ 4 );  
				// The source region below is in the coordinates of the rotated image.
				sourceBitmap.RotateFlip( RotateFlipType.Rotate270FlipNone );
				PrintUtilities.CopyRectangleSubregion(
					output, sourceBitmap, // source and destination
					new Point(20,22), // destination location
					new Rectangle( 233, 228, 301, 567 ), // source region
					1f // opacity
				);
				sourceBitmap.Dispose();

				// Portrait reads steps 4 and 5, which are the steps its next table visits.
				// Landscape reads only step 3.
				sourceBitmap = GetPrintOutput( /* year index */ 5 ); 
				sourceBitmap.RotateFlip( RotateFlipType.Rotate270FlipNone );
				PrintUtilities.CopyRectangleSubregion(
					output, sourceBitmap, // source and destination
					new Point(335,0), // destination location
					new Rectangle( 157, 207, 455, 611 ), // source region
					1f // opacity
				);
				sourceBitmap.Dispose();

			} else if ( orientation == 2 ) { // landscape

				// stuff each month page into output and do mask
				Image sourceBitmap = GetPrintOutput( 3 );
				PrintUtilities.CopyRectangleSubregion(
					output, sourceBitmap, // source and destination
					new Point(0,0), // destination location
					new Rectangle( 116, 79, 792, 610 ), // source region
					1f // opacity
				);
				sourceBitmap.Dispose();

			} // else if 

			// dispose of drawing utilities when done so as to not clog the heap
			// *but* since we are not closing the output bitmap, it gets sent
			// back correctly
			g.Dispose();
			bkg.Dispose();

			Bitmap [] outputImages = new Bitmap[1];
			outputImages[0] = output;
			
			return outputImages;
		}

		// returns a bitmap array containing project instruction images if any
		public override Bitmap[] ObtainProjectInstructions() {
			Bitmap[] instructionImages = new Bitmap[1];
			instructionImages[0] = new Bitmap( FilePaths.BasePaperProjectsCalendar + "/A1PP5INST1.png" );
			return instructionImages;
		}

		// returns 1 if portrait, 2 if landscape
		private int GetOrientation() {
			// The returned value picks the row in nextStep and prevStep. In GenerateProjectOutput,
			// any value other than 1 or 2 leaves only the background in the output.
			return ( (CalendarOrientationStep) m_projectStep[1] ).Orientation;
		}


		#endregion

		#region --- variables ---

		#endregion

	}
}
