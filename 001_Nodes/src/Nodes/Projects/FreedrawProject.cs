using System.Drawing;
using System.IO;

using DACS.Nodes.Projects.ProjectSteps;


namespace DACS.Nodes.Projects {
	/// <summary>
	/// FreedrawProject
	/// 
	/// handles all variations on freedraw projects + and Project implementation
	/// </summary>
	public sealed class FreedrawProject : Project {

		// the initial canvas mask, if any
		private string m_maskImage = null;

		#region --- methods ---	
		// constructor
		public FreedrawProject( Node parentNode )
		: base(parentNode) {
			// define the single design step
			AddStep(
				new DesignProjectStep( 
					this,
					null,
					null,
					null,
					-1
				)
			);
		}

		// initial mask canvas constructor
		public FreedrawProject( Node parentNode, string maskImage )
			: base( parentNode ) {
			// The mask is kept so Save can write it and Load can rebuild the single design step
			// with it.
			m_maskImage = maskImage;
			AddStep(
				new DesignProjectStep( 
					this, // parent
					null, // graphic displayed on stage
					null, // phrase
					null, // mask name
					m_maskImage, // mask image
					-1 // paint depth
				)
			);
		}

		// writes relavent save info to a file on disk before the
		// project state changes
		public override void Save() {
			base.Save();
			
			// save our initial canvas mask if we have it
			if( m_maskImage != null ) {
				// data.txt is written only when there is a mask. Load treats a missing file as no
				// mask.
				StreamWriter outfile = new StreamWriter( GetProjectPath() + "data.txt" );
				outfile.WriteLine( m_maskImage ); 
			outfile.Close();
			}
		}

		// loads save data from disk for a previously saved project
		public override void Load( string projIdentifier ) {
			m_projectId = projIdentifier;

			// load our initial canvas mask from disk
			try {
				// A missing file gives a null mask, and other I/O errors propagate. An empty file
				// also gives null, because ReadLine returns null.
				StreamReader reader = new StreamReader( GetProjectPath() + "data.txt" );
				m_maskImage = reader.ReadLine();
				reader.Close();
			}
			catch( FileNotFoundException ) {
				m_maskImage = null;
			}

			// Step 0 is replaced rather than added, so the project keeps exactly one step. This
			// happens before base.Load runs.
			m_projectStep[0] = new DesignProjectStep( 
				this, // parent
				null, // graphic displayed on stage
				null, // phrase
				null, // mask name
				m_maskImage, // mask image
				-1 // paint depth
			);

			// perform standard project loading functionality
			base.Load( projIdentifier );
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			// First, grab the bitmap from the project we just finished.
			Bitmap sourceBitmap = GetPrintOutput( 0 );

			// Output is always 1024x768 and consistent across orientations for this type
			// of project. At time of design, we were not 100% sure of the dimensionality
			// of our printable drawing area for all printers.
			Bitmap output = new Bitmap(1024 ,768);

			// Now copy the bitmap into the output region
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap, // source and destination
				new Point(0,0), // destination location
				new Rectangle( 0,0,output.Width, output.Height ), // source region
				1f // opacity
			);

			// dispose of drawing utilities when done so as to not clog the heap
			// *but* since we are not closing the output bitmap, it gets sent
            // back correctly
			sourceBitmap.Dispose();

			// The output is always 1024x768, and the full-size region is copied from the origin of
			// the step's print output.
			Bitmap [] outputImages = new Bitmap[1];
			outputImages[0] = output;
			
			return outputImages;
		}

		// returns a bitmap array containing project instruction images if any
		// ** there are no instruction images for this project type
		public override Bitmap[] ObtainProjectInstructions() {
			// This returns an empty array rather than null, because the project has no
			// instructions.
			Bitmap[] instructionImages = new Bitmap[0];
			return instructionImages;
		}
		#endregion
	}
}
