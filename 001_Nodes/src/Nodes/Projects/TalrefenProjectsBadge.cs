using System.Drawing;
using System.Drawing.Text;

namespace DACS.Nodes.Projects
{
  /// <summary>
  /// Badge project for the Talrefen collection of projects.
  /// </summary>
  [AccessoryProject( Node.AcsID.AcsTalrefen )]
  public sealed class TalrefenProjectsBadge : Project
  {
    /// <summary>
    /// Creates a new instance of the badge project.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    public TalrefenProjectsBadge( Node parentNode )
      : base( parentNode )
    {     

      // Get the paths to the project's baseFolder and introFolder
      string introFolder = FilePaths.TalrefenProjectsIntro;
      string projectFolder = FilePaths.TalrefenProjectsBadge;

      // create the intro step's prompts
      object[][] introPrompts = {
        new object[] { "p60930", "p07522", "p06783", "p60950" },
        new object[] { null, 2, null, null }
      };

      // add the intro step
      AddStep(
        new ProjectSteps.IntroProjectStep( this,
        introFolder + @"/A5NPSET001.png",
        introFolder + @"/A5NP3MN001.png",
        introPrompts,
        208 ) );

      // add the design step for the color and body and face
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A5NP3STEP1.png",
        "p60960",
        projectFolder + @"/A5NP3TP1L2.png", 1 ) );

      // The print step takes the number after the last design step, as in the other projects.
      AddStep(
        new ProjectSteps.PrintProjectStep( this, 2 ) );

    } // end constructor

    /// <summary>
    /// Creates the print output for this project.
    /// </summary>
    /// <returns>One page of output for this project.</returns>
    public override Bitmap[] GenerateProjectOutput()
    {
      // The page background comes from the shared project studio folder, not from this project's
      // folder.
      string basePath = FilePaths.BaseProjectStudio + @"/A1MENUBKD2.png";

      // Create a blank image the same size as a letter page:
      // arguments are pixel Width and pixel Height
      Bitmap projectOutput1 = new Bitmap( 792, 612 ); 
	  Graphics graphics = Graphics.FromImage( projectOutput1 );

      // draw the page background
      Image background = Image.FromFile( basePath );
      graphics.DrawImage( background, 0, 0, background.Width, background.Height );

      // Fetched by the same number, 1, that the design step was created with.
      Bitmap printOutput = GetPrintOutput( 1 );
      PrintUtilities.CopyRectangleSubregion(projectOutput1, printOutput, 
        new Point(266, 152 ), new Rectangle( 384, 242, 256, 272 ), 1 );

      // This is copied after the design output so the small 29 × 26 patch lands on top of it.
      // Moving it earlier would let the design output cover it.
      Image badgeOverlay = Image.FromFile( FilePaths.TalrefenProjectsBadge + @"/A5NP3TP1L3.png" );
      PrintUtilities.CopyRectangleSubregion( projectOutput1, badgeOverlay,
        new Point( 386, 424 ), new Rectangle( 379, 429, 29, 26 ), 1 );

      // Dispose of objects to free system resources
      graphics.Dispose();
      // The page bitmap is returned, not disposed, so the caller owns it.
      printOutput.Dispose();
      badgeOverlay.Dispose();
      background.Dispose();

      // return the page
      return new Bitmap[]{ projectOutput1 };
    }

    /// <summary>
    /// Creates the project instructions screen.
    /// </summary>
    /// <returns>The project instructions as a Bitmap.</returns>
    public override Bitmap[] ObtainProjectInstructions()
    {
      // returns an instruction screen
      return new Bitmap[]{
                           new Bitmap( FilePaths.TalrefenProjectsBadge + @"/A5NP3INST1.png" )
                         };
    }
  }
}
