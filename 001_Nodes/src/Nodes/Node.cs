namespace DACS.Nodes
{
	using System;
	using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using DACS_IO;
	using ZenneVio.ImageProcessors;
    using Microsoft.DirectX.Direct3D;
    using Microsoft.DirectX;
    using DACS;
    using DACS.Images;
    using DACS.Nodes.Projects;
    using Image = System.Drawing.Image;

	/// <summary>
	/// Abstract base of every node. It implements IComparable so a collection of nodes can be
	/// sorted by m_renderPriority, and IDisposable with Dispose left abstract so each subclass
	/// releases its own resources. Almost all data below is static, so it is shared by every node
	/// instance rather than owned by one, and a change made through one node is seen by all.
	/// </summary>
	public abstract class Node : VideoCardAware, System.IDisposable, IComparable
	{
		#region Constants

		/// <summary>
		/// Identifies the active accessory set; m_AcsActive holds one of these and every lookup
		/// loader branches on it. Values start at 1, so the zero default that a static field of
		/// this type has before assignment matches no member, and the loaders then take none of
		/// their branches.
		/// </summary>
		public enum AcsID
		{
			AcsBase = (int) 1,	// Accessory systems initially active (on startup)
			AcsRalvovik = (int) 2,
			AcsTalrefen   = (int) 3,
			AcsDino   = (int) 4,
			AcsPritevio   = (int) 5,
		}

		/// <summary>
		/// Buttons the console can report. Implicit numbering runs from Pencil 0 to Nothing 10, and
		/// m_console starts at Nothing.
		/// </summary>
		public enum ConsoleButton
		{
			Pencil,
			Brush,
			SprayPaint,
			Stamper,
			PaintBucket,
			Eraser,
			FSE,
			SE,
			Background,
			Type,
			Nothing
		}
		
		/// <summary>
		/// Implicit numbering gives Pencil 0 through Eraser 5, the same numbers as the m_*_INDEX
		/// constants and the first index of the paint medium tables. The explicit 4 on PaintBucket
		/// equals the value it would get anyway.
		/// </summary>
		public enum ToolTypes { Pencil, Brush, SprayPaint, Stamp, PaintBucket = 4, Eraser }
		public enum ZOOM_SIZE { small = 0, medium = 1, large = 2 }

		/// <summary>
		/// Records which layer pair the last change touched. Undo reads it to decide whether to
		/// swap the background pair, the foreground pair, or both.
		/// </summary>
		public enum PaintedLayers
		{
			Background,
			Foreground,
			Both,
		}

		/// <summary>
		/// Project and screen identifiers with explicit, contiguous values from 0 to 70. Adding a
		/// member in the middle means renumbering every member after it, because each value is
		/// written out by hand.
		/// </summary>
		public enum ProjID
		{
			ProjectStudio = (int) 0,
			GlobalIntro = (int) 1,

			Painting = (int) 2,
			FreeDrawing  = (int) 3,

			Pencil = (int) 4,
			PencilDrawer  = (int) 5,
			Brush = (int) 6,
			BrushDrawer  = (int) 7,
			Eraser = (int) 8,
			EraserDrawer  = (int) 9,
			Spray = (int) 10,
			SprayDrawer  = (int) 11,
            SpecialEffects = (int)12,
            SpecialEffectsDrawer = (int)13,
            FSE = (int)14,
            FSEDrawer = (int)15,
			PaintBucket = (int) 16,
			PaintBucketDrawer  = (int) 17,
			ColorPicker = (int) 18,
			Stamper = (int) 19,
            StamperDrawer  = (int) 20,
            Background = (int) 21,
            BackgroundDrawer  = (int) 22,
            FreeDraw = (int) 23,
            Type = (int)24,
            TypeDrawer  = (int) 25,
			Undo = (int) 26,
			PaintColor = (int) 27,

			UtilityChild = (int) 28,
			UtilityParent = (int) 29,
			UtilityParentPassCreate = (int) 30,

			ProjIntroStep = (int) 31,
			ProjDesignStep  = (int) 32,
			ProjPrintStep  = (int) 33,
			ColorPage  = (int) 34,
			ColorPageforUt  = (int) 35,
			DotToDot = (int) 36,
			DotToDotforUt = (int) 37,
			PaperProj  = (int) 38,
			Calendar  = (int) 39,
			Certificate  = (int) 40,
			Envelope  = (int) 41,
			GreetingCard  = (int) 42,
			InstructionFolder  = (int) 43,
			Notepaper  = (int) 44,

			Crafts = (int) 45,
			PaperAirplane = (int) 46,
			PaperFlower = (int) 47,
			PaperFrog = (int) 48,
			PaperMobile = (int) 49,
			PaperPencilHolder = (int) 50,
			PaperPrincess = (int) 51,
			PaperSuperman = (int) 52,
			PaperPictureFrame = (int) 53,

			CreateAparty = (int) 54,
			PartyCrown = (int) 55,
			PartyGiftTag = (int) 56,
			PartyHat = (int) 57,
			PartyInvitation = (int) 58,
			PatryMenu = (int) 59,
			PartyNameCard = (int) 60,
			PartyPlacemat = (int) 61,
			PartySign  = (int) 62,
			CreateAbook  = (int) 63,
			Printing = (int) 64,
			RalvovikSpecial = (int) 65,
			RalvovikPaperProj = (int) 66,
			RalvovikCraftsProj = (int) 67,
			TalrefenSpecial = (int) 68,
			DinoSpecial = (int) 69,
			PritevioSpecial = (int) 70,
		}


		public enum SprayToolType
		{
					
			Scatter = 0,
			Reveal
		}

		/// <summary>
		/// Render priorities for the various Nodes that together make up the application.
		/// </summary>
		protected const int m_PAINTING_TOOL_PRIORITY   = 0;
		/// <summary>
		/// CompareTo orders nodes by these values ascending, so a sorted list puts the painting
		/// tool (0) first and the cursor (6) last. A node that never sets a priority keeps -1 from
		/// the constructor and sorts ahead of all of them.
		/// </summary>
		protected const int m_PROJECT_PRIORITY         = 1;
		protected const int m_MENU_PRIORITY            = 2;
		protected const int m_TRAY_PRIORITY            = 3;
		protected const int m_COLOR_PICKER_PRIORITY    = 4;
		protected const int m_ANIMATION_PRIORITY       = 5;
		protected const int m_CURSOR_PRIORITY          = 6;


		/// <summary>
		/// Hard-coded index values into the global m_paletteColors structure.
		/// </summary>
		protected const int m_CURR_BACKGROUND_BIT   = 1;
		/// <summary>
		/// Each value is a distinct power of two (1, 2, 4, 8), so they can be combined with bitwise
		/// OR and tested with AND without overlapping; for example 1 | 2 gives 3, with both the
		/// current background and current foreground bits set.
		/// </summary>
		protected const int m_CURR_FOREGROUND_BIT   = 2;
		protected const int m_TEMP_FOREGROUND_BIT   = 4;
		protected const int m_MASK_FOREGROUND_BIT   = 8;



		/// <summary>
		/// Tool slot numbers. Values 0 to 5 follow ToolTypes and select the first index of
		/// m_paintMediumTextureFileName; values 0 to 6 select entries of m_cursorTextureFileName,
		/// where 6 is the generic cursor file loaded last. -1 marks no selection, as in
		/// m_backgroundImgIndex and the constructor's m_renderPriority.
		/// </summary>
		protected const int m_NULL_INDEX           = -1;
		protected const int m_PENCIL_INDEX         = 0;
		protected const int m_BRUSH_INDEX          = 1;
		protected const int m_SPRAYPAINT_INDEX     = 2;
		protected const int m_STAMP_INDEX          = 3;
		protected const int m_PAINTBUCKET_INDEX    = 4;
		protected const int m_ERASER_INDEX         = 5;
		protected const int m_ARROW_INDEX          = 6;

		#endregion


		/// <summary>
		/// Canvas layers shared by all nodes. Each current layer has a previous twin that holds the
		/// picture from before the last change, and Undo swaps the two. RestoreArtLayers creates
		/// the previous and current pairs and the temp foreground; the two mask layers are not
		/// created there and are only drawn where they are non-null.
		/// </summary>
		protected static DACS.Images.TextureImage  m_prevBackground    = null;
		protected static DACS.Images.TextureImage  m_currBackground    = null;
		protected static DACS.Images.TextureImage  m_prevForeground    = null;

		protected static DACS.Images.TextureImage  m_currForeground    = null;
		protected static DACS.Images.TextureImage  m_tempForeground    = null;
		protected static DACS.Images.TextureImage  m_maskForeground    = null;
		protected static DACS.Images.TextureImage  m_maskBackground    = null;
        
		/// <summary>
		/// Starts as Foreground, so an Undo before any change swaps the foreground pair.
		/// </summary>
		public static Node.PaintedLayers  m_lastPaintedLayers  = Node.PaintedLayers.Foreground;
    
        /// <summary>
        /// Set by LoadIntroMenuLookupTable to the number of accessory sets whose art resources path
        /// is non-null; it stays 0 until that runs.
        /// </summary>
        protected static int m_numAccessories                   = 0;
        public static int m_maxSteps = 20;
        public static bool passwordTryResult = false;

		/// <summary>
		/// Sort key for CompareTo. It is -1 after construction until something assigns one of the
		/// m_*_PRIORITY values or another number.
		/// </summary>
		public int             m_renderPriority;
		/// <summary>
		/// Node position returned by TopLeftX and TopLeftY; the constructor sets both to 0.
		/// </summary>
		protected float        m_topLeftX;
		protected float        m_topLeftY;

		/// <summary>
		/// The node passed to the constructor, stored as given, so it is null when a node is built
		/// with no parent.
		/// </summary>
		public Node            m_parentNode;

		public static string   soundMedium;
        protected static string m_lastBookIdentifier;
		protected static uint   m_paintColor;

		/// <summary>
		/// Asset file names indexed [tool][category][file]. The tool index follows ToolTypes (0
		/// pencil to 5 eraser); the category index is always 0 except for stamps, where it selects
		/// the stamp category. LoadPaintMediumLookupTables reallocates the outer arrays with six
		/// slots every time it runs, and the paint bucket slot of the menu button table is never
		/// filled.
		/// </summary>
		protected static string[][][]  m_paintMediumTextureFileName    = null;
		protected static string[][][]  m_paintMediumMenuBtnFileName    = null;

		/// <summary>
		/// Same [tool][category] shape as the texture table, but each cell holds a whole sound-name
		/// array taken by reference from m_pencilSound, m_brushSound and the others. The paint
		/// bucket slot and every stamp category except base category 0 stay null.
		/// </summary>
		protected static string[][][]  m_paintMediumSoundFileName = null;				// m_paintMediumSoundFileName
		/// <summary>
		/// Twenty step icon paths filled by LoadProjectStepsLookupTables, two per step number.
		/// </summary>
		protected static string[] m_projectStepFileName = null;

		/// <summary>
		/// Chooses the branch in every lookup loader. Changing it has no effect on the tables until
		/// LoadLookupTables runs again.
		/// </summary>
		public static AcsID  m_AcsActive;
		

        protected static int m_paintIndex;
		protected static int m_backgroundCategoryIndex = 0;   // Store the last backround Category used...
		protected static int m_backgroundImgIndex      = m_NULL_INDEX; 	// Store the last background imageIndex clicked
		protected static int m_stampCategoryIndex      = 0;		// Store the last stamp category clicked as the last category visited

        /// <summary>
        /// Cursor textures by tool index, filled once at start-up by LoadBeginAppLookupTables.
        /// </summary>
        protected static string[] m_cursorTextureFileName           = null;
        /// <summary>
        /// Coloring pages and dot-to-dot pages each use two arrays, thumbnails matching *_T.png and
        /// masks matching *_M.png, filled by separate directory queries for the active accessory
        /// set.
        /// </summary>
        protected static string[] m_coloringPageTextureFileName     = null;
        protected static string[] m_coloringPageThumbFileName       = null;
        protected static string[] m_dotToDotPageTextureFileName     = null;
        protected static string[] m_dotToDotPageThumbFileName       = null;
        // Holds the file names for all backgrounds.
        // First index is for the background category
        // Second index is for the background image for each category
        protected static string[][]    m_backgroundFileName         = null;
        // In Book mode: As the background and stamp categories accumulate new images the
        // first two indices do not get reset to zero. Hence it is used below for looking
        // up the category name.
        protected static string[] m_bkgCategoryTextureFileName          = null;
        // In Book mode: As the background and stamp categories accumulate new images the
        // first two indices do not get reset to zero. Hence it is used below for looking
        // up the category name.
        protected static string[] m_stampCategoryTextureFileName          = null;

        /// <summary>
        /// Four style icon paths for the FSE tool menu of the active accessory set.
        /// </summary>
        protected static string[] m_FSETextureFileName      =   null;               // m_FSE
        protected static string[] m_toolsTextureFileName    =   null;               // m_PaintBrushInfo
        protected static string[] m_supplyTextureFileName   =   null;               // m_PaintSupplies


        /// <summary>
        /// Default sound names per tool. The paint medium sound table keeps references to these
        /// arrays, so each is rebuilt just before the medium table that points at it.
        /// </summary>
        protected static string[] m_pencilSound         =   null;
        protected static string[] m_brushSound          =   null;
        protected static string[] m_eraserSound         =   null;
        protected static string[] m_spraySound          =   null;
        protected static string[] m_SEFSound            =   null;
        protected static string[] m_stamp10Sound        =   null;

        /// <summary>
        /// Intro menu images with the newest accessory set first and unused slots null at the end;
        /// see LoadIntroMenuLookupTable.
        /// </summary>
        protected static string[] m_IntroTextureFileName = null;
        protected static int m_curentCursor = 0;

        
        protected int m_InIntro = 1;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="parentNode"></param>
		public Node(Node parentNode)
		{
			
			// Every node starts at the origin with priority -1 (m_NULL_INDEX), which sorts ahead
			// of every named priority until a subclass assigns its own.
			m_topLeftX = 0.0f;
			m_topLeftY = 0.0f;

			m_parentNode   = parentNode;
			m_renderPriority = m_NULL_INDEX;
		}
		
    #region Required Overrides
		/// <summary>
		/// Pure virtual function
		/// </summary>
		public abstract      void  Dispose();

		/// <summary>
		/// Pure virtual function
		/// </summary>
		public abstract      void  Restore();

		/// <summary>
		/// Pure virtual function
		/// </summary>
		public abstract      void  Render();
    #endregion

    public void DisplayPriority()
    {
    }

    // Nodes are ordered by their render priority.
    public int CompareTo( object rhs )
    {
        // The cast throws InvalidCastException when rhs is not a Node, and the catch rethrows it
        // unchanged, so the caller receives the original exception. A null rhs passes the cast and
        // then throws NullReferenceException when its priority is read.
        try
        {
            Node other = (Node) rhs;
            // Delegates to int.CompareTo. Example: priorities 2 and 6 give a negative result, so
            // the menu-priority node orders before the cursor-priority node; equal priorities give
            // 0, and the sort decides their relative order.
            return m_renderPriority.CompareTo( other.m_renderPriority );
        }
        catch (InvalidCastException)
        {
            throw;
        }
    }

    public float TopLeftX()
    {
        return m_topLeftX;
    }

    public float TopLeftY()
    {
        return m_topLeftY;
    }

    /// <summary>
    /// The stylus and tray handlers do nothing here, so a node that ignores input need not override
    /// them; stylus positions arrive as floats.
    /// </summary>
    public virtual void OnStylusUp( float stylusX, float stylusY )
    {
    }

    public virtual void OnStylusDown( float stylusX, float stylusY )
    {
    }

    public virtual void OnStylusMove( float stylusX, float stylusY )
    {
    }

    public virtual void OnTrayOpen()
    {
    }

    public virtual void OnTrayClose()
    {
    }

    // Every time we re-load/start/load a project kill it
    protected static void ClearAllArtLayers ()
    {
		// Clears each layer that exists, with m_maskBackground left untouched. Background layers
		// take the background clear color; foreground, temp and mask layers take the foreground
		// clear color. Null checks let it run before RestoreArtLayers.
		if (m_prevBackground != null) {
			m_prevBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
		}
		if (m_currBackground != null) {
			m_currBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
		}
		if (m_prevForeground != null) {
            m_prevForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
		}
		if (m_currForeground != null) {
			m_currForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
		}
		if (m_tempForeground != null) {
			m_tempForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
		}
		if (m_maskForeground != null) {
            m_maskForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
		}
	}

    /// <summary>
    /// Draws the canvas in one scene from back to front: current background, optional background
    /// mask, current foreground, temp foreground, optional foreground mask, each drawing over the
    /// ones before. The argument is not read. The current background, current foreground and temp
    /// foreground must exist, which RestoreArtLayers ensures.
    /// </summary>
    protected static void RenderArtLayers(int __ignored)
	{
        // Resets the world transform so the layers draw without whatever transform the previous
        // draw left set.
        m_videoCard.Transform.World = Matrix.Identity;

        m_videoCard.BeginScene();

        m_currBackground.SafeRender();
        if (m_maskBackground != null)  m_maskBackground.SafeRender();
        m_currForeground.SafeRender();
        m_tempForeground.SafeRender();
		if (m_maskForeground != null) m_maskForeground.SafeRender();
		
        m_videoCard.EndScene();
    }

    // Generic disposing of DACS.Graphics resources.
    protected static void SafeDispose ( ref System.IDisposable disposableObject, bool destroy )
    {
        // The ref parameter lets the method null the caller's own variable when destroy is true.
        // With destroy false the object is disposed but the reference stays. Because of ref, the
        // argument must be a variable declared as System.IDisposable.
        if (disposableObject != null) {
            disposableObject.Dispose();
            if (destroy)  disposableObject = null;
        }
    }

    #region Art Layer Functions
    public static void RestoreArtLayers()
    {
		// Allocates fresh canvas-sized textures for both previous/current pairs and the temp
		// foreground, replacing whatever the fields held, then clears all five. The mask layers
		// are not created here.
		m_prevBackground = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT );
		m_currBackground = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT );
		m_prevForeground = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT );
		m_currForeground = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT );
		m_tempForeground = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT );
		
        m_prevBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
        m_currBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
        m_prevForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
        m_currForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
        m_tempForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
    }

    public static void DisposeArtLayers()
    {
        // Clears, then disposes the five layers RestoreArtLayers creates; the mask layers are left
        // alone. The fields still reference the disposed textures until RestoreArtLayers runs
        // again. Called before RestoreArtLayers, the first Dispose call throws
        // NullReferenceException.
        ClearAllArtLayers();
        m_prevBackground.Dispose();
        m_currBackground.Dispose();
        m_prevForeground.Dispose();
        m_currForeground.Dispose();
        m_tempForeground.Dispose();
    }
    #endregion // Art Layer

    public static void LoadBackgroundCategory ( int categoryIndex )
    {
        // Only records the category. Nothing loads until LoadBackground(int) uses it as the first
        // index of m_backgroundFileName.
        m_backgroundCategoryIndex = categoryIndex;
    }

    public static void LoadStampCategory ( int categoryIndex )
    {
        // Only records the stamp category index for later lookups in the stamp tables.
        m_stampCategoryIndex = categoryIndex;
    }

    public static void LoadBackground ( int backgroundIndex )
    {
		// The image index is stored before the lookup, so an index outside the current category's
		// array stays set while the lookup throws IndexOutOfRangeException.
		m_backgroundImgIndex = backgroundIndex;
		// Table entries are thumbnail names. Replacing _T.png with .png turns, for example,
		// Pic_T.png into Pic.png, the full image that the string overload loads.
		LoadBackground( m_backgroundFileName[m_backgroundCategoryIndex][m_backgroundImgIndex].Replace( "_T.png", ".png" ) );
    }

	/// <summary>
	/// Replaces the current background with an image while keeping the old one for Undo. Paths
	/// inside the user gallery are rebuilt from the saved project's layers; other paths load as a
	/// single file at canvas size.
	/// </summary>
	public static void LoadBackground( string backPath )
	{
		m_videoCard.Transform.World = Matrix.Identity;
		
		// Snapshot step: the previous background is cleared, the current one is drawn into it, and
		// m_lastPaintedLayers becomes Background, so one Undo swaps back to the old picture.
		m_prevBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
		m_currBackground.RenderToTarget( m_prevBackground );
		m_lastPaintedLayers = PaintedLayers.Background;
		
		TextureImage backgroundImage = null;
		// A path containing the user gallery folder names a saved project. Its file name without
		// .png is the project folder; for example Pic.png gives the folder Pic/ under the user
		// projects path.
		if( backPath.IndexOf(FilePaths.DACSThisUserGallery) != -1)
		{
			string galleryName = Path.GetFileName(backPath).Replace(".png","");
			string userProjectPath = FilePaths.DACSThisUserProjects + "/" + galleryName + "/";
			// The composite is built bottom to top: saved background, then the clip art named on
			// the first line of data.txt, then the saved foreground. s0_b.png and s0_f.png are
			// opened outside the try, so a missing one throws before the composite starts.
			Image background = Image.FromFile(userProjectPath + "s0_b.png");
			Image foreground = Image.FromFile(userProjectPath + "s0_f.png");
			Graphics g = Graphics.FromImage(background);
			// A missing data.txt or a missing clip-art file raises FileNotFoundException, which is
			// caught, and the composite goes on without clip art. Other exceptions propagate; for
			// example, an empty data.txt gives a null line, and Image.FromFile then throws
			// ArgumentNullException.
			try
			{
				StreamReader sr = new StreamReader(userProjectPath + "data.txt");
				string imageLocation = sr.ReadLine();
				sr.Close();
				Image clipArt = Image.FromFile(imageLocation);
				g.DrawImage(clipArt,0,0);
				clipArt.Dispose();
			}
			catch(FileNotFoundException)
			{
			}
			
			g.DrawImage(foreground,0,0);
			
			// The composite is drawn directly onto the background bitmap, which is then wrapped in
			// a managed-pool texture. The Graphics object and both images are disposed only after
			// the texture exists.
			Texture t = new Texture(m_videoCard,background as Bitmap, Usage.None, Pool.Managed);
			backgroundImage = new TextureImage(t);
			g.Dispose();
			background.Dispose();
			foreground.Dispose();
		}
		else
		{
			// Non-gallery paths load straight into a canvas-sized texture.
			backgroundImage = new TextureImage( m_CANVAS_WIDTH, m_CANVAS_HEIGHT, backPath );
		}
		// The current background is cleared before the new image is drawn, so transparent parts of
		// the image show the clear color rather than the old picture.
		m_currBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
		backgroundImage.RenderToTarget( m_currBackground );
		// The temporary texture is disposed once its pixels are in m_currBackground.
		backgroundImage.Dispose();
	}

	/// <summary>
	/// Routes a gallery thumbnail path. Names starting with PRJ are current projects opened by id;
	/// for example PRJ5_T.png gives the id PRJ5. Any other name goes to the conversion path for
	/// older files.
	/// </summary>
	public static void LoadGalleryItem(string galleryFilePath)
	{
		string galleryFileName = Path.GetFileName(galleryFilePath);
		if(galleryFileName.StartsWith("PRJ"))
		{
			string projectID = galleryFileName.Replace("_T.png","");
			World.theWorld.StartProjectFromExisting(projectID);
		}
		else
		{
			LoadBackwardsCompatibleProject(galleryFilePath);
		}
	}

	private static void LoadBackwardsCompatibleProject(string galleryFilePath)
	{
		// Older gallery names that contain BK anywhere (the match is case-sensitive) are treated
		// as books; all other names are treated as single images.
		string galleryFileName = Path.GetFileName(galleryFilePath);
		if(galleryFileName.IndexOf("BK") != -1)
		{
			LoadBackwardsCompatibleBook(galleryFileName);
		}
		else
		{
			LoadBackwardsCompatibleImage(galleryFilePath);
		}
	}

	/// <summary>
	/// Converts a book stored in the older per-page file layout into a new book project, then opens
	/// it. The thumbnail name encodes the book: when character index 6 is 'S', the first 13
	/// characters are the book id and characters 1–2 are the book number; otherwise the id is the
	/// first 12 characters and the number defaults to 01.
	/// </summary>
	private static void LoadBackwardsCompatibleBook(string galleryThumb)
	{
		// Example: a name whose characters 1 and 2 are 0 and 3 and whose character 6 is S yields a
		// 13-character id and book number 03, which builds a TalrefenProjectsAlbum. A name shorter
		// than seven characters throws IndexOutOfRangeException here, and one shorter than the id
		// length makes Substring throw.
		bool includesBookNumber = (galleryThumb[6] == 'S');
		string bookID = galleryThumb.Substring(0, includesBookNumber ? 13 : 12);
		string bookNum = includesBookNumber ? galleryThumb.Substring(1, 2) : "01";
		
		BookProject newBook = null;
		// Numbers 01 to 04 select the book type. Any other value leaves newBook null, so the
		// AddPage or Save call that follows throws NullReferenceException.
		switch(bookNum)
		{
			case("01"):
				newBook = new BookProject(World.theWorld);
				break;
			case("02"):
				newBook = new RalvovikProjectsScrapbook(World.theWorld);
				break;
			case("03"):
				newBook = new TalrefenProjectsAlbum(World.theWorld);
				break;
			case("04"):
				newBook = new PritevioProjectsJournal(World.theWorld);
				break;
		}
		// Every file in the user books folder whose name starts with the book id is one page. The
		// two characters just before the four-character extension are the page locator; for
		// example, XYZ07.png (length 9) gives Substring(3, 2) = 07.
		string[] pages = FilePaths.getFilePaths(FilePaths.DACSThisUserBooks, bookID + "*");
		foreach(string page in pages)
		{
			string pageName = Path.GetFileName(page);
			string locator = pageName.Substring(pageName.Length - 6, 2);
			newBook.AddPage(locator);
		}
		// The book is saved with its page list before any image is written. Its Id then names the
		// project folder that receives the page images and that Load reads back.
		newBook.Save();
	
		string dataFolder = FilePaths.DACSThisUserProjects + "/" + newBook.Id + "/";

		// Page i of the pages array becomes s{i}_b.png, so the file enumeration order decides the
		// page order. Each source is drawn unscaled at the top left of a new 1024 by 1024 bitmap:
		// anything larger is cropped, and any area not covered stays transparent.
		for(int page = 0; page < pages.Length; page++)
		{
			string path = pages[page];
			Image backImage = Image.FromFile(path);
			Bitmap outputBitmap = new Bitmap(1024,1024);
			Graphics g = Graphics.FromImage(outputBitmap);
			g.DrawImage(backImage,0,0,backImage.Width, backImage.Height);

			outputBitmap.Save(dataFolder + "s" + page + "_b.png");
			g.Dispose();
			outputBitmap.Dispose();
			backImage.Dispose();
			// The old page file is deleted once converted. A failed delete is ignored, leaving the
			// file in place without stopping the conversion.
			try
			{
				File.Delete(path);
			}
			catch(Exception)
			{
			}
		}
		newBook.Load(newBook.Id);
		// Any existing thumbnail with the new id's name is deleted first, because File.Move throws
		// when the target exists. Both calls share one try, so if the delete throws, the move is
		// skipped and the old thumbnail keeps its name.
		try
		{
			File.Delete(FilePaths.DACSThisUserGallery + "/" + newBook.Id + "_T.png");
			File.Move(FilePaths.DACSThisUserGallery + "/" + galleryThumb, FilePaths.DACSThisUserGallery + "/" + newBook.Id + "_T.png");
		}
		catch(Exception)
		{
		}
		// The converted book starts only after its pages have been written and it has been
		// reloaded by id.
		World.theWorld.StartProject(newBook);
	}

	/// <summary>
	/// Converts an older single-image gallery item into a new freedraw project. The full image (the
	/// thumbnail name with _T.png changed to .png) is drawn unscaled into a 1024 by 1024 bitmap and
	/// saved as the project's s0_b.png. Then both old files are deleted with failures ignored; if
	/// deleting the thumbnail throws, the full image is not deleted.
	/// </summary>
	private static void LoadBackwardsCompatibleImage(string galleryFilePath)
	{
		string imagePath = galleryFilePath.Replace("_T.png",".png");
		FreedrawProject simpleImage = new FreedrawProject(World.theWorld);
		// Saving first gives the project the Id that names its folder in imageOutputString.
		simpleImage.Save();
		string imageOutputString = FilePaths.DACSThisUserProjects + "/" + simpleImage.Id + "/s0_b.png";
		
		Image backImage = Image.FromFile(imagePath);
		Bitmap outputBitmap = new Bitmap(1024,1024);
		Graphics g = Graphics.FromImage(outputBitmap);
		g.DrawImage(backImage,0,0,backImage.Width, backImage.Height);

		outputBitmap.Save(imageOutputString);
		g.Dispose();
		outputBitmap.Dispose();
		backImage.Dispose();
		try
		{
			File.Delete(galleryFilePath);
			File.Delete(imagePath);
		}
		catch(Exception)
		{
		}
		// The project is loaded from the folder just written and saved again before it starts.
		simpleImage.Load(simpleImage.Id);
		simpleImage.Save();
		World.theWorld.StartProject(simpleImage);
	}
    

    #region Image Manipulation
    // This is use to Undo/Redo
    public static void SwapArtLayers ( ref TextureImage a, ref TextureImage b )
    {
        // Only the references are exchanged and no pixels move, so the swap is cheap, and a second
        // swap restores the original assignment.
        TextureImage c = a;
        a = b;
        b = c;
    }

    public static void Undo()
    {
        // Undo and redo are the same operation: swapping the pair named by m_lastPaintedLayers.
        // Example: after LoadBackground sets Background, one Undo brings back the old background
        // and a second Undo brings the new one back. m_lastPaintedLayers is not changed here, so
        // repeated calls keep toggling the same pair.
        switch ( m_lastPaintedLayers )
        {
            case PaintedLayers.Foreground:
                SwapArtLayers( ref m_prevForeground, ref m_currForeground );
                break;
            case PaintedLayers.Background:
                SwapArtLayers( ref m_prevBackground, ref m_currBackground );
                break;
            case PaintedLayers.Both:
                SwapArtLayers( ref m_prevBackground, ref m_currBackground );
                SwapArtLayers( ref m_prevForeground, ref m_currForeground );
                break;
        }
    }

    // This is use to apply SEF to the current image
    public static void ProcessImage (int specialEffectsID)
    {
        // IDs 0 to 7 each build one processor and apply it. Any other ID does nothing, not even
        // the undo snapshot. Eight IDs is the same count as the entries in m_SEFSound.
        switch(specialEffectsID){
            case 0:
                ProcessImage(new ImageSwirlProcessor());
                break;
            case 1:
                ProcessImage(new ImageSphereProcessor());
                break;
            case 2:
                ProcessImage(new ImageTimeWarpProcessor());
                break;
            case 3:
                ProcessImage(new ImageUnderwaterProcessor());
                break;
            case 4:
                ProcessImage(new ImageNegativeProcessor());
                break;
            case 5:
                ProcessImage(new ImageEdgeDetectionProcessor(40));
                break;
            case 6:
                // The ripple processor receives 1024 and 768, the same numbers as the size of the
                // texture that the other overload processes.
                ProcessImage(new ImageWaterRippleProcessor(1024,768,15,200));
                break;
            case 7:
                ProcessImage(new ImageZigZagProcessor(300));
                break;

        }

    }
    /// <summary>
    /// Applies one processor to both current layers after snapshotting them, so a single Undo
    /// reverts the whole effect.
    /// </summary>
    public static void ProcessImage ( ZenneVio.ImageProcessors.ImageProcessor processor )
    {
        m_videoCard.Transform.World = Matrix.Identity;
        
        // Both previous layers are cleared and overwritten with the current ones, and
        // m_lastPaintedLayers becomes Both, so Undo swaps both pairs.
        m_prevBackground.ClearSurface( m_CLEAR_BACKGROUND_COLOR );
        m_prevForeground.ClearSurface( m_CLEAR_FOREGROUND_COLOR );
        
        m_currBackground.RenderToTarget( m_prevBackground );
        m_currForeground.RenderToTarget( m_prevForeground );
        m_lastPaintedLayers = PaintedLayers.Both;
        
        // One 1024 by 768 system-memory texture serves both layers in turn: copy the layer in,
        // process its raw data between AcquireData and ReleaseData, then copy it back. The using
        // block disposes the texture even when a processor throws, but in that case the layers
        // already hold the snapshot from above.
        using ( SysMemTexture tex = new SysMemTexture( 1024, 768 ) ) {
            tex.CopyFrom( m_currBackground );
            processor.Process( tex.AcquireData() );
            tex.ReleaseData();
            tex.CopyTo( m_currBackground );
            
            tex.CopyFrom( m_currForeground );
            processor.Process( tex.AcquireData() );
            tex.ReleaseData();
            tex.CopyTo( m_currForeground );
        }
        
        // Pending console input is flushed only after both layers have been written back.
        DACS_IO.Console.theConsole.flushConsoleInput();
    }
    #endregion

    // We need to use this in order to 
    // Image select
    public static void LoadLookupTables()
    {
		// The remembered category and image selections are reset, because category counts and
		// contents differ between accessory sets and an old index could point past the new arrays.
		m_backgroundCategoryIndex = 0;
		m_backgroundImgIndex = m_NULL_INDEX;
		m_stampCategoryIndex = 0;

        // The paint medium tables load first; they include the stamp tables and the stamp category
        // icons. The background and FSE icon loaders then branch on m_AcsActive, and if it holds
        // none of the five members, those tables keep their previous contents.
        LoadPaintMediumLookupTables();

        if( m_AcsActive == AcsID.AcsBase )
        {
			LoadBaseBackgroundLookupTables();
        }
        else if( m_AcsActive == AcsID.AcsTalrefen )
        {
			LoadTalrefenBackgroundLookupTables();
        }
        else if( m_AcsActive == AcsID.AcsRalvovik )
        {
			LoadRalvovikBackgroundLookupTables();
        }
        else if( m_AcsActive == AcsID.AcsPritevio )
        {
			LoadPritevioBackgroundLookupTables();
        }
		else if( m_AcsActive == AcsID.AcsDino )
        {
			LoadDinoBackgroundLookupTables();
        }


		// The project step icons are the same for every accessory set; the coloring and dot-to-dot
		// loaders branch on m_AcsActive inside.
		LoadProjectStepsLookupTables();
        LoadColoringPageLookupTable();
		LoadDotToDotPageLookupTable();

		if( m_AcsActive == AcsID.AcsBase ) LoadBaseFSEIconsLookupTable();
        else if( m_AcsActive == AcsID.AcsRalvovik ) LoadRalvovikFSEIconsLookupTable();
        else if( m_AcsActive == AcsID.AcsTalrefen ) LoadTalrefenFSEIconsLookupTable();
        else if( m_AcsActive == AcsID.AcsDino ) LoadDinoFSEIconsLookupTable();
        else if( m_AcsActive == AcsID.AcsPritevio ) LoadPritevioFSEIconsLookupTable();

        // Effect sounds do not depend on the accessory set.
        LoadSEFSoundLookupTable();       

    }
    // started at intro to load menus and cursors
    public static void LoadBeginAppLookupTables()
    {
        // Intro images and cursors load here at start-up; LoadLookupTables does not rebuild them.
        LoadIntroMenuLookupTable();
        LoadCursorLookupTable();
    }
    #region Lookup Table Helper Functions
    
	  /// <summary>
	  /// Fills the coloring page thumbnail and mask arrays for the active accessory set. The base
	  /// set lists its A1 files, and a target or Jalvavia registry version adds its own A6 or A7
	  /// files, passed as the first list to catenateFileLists.
	  /// </summary>
	  private static void LoadColoringPageLookupTable()
	  {
	      if( m_AcsActive == AcsID.AcsBase )
	      {
	          m_coloringPageThumbFileName = FilePaths.getFilePaths( FilePaths.BaseColoringPages, "A1*_T.png" );
	          m_coloringPageTextureFileName = FilePaths.getFilePaths( FilePaths.BaseColoringPagesMasks, "A1*_M.png" );
				
	          if (DACSEnvironment.DACSRegistry.IsTargetVersion())
	          {
		          m_coloringPageThumbFileName = FilePaths.catenateFileLists(
		              FilePaths.getFilePaths( FilePaths.BaseColoringPages, "A6*_T.png" ), 
		              m_coloringPageThumbFileName );
		          m_coloringPageTextureFileName = FilePaths.catenateFileLists(
		              FilePaths.getFilePaths( FilePaths.BaseColoringPagesMasks, "A6*_M.png" ), 
		              m_coloringPageTextureFileName );
	          }
	          else if(DACSEnvironment.DACSRegistry.IsJalvaviaVersion())
	          {
		          m_coloringPageThumbFileName = FilePaths.catenateFileLists(
		              FilePaths.getFilePaths( FilePaths.BaseColoringPages, "A7*_T.png" ), 
		              m_coloringPageThumbFileName );
		          m_coloringPageTextureFileName = FilePaths.catenateFileLists(
		              FilePaths.getFilePaths( FilePaths.BaseColoringPagesMasks, "A7*_M.png" ), 
		              m_coloringPageTextureFileName );
	          }
	      }
	      else if( m_AcsActive == AcsID.AcsRalvovik )
	      {
	          m_coloringPageThumbFileName = FilePaths.getFilePaths( FilePaths.RalvovikColoringPages, "*_T.png" );
	          m_coloringPageTextureFileName = FilePaths.getFilePaths( FilePaths.RalvovikColoringPagesMasks, "*_M.png" );
	      }
	      else if( m_AcsActive == AcsID.AcsTalrefen )
	      {
	          m_coloringPageThumbFileName = FilePaths.getFilePaths( FilePaths.TalrefenColoringPages, "*_T.png" );
	          m_coloringPageTextureFileName = FilePaths.getFilePaths( FilePaths.TalrefenColoringPagesMasks, "*_M.png" );
	      }
	      else if( m_AcsActive == AcsID.AcsDino )
	      {
	          m_coloringPageThumbFileName = FilePaths.getFilePaths( FilePaths.DinoColoringPages, "*_T.png" );
	          m_coloringPageTextureFileName = FilePaths.getFilePaths( FilePaths.DinoColoringPagesMasks, "*_M.png" );
	      }
	      else if( m_AcsActive == AcsID.AcsPritevio )
	      {
	          m_coloringPageThumbFileName = FilePaths.getFilePaths( FilePaths.PritevioColoringPages, "*_T.png" );
	          m_coloringPageTextureFileName = FilePaths.getFilePaths( FilePaths.PritevioColoringPagesMasks, "*_M.png" );
	      }
	  }
	/// <summary>
	/// Dot-to-dot pages use one thumbnail folder and one mask folder per accessory set, with no
	/// version-specific additions.
	/// </summary>
	private static void LoadDotToDotPageLookupTable()
	{
		if( m_AcsActive == AcsID.AcsBase ) 
		{
			m_dotToDotPageThumbFileName = FilePaths.getFilePaths( FilePaths.BaseDot2Dot, "*_T.png" );
			m_dotToDotPageTextureFileName = FilePaths.getFilePaths( FilePaths.BaseDot2DotMasks, "*_M.png" );
		}
		else if( m_AcsActive == AcsID.AcsRalvovik )
		{
			m_dotToDotPageThumbFileName = FilePaths.getFilePaths( FilePaths.RalvovikDot2Dot, "*_T.png" );
			m_dotToDotPageTextureFileName = FilePaths.getFilePaths( FilePaths.RalvovikDot2DotMasks, "*_M.png" );
		}
		else if( m_AcsActive == AcsID.AcsTalrefen )
		{
			m_dotToDotPageThumbFileName = FilePaths.getFilePaths( FilePaths.TalrefenDot2Dot, "*_T.png" );
			m_dotToDotPageTextureFileName = FilePaths.getFilePaths( FilePaths.TalrefenDot2DotMasks, "*_M.png" );
		}
		else if( m_AcsActive == AcsID.AcsDino )
		{
			m_dotToDotPageThumbFileName = FilePaths.getFilePaths( FilePaths.DinoDot2Dot, "*_T.png" );
			m_dotToDotPageTextureFileName = FilePaths.getFilePaths( FilePaths.DinoDot2DotMasks, "*_M.png" );
		}
		else if( m_AcsActive == AcsID.AcsPritevio )
		{
			m_dotToDotPageThumbFileName = FilePaths.getFilePaths( FilePaths.PritevioDot2Dot, "*_T.png" );
			m_dotToDotPageTextureFileName = FilePaths.getFilePaths( FilePaths.PritevioDot2DotMasks, "*_M.png" );
		}
	}
    /// <summary>
    /// Builds the base background categories: 13 folder categories, then the gallery and the
    /// imported pictures, 15 in all, or 16 when a target or Jalvavia version adds a category at
    /// index 0 and shifts the rest up by one. The icon names are filled in the same order, so
    /// m_bkgCategoryTextureFileName[k] labels m_backgroundFileName[k].
    /// </summary>
    private static void LoadBaseBackgroundLookupTables()
    {
		int numCategories = 15;
        if( DACSEnvironment.DACSRegistry.IsTargetVersion() || DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
            numCategories = 16;
        string atmsPath = FilePaths.BaseDrawingToolsBackground + "/";
        string menuImagePath = atmsPath + "ToolMenu/";

        m_backgroundFileName = new string[numCategories][];
        m_bkgCategoryTextureFileName = new string[numCategories];
		
		int i=0;
			
        // i advances past slot 0 only when a version branch runs, so both arrays end exactly full:
        // 15 writes for 15 slots, or 16 for 16.
        if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
        { 
            m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A6TLBKDA", "*_T.png" );
        }
        else if ( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
        { 
            m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A7TLBKDA", "*_T.png" );
        }
        
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDA", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDB", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDC", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDD", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDE", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDF", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDG", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDH", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDJ", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDK", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDL", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDN", "*_T.png" );
        m_backgroundFileName[i++] = FilePaths.getFilePaths( atmsPath + "A1TLBKDR", "*_T.png" );
        // The gallery category lists saved artwork through GalleryData with FilterFreedraw as its
        // filter; the last category lists the user's imported pictures.
        m_backgroundFileName[i++] = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw)).Items;
        m_backgroundFileName[i++] = GetImportedImages();

        // i restarts so the icon names begin at the same index as the categories they label.
        i = 0;

        if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
        { 
            m_bkgCategoryTextureFileName[i++] = menuImagePath + "A6TLBKD001.png";
        }
        else if ( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
        { 
            m_bkgCategoryTextureFileName[i++] = menuImagePath + "A7TLBKD001.png";
        }

        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD030.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD031.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD032.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD033.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD034.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD035.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD036.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD037.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD038.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD039.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD040.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD042.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD045.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD046.png";
        m_bkgCategoryTextureFileName[i++] = menuImagePath + "A1TLBKD047.png";
    }
    /// <summary>
    /// Talrefen: four folder categories at 0–3, gallery at 4, imported pictures at 5. The icon
    /// numbers run 031, 034, 033, 032, so each icon pairs with the folder at the same index, and
    /// the last two icons come from the base tool menu.
    /// </summary>
    private static void LoadTalrefenBackgroundLookupTables()
    {

        string atmsPath = FilePaths.TalrefenDrawingToolsBackground + "/";
        string menuImagePath = atmsPath + "ToolMenu/";

        m_backgroundFileName = new string[6][];
        m_bkgCategoryTextureFileName = new string[6];


        m_backgroundFileName[0] = FilePaths.getFilePaths( atmsPath + "A5TLBKDB", "*_T.png" );
        m_backgroundFileName[1] = FilePaths.getFilePaths( atmsPath + "A5TLBKDC", "*_T.png" );
        m_backgroundFileName[2] = FilePaths.getFilePaths( atmsPath + "A5TLBKDD", "*_T.png" );
        m_backgroundFileName[3] = FilePaths.getFilePaths( atmsPath + "A5TLBKDE", "*_T.png" );
        m_backgroundFileName[4] = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw)).Items;
        m_backgroundFileName[5] = GetImportedImages();

        m_bkgCategoryTextureFileName[0] = menuImagePath + "A5TLBKD031.png";
        m_bkgCategoryTextureFileName[1] = menuImagePath + "A5TLBKD034.png";
        m_bkgCategoryTextureFileName[2] = menuImagePath + "A5TLBKD033.png";
        m_bkgCategoryTextureFileName[3] = menuImagePath + "A5TLBKD032.png";
        m_bkgCategoryTextureFileName[4] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD046.png";
        m_bkgCategoryTextureFileName[5] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD047.png";
    }
    /// <summary>
    /// Ralvovik: three folder categories at 0–2, gallery at 3, imported pictures at 4; the gallery
    /// and imported icons come from the base tool menu.
    /// </summary>
    private static void LoadRalvovikBackgroundLookupTables()
    {

        string atmsPath = FilePaths.RalvovikDrawingToolsBackground + "/";
        string menuImagePath = atmsPath + "ToolMenu/";

        m_backgroundFileName = new string[5][];
        m_bkgCategoryTextureFileName = new string[5];


        m_backgroundFileName[0] = FilePaths.getFilePaths( atmsPath + "A2TLBKDA", "*_T.png" );
        m_backgroundFileName[1] = FilePaths.getFilePaths( atmsPath + "A2TLBKDB", "*_T.png" );
        m_backgroundFileName[2] = FilePaths.getFilePaths( atmsPath + "A2TLBKDC", "*_T.png" );
        m_backgroundFileName[3] = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw)).Items;
        m_backgroundFileName[4] = GetImportedImages();

        m_bkgCategoryTextureFileName = new string[5];

        m_bkgCategoryTextureFileName[0] = menuImagePath + "A2TLBKD030.png";
        m_bkgCategoryTextureFileName[1] = menuImagePath + "A2TLBKD031.png";
        m_bkgCategoryTextureFileName[2] = menuImagePath + "A2TLBKD032.png";
        m_bkgCategoryTextureFileName[3] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD046.png";
        m_bkgCategoryTextureFileName[4] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD047.png";
    }
    /// <summary>
    /// Dino uses the same five-slot layout as Ralvovik, with A3 folders and icons.
    /// </summary>
    private static void LoadDinoBackgroundLookupTables()
    {

        string atmsPath = FilePaths.DinoDrawingToolsBackground + "/";
        string menuImagePath = atmsPath + "ToolMenu/";

        m_backgroundFileName = new string[5][];
        m_bkgCategoryTextureFileName = new string[5];


        m_bkgCategoryTextureFileName = new string[5];
        m_backgroundFileName[0] = FilePaths.getFilePaths( atmsPath + "A3TLBKDA", "*_T.png" );
        m_backgroundFileName[1] = FilePaths.getFilePaths( atmsPath + "A3TLBKDB", "*_T.png" );
        m_backgroundFileName[2] = FilePaths.getFilePaths( atmsPath + "A3TLBKDC", "*_T.png" );
        m_backgroundFileName[3] = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw)).Items;
        m_backgroundFileName[4] = GetImportedImages();

        m_bkgCategoryTextureFileName[0] = menuImagePath + "A3TLBKD030.png";
        m_bkgCategoryTextureFileName[1] = menuImagePath + "A3TLBKD031.png";
        m_bkgCategoryTextureFileName[2] = menuImagePath + "A3TLBKD032.png";
        m_bkgCategoryTextureFileName[3] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD046.png";
        m_bkgCategoryTextureFileName[4] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD047.png";


    }

    /// <summary>
    /// Pritevio also uses five slots, but its three folders are B, C and D rather than A, B and C,
    /// with icons 031, 034 and 033 in that order.
    /// </summary>
    private static void LoadPritevioBackgroundLookupTables()
    {

        string atmsPath = FilePaths.PritevioDrawingToolsBackground + "/";
        string menuImagePath = atmsPath + "ToolMenu/";

        m_backgroundFileName = new string[5][];
        m_bkgCategoryTextureFileName = new string[5];


        m_backgroundFileName[0] = FilePaths.getFilePaths( atmsPath + "A4TLBKDB", "*_T.png" );
        m_backgroundFileName[1] = FilePaths.getFilePaths( atmsPath + "A4TLBKDC", "*_T.png" );
        m_backgroundFileName[2] = FilePaths.getFilePaths( atmsPath + "A4TLBKDD", "*_T.png" );
        m_backgroundFileName[3] = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw)).Items;
        m_backgroundFileName[4] = GetImportedImages();

        m_bkgCategoryTextureFileName[0] = menuImagePath + "A4TLBKD031.png";
        m_bkgCategoryTextureFileName[1] = menuImagePath + "A4TLBKD034.png";
        m_bkgCategoryTextureFileName[2] = menuImagePath + "A4TLBKD033.png";
        m_bkgCategoryTextureFileName[3] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD046.png";
        m_bkgCategoryTextureFileName[4] = FilePaths.BaseDrawingToolsBackground + "/ToolMenu/A1TLBKD047.png";
    }
    /// <summary>
    /// Each accessory set has four FSE icons. The base set lists them as A, F, D, B while the
    /// others list A, B, C, D, so slot k names a different letter in the base set than elsewhere.
    /// </summary>
    private static void LoadBaseFSEIconsLookupTable()
    {
        string fsePath = FilePaths.BaseDrawingToolsFSE + "/ToolMenu/FSE_style_icons/" ;
        m_FSETextureFileName = new string[4];
        m_FSETextureFileName[0] = fsePath + "A1TLFSEA1A.png";
        m_FSETextureFileName[1] = fsePath + "A1TLFSEF1A.png";
        m_FSETextureFileName[2] = fsePath + "A1TLFSED1A.png";
        m_FSETextureFileName[3] = fsePath + "A1TLFSEB1A.png";
    }
    private static void LoadRalvovikFSEIconsLookupTable()
    {
        string fsePath = FilePaths.RalvovikDrawingToolsFSE + "/ToolMenu/FSE_style_icons/" ;
        m_FSETextureFileName = new string[4];
        m_FSETextureFileName[0] = fsePath + "A2TLFSEA1A.png";
        m_FSETextureFileName[1] = fsePath + "A2TLFSEB1A.png";
        m_FSETextureFileName[2] = fsePath + "A2TLFSEC1A.png";
        m_FSETextureFileName[3] = fsePath + "A2TLFSED1A.png";
    }
    private static void LoadTalrefenFSEIconsLookupTable()
    {
        string fsePath = FilePaths.TalrefenDrawingToolsFSE + "/ToolMenu/FSE_style_icons/" ;
        m_FSETextureFileName = new string[4];
        m_FSETextureFileName[0] = fsePath + "A5TLFSEA1A.png";
        m_FSETextureFileName[1] = fsePath + "A5TLFSEB1A.png";
        m_FSETextureFileName[2] = fsePath + "A5TLFSEC1A.png";
        m_FSETextureFileName[3] = fsePath + "A5TLFSED1A.png";
    }
    private static void LoadDinoFSEIconsLookupTable()
    {
        string fsePath = FilePaths.DinoDrawingToolsFSE + "/ToolMenu/FSE_style_icons/" ;
        m_FSETextureFileName = new string[4];
        m_FSETextureFileName[0] = fsePath + "A3TLFSEA1A.png";
        m_FSETextureFileName[1] = fsePath + "A3TLFSEB1A.png";
        m_FSETextureFileName[2] = fsePath + "A3TLFSEC1A.png";
        m_FSETextureFileName[3] = fsePath + "A3TLFSED1A.png";
    }
    private static void LoadPritevioFSEIconsLookupTable()
    {
        string fsePath = FilePaths.PritevioDrawingToolsFSE + "/ToolMenu/FSE_style_icons/" ;
        m_FSETextureFileName = new string[4];
        m_FSETextureFileName[0] = fsePath + "A4TLFSEA1A.png";
        m_FSETextureFileName[1] = fsePath + "A4TLFSEB1A.png";
        m_FSETextureFileName[2] = fsePath + "A4TLFSEC1A.png";
        m_FSETextureFileName[3] = fsePath + "A4TLFSED1A.png";
    }
    /// <summary>
    /// Two icons per step, the B name at the even index and the A name at the odd index: step n (1
    /// to 10) uses indexes 2n−2 and 2n−1, so step 3 uses 4 and 5.
    /// </summary>
    private static void LoadProjectStepsLookupTables()
    {
        string psiconsPath = FilePaths.BaseProjectStepIcons + "/" ;
		m_projectStepFileName = new string[20];
		m_projectStepFileName[0] = psiconsPath + "A1PSNUM01B.png";
		m_projectStepFileName[1] = psiconsPath + "A1PSNUM01A.png";
		m_projectStepFileName[2] = psiconsPath + "A1PSNUM02B.png";
		m_projectStepFileName[3] = psiconsPath + "A1PSNUM02A.png";
		m_projectStepFileName[4] = psiconsPath + "A1PSNUM03B.png";
		m_projectStepFileName[5] = psiconsPath + "A1PSNUM03A.png";
		m_projectStepFileName[6] = psiconsPath + "A1PSNUM04B.png";
		m_projectStepFileName[7] = psiconsPath + "A1PSNUM04A.png";
		m_projectStepFileName[8] = psiconsPath + "A1PSNUM05B.png";
		m_projectStepFileName[9] = psiconsPath + "A1PSNUM05A.png";
		m_projectStepFileName[10] = psiconsPath + "A1PSNUM06B.png";
		m_projectStepFileName[11] = psiconsPath + "A1PSNUM06A.png";
		m_projectStepFileName[12] = psiconsPath + "A1PSNUM07B.png";
		m_projectStepFileName[13] = psiconsPath + "A1PSNUM07A.png";
		m_projectStepFileName[14] = psiconsPath + "A1PSNUM08B.png";
		m_projectStepFileName[15] = psiconsPath + "A1PSNUM08A.png";
		m_projectStepFileName[16] = psiconsPath + "A1PSNUM09B.png";
		m_projectStepFileName[17] = psiconsPath + "A1PSNUM09A.png";
		m_projectStepFileName[18] = psiconsPath + "A1PSNUM10B.png";
		m_projectStepFileName[19] = psiconsPath + "A1PSNUM10A.png";
    }
    /// <summary>
    /// Builds the intro image list from the accessory sets whose art resources path is non-null,
    /// ordered newest first by each path's last write time.
    /// </summary>
    private static void LoadIntroMenuLookupTable()
    // Reorders the Intro menu items depending on product.
    {
        // Up to five slots, one per accessory set present; index counts the filled slots.
        m_IntroTextureFileName = new string[5];
    
        DateTime[] lastWriteTime = new DateTime[5];
        int index = 0;
    
        if (FilePaths.BaseArtResources != null)
        {
            lastWriteTime[index] = File.GetLastWriteTimeUtc(FilePaths.BaseArtResources);
            m_IntroTextureFileName[index] = FilePaths.getSingleFolderPath(FilePaths.BaseArt, "00_*") + "/A1STFRM043.png";
            index++;
        }
        if (FilePaths.RalvovikArtResources != null)
        { 
            lastWriteTime[index] = File.GetLastWriteTimeUtc(FilePaths.RalvovikArtResources);
            m_IntroTextureFileName[index] = FilePaths.getSingleFolderPath(FilePaths.RalvovikArt, "*00_*") + "/A2STFRM01.png";
            index++;
        }
        if (FilePaths.TalrefenArtResources != null)
        { 
            lastWriteTime[index] = File.GetLastWriteTimeUtc(FilePaths.TalrefenArtResources);
            m_IntroTextureFileName[index] = FilePaths.getSingleFolderPath(FilePaths.TalrefenArt, "00_*") + "/A5STFRM028.png";
            index++;
        }
        if (FilePaths.DinoArtResources != null)
        { 
            lastWriteTime[index] = File.GetLastWriteTimeUtc(FilePaths.DinoArtResources);
            m_IntroTextureFileName[index] = FilePaths.getSingleFolderPath(FilePaths.DinoArt, "*00_*") + "/A3STFRM001.png";
            index++;
        }
        if (FilePaths.PritevioArtResources != null)
        { 
            lastWriteTime[index] = File.GetLastWriteTimeUtc(FilePaths.PritevioArtResources);
            m_IntroTextureFileName[index] = FilePaths.getSingleFolderPath(FilePaths.PritevioArt, "*00_*") + "/A4STFRM028.png";
            index++;
        }
    
        // Sorts the names by their matching write times, ascending, then reverses only the names.
        // Unfilled slots hold DateTime.MinValue and null, so they sort first and end up last.
        // Example: base and Dino present, Dino newer: times [tB, tD, Min, Min, Min] sort to [Min,
        // Min, Min, tB, tD], and the reversed names read [Dino, base, null, null, null].
        Array.Sort ( lastWriteTime, m_IntroTextureFileName );
        Array.Reverse ( m_IntroTextureFileName );

        // The first m_numAccessories entries of m_IntroTextureFileName are the sets present,
        // newest first; lastWriteTime is not reversed and is not read afterwards.
        m_numAccessories = index;
    }

    /// <summary>
    /// Rebuilds the six-tool tables. Each sound table is built just before its medium table,
    /// because the medium stores a reference to that array and in the other order would keep the
    /// previous array or null. The paint bucket gets no sound table and no menu buttons.
    /// </summary>
    private static void LoadPaintMediumLookupTables()
    {
        m_paintMediumTextureFileName = new string[6][][];
        m_paintMediumMenuBtnFileName = new string[6][][];
        m_paintMediumSoundFileName = new string[6][][];

        LoadPencilSoundLookupTable();
        LoadPencilMediumLookupTables();
        
        // Modified to include two sets of Brush masks
        LoadBrushSoundLookupTable();
        LoadBrushMediumLookupTables();

        LoadSpraySoundLookupTable();
        LoadSprayPaintMediumLookupTables();

        LoadStamp10SoundLookupTable();
        LoadStampMediumLookupTables();

        LoadPaintBucketMediumLookupTables();

        LoadEraserSoundLookupTable();
        LoadEraserMediumLookupTables();

    }

    // These are our default sound for the drawing tools
    // that is the sounds that are played when the painting tools are used
    // without selecting an option from the painting tray.

    protected static void LoadPencilSoundLookupTable()
    {
        // Four entries, where the last two name the same sound.
        m_pencilSound = new string[4];

        m_pencilSound[0] = "Pencil_draw_01";
        m_pencilSound[1] = "Pencil_draw_05";
        m_pencilSound[2] = "Pencil_draw_06";
        m_pencilSound[3] = "Pencil_draw_06";
    }
    protected static void LoadBrushSoundLookupTable()
    {
        // 16 slots. Six are always filled, with 2 more for a target version or 4 for Jalvavia
        // written first; the rest stay null. The extra sounds come first, just as the
        // version-specific brush textures are passed as the first list.
        int i=0;

        m_brushSound = new string[16];

        // one extra sound to account for the bubble mask, for the targeted version
        if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
        { 
            m_brushSound[i++] ="Paintbrush_draw_01";
            m_brushSound[i++] ="Paintbrush_draw_01";
        }

        else if ( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
        {
            m_brushSound[i++] ="Paintbrush_draw_01";
            m_brushSound[i++] ="Paintbrush_draw_01";
            m_brushSound[i++] ="Paintbrush_draw_01";
            m_brushSound[i++] ="Paintbrush_draw_01";
        }

        m_brushSound[i++] ="Paintbrush_draw_01";
        m_brushSound[i++] ="Paintbrush_draw_03";
        m_brushSound[i++] ="Paintbrush_draw_04";
        m_brushSound[i++] ="Paintbrush_draw_07";
        m_brushSound[i++] ="Paintbrush_draw_08";
        m_brushSound[i++] ="Paintbrush_draw_02";
    }


    protected static void LoadEraserSoundLookupTable()
    {
        // Six entries with the last one null.
        m_eraserSound = new string[6];

        m_eraserSound[0] = "Eraser_draw_01";
        m_eraserSound[1] = "Eraser_draw_02";
        m_eraserSound[2] = "Eraser_draw_03";
        m_eraserSound[3] = "Eraser_draw_04";
        m_eraserSound[4] = "Eraser_draw_05";
        m_eraserSound[5] = null;
    }

    protected static void LoadSpraySoundLookupTable()
    {
        m_spraySound = new string[2];

        m_spraySound[0] = "Spray_draw_01";
        m_spraySound[1] = "Spray_draw_02";
    }

    protected static void LoadSEFSoundLookupTable()
    {
        // Eight entries, the same count as the effect IDs that ProcessImage(int) accepts.
        m_SEFSound = new string[8];

        m_SEFSound[0] = "SpEffects_draw_01";
        m_SEFSound[1] = "SpEffects_draw_02";
        m_SEFSound[2] = "SpEffects_draw_03";
        m_SEFSound[3] = "SpEffects_draw_04";
        m_SEFSound[4] = "SpEffects_draw_05";
        m_SEFSound[5] = "SpEffects_draw_06";
        m_SEFSound[6] = "SpEffects_draw_07";
        m_SEFSound[7] = "SpEffects_draw_08";
    }


    /// <summary>
    /// The pencil uses tool slot 0 with a single category, taking base textures and icons whatever
    /// the accessory set.
    /// </summary>
    private static void LoadPencilMediumLookupTables()
    {
		string atmsPath      = FilePaths.BaseDrawingToolsPencil ;
		string atmsMenuPath  = atmsPath + "/ToolMenu/pencil_style_icons" ;

		m_paintMediumTextureFileName[0] = new string[1][];
		m_paintMediumMenuBtnFileName[0] = new string[1][];

		m_paintMediumSoundFileName[0] = new string[1][];

		m_paintMediumTextureFileName[0][0] = FilePaths.getFilePaths( atmsPath, "A1TLPEN0*.png" );
		m_paintMediumMenuBtnFileName[0][0] = FilePaths.getFilePaths( atmsMenuPath, "*.png" );

		m_paintMediumSoundFileName[0][0] = m_pencilSound;
    }
    /// <summary>
    /// Brush, tool slot 1. The base and Talrefen sets use the base A1 brushes, and the base set
    /// adds A6 or A7 brushes first for target or Jalvavia versions. Ralvovik, Dino and Pritevio
    /// switch both paths to their own folders and take every *B.png texture and every icon. All
    /// sets share m_brushSound.
    /// </summary>
    private static void LoadBrushMediumLookupTables()
    {
		string atmsPath      = FilePaths.BaseDrawingToolsPaintbrush ;
		string atmsMenuPath  = atmsPath + "/ToolMenu/Paintbrush_style_icons";

		m_paintMediumTextureFileName[1] = new string[1][];
		m_paintMediumMenuBtnFileName[1] = new string[1][];
		
		m_paintMediumSoundFileName[1] = new string[1][];

        if (m_AcsActive == AcsID.AcsBase )
        {
	        m_paintMediumTextureFileName[1][0] = FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintbrush, "A1*B.png" );
	        m_paintMediumMenuBtnFileName[1][0] = FilePaths.getFilePaths( atmsMenuPath, "A1*.png" );
	        if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
        	{
        	    m_paintMediumTextureFileName[1][0] = FilePaths.catenateFileLists( 
            	    FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintbrush, "A6*B.png" ), 
                	m_paintMediumTextureFileName[1][0] );
            	m_paintMediumMenuBtnFileName[1][0] = FilePaths.catenateFileLists( 
                	FilePaths.getFilePaths( atmsMenuPath, "A6*.png" ), 
                	m_paintMediumMenuBtnFileName[1][0] );
        	}
        	else if( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
        	{
        	    m_paintMediumTextureFileName[1][0] = FilePaths.catenateFileLists( 
            	    FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintbrush, "A7*B.png" ), 
                	m_paintMediumTextureFileName[1][0] );
            	m_paintMediumMenuBtnFileName[1][0] = FilePaths.catenateFileLists( 
                	FilePaths.getFilePaths( atmsMenuPath, "A7*.png" ), 
                	m_paintMediumMenuBtnFileName[1][0] );
        	}
        }
        else if( m_AcsActive == AcsID.AcsTalrefen )
		{
 	        m_paintMediumTextureFileName[1][0] = FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintbrush, "A1*B.png" );
	        m_paintMediumMenuBtnFileName[1][0] = FilePaths.getFilePaths( atmsMenuPath, "A1*.png" );
		}
		else if( m_AcsActive == AcsID.AcsRalvovik )
		{
			atmsPath      = FilePaths.RalvovikDrawingToolsPaintbrush ;
			atmsMenuPath  = atmsPath + "/ToolMenu/Paintbrush_style_icons";

	        m_paintMediumTextureFileName[1][0] = FilePaths.getFilePaths( atmsPath, "*B.png" );
	        m_paintMediumMenuBtnFileName[1][0] = FilePaths.getFilePaths( atmsMenuPath, "*.png" );
		}
        else if( m_AcsActive == AcsID.AcsDino )
		{
			atmsPath      = FilePaths.DinoDrawingToolsPaintbrush ;
			atmsMenuPath  = atmsPath + "/ToolMenu/Paintbrush_style_icons";

	        m_paintMediumTextureFileName[1][0] = FilePaths.getFilePaths( atmsPath, "*B.png" );
	        m_paintMediumMenuBtnFileName[1][0] = FilePaths.getFilePaths( atmsMenuPath, "*.png" ); }
		else if( m_AcsActive == AcsID.AcsPritevio )
		{
			atmsPath      = FilePaths.PritevioDrawingToolsPaintbrush ;
			atmsMenuPath  = atmsPath + "/ToolMenu/Paintbrush_style_icons";

            m_paintMediumTextureFileName[1][0] = FilePaths.getFilePaths( atmsPath, "*B.png" );
            m_paintMediumMenuBtnFileName[1][0] = FilePaths.getFilePaths( atmsMenuPath, "*.png" ); }

		m_paintMediumSoundFileName[1][0] = m_brushSound;
	}
    /// <summary>
    /// Spray, tool slot 2: one combined array with the reveal textures before the scatter ones,
    /// from base folders for every accessory set.
    /// </summary>
    private static void LoadSprayPaintMediumLookupTables()
    {
		string atmsPath      = FilePaths.BaseDrawingToolsSprayPaint ;
		string atmsMenuPath  = atmsPath + "/ToolMenu" ;

		m_paintMediumTextureFileName[2] = new string[1][];
		m_paintMediumMenuBtnFileName[2] = new string[1][];

		m_paintMediumSoundFileName[2] = new string[1][];

		m_paintMediumTextureFileName[2][0] = FilePaths.catenateFileLists(
		    FilePaths.getFilePaths( atmsPath + "/A1TLSPR_reveal", "*B.png" ), 
		    FilePaths.getFilePaths( atmsPath + "/A1TLSPR_scatter" , "*B.png" ) );
		m_paintMediumMenuBtnFileName[2][0] = FilePaths.getFilePaths( atmsMenuPath + "/SprayPaint_style_icons", "*.png" );

		m_paintMediumSoundFileName[2][0] = m_spraySound;
			
	}
    /// <summary>
    /// Stamps, tool slot 3, have one category per folder, then a gallery category and an
    /// imported-pictures category. Their positions go into the two locals below, and those slots
    /// are filled after the branch for every set.
    /// </summary>
    private static void LoadStampMediumLookupTables()
    {
        // Both stay -1 unless one of the five accessory branches runs.
        int galleryCategoryIndex = -1;					// index of the gallery category
        int importedImagesCategoryIndex = -1;					// index of the imported images category
        if ( m_AcsActive == AcsID.AcsBase ) 
        {
			string atmsPath      = FilePaths.BaseDrawingToolsStamper + "/" ;
			// The menu button path equals the texture path, so a category's button list and
			// texture list come from the same folder with the same pattern.
			string atmsMenuPath  = atmsPath ;

			string atmsBasePath = FilePaths.BaseDrawingToolsStamper + "/" ;
			string atmsBaseMenuPath = atmsBasePath + "ToolMenu/";

            // 16 folder categories plus gallery and imported make 18; a target or Jalvavia version
            // inserts one more at index 0, making 19.
            int numCategories = 18;
            if( DACSEnvironment.DACSRegistry.IsTargetVersion() || DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
                numCategories = 19;

			m_paintMediumTextureFileName[3] = new string[numCategories][];
			m_paintMediumMenuBtnFileName[3] = new string[numCategories][];

			m_paintMediumSoundFileName[3] = new string[numCategories][];

            m_stampCategoryTextureFileName = new string[numCategories];

			// Only category 0 receives a sound table; the other base stamp categories keep null
			// sound entries.
			m_paintMediumSoundFileName[3][0] = m_stamp10Sound;

			int i=0;
			
            if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
            { 
                m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsBasePath + "A6TLSTAA", "*.png" );
				m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A6TLSTAA", "*.png" );
            }
            else if( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
            { 
                m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsBasePath + "A7TLSTAA", "*.png" );
				m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A7TLSTAA", "*.png" );
            }

            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAA", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAA", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAB", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAB", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAC", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAC", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAD", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAD", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAE", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAE", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAF", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAF", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAG", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAG", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAH", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAH", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAJ", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAJ", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAK", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAK", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAL", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAL", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAM", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAM", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAN", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAN", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAP", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAP", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAQ", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAQ", "*.png" );
            m_paintMediumTextureFileName[3][i]     = FilePaths.getFilePaths( atmsPath + "A1TLSTAR", "*.png" );
			m_paintMediumMenuBtnFileName[3][i++] = FilePaths.getFilePaths( atmsMenuPath + "A1TLSTAR", "*.png" );

            i = 0;

            if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
            { 
                m_stampCategoryTextureFileName[i++]   = atmsBaseMenuPath + "A6TLSTA001.png";
            }
            else if( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
            { 
                m_stampCategoryTextureFileName[i++]   =  atmsBaseMenuPath + "A7TLSTA001.png";
            }

            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA030.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA031.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA032.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA033.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA034.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA035.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA036.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA037.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA038.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA039.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA040.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA041.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA042.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA043.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA044.png";
            m_stampCategoryTextureFileName[i++]       =  atmsBaseMenuPath + "A1TLSTA045.png";
            m_stampCategoryTextureFileName[i++]       =  FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA046.png";
            m_stampCategoryTextureFileName[i++]       =  FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA047.png";

            // After the icon loop i equals numCategories (18 or 19), so the gallery is second to
            // last (16 or 17) and the imported pictures are last.
            galleryCategoryIndex = i - 2;			// index for FilterFreedraw..
            importedImagesCategoryIndex = i - 1;			// index for imported images
        }
		else if ( m_AcsActive == AcsID.AcsRalvovik ) {
			// Ralvovik: four folder categories at 0–3, gallery at 4, imported at 5, six in all.
			// This branch attaches no stamp sounds.
			galleryCategoryIndex = 4;				// index for FilterFreedraw..
			importedImagesCategoryIndex = galleryCategoryIndex + 1;		// index for imported images

			string atmsPath      = FilePaths.RalvovikDrawingToolsStamper + "/" ;
			string atmsMenuPath  = atmsPath ;

			string atmsBasePath = FilePaths.RalvovikDrawingToolsStamper + "/";
			string atmsBaseMenuPath = atmsBasePath + "ToolMenu/";

			m_paintMediumTextureFileName[3] = new string[6][];
			m_paintMediumMenuBtnFileName[3] = new string[6][];
			m_paintMediumSoundFileName[3] = new string[6][];
			m_paintMediumSoundFileName[3] = new string[6][];
            m_stampCategoryTextureFileName = new string[6];

			m_paintMediumTextureFileName[3][0]     = FilePaths.getFilePaths( atmsBasePath + "A2TLSTAA", "*.png" );
			m_paintMediumMenuBtnFileName[3][0] = FilePaths.getFilePaths( atmsMenuPath + "A2TLSTAA", "*.png" );
			m_paintMediumTextureFileName[3][1]     = FilePaths.getFilePaths( atmsBasePath + "A2TLSTAB", "*.png" );
			m_paintMediumMenuBtnFileName[3][1] = FilePaths.getFilePaths( atmsMenuPath + "A2TLSTAB", "*.png" );
			m_paintMediumTextureFileName[3][2]     = FilePaths.getFilePaths( atmsBasePath + "A2TLSTAC", "*.png" );
			m_paintMediumMenuBtnFileName[3][2] = FilePaths.getFilePaths( atmsMenuPath + "A2TLSTAC", "*.png" );
			m_paintMediumTextureFileName[3][3]     = FilePaths.getFilePaths( atmsBasePath + "A2TLSTAM", "*.png" );
			m_paintMediumMenuBtnFileName[3][3] = FilePaths.getFilePaths( atmsMenuPath + "A2TLSTAM", "*.png" );

			m_stampCategoryTextureFileName[0] = atmsBaseMenuPath + "A2TLSTA030.png";
			m_stampCategoryTextureFileName[1] = atmsBaseMenuPath + "A2TLSTA031.png";
			m_stampCategoryTextureFileName[2] = atmsBaseMenuPath + "A2TLSTA032.png";
			m_stampCategoryTextureFileName[3] = atmsBaseMenuPath + "A2TLSTA033.png";
			m_stampCategoryTextureFileName[galleryCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA046.png";
			m_stampCategoryTextureFileName[importedImagesCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA047.png";
		}
        else if ( m_AcsActive ==  AcsID.AcsTalrefen ) {
			// Talrefen: seven folder categories at 0–6, gallery at 7, imported at 8, nine in all.
			galleryCategoryIndex = 7;				// index for FilterFreedraw..
			importedImagesCategoryIndex = galleryCategoryIndex + 1;		// index for imported images

			string atmsPath      = FilePaths.TalrefenDrawingToolsStamper + "/" ;
			string atmsMenuPath  = atmsPath ;

			string atmsBasePath = FilePaths.TalrefenDrawingToolsStamper + "/";
			string atmsBaseMenuPath = atmsBasePath + "ToolMenu/";

			m_paintMediumTextureFileName[3] = new string[9][];
			m_paintMediumMenuBtnFileName[3] = new string[9][];
			m_paintMediumSoundFileName[3] = new string[9][];
			m_paintMediumSoundFileName[3] = new string[9][];
            m_stampCategoryTextureFileName = new string[9];

			m_paintMediumTextureFileName[3][0]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAA", "*.png" );
			m_paintMediumMenuBtnFileName[3][0] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAA", "*.png" );
			m_paintMediumTextureFileName[3][1]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAB", "*.png" );
			m_paintMediumMenuBtnFileName[3][1] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAB", "*.png" );
			m_paintMediumTextureFileName[3][2]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAC", "*.png" );
			m_paintMediumMenuBtnFileName[3][2] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAC", "*.png" );
			m_paintMediumTextureFileName[3][3]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAD", "*.png" );
			m_paintMediumMenuBtnFileName[3][3] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAD", "*.png" );
			m_paintMediumTextureFileName[3][4]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAE", "*.png" );
			m_paintMediumMenuBtnFileName[3][4] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAE", "*.png" );
			m_paintMediumTextureFileName[3][5]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAF", "*.png" );
			m_paintMediumMenuBtnFileName[3][5] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAF", "*.png" );
			m_paintMediumTextureFileName[3][6]     = FilePaths.getFilePaths( atmsBasePath + "A5TLSTAM", "*.png" );
			m_paintMediumMenuBtnFileName[3][6] = FilePaths.getFilePaths( atmsMenuPath + "A5TLSTAM", "*.png" );

			m_stampCategoryTextureFileName[0] = atmsBaseMenuPath + "A5TLSTA030.png";
			m_stampCategoryTextureFileName[1] = atmsBaseMenuPath + "A5TLSTA031.png";
			m_stampCategoryTextureFileName[2] = atmsBaseMenuPath + "A5TLSTA034.png";
			m_stampCategoryTextureFileName[3] = atmsBaseMenuPath + "A5TLSTA033.png";
			m_stampCategoryTextureFileName[4] = atmsBaseMenuPath + "A5TLSTA032.png";
			m_stampCategoryTextureFileName[5] = atmsBaseMenuPath + "A5TLSTA035.png";
			m_stampCategoryTextureFileName[6] = atmsBaseMenuPath + "A5TLSTA036.png";
			m_stampCategoryTextureFileName[galleryCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA046.png";
			m_stampCategoryTextureFileName[importedImagesCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA047.png";
		}
		else if ( m_AcsActive == AcsID.AcsDino ) {
			// Dino: five folder categories at 0–4, gallery at 5, imported at 6, seven in all.
			galleryCategoryIndex = 5;				// index for FilterFreedraw..
			importedImagesCategoryIndex = galleryCategoryIndex + 1;	// index for imported images
			
			string atmsPath      = FilePaths.DinoDrawingToolsStamper + "/" ;
			string atmsMenuPath  = atmsPath ;

			string atmsBasePath = FilePaths.DinoDrawingToolsStamper + "/";
			string atmsBaseMenuPath = atmsBasePath + "ToolMenu/";

			m_paintMediumTextureFileName[3] = new string[7][];
			m_paintMediumMenuBtnFileName[3] = new string[7][];
			m_paintMediumSoundFileName[3] = new string[7][];
			m_paintMediumSoundFileName[3] = new string[7][];
            m_stampCategoryTextureFileName = new string[7];

			m_paintMediumTextureFileName[3][0]     = FilePaths.getFilePaths( atmsBasePath + "A3TLSTAA", "*.png" );
			m_paintMediumMenuBtnFileName[3][0] = FilePaths.getFilePaths( atmsMenuPath + "A3TLSTAA", "*.png" );
			m_paintMediumTextureFileName[3][1]     = FilePaths.getFilePaths( atmsBasePath + "A3TLSTAB", "*.png" );
			m_paintMediumMenuBtnFileName[3][1] = FilePaths.getFilePaths( atmsMenuPath + "A3TLSTAB", "*.png" );
			m_paintMediumTextureFileName[3][2]     = FilePaths.getFilePaths( atmsBasePath + "A3TLSTAC", "*.png" );
			m_paintMediumMenuBtnFileName[3][2] = FilePaths.getFilePaths( atmsMenuPath + "A3TLSTAC", "*.png" );
			m_paintMediumTextureFileName[3][3]     = FilePaths.getFilePaths( atmsBasePath + "A3TLSTAD", "*.png" );
			m_paintMediumMenuBtnFileName[3][3] = FilePaths.getFilePaths( atmsMenuPath + "A3TLSTAD", "*.png" );
			m_paintMediumTextureFileName[3][4]     = FilePaths.getFilePaths( atmsBasePath + "A3TLSTAM", "*.png" );
			m_paintMediumMenuBtnFileName[3][4] = FilePaths.getFilePaths( atmsMenuPath + "A3TLSTAM", "*.png" );

			m_stampCategoryTextureFileName[0] = atmsBaseMenuPath + "A3TLSTA030.png";
			m_stampCategoryTextureFileName[1] = atmsBaseMenuPath + "A3TLSTA031.png";
			m_stampCategoryTextureFileName[2] = atmsBaseMenuPath + "A3TLSTA032.png";
			m_stampCategoryTextureFileName[3] = atmsBaseMenuPath + "A3TLSTA033.png";
			m_stampCategoryTextureFileName[4] = atmsBaseMenuPath + "A3TLSTA034.png";
			m_stampCategoryTextureFileName[galleryCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA046.png";
			m_stampCategoryTextureFileName[importedImagesCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA047.png";
			

		} else if ( m_AcsActive == AcsID.AcsPritevio ) {
			// Pritevio: six folder categories at 0–5, gallery at 6, imported at 7, eight in all.
			galleryCategoryIndex = 6;				// index for FilterFreedraw..
			importedImagesCategoryIndex = galleryCategoryIndex + 1;	// index for imported images

			string atmsPath      = FilePaths.PritevioDrawingToolsStamper + "/" ;
			string atmsMenuPath  = atmsPath ;

			string atmsBasePath = FilePaths.PritevioDrawingToolsStamper + "/";
			string atmsBaseMenuPath = atmsBasePath + "ToolMenu/";

			m_paintMediumTextureFileName[3] = new string[8][];
			m_paintMediumMenuBtnFileName[3] = new string[8][];
			m_paintMediumSoundFileName[3] = new string[8][];
			m_paintMediumSoundFileName[3] = new string[8][];
            m_stampCategoryTextureFileName = new string[8];

			m_paintMediumTextureFileName[3][0]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAA", "*.png" );
			m_paintMediumMenuBtnFileName[3][0] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAA", "*.png" );
			m_paintMediumTextureFileName[3][1]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAB", "*.png" );
			m_paintMediumMenuBtnFileName[3][1] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAB", "*.png" );
			m_paintMediumTextureFileName[3][2]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAC", "*.png" );
			m_paintMediumMenuBtnFileName[3][2] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAC", "*.png" );
			m_paintMediumTextureFileName[3][3]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAD", "*.png" );
			m_paintMediumMenuBtnFileName[3][3] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAD", "*.png" );
			m_paintMediumTextureFileName[3][4]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAE", "*.png" );
			m_paintMediumMenuBtnFileName[3][4] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAE", "*.png" );
			m_paintMediumTextureFileName[3][5]     = FilePaths.getFilePaths( atmsBasePath + "A4TLSTAM", "*.png" );
			m_paintMediumMenuBtnFileName[3][5] = FilePaths.getFilePaths( atmsMenuPath + "A4TLSTAM", "*.png" );

			m_stampCategoryTextureFileName[0] = atmsBaseMenuPath + "A4TLSTA030.png";
			m_stampCategoryTextureFileName[1] = atmsBaseMenuPath + "A4TLSTA031.png";
			m_stampCategoryTextureFileName[2] = atmsBaseMenuPath + "A4TLSTA034.png";
			m_stampCategoryTextureFileName[3] = atmsBaseMenuPath + "A4TLSTA033.png";
			m_stampCategoryTextureFileName[4] = atmsBaseMenuPath + "A4TLSTA035.png";
			m_stampCategoryTextureFileName[5] = atmsBaseMenuPath + "A4TLSTA036.png";
			m_stampCategoryTextureFileName[galleryCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA046.png";
			m_stampCategoryTextureFileName[importedImagesCategoryIndex] = FilePaths.BaseDrawingToolsStamper + "/ToolMenu/A1TLSTA047.png";

		}
		// The gallery category uses the filtered gallery items as both textures and buttons. The
		// imported category gets textures only, so its button entry stays null.
		MenuComponents.GalleryData    gallery      = new MenuComponents.GalleryData(new MenuComponents.GalleryData.Filter(FilterFreedraw));
		m_paintMediumTextureFileName[3][galleryCategoryIndex]     = gallery.Items;
		m_paintMediumMenuBtnFileName[3][galleryCategoryIndex] = gallery.Items;
		m_paintMediumTextureFileName[3][importedImagesCategoryIndex] = GetImportedImages();
	}
    private static bool FilterFreedraw( string projectName )
    {
        // Returns false for project names starting with FreedrawProject and true for every other
        // name; the StartsWith check is case-sensitive.
        return !projectName.StartsWith( "FreedrawProject" );
    }

    // Collects the pictures the user has added to the program.
    private static string[] GetImportedImages()
    {
        // Lists files by extension in the order png, jpg, bmp, jpeg, so the pictures are grouped
        // by type rather than sorted by name across types.
        string[] importedImages = FilePaths.catenateFileLists(
            FilePaths.getFilePaths( FilePaths.DACSThisUserAddPictures, "*.png" ),
            FilePaths.getFilePaths( FilePaths.DACSThisUserAddPictures, "*.jpg" ) );
        importedImages = FilePaths.catenateFileLists( importedImages, FilePaths.getFilePaths( FilePaths.DACSThisUserAddPictures, "*.bmp" ) );
        importedImages = FilePaths.catenateFileLists( importedImages, FilePaths.getFilePaths( FilePaths.DACSThisUserAddPictures, "*.jpeg" ) );
        return importedImages;
    }

	// Returns the number of files in a directory matching the search pattern.
	protected static int GetFileCount( string strPath, string strSearch )
	{
		// Counts only files directly in strPath, not in subfolders; a missing directory makes
		// GetFiles throw DirectoryNotFoundException.
		DirectoryInfo oInfo = new DirectoryInfo( strPath );
		FileInfo[] fileList = oInfo.GetFiles( strSearch );
		return fileList.Length;
	}

    // Stamp sound lookup table...
    protected static void LoadStamp10SoundLookupTable()
    {
        // Builds the stamp sound names for the active set. The array is sized to the number of
        // .png files in the set's stamp folder, and each i++ fills the next slot, so the writes
        // that run must not exceed that count or IndexOutOfRangeException follows; fewer writes
        // leave trailing nulls.
        if (m_AcsActive == AcsID.AcsBase) 
        {
			string atmsPath = FilePaths.BaseDrawingToolsStamper + "/" ;
			int numFiles = GetFileCount( atmsPath + "A1TLSTAM", "*.png" );

            m_stamp10Sound = new string[numFiles];
			int i=0;

			m_stamp10Sound[i++] = "p01160";
			m_stamp10Sound[i++] = "p01190";
			m_stamp10Sound[i++] = "p01200";
			m_stamp10Sound[i++] = "p01230";
			m_stamp10Sound[i++] = "p01240";
			m_stamp10Sound[i++] = "p01270";
			m_stamp10Sound[i++] = "p01280";
			// Language filters change the count in the base set: English and other unfiltered
			// languages write 55 names, German 48, and Spanish and French 52 each.
			if( DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.German && 
				DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.Spanish && 
				DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.French )
			{
	        	m_stamp10Sound[i++] = "p01310";
			}

			m_stamp10Sound[i++] = "p01320";
			m_stamp10Sound[i++] = "p01350";
			m_stamp10Sound[i++] = "p01360";
			m_stamp10Sound[i++] = "p01390";
			m_stamp10Sound[i++] = "p01400";
			m_stamp10Sound[i++] = "p01430";
			m_stamp10Sound[i++] = "p01440";
			m_stamp10Sound[i++] = "p01461";
			m_stamp10Sound[i++] = "p01480";
			m_stamp10Sound[i++] = "p01500";
			m_stamp10Sound[i++] = "p01530";
			m_stamp10Sound[i++] = "p01540";
			if( DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.French &&
				DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.Spanish )
			{
	        	m_stamp10Sound[i++] = "p01570";
			}

			m_stamp10Sound[i++] = "p01580";
			m_stamp10Sound[i++] = "p01610";

			if( DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.German &&
				DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.Spanish &&
				DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.French)
			{
				m_stamp10Sound[i++] = "p01620";
			}

			m_stamp10Sound[i++] = "p01650";
			m_stamp10Sound[i++] = "p01660";
			m_stamp10Sound[i++] = "p01690";

			if (DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.German)
			{
				m_stamp10Sound[i++] = "p01700";
				m_stamp10Sound[i++] = "p01730";
			}

			m_stamp10Sound[i++] = "p01740";
			m_stamp10Sound[i++] = "p01770";
			m_stamp10Sound[i++] = "p01780";

			if (DACSEnvironment.DACSLanguage.GetLanguage() != DACSEnvironment.DACSLanguage.Language.German)
			{
				m_stamp10Sound[i++] = "p01810";
				m_stamp10Sound[i++] = "p01820";
				m_stamp10Sound[i++] = "p01850";
			}

			m_stamp10Sound[i++] = "p01860";
			m_stamp10Sound[i++] = "p01890";
			m_stamp10Sound[i++] = "p01900";
			m_stamp10Sound[i++] = "p01930";
			m_stamp10Sound[i++] = "p01940";
			m_stamp10Sound[i++] = "p01970";
			m_stamp10Sound[i++] = "p01980";
			m_stamp10Sound[i++] = "p02010";
			m_stamp10Sound[i++] = "p02020";
			m_stamp10Sound[i++] = "p02050";
			m_stamp10Sound[i++] = "p02060";
			m_stamp10Sound[i++] = "p02090";
			m_stamp10Sound[i++] = "p02100";
			m_stamp10Sound[i++] = "p02120";
			m_stamp10Sound[i++] = "p02150";
			m_stamp10Sound[i++] = "p02170";
			m_stamp10Sound[i++] = "p02190";
			m_stamp10Sound[i++] = "p02210";
			m_stamp10Sound[i++] = "p02230";
			m_stamp10Sound[i++] = "p02250";

			// Greek passes every filter above, so 55 slots are filled; then i restarts at 0 and a
			// separate 55-name list overwrites them in its own order.
			if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek)
			{
				i = 0;
				m_stamp10Sound[i++] = "p01160";
				m_stamp10Sound[i++] = "p01190";
				m_stamp10Sound[i++] = "p01200";
				m_stamp10Sound[i++] = "p01230";
				m_stamp10Sound[i++] = "p01240";
				m_stamp10Sound[i++] = "p01270";
				m_stamp10Sound[i++] = "p01280";
				m_stamp10Sound[i++] = "p01310";
				m_stamp10Sound[i++] = "p01320";
				m_stamp10Sound[i++] = "p01350";
				m_stamp10Sound[i++] = "p01360";
				m_stamp10Sound[i++] = "p01390";
				m_stamp10Sound[i++] = "p01400";
				m_stamp10Sound[i++] = "p01430";
				m_stamp10Sound[i++] = "p01440";
				m_stamp10Sound[i++] = "p01461";
				m_stamp10Sound[i++] = "p01480";
				m_stamp10Sound[i++] = "p01500";
				m_stamp10Sound[i++] = "p01530";
				m_stamp10Sound[i++] = "p01540";
				m_stamp10Sound[i++] = "p01810";
				m_stamp10Sound[i++] = "p01820";
				m_stamp10Sound[i++] = "p01620";
				m_stamp10Sound[i++] = "p01700";
				m_stamp10Sound[i++] = "p01580";
				m_stamp10Sound[i++] = "p01610";
				m_stamp10Sound[i++] = "p01650";
				m_stamp10Sound[i++] = "p01660";
				m_stamp10Sound[i++] = "p01690";
				m_stamp10Sound[i++] = "p01730";
				m_stamp10Sound[i++] = "p01770";
				m_stamp10Sound[i++] = "p01740";
				m_stamp10Sound[i++] = "p01780";
				m_stamp10Sound[i++] = "p01570";
				m_stamp10Sound[i++] = "p01850";
				m_stamp10Sound[i++] = "p01860";
				m_stamp10Sound[i++] = "p01890";
				m_stamp10Sound[i++] = "p01900";
				m_stamp10Sound[i++] = "p01930";
				m_stamp10Sound[i++] = "p01940";
				m_stamp10Sound[i++] = "p01970";
				m_stamp10Sound[i++] = "p01980";
				m_stamp10Sound[i++] = "p02010";
				m_stamp10Sound[i++] = "p02020";
				m_stamp10Sound[i++] = "p02050";
				m_stamp10Sound[i++] = "p02060";
				m_stamp10Sound[i++] = "p02090";
				m_stamp10Sound[i++] = "p02100";
				m_stamp10Sound[i++] = "p02120";
				m_stamp10Sound[i++] = "p02150";
				m_stamp10Sound[i++] = "p02170";
				m_stamp10Sound[i++] = "p02190";
				m_stamp10Sound[i++] = "p02210";
				m_stamp10Sound[i++] = "p02230";
				m_stamp10Sound[i++] = "p02250";
			}
		} else if (m_AcsActive == AcsID.AcsRalvovik) {
			string atmsPath = FilePaths.RalvovikDrawingToolsStamper + "/" ;
			int numFiles = GetFileCount( atmsPath + "A2TLSTAM", "*.png" );

			m_stamp10Sound = new string[numFiles];
			int i=0;

			m_stamp10Sound[i++] = "p01190";
			m_stamp10Sound[i++] = "p01200";

			// Ralvovik writes 31 names for English and 30 otherwise, because here only English
			// gets the extra entry, whereas the base set excludes it only for German, Spanish and
			// French.
			if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.English) m_stamp10Sound[i++] = "p01310";

			m_stamp10Sound[i++] = "p01320";
			m_stamp10Sound[i++] = "p01350";
			m_stamp10Sound[i++] = "p01390";
			m_stamp10Sound[i++] = "p01430";
			m_stamp10Sound[i++] = "p01461";
			m_stamp10Sound[i++] = "p01480";
			m_stamp10Sound[i++] = "p01500";
			m_stamp10Sound[i++] = "p01530";
			m_stamp10Sound[i++] = "p01540";


			m_stamp10Sound[i++] = "p01890";
			m_stamp10Sound[i++] = "p01900";
			m_stamp10Sound[i++] = "p01930";
			m_stamp10Sound[i++] = "p01940";
			m_stamp10Sound[i++] = "p01970";
			m_stamp10Sound[i++] = "p01980";
			m_stamp10Sound[i++] = "p02010";
			m_stamp10Sound[i++] = "p02020";
			m_stamp10Sound[i++] = "p02050";
			m_stamp10Sound[i++] = "p02060";
			m_stamp10Sound[i++] = "p02090";
			m_stamp10Sound[i++] = "p02100";
			m_stamp10Sound[i++] = "p02120";
			m_stamp10Sound[i++] = "p02150";
			m_stamp10Sound[i++] = "p02170";
			m_stamp10Sound[i++] = "p02190";
			m_stamp10Sound[i++] = "p02210";
			m_stamp10Sound[i++] = "p02230";
			m_stamp10Sound[i++] = "p02250";
		} else if (m_AcsActive == AcsID.AcsTalrefen) {
			string atmsPath = FilePaths.TalrefenDrawingToolsStamper + "/" ;
			int numFiles = GetFileCount( atmsPath + "A5TLSTAM", "*.png" );

			m_stamp10Sound = new string[numFiles];
			int i=0;

			// Talrefen writes 31 names with no language filter.
			m_stamp10Sound[i++] = "p60490";
			m_stamp10Sound[i++] = "p60530";
			m_stamp10Sound[i++] = "p60460";
			m_stamp10Sound[i++] = "p60470";
			m_stamp10Sound[i++] = "p60480";
			m_stamp10Sound[i++] = "p60500";
			m_stamp10Sound[i++] = "p60510";
			m_stamp10Sound[i++] = "p60520";
			m_stamp10Sound[i++] = "p60550";
			m_stamp10Sound[i++] = "p60560";
			m_stamp10Sound[i++] = "p60570";
			m_stamp10Sound[i++] = "p60540";
			m_stamp10Sound[i++] = "p60600";
			m_stamp10Sound[i++] = "p60610";
			m_stamp10Sound[i++] = "p60620";
			m_stamp10Sound[i++] = "p60630";
			m_stamp10Sound[i++] = "p60640";
			m_stamp10Sound[i++] = "p60650";
			m_stamp10Sound[i++] = "p60660";
			m_stamp10Sound[i++] = "p60670";
			m_stamp10Sound[i++] = "p60680";
			m_stamp10Sound[i++] = "p60690";
			m_stamp10Sound[i++] = "p60700";
			m_stamp10Sound[i++] = "p60710";
			m_stamp10Sound[i++] = "p60720";
			m_stamp10Sound[i++] = "p60730";
			m_stamp10Sound[i++] = "p60740";
			m_stamp10Sound[i++] = "p60750";
			m_stamp10Sound[i++] = "p60760";
			m_stamp10Sound[i++] = "p60770";
			m_stamp10Sound[i++] = "p60780";
			

		} else if (m_AcsActive == AcsID.AcsDino) {
			string atmsPath = FilePaths.DinoDrawingToolsStamper + "/" ;
			int numFiles = GetFileCount( atmsPath + "A3TLSTAM", "*.png" );
			
			m_stamp10Sound = new string[numFiles];
			int i=0;

			// Dino writes 14 names for English and 13 otherwise.
			m_stamp10Sound[i++] = "p01160";
			m_stamp10Sound[i++] = "p01190";
			m_stamp10Sound[i++] = "p01200";
			m_stamp10Sound[i++] = "p01230";

			if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.English) m_stamp10Sound[i++] = "p01310";

			m_stamp10Sound[i++] = "p01320";
			m_stamp10Sound[i++] = "p01350";
			m_stamp10Sound[i++] = "p01390";
			m_stamp10Sound[i++] = "p01430";
			m_stamp10Sound[i++] = "p01461";
			m_stamp10Sound[i++] = "p01480";
			m_stamp10Sound[i++] = "p01500";
			m_stamp10Sound[i++] = "p01530";
			m_stamp10Sound[i++] = "p01540";

		} else if (m_AcsActive == AcsID.AcsPritevio) {
			string atmsPath = FilePaths.PritevioDrawingToolsStamper + "/" ;
			int numFiles = GetFileCount( atmsPath + "A4TLSTAM", "*.png" );

			m_stamp10Sound = new string[numFiles];
			int i=0;

			// Pritevio writes 31 names with no language filter.
			m_stamp10Sound[i++] = "p50490";
			m_stamp10Sound[i++] = "p50530";
			m_stamp10Sound[i++] = "p50460";
			m_stamp10Sound[i++] = "p50470";
			m_stamp10Sound[i++] = "p50480";
			m_stamp10Sound[i++] = "p50500";
			m_stamp10Sound[i++] = "p50510";
			m_stamp10Sound[i++] = "p50520";
			m_stamp10Sound[i++] = "p50550";
			m_stamp10Sound[i++] = "p50560";
			m_stamp10Sound[i++] = "p50570";
			m_stamp10Sound[i++] = "p50540";
			m_stamp10Sound[i++] = "p50600";
			m_stamp10Sound[i++] = "p50610";
			m_stamp10Sound[i++] = "p50620";
			m_stamp10Sound[i++] = "p50630";
			m_stamp10Sound[i++] = "p50640";
			m_stamp10Sound[i++] = "p50650";
			m_stamp10Sound[i++] = "p50660";
			m_stamp10Sound[i++] = "p50670";
			m_stamp10Sound[i++] = "p50680";
			m_stamp10Sound[i++] = "p50690";
			m_stamp10Sound[i++] = "p50700";
			m_stamp10Sound[i++] = "p50710";
			m_stamp10Sound[i++] = "p50720";
			m_stamp10Sound[i++] = "p50730";
			m_stamp10Sound[i++] = "p50740";
			m_stamp10Sound[i++] = "p50750";
			m_stamp10Sound[i++] = "p50760";
			m_stamp10Sound[i++] = "p50770";
			m_stamp10Sound[i++] = "p50780";
		}
	}

    private static void LoadPaintBucketMediumLookupTables()
    {
        string atmsPath = null;

        // Only the texture table is set for tool slot 4; the paint bucket's menu buttons and
        // sounds stay null.
        m_paintMediumTextureFileName[4] = new string[1][];

        if (m_AcsActive == AcsID.AcsBase) 
        {
            atmsPath = FilePaths.BaseDrawingToolsPaintBucket + "/" ;

            m_paintMediumTextureFileName[4][0] = FilePaths.getFilePaths ( atmsPath, "A1TLPBK??B.png" );
            if( DACSEnvironment.DACSRegistry.IsTargetVersion() )
            {
                // For target and Jalvavia versions the extra files are passed first, then entries
                // 3 and 0 of the combined array are exchanged; for example [a, b, c, d, e] becomes
                // [d, b, c, a, e]. The combined list needs at least four entries, or the swap
                // throws IndexOutOfRangeException.
                m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                    FilePaths.getFilePaths( atmsPath, "A6TLPBK??B.png" ), 
                    m_paintMediumTextureFileName[4][0] );

                // This is a get out of jail free card
                string temp = m_paintMediumTextureFileName[4][0][3];
                m_paintMediumTextureFileName[4][0][3] = m_paintMediumTextureFileName[4][0][0];
                m_paintMediumTextureFileName[4][0][0] = temp;
            }
            else if ( DACSEnvironment.DACSRegistry.IsJalvaviaVersion() )
            {
                m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                    FilePaths.getFilePaths( atmsPath, "A7TLPBK??B.png" ), 
                    m_paintMediumTextureFileName[4][0] );

                // This is a get out of jail free card
                string temp = m_paintMediumTextureFileName[4][0][3];
                m_paintMediumTextureFileName[4][0][3] = m_paintMediumTextureFileName[4][0][0];
                m_paintMediumTextureFileName[4][0][0] = temp;
            }
        }
        else if ( m_AcsActive == AcsID.AcsRalvovik )
        {
            atmsPath = FilePaths.RalvovikDrawingToolsPaintBucket + "/" ;
            // The other sets list the single base file A1TLPBK01B.png first, followed by all of
            // their own paint bucket files.
            m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintBucket + "/" , "A1TLPBK01B.png" ), 
                FilePaths.getFilePaths( atmsPath, "A2TLPB*.png" ) );
        }
        else if ( m_AcsActive == AcsID.AcsTalrefen )
        {
            atmsPath = FilePaths.TalrefenDrawingToolsPaintBucket + "/" ;
            m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintBucket + "/" , "A1TLPBK01B.png" ), 
                FilePaths.getFilePaths( atmsPath, "A5TLPB*.png" ) );
        }
        else if ( m_AcsActive == AcsID.AcsDino )
        {
            atmsPath = FilePaths.DinoDrawingToolsPaintBucket + "/" ;
            m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintBucket + "/" , "A1TLPBK01B.png" ), 
                FilePaths.getFilePaths( atmsPath, "A3TLPB*.png" ) );
        }
        else if ( m_AcsActive == AcsID.AcsPritevio )
        {
            atmsPath = FilePaths.PritevioDrawingToolsPaintBucket + "/" ;
            m_paintMediumTextureFileName[4][0] = FilePaths.catenateFileLists(
                FilePaths.getFilePaths( FilePaths.BaseDrawingToolsPaintBucket + "/" , "A1TLPBK01B.png" ), 
                FilePaths.getFilePaths( atmsPath, "A4TLPB*.png" ) );
        }


    }

    /// <summary>
    /// Eraser, tool slot 5, works like the pencil: base textures and icons for every set, with
    /// m_eraserSound attached.
    /// </summary>
    private static void LoadEraserMediumLookupTables()
    {
    
		string atmsPath      = FilePaths.BaseDrawingToolsEraser ;
		string atmsMenuPath  = atmsPath + "/ToolMenu/Erase_style_icons";

		m_paintMediumTextureFileName[5] = new string[1][];
		m_paintMediumMenuBtnFileName[5] = new string[1][];

		m_paintMediumSoundFileName[5] = new string[1][];

	    m_paintMediumTextureFileName[5][0] = FilePaths.getFilePaths( atmsPath, "A1TLERS0*.png" );
	    m_paintMediumMenuBtnFileName[5][0] = FilePaths.getFilePaths( atmsMenuPath, "*.png" );
	    m_paintMediumSoundFileName[5][0] = m_eraserSound;
    }

    protected static void LoadCursorLookupTable()
    {
        // Seven cursors indexed like the m_*_INDEX constants: 0 pencil through 5 eraser, then 6
        // for the generic cursor that m_ARROW_INDEX selects.
        m_cursorTextureFileName = new string[7];

        m_cursorTextureFileName[0] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsPencil, "A1TLPENCSR.png" );
        m_cursorTextureFileName[1] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsPaintbrush, "A1TLPABCSR.png" );
        m_cursorTextureFileName[2] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsSprayPaint, "A1TLSPRCSR.png" );
        m_cursorTextureFileName[3] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsStamper, "A1TLSTACSR.png" );
        m_cursorTextureFileName[4] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsPaintBucket, "A1TLPBKCSR.png" );
        m_cursorTextureFileName[5] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingToolsEraser, "A1TLERSCSR.png" );
        m_cursorTextureFileName[6] = FilePaths.getSingleFilePath ( FilePaths.BaseDrawingTools, "A1TLCURSOR.png" );
    }


    #endregion

    #region Console Control Functions

    #region Helper Functions For Button Controls
    /// <summary>
    /// Size factors picked by index: pencil and eraser start at index 0 (0.1111), and brush,
    /// stamper and type at index 1 (0.3333).
    /// </summary>
    protected static float[] m_toolSize = new float[] { 0.1111f, 0.3333f, 0.6666f, 1.0f };
    protected static int m_toolSizePencil = 0;
    protected static int m_toolSizeErase = 0;
    protected static int m_toolSizeBrush = 1;
    protected static int m_toolSizeStamper = 1;
    protected static int m_toolSizeType = 1;
    /// <summary>
    /// Spray has its own three-factor table; m_sizeSprayIndex 1 selects 0.6666.
    /// </summary>
    protected static float[] m_toolSizeSpray = new float[3] { 0.3333f, 0.6666f, 1.9998f };	// circle and burst need no more then 0.5f
    protected static int m_sizeSprayIndex = 1;
    public static string m_globalSound = null;					// Global sound package string.
    public static int[] m_visitProj = new int[100];			// What projects have been visited so far...

    /// <summary>
    /// Static, so one remembered project is shared by all nodes; it stays null until something
    /// assigns it.
    /// </summary>
    protected static DACS.Nodes.Projects.Project m_rememberedProject = null;
    public static ConsoleButton m_console = ConsoleButton.Nothing;

    protected static int m_toolShape = 0;  					// 0 round 1 square is index for arrow tool shape
    protected static int m_isShift = 0;					// 0 no shift, 1 second line shape shift

    #endregion
    #endregion
} // class Node
} // namespace DACS.Nodes
