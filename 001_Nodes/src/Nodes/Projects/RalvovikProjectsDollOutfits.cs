/*
 * Defines a four-step paper-doll project: an intro, two design steps and a print step. Each step
 * added with a positive StepNumber also loads its pair of indicator images. GenerateProjectOutput
 * composes two pages of the same size. Each page starts from its own frame image and then receives
 * regions copied from one design step's print output. The second design step's image is also
 * rotated for a final piece.
 */
using System.Drawing;
using DACS.Nodes.Projects.ProjectSteps;
using DACS_IO;

namespace DACS.Nodes.Projects
{
	/**
	 * RalvovikProjectsDollOutfits:: This project represents the paper doll outfit project (Ralvovik Theme).
	 */
	[AccessoryProject(Node.AcsID.AcsRalvovik)]
	public sealed class RalvovikProjectsDollOutfits: Project
	{
		public RalvovikProjectsDollOutfits(Node parentNode) : base(parentNode)
		{
			string ralvovikProjectIntroIC=FilePaths.RalvovikProjectsIntro;
			string ralvovikDollsIC=FilePaths.RalvovikProjectsDollOutfits;

			object[][] transitionTextFiles = {
			    new string[] { "p40135", "p07522", "p06783", "p07043" },
			    new object[] { null, 3, null, null }
			};

			// Steps enter m_projectStep in call order, so indices 1 and 2 are the design steps
			// that GetPrintOutput(1) and GetPrintOutput(2) read later; GetPrintOutput returns null
			// for any non-design step, so reordering these calls would break the output.
			AddStep(new IntroProjectStep(this, ralvovikProjectIntroIC+"/A2NPSET001.png", ralvovikProjectIntroIC+"/A2NP2MN001.png", transitionTextFiles, 208));
			AddStep(new DesignProjectStep(this, ralvovikDollsIC + "/A2NP2STEP1.png", "p40185", ralvovikDollsIC + "/A2NP2TP1L1.png", 1));
			AddStep(new DesignProjectStep(this, ralvovikDollsIC + "/A2NP2STEP2.png", "p40185", ralvovikDollsIC + "/A2NP2TP2L1.png", ralvovikDollsIC + "/A2NP2TP2L2.png", 2));
			AddStep(new PrintProjectStep(this, 3)); //Print 
		}

		/**
		 * GenerateProjectOutput:: Generates the project's output in an array of bitmaps. Each element represents a printable page.
		 */
		public override Bitmap[] GenerateProjectOutput()
		{
			string frameFileName=FilePaths.RalvovikProjectsDollOutfits + "/A2NP2TP3L1.png";
			string frameFileName2 = FilePaths.RalvovikProjectsDollOutfits + "/A2NP2TP3L2.png";

			// Each bitmap becomes one page of the returned array, and both use the same 792 by 612
			// size.
			Bitmap output = new Bitmap(792, 612);
			Bitmap output2 = new Bitmap(792, 612);

			Graphics g=Graphics.FromImage(output);
			Graphics g2 = Graphics.FromImage(output2);

			Image frame=Image.FromFile(frameFileName);
			Image frame2 = Image.FromFile(frameFileName2);

			g.DrawImage(frame, 0, 0, frame.Width, frame.Height);
			g2.DrawImage(frame2, 0, 0, frame2.Width, frame2.Height);

			//output for first step
			Image step2=GetPrintOutput(1);
			// Three separate regions of the first design step go onto page one.
			PrintUtilities.CopyRectangleSubregion(output, step2,new Point(34,179), new Rectangle(160,225,253,316), 1);
			PrintUtilities.CopyRectangleSubregion(output, step2, new Point(278, 65), new Rectangle(406, 108, 222, 520), 1);
			PrintUtilities.CopyRectangleSubregion(output, step2, new Point(500, 204), new Rectangle(628, 248, 280, 312), 1);

			//copy second step onto the second bitmap
			Image step3 = GetPrintOutput(2);
			PrintUtilities.CopyRectangleSubregion(output2, step3, new Point(466, 328), new Rectangle(262, 76, 292, 277), 1);
			PrintUtilities.CopyPolygonSubregion(output2, step3, new Point(234, 233), new Point[]{new Point(415,369), new Point(650,337), new Point(650,490), new Point(584,558), new Point(644,732), new Point(160,732), new Point(247,557), new Point(154,317)}, 1);

			// RotateFlip turns step3 in place, so it must follow the two copies above, which read
			// the unrotated image; the polygon below is given in rotated coordinates.
			step3.RotateFlip(RotateFlipType.Rotate270FlipNone);
			PrintUtilities.CopyPolygonSubregion(output2, step3, new Point(204,16), new Point[]{new Point(64, 166), new Point(672, 145), new Point(602, 418), new Point(571, 429), new Point(463, 357), new Point(77, 357)}, 1);

			// Graphics objects, step images and frames are disposed here, but output and output2
			// are returned; Project.End prints them and then releases them with
			// PrintUtilities.DisposeAll.
			g.Dispose();
			g2.Dispose();
			step2.Dispose();
			step3.Dispose();
			frame.Dispose();
			frame2.Dispose();

			return new Bitmap[]{output, output2};
		}

		
		/**
		 * ObtainProjectInstructions:: Obtains a list of instruction files for the project.
		 */
		public override Bitmap[] ObtainProjectInstructions()
		{
			// A new instruction bitmap is loaded on each call; a non-empty array makes End open
			// PrintInstructionsMenu instead of SaveProjectMenu.
			return new Bitmap[]
			{
				new Bitmap(FilePaths.RalvovikProjectsDollOutfits + "/A2NP2INST1.png")
			};
		}
	}
}
