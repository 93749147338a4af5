using System.Drawing;
using System.Drawing.Text;

namespace DACS.Nodes.Projects
{
  /// <summary>
  /// Animal facts card for the Talrefen Paper Projects.
  /// </summary>
  [AccessoryProject( Node.AcsID.AcsTalrefen )]
  public sealed class TalrefenProjectsAnimalFactsCard : Project
  {
    /// <summary>
    /// Creates a new instance of the Animal Facts Card.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    public TalrefenProjectsAnimalFactsCard( Node parentNode )
      : base( parentNode )
    {     

      // Get the paths to the project's baseFolder and introFolder
      string introFolder = FilePaths.TalrefenProjectsIntro;
      // Design steps are numbered 1 and 2 and the print step 3. GenerateProjectOutput fetches each
      // page by the same number, so renumbering a step means changing both places.
      string projectFolder = FilePaths.TalrefenProjectsAnimalFactsCard;

      // create the intro step's prompts
      object[][] introPrompts = {
        new object[] { "p60852", "p07522", "p60855", "p07043" },
        new object[] { null, 3, null, null }
      };

      // add the intro step
      AddStep(
        new ProjectSteps.IntroProjectStep( this,
        introFolder + @"/A5NPSET001.png",
        introFolder + @"/A5NP1MN001.png",
        introPrompts, 210 ) ); 

      // add the design step for the colour and body and face
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A5NP1STEP1.png",
        "p60890",
        projectFolder + @"/A5NP1TP2L2.png", 1 ) );

      // add the design step for the animal
      AddStep(
        new ProjectSteps.DesignProjectStep( this,
        projectFolder + @"/A5NP1STEP2.png",
        "p60890",
        projectFolder + @"/A5NP1TP2L4.png", 2 ) );

      // add the print step
      AddStep(
        new ProjectSteps.PrintProjectStep( this, 3 ) );
    } // end constructor

    /// <summary>
    /// Creates the print output for this project.
    /// </summary>
    /// <returns>Two pages of output for this project.</returns>
    public override Bitmap[] GenerateProjectOutput()
    {
      string path = FilePaths.TalrefenProjectsAnimalFactsCard + @"/A5NP1TP2L5.png";

      // Create a blank image the same size as a letter page:
      // arguments are pixel Width and pixel Height
      Bitmap projectOutput1 = new Bitmap( 792, 612 );
      // A letter page in landscape at 72 pixels per inch is 11 × 72 = 792 wide and 8.5 × 72 = 612
      // high. Each design step gets a page of its own.
      Bitmap projectOutput2 = new Bitmap( 792, 612 );
	  Graphics graphics = Graphics.FromImage( projectOutput1 );
      Graphics graphics2 = Graphics.FromImage( projectOutput2 );

      // draw the page template on both pages
      Image pageTemplate = Image.FromFile( path );
      // The template is drawn at its own pixel size and is not stretched to fit the page.
      graphics.DrawImage( pageTemplate, 0, 0, pageTemplate.Width, pageTemplate.Height );
      graphics2.DrawImage( pageTemplate, 0, 0, pageTemplate.Width, pageTemplate.Height );

      // copy each design step's output onto its own page
      Bitmap printOutput = GetPrintOutput( 1 );
      // The template was drawn first, so this copy lies over it wherever the two overlap.
      PrintUtilities.CopyRectangleSubregion(projectOutput1, printOutput, 
        new Point(20, 60 ), new Rectangle( 143, 123, 738, 531 ), 1 );

      Bitmap printOutput2 = GetPrintOutput( 2 );
      PrintUtilities.CopyRectangleSubregion(projectOutput2, printOutput2, 
        new Point(20, 60 ), new Rectangle( 143, 123, 738, 531 ), 1 );

      // Dispose of objects to free system resources
      graphics.Dispose();
      // Only the helper objects are released. The two page bitmaps are returned, so the caller
      // owns them and must dispose them.
      graphics2.Dispose();
      printOutput.Dispose();
      printOutput2.Dispose();
      pageTemplate.Dispose();

      // return the pages
      return new Bitmap[]{ projectOutput1, projectOutput2 };
    }

    /// <summary>
    /// Creates the project instructions screen.
    /// </summary>
    /// <returns>The project instructions as a Bitmap.</returns>
    public override Bitmap[] ObtainProjectInstructions()
    {
      // returns an instruction screen
      return new Bitmap[]{
                           new Bitmap( FilePaths.TalrefenProjectsAnimalFactsCard + @"/A5NP1INST1.png" )
                         };
    }
  }
}
