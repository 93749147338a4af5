using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;


namespace DACS.Nodes.Projects
{
	/// <summary>
	/// EnvelopeProject
	/// 
	/// handles all variations on envelope projects + and Project implementation
	/// </summary>
	public sealed class EnvelopeProject : Project {
		#region --- methods ---	

		// constructor
		public EnvelopeProject( Node parentNode )
		: base(parentNode) {

			string introDirectory = FilePaths.BasePaperProjectsIntro;
			string projectDirectory = FilePaths.BasePaperProjectsEnvelope;
			
			// There are four speech ids with four durations, and the two rows must stay parallel.
			object[][] introSpeech = {
				new string[] { "p04340", "p04342", "p04343", "p04344" },	// msg 1, msg 2, ask 1
				new object[] { null, 4, null, null }			// intro length (sec), ask length
			};
		
			object[][] editSpeech = {
				new string[] { "p04350", "p04352" },	// msg 1, msg 2, ask 1
				new object[] { null, null }					// intro length (sec), ask length
			};
		
			// define project header step functionality
			AddStep(
				new IntroProjectStep( 
					this, 
					introDirectory+"/A1PPSET001.png",		// set frame
					introDirectory+"/A1PP2MN001.png",	    // background
					introSpeech, 							// speech
					201
				)
			);
		
			// define project editing steps
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP2STEP1.png", editSpeech, projectDirectory+"/A1PP2TP1L2.png", 1) ); 
			// Step indices 1 to 3 are the indices GetPrintOutput reads in GenerateProjectOutput.
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP2STEP2.png", "p04480", projectDirectory+"/A1PP2TP2L2.png", 2) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP2STEP3.png", "p04610", projectDirectory+"/A1PP2TP3L2.png", 3) ); 
			AddStep( new PrintProjectStep( this, 4) );
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			// grab our background mask
			string maskBackground = FilePaths.BasePaperProjectsEnvelope + "/A1PP2TP4L1.png";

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
			// The front is turned 270 degrees and both side panels 90 degrees before cropping. The
			// crop regions are in rotated coordinates.
			sourceBitmap.RotateFlip( RotateFlipType.Rotate270FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap, // source and destination
				new Point(149,73), // destination location
				new Rectangle( 226, 281, 316, 460 ), // source region
				1f // opacity
			);
			Image sourceBitmap2 = GetPrintOutput( 2 );
			sourceBitmap2.RotateFlip( RotateFlipType.Rotate90FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap2, // source and destination
				new Point(468, 73), // destination location
				new Rectangle( 569, 278, 141, 463 ), // source region
				1f // opacity
			);
			Image sourceBitmap3 = GetPrintOutput( 3 );
			sourceBitmap3.RotateFlip( RotateFlipType.Rotate90FlipNone );
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap3, // source and destination
				new Point(2, 73), // destination location
				new Rectangle( 570, 278, 140, 463 ), // source region
				1f // opacity
			);
			// --------------------------------------------------------------


			string version = DACSEnvironment.DACSRegistry.getBaseVersion();
			// Substring(0,3) throws ArgumentOutOfRangeException for a version shorter than three
			// characters. Note that "1.10" also becomes "1.1".
			version = version.Substring(0,3);
			if (version == "1.1") 
			{
				// This draws the background a second time, over the pasted panels.
				g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );
			}

			// dispose of drawing utilities when done so as to not clog the heap
			// *but* since we are not closing the output bitmap, it gets sent
            // back correctly
			g.Dispose();
			// Only the sources are disposed. The output bitmap is returned, so it stays alive.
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
			instructionImages[0] = new Bitmap( FilePaths.BasePaperProjectsEnvelope + "/A1PP2INST1.png" );
			return instructionImages;
		}


		#endregion
	}
}
