using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;


namespace DACS.Nodes.Projects
{
	/// <summary>
	/// GreetingCardProject
	/// 
	/// handles all variations on greetingCard projects + and Project implementation
	/// </summary>
	public sealed class GreetingCardProject : Project {
		#region --- methods ---	

		// constructor
		public GreetingCardProject( Node parentNode )
		: base(parentNode) {

			string introDirectory = FilePaths.BasePaperProjectsIntro;
			string projectDirectory = FilePaths.BasePaperProjectsGreetingCard;
			
			object[][] introSpeech = {
				new string[] { "p03860", "p03862", "p03863" },	// msg 1, msg 2, ask 1
				new object[] { null, 4, null }			// intro length (sec), ask length
			};
		
			object[][] editSpeech = {
				new string[] { "p03870", "p03872" },	// msg 1, msg 2, ask 1
				new object[] { null, null }			// intro length (sec), ask length
			};
		
			// define project header step functionality
			AddStep(
				new IntroProjectStep( 
					this, 
					introDirectory+"/A1PPSET001.png",		// set frame
					introDirectory+"/A1PP1MN001.png",	    // background
					introSpeech, 							// speech
					-1
				)
			);
		
			// define project editing steps
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP1STEP1.png", editSpeech, projectDirectory+"/A1PP1TP1L2.png", 1) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP1STEP2.png", "p04000", projectDirectory+"/A1PP1TP2L2.png", 2) ); 
			// Step 3 reuses the step 1 mask (TP1L2).
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP1STEP3.png", "p04130", projectDirectory+"/A1PP1TP1L2.png", 3) ); // full card image
			AddStep( new PrintProjectStep( this, 4) );
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			// grab our background mask
			string maskBackground = FilePaths.BasePaperProjectsGreetingCard + "/A1PP1TP3L1.png";

			// create output project bitmap
			Bitmap output = new Bitmap(792,612);

			// create: Graphics instance that allows us to draw on that bitmap (output)
			//         Image to represent the background mask
			Graphics g = System.Drawing.Graphics.FromImage( output );
			Image bkg = Image.FromFile( maskBackground );

			// draw the bkg image onto the output, starting at (0,0)
			g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );
			
			// stuff each sub-project step into output and do masks
			// ** hardcoded since each arrangment is unique *****************
			Image sourceBitmap = GetPrintOutput( 1 );
			// Steps 1 and 3 are both turned 270 degrees and cropped the same way. They stack in
			// the right half at y=1 and y=307, each 302 high, so they end at 303 and 609.
			sourceBitmap.RotateFlip( RotateFlipType.Rotate270FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap, // source and destination
				new Point(400,1), // destination location
				new Rectangle( 189, 361, 391, 302 ), // source region
				1f // opacity
			);
			// Step 2 is turned the other way, 90 degrees, and fills the left side from (2,1) at
			// 388x604.
			Image sourceBitmap2 = GetPrintOutput( 2 );
			sourceBitmap2.RotateFlip( RotateFlipType.Rotate90FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap2, // source and destination
				new Point(2, 1), // destination location
				new Rectangle( 445, 209, 388, 604 ), // source region
				1f // opacity
			);

			Image sourceBitmap3 = GetPrintOutput( 3 );
			sourceBitmap3.RotateFlip( RotateFlipType.Rotate270FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap3, // source and destination
				new Point(400, 307), // destination location
				new Rectangle( 189, 361, 391, 302 ), // source region
				1f // opacity
			);
			// --------------------------------------------------------------

			string version;
			// Substring(0,3) throws for a version shorter than three characters, and "1.10" also
			// matches "1.1".
			version = DACSEnvironment.DACSRegistry.getBaseVersion();
			version = version.Substring(0,3);
			if (version == "1.1") 
			{
				// This draws the background again, over the pasted panels.
				g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );
			}

			// dispose of drawing utilities when done so as to not clog the heap
			// *but* since we are not closing the output bitmap, it gets sent
            // back correctly
			g.Dispose();
			// Only the sources are disposed, because output is returned.
			sourceBitmap.Dispose();
			sourceBitmap2.Dispose();
			sourceBitmap3.Dispose();
            bkg.Dispose();

			Bitmap [] outputImages = new Bitmap[1];
			outputImages[0] = output;
			
			return outputImages;
		}

		// returns a bitmap array containing project instruction images if any
		public override Bitmap[] ObtainProjectInstructions() {
			Bitmap[] instructionImages = new Bitmap[1];
			instructionImages[0] = new Bitmap( FilePaths.BasePaperProjectsGreetingCard + "/A1PP1INST1.png" );
			return instructionImages;
		}

		#endregion
	}
}
