using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;

namespace DACS.Nodes.MenuComponents
{
  /// <summary>
  /// Ralvovik Project Studio menu
  /// </summary>
  public sealed class RalvovikProjectStudioMenu : Menu
  {
    /// <summary>
    /// Creates a new instance of the menu
    /// </summary>
    /// <param name="parentNode">The parent node</param>
    public RalvovikProjectStudioMenu( Node parentNode )
      : base( parentNode )
    {
      // create the image paths for the background template, and buttons
      string menuFolder = FilePaths.RalvovikProjectStudioMenu + @"/";
      // The back button reuses the gallery utility images, the same pair the base project studio
      // menu uses.
      string utilityFolder = FilePaths.getSingleFolderPath(
        FilePaths.BaseUtilitiesChild, "Gallery" ) + @"/";

      // background template
      m_menuImage = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                                      menuFolder + "A2PSMEN001.png" );

      // Free Paint 
      RolloverButton button0 = new RolloverButton( this,
        250, 276, menuFolder + "A2PSMEN002.png",
        menuFolder + "A2PSMEN009.png" );

      // Colour Me In
      RolloverButton button1 = new RolloverButton( this,
        0, 66, menuFolder + "A2PSMEN003.png",
        menuFolder + "A2PSMEN010.png" );

      // Connect the Dot
      RolloverButton button2 = new RolloverButton( this,
        520, 66, menuFolder + "A2PSMEN004.png",
        menuFolder + "A2PSMEN011.png" );

      // Paper Project Fun
      RolloverButton button3 = new RolloverButton( this,
        450, 444, menuFolder + "A2PSMEN005.png",
        menuFolder + "A2PSMEN012.png" );

      // Ralvovik Crafts
      RolloverButton button4 = new RolloverButton( this,
        0, 265, menuFolder + "A2PSMEN006.png",
        menuFolder + "A2PSMEN013.png" );

      // Create-A-Book
      RolloverButton button5 = new RolloverButton( this,
        520, 265, menuFolder + "A2PSMEN008.png",
        menuFolder + "A2PSMEN015.png" );

      // Ralvovik Projects
      RolloverButton button6 = new RolloverButton( this,
        90, 444, menuFolder + "A2PSMEN016.png",
        menuFolder + "A2PSMEN017.png" );

      // Go back button - goes back to the ACS Choice Menu
      HighlightedButton button7 = new HighlightedButton( this,
        60, 650, utilityFolder + "A1UTGAL011.png",
        utilityFolder + "A1UTGAL012.png" );

      // program click events for the menu items
      button0.Click += new ButtonClickEventHandler( TransitionSound );
      // TransitionSound is added first on every button, so it is invoked before the handler that
      // changes screens. Positions and rollover speech ids match the base project studio menu,
      // except that the Ralvovik Projects button takes the lower-left slot at 90,444.
      button0.Click += new ButtonClickEventHandler( FreepaintClick );
      button0.RolloverSay = "p03100";

      button1.Click += new ButtonClickEventHandler( TransitionSound );
      button1.Click += new ButtonClickEventHandler( ColouringClick );
      button1.RolloverSay = "p03120";

      button2.Click += new ButtonClickEventHandler( TransitionSound );
      button2.Click += new ButtonClickEventHandler( Dot2DotClick );
      button2.RolloverSay = "p03600";

      button3.Click += new ButtonClickEventHandler( TransitionSound );
      button3.Click += new ButtonClickEventHandler( PaperProjectsClick );
      button3.RolloverSay = "p03162";

      button4.Click += new ButtonClickEventHandler( TransitionSound );
      button4.Click += new ButtonClickEventHandler( CraftsClick );
      button4.RolloverSay = "p03180";

      button5.Click += new ButtonClickEventHandler( TransitionSound );
      button5.Click += new ButtonClickEventHandler( BookClick );
      button5.RolloverSay = "p03220";

      button6.Click += new ButtonClickEventHandler( TransitionSound );
      button6.Click += new ButtonClickEventHandler( RalvovikProjectsClick );
      // "p40220" is also the seventh inactivity response, so the prompt and the rollover say the
      // same thing.
      button6.RolloverSay = "p40220";

      // Unlike in the base project studio menu, this back button is built and added whatever the
      // accessory count.
      button7.Click += new ButtonClickEventHandler( TransitionSound );
      button7.Click += new ButtonClickEventHandler( StartAcsChoiceMenu );
      button7.Rollover += new ButtonRolloverEventHandler( BackToAcsChoiceRolloverSound );

      // add the buttons to the menu
      m_childNode.Add( button0 );
      // The back button, button7, is added last here, where the base menu adds it first.
      m_childNode.Add( button1 );
      m_childNode.Add( button2 );
      m_childNode.Add( button3 );
      m_childNode.Add( button4 );
      m_childNode.Add( button5 );
      m_childNode.Add( button6 );
      m_childNode.Add( button7 );

      // the inactivity timer
      SetupInactivity();

      // The Ralvovik background music
      StartMusic();

    } // end constructor

    #region SetupInactivity

    /// <summary>
    /// Set up the inactivity prompts.
    /// </summary>
    private void SetupInactivity()
    {
      // The five arrays are parallel, and each must hold 8 entries. Entry 0 is the general
      // "Highlight" prompt with index -1. Entries 1 to 7 pair speech ids with Ralvovik flash
      // indices in this order. All coordinates are 0 here, unlike the positioned coordinates in
      // the base menu.
      Inactivity.setResponseForInactivity( 
        new string[]{ "p40065", "p03100", 
                      "p03120", "p03600", 
                      "p03162", "p03180", 
                      "p40220", "p03220" },
        new object[8],
        new string[]{ "Highlight", "Point",
                      "Point", "Point",
                      "Point", "Point",
                      "Point", "Point" },
        new int[]{-1,HelpRequestAnimator.FLASH_RALVOVIK_PS_CHARACTERS,HelpRequestAnimator.FLASH_RALVOVIK_PS_LOCATIONS,HelpRequestAnimator.FLASH_RALVOVIK_PS_STAMPS,HelpRequestAnimator.FLASH_RALVOVIK_PS_RECORD,HelpRequestAnimator.FLASH_RALVOVIK_PS_PLAY_BUTTON,HelpRequestAnimator.FLASH_RALVOVIK_PS_SONGS,HelpRequestAnimator.FLASH_RALVOVIK_PS_RENAME},
        new float[]{0,0,0,0,0,0,0,0}, new float[]{0,0,0,0,0,0,0,0},5);
    } // end SetupInactivity

    #endregion

    #region StartMusic

    /// <summary>
    /// This method attempts to play music if no song is already playing.
    /// BACKGROUND MUSIC: Ralvovik Theme
    /// </summary>
    private void StartMusic()
    {
      // If the base "Menu" track is still playing on arrival, it keeps playing and the Ralvovik
      // theme does not start.
      if( !Sound.music.Playing )
      {
        Sound.playMusic( "Ralvovik" );
      }
    } // end StartMusic

    #endregion

    #region Click Event Handlers

    /// <summary>
    /// Event handler for the Free Paint button.
    /// Starts the Free Paint Project.
    /// </summary>
    private void FreepaintClick() 
    {
      // Unlike the other handlers, this one passes this menu as the parent.
      World.theWorld.StartProject(new FreedrawProject(this));
    }

    /// <summary>
    /// Event handler for the Colouring button.
    /// Starts the Colouring Page Menu.
    /// </summary>
    private void ColouringClick() 
    {
      // Colouring and dot-to-dot open the shared menus, while paper projects and crafts open
      // Ralvovik-specific ones.
      World.theWorld.StartMenu(new ColoringPageMenu(World.theWorld));
    }

    /// <summary>
    /// Event handler for the Dot-To-Dot button.
    /// Starts the Dot-To-Dot Menu.
    /// </summary>
    private void Dot2DotClick() 
    {
      World.theWorld.StartMenu(new DotToDotMenu(World.theWorld));
    }

    /// <summary>
    /// Event handler for the Paper Projects Fun button.
    /// Starts the Ralvovik Paper Project Menu.
    /// </summary>
    private void PaperProjectsClick() 
    {
      World.theWorld.StartMenu(new RalvovikPaperProjectMenu(World.theWorld));
    }

    /// <summary>
    /// Event handler for the Crafts button.
    /// Starts the Ralvovik Craft Menu.
    /// </summary>
    private void CraftsClick() 
    {
      World.theWorld.StartMenu(new RalvovikCraftMenu(World.theWorld));
    }

    /// <summary>
    /// Event handler for the Create A Book button.
    /// Starts the a new BookProject and the CreateABookMenu.
    /// </summary>
    private void BookClick() 
    {
      // The project is started first, and the same instance is then passed to CreateABookMenu.
      BookProject book = new BookProject(World.theWorld);
      World.theWorld.StartProject(book);
      World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, book));
    }

    /// <summary>
    /// Event handler for the Ralvovik Projects button.
    /// Starts the Ralvovik Project Menu.
    /// </summary>
    private void RalvovikProjectsClick()
    {
      World.theWorld.StartMenu(new RalvovikProjectsMenu(World.theWorld));
    }

    /// <summary>
    /// Event handler for the Go Back button.
    /// Returns the user to the ACSChoiceMenu.
    /// </summary>
    private void StartAcsChoiceMenu( ) 
    { 
      World.theWorld.StartGlobalChoiceMenu(); 
    }     
    #endregion
    
    #region Rollover Sound Implementations

    /// <summary>
    /// Handles the sound effect for the screen transition.
    /// </summary>
    private void TransitionSound() 
    {
      Sound.Sfx("ScreenTransition");
    }

    /// <summary>
    /// Handles the sound effect for the ACS choice rollover.
    /// </summary>
    private void BackToAcsChoiceRolloverSound() 
    {
      // Same rollover speech as the back button in the base project studio menu.
      Sound.say("p00050");
    }

    #endregion
  } // end class
}
