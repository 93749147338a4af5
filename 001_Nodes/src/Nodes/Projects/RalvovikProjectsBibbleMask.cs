using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;
using DACS_IO;

namespace DACS.Nodes.Projects
{
	/**
	 * RalvovikProjectsBibbleMask:: This project represents the bibble mask project (Ralvovik Theme).
	 */
	[AccessoryProject(Node.AcsID.AcsRalvovik)]
	public sealed class RalvovikProjectsBibbleMask: Project
	{  
		/// <summary>
		/// List indices are: intro 0, design 1 (StepNumber 1), print 2. GetPrintOutput(1) below
		/// reads the design step.
		/// </summary>
		public RalvovikProjectsBibbleMask(Node parentNode) : base(parentNode)
		{
			string ralvovikProjectIntroIC=FilePaths.RalvovikProjectsIntro;
			string ralvovikBibbleMaskIC=FilePaths.RalvovikProjectsBibbleMask;

			object[][] transitionTxtFiles = {
			    new string[] { "p40450", "p07522", "p40454", "p07043" },
			    new object[] { null, 2, null, null }
			};

			AddStep(new IntroProjectStep(this, ralvovikProjectIntroIC + "/A2NPSET001.png", ralvovikProjectIntroIC + "/A2NP3MN001.png", transitionTxtFiles, 214));
			AddStep(new DesignProjectStep(this, ralvovikBibbleMaskIC + "/A2NP3STEP1.png", "p40160", ralvovikBibbleMaskIC + "/A2NP3TP1L2.png", 1));
			AddStep(new PrintProjectStep(this, 2)); //Print 
		}

		/**
		 * GenerateProjectOutput:: Generates the project's output in an array of bitmaps. Each element represents a printable page.
		 */                            
		public override Bitmap[] GenerateProjectOutput()
		{
			string frameFileName=FilePaths.RalvovikProjectsBibbleMask + "/A2NP3TP2L1.png";
			// One 792 × 612 page holding the frame image and the design output.
			Bitmap output = new Bitmap(792, 612);

			Graphics g=Graphics.FromImage(output);
			Image frame=Image.FromFile(frameFileName);

			g.DrawImage(frame, 0, 0, frame.Width, frame.Height);

			//output for first step
			Image step2=GetPrintOutput(1);
			PrintUtilities.CopyRectangleSubregion(output, step2, new Point(131,40), new Rectangle(251,116,529,537), 1);

			// The frame and step image are released here; the returned page is disposed by End
			// after printing.
			g.Dispose();
			step2.Dispose();
			frame.Dispose();

			return new Bitmap[] {output};
		}

		/**
		 * ObtainProjectInstructions:: Obtains a list of instruction files for the project.
		 */
		public override Bitmap[] ObtainProjectInstructions()
		{
			// A new bitmap is loaded on every call.
			return new Bitmap[]
			{
				new Bitmap(FilePaths.RalvovikProjectsBibbleMask + "/A2NP3INST1.png")
			};
		}
	}
}
