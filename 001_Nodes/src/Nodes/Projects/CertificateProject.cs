using System;
using System.Drawing;

using DACS.Nodes.Projects.ProjectSteps;

namespace DACS.Nodes.Projects {
	/// <summary>
	/// CertificateProject
	/// 
	/// handles all variations on certificate projects + and Project implementation
	/// </summary>
	public sealed class CertificateProject : Project {
		#region --- methods ---	

		// constructor
		public CertificateProject( Node parentNode )
		: base(parentNode) {

			string introDirectory = FilePaths.BasePaperProjectsIntro;
			string projectDirectory = FilePaths.BasePaperProjectsCertificate;
			
			object[][] introSpeech = {
				new string[] { "p05080", "p05082", "p05083"},	// msg 1, msg 2, ask 1
				new object[] { null, 6, null }			// intro length (sec), ask length
			};
		
			object[][] editSpeech = {
				new string[] { "p05090", "p05092" },	// msg 1, msg 2, ask 1
				new object[] { null, null }			// intro length (sec), ask length
			};
		
			// define project header step functionality
			AddStep(
				new IntroProjectStep( 
					this, 
					introDirectory+"/A1PPSET001.png",		// set frame
					introDirectory+"/A1PP3MN001.png",	    // background
					introSpeech, 							// speech
					-1
				)
			);
		
			// Steps 1 to 5 share one stage graphic and one mask and differ only in speech. The
			// print step is at index 6.
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP4STEP1.png", editSpeech, projectDirectory+"/A1PP4TP1L2.png", 1) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP4STEP1.png", "p05160", projectDirectory+"/A1PP4TP1L2.png", 2) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP4STEP1.png", "p05240", projectDirectory+"/A1PP4TP1L2.png", 3) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP4STEP1.png", "p05310", projectDirectory+"/A1PP4TP1L2.png", 4) ); 
			AddStep( new DesignProjectStep( this, projectDirectory+"/A1PP4STEP1.png", "p05440", projectDirectory+"/A1PP4TP1L2.png", 5) ); 
			AddStep( new PrintProjectStep( this, 6) );
		}

		// Certificate projects do not have a 'previous' button
		protected override void DetermineStepButtonVisibility() {
			
			// Prev is hidden on every step.
			HidePrevButton();

			// determine visibility of next button based on current step
			int nextStepIndex = NextStepIndex();
			// Next is shown only when the following index names an existing step.
			if ( nextStepIndex >= 0  
				&& nextStepIndex < m_projectStep.Count ) {
				ShowNextButton();
			}
			else {
				HideNextButton();
			}
		}

		// We don't transition without memory, so we write out our mask composites
		// in the state of the last one
		public override void MoveToNextStep() {
			// Images are passed forward only while on design steps 1 to 4, since leaving step 5
			// goes to the print step. The copy happens before base.MoveToNextStep, and the cast
			// needs the next step to be a DesignProjectStep.
			if ( m_projStepIndex > 0 && m_projStepIndex < 5 ) {
				int nextIndex = NextStepIndex();
				// The object referenced at next index is really in charge of all composites, which is why
				// they are actually being read backwards.
				( (DesignProjectStep) m_projectStep[nextIndex] ).SetImagesFrom( ( (DesignProjectStep) m_projectStep[m_projStepIndex] ) );
			}
			base.MoveToNextStep();
		}

		// generates the final project output
		public override Bitmap[] GenerateProjectOutput() {
			// grab our background mask
			string maskBackground = FilePaths.BaseProjectStudio + "/A1MENUBKD2.png";

			// create output project bitmap
			Bitmap output = new Bitmap( 792, 612 );

			// create: Graphics instance that allows us to draw on that bitmap (output)
			//         Image to represent the background mask
			Graphics g = System.Drawing.Graphics.FromImage( output );
			Image bkg = Image.FromFile( maskBackground );

			// draw the bkg image onto the output, starting at (0,0)
			g.DrawImage( bkg, 0, 0, bkg.Width, bkg.Height );


			// stuff the project into the middle of the background mask
			// The first stored project step is the cover which we
			// ignore, so we start at post_design step index 1
			Image sourceBitmap = GetPrintOutput( 1 );
			// Only step 1's print output goes into the certificate image.
			PrintUtilities.CopyRectangleSubregion(
				output, sourceBitmap, // source and destination
				new Point(0,0), // destination location
				new Rectangle( 117, 79, 907, 688 ), // source region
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
			// This returns an empty array rather than null when there are no instructions.
			Bitmap[] instructionImages = new Bitmap[0];
			return instructionImages;
		}

		#endregion
	}
}
