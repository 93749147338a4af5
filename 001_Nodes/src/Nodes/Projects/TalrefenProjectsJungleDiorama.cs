using System.Drawing;

namespace DACS.Nodes.Projects
{
  /// <summary>
  /// Jungle Diorama project for the Talrefen collection of projects.
  /// </summary>
  [AccessoryProject( Node.AcsID.AcsTalrefen )]
  public sealed class TalrefenProjectsJungleDiorama : Project
  {
    /// <summary>
    /// Creates a new instance of the diorama project.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    public TalrefenProjectsJungleDiorama( Node parentNode )
      : base( parentNode )
    {     

      // Get the paths to the project's baseFolder and introFolder
      string introFolder = FilePaths.TalrefenProjectsIntro;
      string projectFolder = FilePaths.TalrefenProjectsJungleDiorama;

      // create the intro step's prompts
      object[][] introPrompts = {
        new object[] { "p61060", "p07522", "p61080", "p60950" },
        new object[] { null, 3, null, null }
      };

      // add the intro step
      AddStep(
        new ProjectSteps.IntroProjectStep( this,
        introFolder + @"/A5NPSET001.png",
        introFolder + @"/A5NP2MN001.png",
        introPrompts, 203 ) ); 

      // add the design step for the diorama and diorama colors
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A5NP2STEP1.png",
        "p61100",
        projectFolder + @"/A5NP2TP1L2.png", 1 ) );

      // add the design step for the inside pieces
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A5NP2STEP2.png",
        "p61110",
        projectFolder + @"/A5NP2TP1L4.png", 2 ) );

      // add the print step, there are three steps with print output 
      // so pass in a value of 3 for 3 pages of output
      AddStep(
        new ProjectSteps.PrintProjectStep( this, 3 ) );
    }

    /// <summary>
    /// Creates the print output for this project.
    /// </summary>
    /// <returns>Two pages of output for this project.</returns>
    public override Bitmap[] GenerateProjectOutput()
    {
      string basePath = FilePaths.BaseProjectStudio + @"/A1MENUBKD2.png";
      // Drawn after the background so the piece template sits on top of it.
      string path = FilePaths.TalrefenProjectsJungleDiorama + @"/A5NP2TP1L5.png";

      // Create a blank image the same size as a letter page:
      // arguments are pixel Width and pixel Height
      Bitmap projectOutput = new Bitmap( 792, 612 );
      // Page two gets no background or template. It receives only the pieces cut from design step
      // 2.
      Bitmap projectOutput2 = new Bitmap( 792, 612 );
	  Graphics graphics = Graphics.FromImage( projectOutput );
      Graphics graphics2 = Graphics.FromImage( projectOutput2 );

      // draw the background and the piece template on the first page
      Image background = Image.FromFile( basePath );
      Image pieceTemplate = Image.FromFile( path );
      graphics.DrawImage( background, 0, 0, background.Width, background.Height );
      graphics.DrawImage( pieceTemplate, 0, 0, pieceTemplate.Width, pieceTemplate.Height );

      Bitmap printOutput = GetPrintOutput( 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput, printOutput, 
        new Point(20, 20 ), new Rectangle( 137, 101, 750, 569 ), 1 );

      // Design step 2 is cut into six pieces for page two. Three are taken upright and three are
      // taken after the image has been turned round.
      Bitmap printOutput2 = GetPrintOutput( 2 );

      // top
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(58, 300 ), new Rectangle( 183, 316, 160, 137 ), 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(297, 300 ), new Rectangle( 417, 316, 182, 137 ), 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(537, 300 ), new Rectangle( 661, 316, 232, 137 ), 1 );

      // bottom
      printOutput2.RotateFlip( RotateFlipType.Rotate180FlipNone );
      // The image was turned 180 degrees just above, so these rectangles are in turned coordinates
      // and left and right are swapped. The rectangle x values run 675, 420, 184 while the points
      // run 58, 297, 537. The turn must stay after the three upright copies, or their rectangles
      // would cover a different part of the image.
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(58, 152 ), new Rectangle( 675,  568, 164, 146 ), 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(297, 152 ), new Rectangle( 420,  568, 188, 146 ), 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(537, 152 ), new Rectangle( 184,  568, 178, 146 ), 1 );

      // Dispose of objects to free system resources
      graphics.Dispose();
      // The two pages are returned, not disposed, so the caller owns them.
      graphics2.Dispose();
      printOutput.Dispose();
      printOutput2.Dispose();
      background.Dispose();
      pieceTemplate.Dispose();

      // return the pages
      return new Bitmap[]{ projectOutput, projectOutput2 };
    }

    /// <summary>
    /// Creates the project instructions screen.
    /// </summary>
    /// <returns>The project instructions as a Bitmap.</returns>
    public override Bitmap[] ObtainProjectInstructions()
    {
      // returns an instruction screen
      return new Bitmap[]{
                           new Bitmap( FilePaths.TalrefenProjectsJungleDiorama + @"/A5NP2INST1.png" )
                         };
    }
  }
}
