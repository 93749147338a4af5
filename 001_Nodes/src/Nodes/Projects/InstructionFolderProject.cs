using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects
{
	/// <summary>
	/// InstructionFolderProject
	/// 
	/// handles all variations on instruction folder projects + and Project implementation
	/// </summary>
	public sealed class InstructionFolderProject : Project {

		#region --- methods ---	

		// constructor
		public InstructionFolderProject( Node parentNode )
		: base(parentNode) {

			string introDirectory = FilePaths.BasePaperProjectsIntro;
			string projectDirectory = FilePaths.BasePaperProjectsInstructionFolder;
			
			// There are four speech ids with four durations, and the two rows must stay parallel.
			object[][] introSpeech = {
				new string[] { "p06028", "p06030", "p06031", "p06032"},	// msg 1, msg 2, ask 1
				new object[] { null, 2, null, null }			// intro length (sec), ask length
			};
		
			// define project header step functionality
			AddStep(
				new IntroProjectStep( 
					this, 
					introDirectory+"/A1PPSET001.png",		// set frame
					introDirectory+"/A1PP6MN001.png",	    // background
					introSpeech, 							// speech
					202
				)
			);
		
			// define project editing sub-steps
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP6STEP1.png", "p06041", projectDirectory+"/A1PP6TP1L1.png", null, 1, 0.0f, 0.0f, -90.0f) ); 
			// The design step stays at index 1, since GenerateProjectOutput reads
			// GetPrintOutput(1).
			AddStep( new PrintProjectStep( this, 2) );
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			// grab our background mask
			string maskBackground = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

			// create output project bitmap
			Bitmap output = new Bitmap(792,612);

			// create: Graphics instance that allows us to draw on that bitmap (output)
			//         Image to represent the background mask
			Graphics g = System.Drawing.Graphics.FromImage( output );
			Image bkg = Image.FromFile( maskBackground );

			// draw the bkg image onto the output, starting at (0,0)
			g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );
			
			// stuff the project into the middle of the background mask
			Image sourceBitmap = GetPrintOutput( 1 );
			// The 614x472 region placed at (83,63) ends at (697,535), inside the 792x612 output.
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap, // source and destination
				new Point(83,63), // destination location
				new Rectangle( 75, 276, 614, 472 ), // source region
				1f // opacity
			);

			// dispose of drawing utilities when done so as to not clog the heap
			// *but* since we are not closing the output bitmap, it gets sent
            // back correctly
			g.Dispose();
			sourceBitmap.Dispose();
            bkg.Dispose();

			Bitmap [] outputImages = new Bitmap[1];
			outputImages[0] = output;
			
			return outputImages;
		}

		// returns a bitmap array containing project instruction images if any
		public override Bitmap[] ObtainProjectInstructions() {
			// This returns an empty array rather than null.
			Bitmap[] instructionImages = new Bitmap[0];
			return instructionImages;
		}

		#endregion
	}
}
