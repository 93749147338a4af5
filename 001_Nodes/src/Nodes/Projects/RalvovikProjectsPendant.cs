using System.Drawing;

namespace DACS.Nodes.Projects
{
  /// <summary>
  /// Heart shaped pendant project.
  /// </summary>
  [AccessoryProject( Node.AcsID.AcsRalvovik )]
  public sealed class RalvovikProjectsPendant : Project
  {
    /// <summary>
    /// Creates a new instance of the pendant project.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    public RalvovikProjectsPendant( Node parentNode )
      : base( parentNode )
    {     

      // Get the paths to the project's baseFolder and introFolder
      string introFolder = FilePaths.RalvovikProjectsIntro;
      // Steps 1 and 2 below match the numbers passed to GetPrintOutput in GenerateProjectOutput.
      string projectFolder = FilePaths.RalvovikProjectsPendant;

      // create the intro step's prompts
      object[][] introPrompts = {
        new object[] { "p40460", "p07522", "p40464", "p07043" },
        new object[] { null, 3, null, null }
      };

      // create the design step's prompts
      object[][] designPrompts = {
        new object[] { "p40170", "p40172" },
        new object[2]
      };

      // add the intro step
      AddStep(
        new ProjectSteps.IntroProjectStep( this,
        introFolder + @"/A2NPSET001.png",
        introFolder + @"/A2NP4MN001.png",
        introPrompts, 213 ) ); 

      // add the design step for the colour and pendant
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A2NP4STEP1.png",
        designPrompts,
        projectFolder + @"/A2NP4TP1L2.png", 1 ) );

      // add the design step for the chain
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A2NP4STEP2.png",
        "p40230",
        projectFolder + @"/A2NP4TP2L2.png", 2 ) );

      // add the print step, there are three steps with print output 
      // so pass in a value of 3 for 3 pages of output
      AddStep(
        new ProjectSteps.PrintProjectStep( this, 3 ) );
    } // end constructor

    /// <summary>
    /// Creates the print output for this project.
    /// </summary>
    /// <returns>One page of output for this project.</returns>
    public override Bitmap[] GenerateProjectOutput()
    {
      string path = FilePaths.RalvovikProjectsPendant + @"/A2NP4TP3L1.png";

      // Create a blank image the same size as a letter page:
      // arguments are pixel Width and pixel Height
      Bitmap projectOutput = new Bitmap( 792, 612 );
	  Graphics graphics = Graphics.FromImage( projectOutput );

      // draw the page template
      Image pageTemplate = Image.FromFile( path );
      graphics.DrawImage( pageTemplate, 0, 0, pageTemplate.Width, pageTemplate.Height );

      Bitmap printOutput = GetPrintOutput( 1 );       
      // No rotation here. The 314×202 region placed at (240, 272) ends at (554, 474).
      PrintUtilities.CopyRectangleSubregion(projectOutput, printOutput, 
        new Point(240, 272 ), new Rectangle( 356, 348, 314, 202 ), 1 );

      Bitmap printOutput2 = GetPrintOutput( 2 );       
      // The 226×97 region placed at (279, 135) ends at (505, 232), above the first copy.
      PrintUtilities.CopyRectangleSubregion(projectOutput, printOutput2, 
        new Point(279, 135 ), new Rectangle( 395, 209, 226, 97 ), 1 );

      // Dispose of objects to free system resources
      graphics.Dispose();
      printOutput.Dispose();
      printOutput2.Dispose();
      // The template image is released only after drawing, since DrawImage reads it.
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
                           new Bitmap( FilePaths.RalvovikProjectsPendant + @"/A2NP4INST1.png" )
                         };
    }

  }
}
