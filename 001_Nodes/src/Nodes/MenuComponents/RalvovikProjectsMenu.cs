using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.Projects;

namespace DACS.Nodes.MenuComponents
{
  /// <summary>
  /// Ralvovik Projects menu.
  /// </summary>
  public sealed class RalvovikProjectsMenu : Menu
  {
    /// <summary>
    /// Five project buttons in two rows. Each plays its own rollover speech and starts a project
    /// directly on click. Unlike the studio menus, clicks play "Select" rather than the screen
    /// transition sound, and this menu sets up no inactivity prompts or music.
    /// </summary>
    public RalvovikProjectsMenu( Node parentNode )
      : base( parentNode )
    {
      string menuFolder = FilePaths.RalvovikProjectsMenu + @"/";
      // All five buttons share this one highlight sprite.
      string highlightSprite = menuFolder + "A2NPMEN007.png";

      // background template
      m_menuImage = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                                      menuFolder + "A2NPMEN001.png" );

      // doll project button
      HighlightedButton button0 = new HighlightedButton( this,
        200, 260, menuFolder + "A2NPMEN002.png", highlightSprite );
      // Rollover speech comes from the handlers below rather than from RolloverSay, because each
      // uses the composite form of Sound.say.
      button0.Rollover += new ButtonRolloverEventHandler( DollsRollover );
      button0.Click += new ButtonClickEventHandler( DollsClick );

      // doll outfits project button
      HighlightedButton button1 = new HighlightedButton( this,
        380, 260, menuFolder + "A2NPMEN003.png", highlightSprite );
      button1.Rollover += new ButtonRolloverEventHandler( OutfitsRollover );
      button1.Click += new ButtonClickEventHandler( OutfitsClick );

      // bibble mask project button
      HighlightedButton button2 = new HighlightedButton( this,
        560, 260, menuFolder + "A2NPMEN004.png", highlightSprite );
      button2.Rollover += new ButtonRolloverEventHandler( MaskRollover );
      button2.Click += new ButtonClickEventHandler( MaskClick );

      // heart pendant project button
      HighlightedButton button3 = new HighlightedButton( this,
        290, 436, menuFolder + "A2NPMEN005.png", highlightSprite );
      button3.Rollover += new ButtonRolloverEventHandler( PendantRollover );
      button3.Click += new ButtonClickEventHandler( PendantClick );

      // scrapbook project button
      HighlightedButton button4 = new HighlightedButton( this,
        470, 436, menuFolder + "A2NPMEN006.png", highlightSprite );
      button4.Rollover += new ButtonRolloverEventHandler( ScrapbookRollover );
      button4.Click += new ButtonClickEventHandler( ScrapbookClick );

      // add children buttons to this menu
      m_childNode.Add( button0 );
      m_childNode.Add( button1 );
      m_childNode.Add( button2 );
      m_childNode.Add( button3 );
      m_childNode.Add( button4 );

    } // end constructor

    #region Rollovers

    #region DollsRollover
    /// <summary>
    /// Handles the Rollover event of the Dolls button.
    /// Plays the "Highlight" effect and the necessary speech.
    /// </summary>
    private void DollsRollover()
    {
      Sound.Sfx( "Highlight" );
      // Two parallel rows with one column per entry, and both rows must stay the same length. Only
      // the first speech id changes from button to button; the second column holds "p07522" and a
      // number.
      Sound.say( new object[][]{
                                 new string[] {"p40140", "p07522"},
                                 new object[] {"[450]", 3}
                               } );
    } 
    #endregion

    #region OutfitsRollover
    /// <summary>
    /// Handles the Rollover event of the Outfits button.
    /// Plays the "Highlight" effect and the necessary speech.
    /// </summary>
    private void OutfitsRollover()
    {
      Sound.Sfx( "Highlight" );
      Sound.say( new object[][]{
                                 new string[] {"p40135", "p07522"},
                                 new object[] {"[450]", 3}
                               } );
    } 
    #endregion

    #region MaskRollover
    /// <summary>
    /// Handles the Rollover event of the Mask button.
    /// Plays the "Highlight" effect and the necessary speech.
    /// </summary>
    private void MaskRollover()
    {
      Sound.Sfx( "Highlight" );
      // The number in the second column is 2 here, where the dolls, outfits and pendant handlers
      // pass 3.
      Sound.say( new object[][]{
                                 new string[] {"p40020", "p07522"},
                                 new object[] {"[450]", 2}
                               } );
    } 
    #endregion

    #region PendantRollover
    /// <summary>
    /// Handles the Rollover event of the Pendant button.
    /// Plays the "Highlight" effect and the necessary speech.
    /// </summary>
    private void PendantRollover()
    {
      Sound.Sfx( "Highlight" );
      Sound.say( new object[][]{
                                 new string[] {"p40040", "p07522"},
                                 new object[] {"[450]", 3}
                               } );
    } 
    #endregion

    #region ScrapbookRollover
    /// <summary>
    /// Handles the Rollover event of the Scrapbook button.
    /// Plays the "Highlight" effect and the necessary speech.
    /// </summary>
    private void ScrapbookRollover()
    {
      Sound.Sfx( "Highlight" );
      // Both rows hold null in the second column, instead of "p07522" and a number.
      Sound.say( new object[][]{
                                 new string[] {"p40150", null},
                                 new object[] {"[450]", null}
                               } );
    } 
    #endregion

    #endregion

    #region Clicks

    #region DollsClick
    /// <summary>
    /// Handles the Click event of the Dolls button.
    /// Plays the "Select" sound effect.
    /// Starts the Ralvovik Projects Dolls Project.
    /// </summary>
    private void DollsClick()
    {
      Sound.Sfx( "Select" );
      // Each project receives World.theWorld as its parent and starts right after the select
      // sound.
      World.theWorld.StartProject(new Projects.RalvovikProjectsDolls(World.theWorld));
    } 
    #endregion

    #region OutfitsClick
    /// <summary>
    /// Handles the Click event of the Outfits button.
    /// Plays the "Select" sound effect.
    /// Starts the Ralvovik Projects Outfits Project.
    /// </summary>
    private void OutfitsClick()
    {
      Sound.Sfx( "Select" );
      World.theWorld.StartProject(new Projects.RalvovikProjectsDollOutfits(World.theWorld));
    } 
    #endregion

    #region MaskClick
    /// <summary>
    /// Handles the Click event of the Mask button.
    /// Plays the "Select" sound effect.
    /// Starts the Ralvovik Projects Bibble Mask Project.
    /// </summary>
    private void MaskClick()
    {
      Sound.Sfx( "Select" );
      Projects.RalvovikProjectsBibbleMask mask = new Projects.RalvovikProjectsBibbleMask( World.theWorld );
      World.theWorld.StartProject(mask);
    } 
    #endregion

    #region PendantClick
    /// <summary>
    /// Handles the Click event of the Pendant button.
    /// Plays the "Select" sound effect.
    /// Starts the Ralvovik Projects Pendant Project.
    /// </summary>
    private void PendantClick()
    {
      Sound.Sfx( "Select" );
      World.theWorld.StartProject(new Projects.RalvovikProjectsPendant(World.theWorld));
    } 
    #endregion

    #region ScrapbookClick
    /// <summary>
    /// Handles the Click event of the Scrapbook button.
    /// Plays the "Select" sound effect.
    /// Starts the Ralvovik Projects Scrapbook Project.
    /// Starts the CreateABookMenu.
    /// </summary>
    private void ScrapbookClick()
    {
      Sound.Sfx( "Select" );
      // Held as a BookProject so that, once started, the same instance can be passed to
      // CreateABookMenu.
      Projects.BookProject scrapbook = new Projects.RalvovikProjectsScrapbook( World.theWorld );
      World.theWorld.StartProject( scrapbook );
      World.theWorld.StartMenu( new CreateABookMenu(World.theWorld, scrapbook ) ); 
    } 
    #endregion

    #endregion

  } // end RalvovikProjectsMenu class
} // end namespace
