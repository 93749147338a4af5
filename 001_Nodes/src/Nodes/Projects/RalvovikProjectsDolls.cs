using System.Drawing;

namespace DACS.Nodes.Projects
{
  /// <summary>
  /// Dolls project.
  /// </summary>
  [AccessoryProject(Node.AcsID.AcsRalvovik)]
  public sealed class RalvovikProjectsDolls : Project
  {
    /// <summary>
    /// Dolls project constructor.
    /// </summary>
    /// <param name="parentNode">parent node</param>
    public  RalvovikProjectsDolls( Node parentNode )
      :base( parentNode )
    {
      // Get the paths to the project's baseFolder and introFolder
      string introFolder = FilePaths.RalvovikProjectsIntro;
      // Steps 1 and 2 below match the numbers passed to GetPrintOutput in GenerateProjectOutput.
      string projectFolder = FilePaths.RalvovikProjectsDolls;

      // create the intro step's prompts
      object[][] introPrompts = {
        new object[] { "p40440", "p07522", "p06783", "p07043" },
        new object[] { null, 3, null, null }
      };

      // add the intro step
      AddStep(
        new ProjectSteps.IntroProjectStep( this,
        introFolder + @"/A2NPSET001.png",
        introFolder + @"/A2NP1MN001.png",
        introPrompts, 208 ) );

      // add the design step for the doll
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A2NP1STEP1.png",
        "p40130",
        projectFolder + @"/A2NP1TP1L1.png",
        projectFolder + @"/A2NP1TP1L2.png", 1 ) );

      // add the design step for the dress
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A2NP1STEP2.png",
        "p40270",
        projectFolder + @"/A2NP1TP2L1.png",
        projectFolder + @"/A2NP1TP2L2.png", 2 ) );

      // add the print step, there are three steps with print output 
      // so pass in a value of 3 for 3 pages of output
      AddStep(
        new ProjectSteps.PrintProjectStep( this, 3 ) );
    }

    /// <summary>
    /// Creates the print output for this project.
    /// </summary>
    /// <returns>One page of output for this project.</returns>
    public override Bitmap[] GenerateProjectOutput()
    {
      string path = FilePaths.RalvovikProjectsDolls + @"/A2NP1TP3L1.png";

      // Create a blank image the same size as a letter page:
      // arguments are pixel Width and pixel Height
      Bitmap projectOutput = new Bitmap( 792, 612 );
	  Graphics graphics = Graphics.FromImage( projectOutput );

      // draw the page template
      Image pageTemplate = Image.FromFile( path );
      graphics.DrawImage( pageTemplate, 0, 0, pageTemplate.Width, pageTemplate.Height );

      // combine the doll print outputs
      Bitmap printOutput = GetPrintOutput( 1 );
      // Rotated a quarter turn before copying. The 704×342 region placed at (83, 258) ends at
      // (787, 600), inside the page.
      printOutput.RotateFlip( RotateFlipType.Rotate90FlipNone );
      PrintUtilities.CopyRectangleSubregion(projectOutput, printOutput, 
        new Point(83, 258 ), new Rectangle( 286, 150, 704, 342 ), 1 );

      Bitmap printOutput2 = GetPrintOutput( 2 );
      // Rotated the other way. The 700×342 region placed at (3, 13) ends at (703, 355), on the
      // upper half above the first copy.
      printOutput2.RotateFlip( RotateFlipType.Rotate270FlipNone );
      PrintUtilities.CopyRectangleSubregion(projectOutput, printOutput2, 
        new Point(3, 13 ), new Rectangle( 31, 148, 700, 342 ), 1 );

      // Dispose of objects to free system resources
      graphics.Dispose();
      // The page bitmap is not disposed; it is returned to the caller.
      printOutput.Dispose();
      printOutput2.Dispose();
      pageTemplate.Dispose();

      // return the page
      return new Bitmap[]{ projectOutput };
    }

    /// <summary>
    /// Creates the project instructions screen.
    /// </summary>
    /// <returns>The project instructions as a Bitmap.</returns>
    public override Bitmap[] ObtainProjectInstructions()
    {
      // returns an instruction screen
      return new Bitmap[]{
                           new Bitmap( FilePaths.RalvovikProjectsDolls + @"/A2NP1INST1.png" )
                         };
    }

  }
}
