using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DACS {
    /// <summary>
    /// Provides all the well-known file paths that DACS uses.
    /// </summary>
    /// <remarks>
    /// Absolutely all file paths that DACS needs should be defined here.
    /// This is the one place we can go to when we need to know
    /// what file path contains what pack, folder or file.
    /// </remarks>
    public class FilePaths {

        /// <summary>
        /// Group 1 holds the digits after a leading k or K; getFPAccessoryNumberFromName reads it.
        /// </summary>
        private static Regex accessoryNumberRegex = new Regex(@"^[kK](\d+)");
        /// <summary>
        /// Existing names are parsed at this width, so changing it changes which of them count as
        /// numbered.
        /// </summary>
        private const int digitsInSeqNumber = 6;
        /// <summary>
        /// Used for the program and data paths and in buildPaths. The artwork and user paths below
        /// are joined with "/", which Windows also accepts.
        /// </summary>
        private static readonly string separator = Path.DirectorySeparatorChar.ToString();
        public const float ARROW_PUSHDOWN_PIXELS = 3.0f;  // offsetY of pushed-down arrow buttons

        ////////// GENERAL FILE PATHS //////////
        public static readonly string WindowsProgramFiles;
        public static readonly string WindowsCommonApplicationData;
        public static readonly string WindowsThisUserApplicationData;
        public static readonly string WindowsThisUserMyDocuments;
        public static readonly string WindowsThisUserMyPictures;
        public static readonly string companyName;
        public static readonly string productName;
        public static readonly string productVersion;
        /// <summary>
        /// Read once by the static constructor, so setting it later does not change productVersion.
        /// </summary>
        public static int versionFieldCount = 2;
        /// <summary>
        /// The path to DACS's versioned program files directory.
        /// </summary>
        public static readonly string DACSProgramFilesExe;
        /// <summary>
        /// The path to DACS's program files directory that holds the art assets.
        /// </summary>
        public static readonly string DACSProgramFilesArtAssets;

        ////////// DACS PRIVATE DATA FILE PATHS //////////
        /// <summary>
        /// The path to DACS's directory that contains data used by all users.
        /// </summary>
        public static readonly string DACSCommonApplicationData;
        /// <summary>
        /// The path to DACS's directory that contains data used by the current user.
        /// </summary>
        public static readonly string DACSThisUserApplicationData;
        /// <summary>
        /// The path to DACS's directory that contains user documents.
        /// This will always be a sub-directory of the current user's
        /// <see cref="WindowsThisUserMyDocuments"/> directory.
        /// </summary>
        public static readonly string DACSThisUserMyDocuments;
        /// <summary>
        /// The path to DACS's directory that contains user pictures.
        /// This will always be a sub-directory of the current user's
        /// <see cref="WindowsThisUserMyPictures"/> directory.
        /// </summary>
        public static readonly string DACSThisUserMyPictures;

        //BASE FILE PATHS:

        ////////// BASE GENERAL FILE PATHS //////////
        /// <summary>
        /// The path to BASE's password-set artwork directory.
        /// </summary>
        public static readonly string BasePasswordSet;
        /// <summary>
        /// The path to BASE's create-password artwork directory.
        /// </summary>
        public static readonly string BaseCreatePassword;
        /// <summary>
        /// The path to BASE's enter-password artwork directory.
        /// </summary>
        public static readonly string BaseEnterPassword;
        /// <summary>
        /// The path to BASE's root resource directory.
        /// </summary>
        public static readonly string BaseArtResources;

        ////////// BASE INTRO FILE PATHS //////////
        /// <summary>
        /// The path to BASE's root artwork directory.
        /// </summary>
        public static readonly string BaseArt;
        /// <summary>
        /// The path to BASE's main menu artwork directory.
        /// </summary>
        public static readonly string BaseIntro;

        ////////// BASE DRAWING TOOL FILE PATHS //////////
        /// <summary>
        /// The path to BASE's drawing tool artwork directory.
        /// </summary>
        public static readonly string BaseDrawingTools;

        //pencil files:
        /// <summary>
        /// The path to BASE's pencil artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsPencil;

        //paint brush files:
        /// <summary>
        /// BASE's paintbrush artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsPaintbrush;

        //spray paint brush files:
        /// <summary>
        /// BASE's spray paint artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsSprayPaint;

        //eraser files:
        /// <summary>
        /// BASE's eraser artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsEraser;

        //undo files:
        /// <summary>
        /// BASE's undo artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsUndo;

        //Free-Style Erase (FSE) files:
        /// <summary>
        /// The path to BASE's free-style erase (FSE) artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsFSE;

        //background files:
        /// <summary>
        /// BASE's background artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsBackground;

        //stamper files:
        /// <summary>
        /// BASE's stamper artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsStamper;

        //paint bucket files:
        /// <summary>
        /// BASE's paint bucket artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsPaintBucket;

        //type files:
        /// <summary>
        /// BASE's type artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsType;
        /// <summary>
        /// BASE's type Arial artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeArial;
        /// <summary>
        /// BASE's type Arial Unicode artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeArialUnicode;
        /// <summary>
        /// BASE's type Times New Roman artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeTimes;
        /// <summary>
        /// BASE's type Times New Roman Unicode artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeTimesUnicode;
        /// <summary>
        /// BASE's type Arial Italic artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeItalic;
        /// <summary>
        /// BASE's type Arial Italic Unicode artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeItalicUnicode;
        /// <summary>
        /// BASE's type Arial Black artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeImpact;
        /// <summary>
        /// BASE's type Arial Black Unicode artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsTypeImpactUnicode;

        //Special Effects (SFX) files:
        /// <summary>
        /// The path to BASE's special effects (SFX) artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsSpecialEffects;

        //color palette files:
        /// <summary>
        /// BASE's color palette artwork directory.
        /// </summary>
        public static readonly string BaseDrawingToolsColorPalette;

        ////////// BASE UTILITY FILE PATHS //////////
        /// <summary>
        /// The path to BASE's utilities artwork directory.
        /// </summary>
        public static readonly string BaseUtilities;

        //child-only utility files:
        /// <summary>
        /// The path to BASE's child-only utility artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesChild;

        //parent-only utility files:
        /// <summary>
        /// The path to BASE's parent-only utility artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParent;

        //print controls files:
        /// <summary>
        /// The path to BASE's print controls artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentPrintControls;

        //image-import files:
        /// <summary>
        /// The path to BASE's image-import artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentImport;

        //password-change file:
        /// <summary>
        /// The path to BASE's password-change artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentPasswordSet;

        //help file:
        /// <summary>
        /// The path to BASE's help artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentHelp;
        /// <summary>
        /// BASE's artwork directory containing all of the help questions.
        /// </summary>
        public static readonly string BaseUtilitiesParentHelpQuestions;
        /// <summary>
        /// BASE's artwork directory containing all of the help answers.
        /// </summary>
        public static readonly string BaseUtilitiesParentHelpAnswers;

        //share file:
        /// <summary>
        /// The path to BASE's share artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentShare;

        //version-information file:
        /// <summary>
        /// BASE's version-information artwork directory.
        /// </summary>
        public static readonly string BaseUtilitiesParentVersion;

        ////////// BASE PROJECT-STUDIO FILE PATHS //////////
        /// <summary>
        /// The path to BASE's project studio artwork directory.
        /// </summary>
        public static readonly string BaseProjectStudio;

        //project studio main menu file:
        /// <summary>
        /// The path to BASE's project studio main menu artwork directory.
        /// </summary>
        public static readonly string BaseProjectStudioMenu;
        /// <summary>
        /// The path to BASE's project step icon artwork directory.
        /// </summary>
        public static readonly string BaseProjectStepIcons;

        // COLORING PAGES //
        /// <summary>
        /// The path to BASE's coloring pages artwork directory.
        /// </summary>
        public static readonly string BaseColoringPages;
        /// <summary>
        /// BASE's coloring pages mask artwork directory.
        /// </summary>
        public static readonly string BaseColoringPagesMasks;

        // DOT2DOT //
        /// <summary>
        /// The path to BASE's Dot2Dot artwork directory.
        /// </summary>
        public static readonly string BaseDot2Dot;
        /// <summary>
        /// The path to BASE's Dot2Dot masks artwork directory.
        /// </summary>
        public static readonly string BaseDot2DotMasks;

        // UTILITY DIALOG //
        /// <summary>
        /// The path to BASE's Utility Dialog artwork directory.
        /// </summary>
        public static readonly string BaseUtilityDialog;
        /// <summary>
        /// The path to BASE's Instructions Dialog artwork directory.
        /// </summary>
        public static readonly string BaseInstructionsDialog;
        /// <summary>
        /// The path to BASE's Print Dialog artwork directory.
        /// </summary>
        public static readonly string BasePrintDialog;
        /// <summary>
        /// The path to BASE's Save Dialog artwork directory.
        /// </summary>
        public static readonly string BaseSaveDialog;
        /// <summary>
        /// The path to BASE's Delete Dialog artwork directory.
        /// </summary>
        public static readonly string BaseDeleteDialog;

        // PAPER PROJECTS //
        /// <summary>
        /// The path to BASE's paper projects artwork directory.
        /// </summary>
        public static readonly string BasePaperProjects;
        /// <summary>
        /// The path to BASE's paper projects intro artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsIntro;
        /// <summary>
        /// The path to BASE's paper project menu artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsMenu;
        /// <summary>
        /// The path to BASE's paper project greeting card artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsGreetingCard;
        /// <summary>
        /// The path to BASE's paper project envelope artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsEnvelope;
        /// <summary>
        /// The path to BASE's paper project certificate artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsCertificate;
        /// <summary>
        /// The path to BASE's paper project notepad artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsNotepaper;
        /// <summary>
        /// The path to BASE's paper project calendar artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsCalendar;

        /// <summary>
        /// The path to BASE's paper project instruction folder artwork directory.
        /// </summary>
        public static readonly string BasePaperProjectsInstructionFolder;

        /// <summary>
        /// The path to BASE's paper projects Yes/No artwork directory.
        /// </summary>
        public static readonly string BaseYesNoDialog;

        //crafts
        /// <summary>
        /// The path to BASE's crafts artwork directory.
        /// </summary>
        public static readonly string BaseCrafts;
        /// <summary>
        /// The path to BASE's crafts intro artwork directory.
        /// </summary>
        public static readonly string BaseCraftsIntro;
        /// <summary>
        /// The path to BASE's crafts menu artwork directory.
        /// </summary>
        public static readonly string BaseCraftsMenu;
        /// <summary>
        /// The path to BASE's crafts Picture Frame artwork directory.
        /// </summary>
        public static readonly string BaseCraftsPictureFrame;
        /// <summary>
        /// The path to BASE's crafts Paper People artwork directory.
        /// </summary>
        public static readonly string BaseCraftsPaperPeople;
        /// <summary>
        /// The path to BASE's crafts Paper Airplane artwork directory.
        /// </summary>
        public static readonly string BaseCraftsPaperAirplane;
        /// <summary>
        /// The path to BASE's crafts Paper Flower artwork directory.
        /// </summary>
        public static readonly string BaseCraftsPaperFlower;
        /// <summary>
        /// The path to BASE's crafts Pencil Holder artwork directory.
        /// </summary>
        public static readonly string BaseCraftsPencilHolder;
        /// <summary>
        /// The path to BASE's crafts Jumping Frog artwork directory.
        /// </summary>
        public static readonly string BaseCraftsJumpingFrog;
        /// <summary>
        /// The path to BASE's crafts Mobile artwork directory.
        /// </summary>
        public static readonly string BaseCraftsMobile;

        //create a party
        /// <summary>
        /// The path to BASE's create-a-party artwork directory.
        /// </summary>
        public static readonly string BaseCreateAParty;
        /// <summary>
        /// The path to BASE's create-a-party intro artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyIntro;
        /// <summary>
        /// The path to BASE's create-a-party Menu artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyMenu;
        /// <summary>
        /// The path to BASE's create-a-party invitation artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyInvitation;
        /// <summary>
        /// The path to BASE's create-a-party crown artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyCrown;
        /// <summary>
        /// The path to BASE's create-a-party party-hat artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyPartyHat;
        /// <summary>
        /// The path to BASE's create-a-party party-sign artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyPartySign;
        /// <summary>
        /// The path to BASE's create-a-party gift-tag artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyGiftTag;
        /// <summary>
        /// The path to BASE's create-a-party name-cards artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyNameCards;
        /// <summary>
        /// The path to BASE's create-a-party placemat artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyPlacemat;
        /// <summary>
        /// The path to BASE's create-a-party party-menu artwork directory.
        /// </summary>
        public static readonly string BaseCreateAPartyPartyMenu;

        //create-a-Book
        /// <summary>
        /// The path to BASE's create-a-Book artwork directory.
        /// </summary>
        public static readonly string BaseCreateABook;
        /// <summary>
        /// The path to BASE's create-a-Book Menu artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookMenu;
        /// <summary>
        /// The path to BASE's create-a-Book Title Page artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookTitlePage;
        /// <summary>
        /// The path to BASE's create-a-Book Picture Type Page artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookPictureTypePage;
        /// <summary>
        /// The path to BASE's create-a-Book Type Page artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookTypePage;
        /// <summary>
        /// The path to BASE's create-a-Book Comic Page artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookComicPage;
        /// <summary>
        /// The path to BASE's create-a-Book Blank Page artwork directory.
        /// </summary>
        public static readonly string BaseCreateABookBlankPage;

        //buddy animation
        /// <summary>
        /// The path to BASE's buddy animation artwork directory.
        /// </summary>
        public static readonly string BaseBuddyAnimation;

        public static readonly string BaseAudio;
        public static readonly string BaseAudioBuild;
        public static readonly string BaseSpeech;
        public static readonly string BaseSpeechFiles;
        public static readonly string BaseMusic;
        public static readonly string BaseMusicFiles;
        public static readonly string BaseSfx;
        public static readonly string BaseSfxFiles;
        public static readonly string BaseSilence;


        //RALVOVIK
        public static readonly string RalvovikArtResources;
        //RALVOVIK INTRO FILE PATHS
        /// <summary>
        /// The path to Ralvovik's root artwork directory.
        /// </summary>
        public static readonly string RalvovikArt;
        /// <summary>
        /// The path to Ralvovik's main menu artwork directory.
        /// </summary>
        public static readonly string RalvovikIntro;

        //RALVOVIK DRAWING TOOL FILE PATHS//////////
        /// <summary>
        /// The path to Ralvovik's drawing tool artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingTools;

        //pencil files:
        /// <summary>
        /// The path to Ralvovik's pencil artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsPencil;

        //paint brush files:
        /// <summary>
        /// Ralvovik's paintbrush artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsPaintbrush;

        //spray paint brush files:
        /// <summary>
        /// Ralvovik's spray paint artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsSprayPaint;

        //eraser files:
        /// <summary>
        /// Ralvovik's eraser artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsEraser;

        //undo files:
        /// <summary>
        /// Ralvovik's undo artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsUndo;

        //Free-Style Erase (FSE) files:
        /// <summary>
        /// The path to Ralvovik's free-style erase (FSE) artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsFSE;

        //background files:
        /// <summary>
        /// Ralvovik's background artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsBackground;

        //stamper files:
        /// <summary>
        /// Ralvovik's stamper artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsStamper;

        //paint bucket files:
        /// <summary>
        /// Ralvovik's paint bucket artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsPaintBucket;

        //type files:
        /// <summary>
        /// Ralvovik's type artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsType;

        //Special Effects (SFX) files:
        /// <summary>
        /// The path to Ralvovik's special effects (SFX) artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsSpecialEffects;

        //color palette files:
        /// <summary>
        /// Ralvovik's color palette artwork directory.
        /// </summary>
        public static readonly string RalvovikDrawingToolsColorPalette;

        //RALVOVIK UTILITY FILE PATHS//////////
        /// <summary>
        /// The path to Ralvovik's utilities artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilities;

        //child-only utility files:
        /// <summary>
        /// The path to Ralvovik's child-only utility artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesChild;

        //parent-only utility files:
        /// <summary>
        /// The path to Ralvovik's parent-only utility artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesParent;

        //print controls files:
        /// <summary>
        /// The path to Ralvovik's print controls artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesParentPrintControls;

        //image-import files:
        /// <summary>
        /// The path to Ralvovik's image-import artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesParentImport;

        //password-change file:
        /// <summary>
        /// The path to Ralvovik's password-change artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesParentPasswordSet;

        //share file:
        /// <summary>
        /// The path to Ralvovik's share artwork directory.
        /// </summary>
        public static readonly string RalvovikUtilitiesParentShare;

        //RALVOVIK PROJECT-STUDIO FILE PATHS//////////
        /// <summary>
        /// The path to Ralvovik's project studio artwork directory.
        /// </summary>
        public static readonly string RalvovikProjectStudio;

        //project studio main menu file:
        /// <summary>
        /// The path to Ralvovik's project studio main menu artwork directory.
        /// </summary>
        public static readonly string RalvovikProjectStudioMenu;

        // COLORING PAGES //
        public static readonly string RalvovikColoringPages;
        public static readonly string RalvovikColoringPagesMasks;

        // DOT2DOT //
        public static readonly string RalvovikDot2Dot;
        public static readonly string RalvovikDot2DotMasks;

        // PAPER PROJECTS //
        public static readonly string RalvovikPaperProjects;
        public static readonly string RalvovikPaperProjectsIntro;
        public static readonly string RalvovikPaperProjectsMenu;
        public static readonly string RalvovikPaperProjectsGreetingCard;
        public static readonly string RalvovikPaperProjectsEnvelope;
        public static readonly string RalvovikPaperProjectsCertificate;
        public static readonly string RalvovikPaperProjectsNotepaper;
        public static readonly string RalvovikPaperProjectsCalendar;
        public static readonly string RalvovikPaperProjectsInstructionFolder;
        public static readonly string RalvovikYesNoDialog;

        //crafts
        public static readonly string RalvovikCrafts;
        public static readonly string RalvovikCraftsIntro;
        public static readonly string RalvovikCraftsMenu;
        public static readonly string RalvovikCraftsPictureFrame;
        public static readonly string RalvovikCraftsPaperPeople;
        public static readonly string RalvovikCraftsPaperAirplane;
        public static readonly string RalvovikCraftsPaperFlower;
        public static readonly string RalvovikCraftsPencilHolder;
        public static readonly string RalvovikCraftsJumpingFrog;
        public static readonly string RalvovikCraftsMobile;

        //create a party
        public static readonly string RalvovikCreateAParty;
        public static readonly string RalvovikCreateAPartyIntro;
        public static readonly string RalvovikCreateAPartyMenu;
        public static readonly string RalvovikCreateAPartyInvitation;
        public static readonly string RalvovikCreateAPartyCrown;
        public static readonly string RalvovikCreateAPartyPartyHat;
        public static readonly string RalvovikCreateAPartyPartySign;
        public static readonly string RalvovikCreateAPartyGiftTag;
        public static readonly string RalvovikCreateAPartyNameCards;
        public static readonly string RalvovikCreateAPartyPlacemat;
        public static readonly string RalvovikCreateAPartyPartyMenu;

        //create-a-Book
        public static readonly string RalvovikCreateABook;
        public static readonly string RalvovikCreateABookMenu;
        public static readonly string RalvovikCreateABookTitlePage;
        public static readonly string RalvovikCreateABookPictureTypePage;
        public static readonly string RalvovikCreateABookTypePage;
        public static readonly string RalvovikCreateABookComicPage;
        public static readonly string RalvovikCreateABookBlankPage;

        //project (Campfire and Beach) icons       
        public static readonly string RalvovikProjects;
        public static readonly string RalvovikProjectsMenu;
        public static readonly string RalvovikProjectsIntro;
        public static readonly string RalvovikProjectsDolls;
        public static readonly string RalvovikProjectsDollOutfits;
        public static readonly string RalvovikProjectsBibbleMask;
        public static readonly string RalvovikProjectsPendant;
        public static readonly string RalvovikProjectsScrapbook;
        public static readonly string RalvovikProjectsScrapbookMenu;

        //buddy animation
        public static readonly string RalvovikBuddyAnimation;

        public static readonly string RalvovikAudio;
        public static readonly string RalvovikAudioBuild;
        public static readonly string RalvovikSpeech;
        public static readonly string RalvovikSpeechFiles;
        public static readonly string RalvovikMusic;
        public static readonly string RalvovikMusicFiles;
        public static readonly string RalvovikSfx;
        public static readonly string RalvovikSfxFiles;

        //TALREFEN
        public static readonly string TalrefenArtResources;
        //TALREFEN INTRO FILE PATHS
        /// <summary>
        /// The path to Talrefen's root artwork directory.
        /// </summary>
        public static readonly string TalrefenArt;
        /// <summary>
        /// The path to Talrefen's main menu artwork directory.
        /// </summary>
        public static readonly string TalrefenIntro;

        //TALREFEN DRAWING TOOL FILE PATHS//////////
        /// <summary>
        /// The path to Talrefen's drawing tool artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingTools;

        //pencil files:
        /// <summary>
        /// The path to Talrefen's pencil artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsPencil;

        //paint brush files:
        /// <summary>
        /// Talrefen's paintbrush artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsPaintbrush;

        //spray paint brush files:
        /// <summary>
        /// Talrefen's spray paint artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsSprayPaint;

        //eraser files:
        /// <summary>
        /// Talrefen's eraser artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsEraser;

        //undo files:
        /// <summary>
        /// Talrefen's undo artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsUndo;

        //Free-Style Erase (FSE) files:
        /// <summary>
        /// The path to Talrefen's free-style erase (FSE) artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsFSE;

        //background files:
        /// <summary>
        /// Talrefen's background artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsBackground;

        //stamper files:
        /// <summary>
        /// Talrefen's stamper artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsStamper;

        //paint bucket files:
        /// <summary>
        /// Talrefen's paint bucket artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsPaintBucket;

        //type files:
        /// <summary>
        /// Talrefen's type artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsType;

        //Special Effects (SFX) files:
        /// <summary>
        /// The path to Talrefen's special effects (SFX) artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsSpecialEffects;

        //color palette files:
        /// <summary>
        /// Talrefen's color palette artwork directory.
        /// </summary>
        public static readonly string TalrefenDrawingToolsColorPalette;

        //TALREFEN UTILITY FILE PATHS//////////
        /// <summary>
        /// The path to Talrefen's utilities artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilities;

        //child-only utility files:
        /// <summary>
        /// The path to Talrefen's child-only utility artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesChild;

        //parent-only utility files:
        /// <summary>
        /// The path to Talrefen's parent-only utility artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesParent;

        //print controls files:
        /// <summary>
        /// The path to Talrefen's print controls artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesParentPrintControls;

        //image-import files:
        /// <summary>
        /// The path to Talrefen's image-import artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesParentImport;

        //password-change file:
        /// <summary>
        /// The path to Talrefen's password-change artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesParentPasswordSet;

        //share file:
        /// <summary>
        /// The path to Talrefen's share artwork directory.
        /// </summary>
        public static readonly string TalrefenUtilitiesParentShare;

        //TALREFEN PROJECT-STUDIO FILE PATHS//////////
        /// <summary>
        /// The path to Talrefen's project studio artwork directory.
        /// </summary>
        public static readonly string TalrefenProjectStudio;

        //project studio main menu file:
        /// <summary>
        /// The path to Talrefen's project studio main menu artwork directory.
        /// </summary>
        public static readonly string TalrefenProjectStudioMenu;

        // COLORING PAGES //
        public static readonly string TalrefenColoringPages;
        public static readonly string TalrefenColoringPagesMasks;

        // DOT2DOT //
        public static readonly string TalrefenDot2Dot;
        public static readonly string TalrefenDot2DotMasks;

        // PAPER PROJECTS //
        public static readonly string TalrefenPaperProjects;
        public static readonly string TalrefenPaperProjectsIntro;
        public static readonly string TalrefenPaperProjectsMenu;
        public static readonly string TalrefenPaperProjectsGreetingCard;
        public static readonly string TalrefenPaperProjectsEnvelope;
        public static readonly string TalrefenPaperProjectsCertificate;
        public static readonly string TalrefenPaperProjectsNotepaper;
        public static readonly string TalrefenPaperProjectsCalendar;
        public static readonly string TalrefenPaperProjectsInstructionFolder;
        public static readonly string TalrefenYesNoDialog;

        //crafts
        public static readonly string TalrefenCrafts;
        public static readonly string TalrefenCraftsIntro;
        public static readonly string TalrefenCraftsMenu;
        public static readonly string TalrefenCraftsPictureFrame;
        public static readonly string TalrefenCraftsPaperPeople;
        public static readonly string TalrefenCraftsPaperAirplane;
        public static readonly string TalrefenCraftsPaperFlower;
        public static readonly string TalrefenCraftsPencilHolder;
        public static readonly string TalrefenCraftsJumpingFrog;
        public static readonly string TalrefenCraftsMobile;

        //create a party
        public static readonly string TalrefenCreateAParty;
        public static readonly string TalrefenCreateAPartyIntro;
        public static readonly string TalrefenCreateAPartyMenu;
        public static readonly string TalrefenCreateAPartyInvitation;
        public static readonly string TalrefenCreateAPartyCrown;
        public static readonly string TalrefenCreateAPartyPartyHat;
        public static readonly string TalrefenCreateAPartyPartySign;
        public static readonly string TalrefenCreateAPartyGiftTag;
        public static readonly string TalrefenCreateAPartyNameCards;
        public static readonly string TalrefenCreateAPartyPlacemat;
        public static readonly string TalrefenCreateAPartyPartyMenu;

        //create-a-Book
        public static readonly string TalrefenCreateABook;
        public static readonly string TalrefenCreateABookMenu;
        public static readonly string TalrefenCreateABookTitlePage;
        public static readonly string TalrefenCreateABookPictureTypePage;
        public static readonly string TalrefenCreateABookTypePage;
        public static readonly string TalrefenCreateABookComicPage;
        public static readonly string TalrefenCreateABookBlankPage;

        //project (Campfire and Beach) icons        
        public static readonly string TalrefenProjects;
        public static readonly string TalrefenProjectsMenu;
        public static readonly string TalrefenProjectsIntro;
        public static readonly string TalrefenProjectsAnimalFactsCard;
        public static readonly string TalrefenProjectsJungleDiorama;
        public static readonly string TalrefenProjectsBadge;
        public static readonly string TalrefenProjectsScope;
        public static readonly string TalrefenProjectsAlbum;
        public static readonly string TalrefenProjectsAlbumMenu;

        //buddy animation
        public static readonly string TalrefenBuddyAnimation;

        public static readonly string TalrefenAudio;
        public static readonly string TalrefenAudioBuild;
        public static readonly string TalrefenSpeech;
        public static readonly string TalrefenSpeechFiles;
        public static readonly string TalrefenMusic;
        public static readonly string TalrefenMusicFiles;
        public static readonly string TalrefenSfx;
        public static readonly string TalrefenSfxFiles;

        //DINO
        public static readonly string DinoArtResources;
        //DINO INTRO FILE PATHS
        /// <summary>
        /// The path to Dino's root artwork directory.
        /// </summary>
        public static readonly string DinoArt;
        /// <summary>
        /// The path to Dino's main menu artwork directory.
        /// </summary>
        public static readonly string DinoIntro;

        //DINO DRAWING TOOL FILE PATHS//////////
        /// <summary>
        /// The path to Dino's drawing tool artwork directory.
        /// </summary>
        public static readonly string DinoDrawingTools;

        //pencil files:
        /// <summary>
        /// The path to Dino's pencil artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsPencil;

        //paint brush files:
        /// <summary>
        /// Dino's paintbrush artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsPaintbrush;

        //spray paint brush files:
        /// <summary>
        /// Dino's spray paint artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsSprayPaint;

        //eraser files:
        /// <summary>
        /// Dino's eraser artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsEraser;

        //undo files:
        /// <summary>
        /// Dino's undo artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsUndo;

        //Free-Style Erase (FSE) files:
        /// <summary>
        /// The path to Dino's free-style erase (FSE) artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsFSE;

        //background files:
        /// <summary>
        /// Dino's background artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsBackground;

        //stamper files:
        /// <summary>
        /// Dino's stamper artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsStamper;

        //paint bucket files:
        /// <summary>
        /// Dino's paint bucket artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsPaintBucket;

        //type files:
        /// <summary>
        /// Dino's type artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsType;

        //Special Effects (SFX) files:
        /// <summary>
        /// The path to Dino's special effects (SFX) artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsSpecialEffects;

        //color palette files:
        /// <summary>
        /// Dino's color palette artwork directory.
        /// </summary>
        public static readonly string DinoDrawingToolsColorPalette;

        //DINO UTILITY FILE PATHS//////////
        /// <summary>
        /// The path to Dino's utilities artwork directory.
        /// </summary>
        public static readonly string DinoUtilities;

        //child-only utility files:
        /// <summary>
        /// The path to Dino's child-only utility artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesChild;

        //parent-only utility files:
        /// <summary>
        /// The path to Dino's parent-only utility artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesParent;

        //print controls files:
        /// <summary>
        /// The path to Dino's print controls artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesParentPrintControls;

        //image-import files:
        /// <summary>
        /// The path to Dino's image-import artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesParentImport;

        //password-change file:
        /// <summary>
        /// The path to Dino's password-change artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesParentPasswordSet;

        //share file:
        /// <summary>
        /// The path to Dino's share artwork directory.
        /// </summary>
        public static readonly string DinoUtilitiesParentShare;

        //DINO PROJECT-STUDIO FILE PATHS//////////
        /// <summary>
        /// The path to Dino's project studio artwork directory.
        /// </summary>
        public static readonly string DinoProjectStudio;

        //project studio main menu file:
        /// <summary>
        /// The path to Dino's project studio main menu artwork directory.
        /// </summary>
        public static readonly string DinoProjectStudioMenu;


        // COLORING PAGES //
        public static readonly string DinoColoringPages;
        public static readonly string DinoColoringPagesMasks;

        // DOT2DOT //
        public static readonly string DinoDot2Dot;
        public static readonly string DinoDot2DotMasks;

        // PAPER PROJECTS //
        public static readonly string DinoPaperProjects;
        public static readonly string DinoPaperProjectsIntro;
        public static readonly string DinoPaperProjectsMenu;
        public static readonly string DinoPaperProjectsGreetingCard;
        public static readonly string DinoPaperProjectsEnvelope;
        public static readonly string DinoPaperProjectsCertificate;
        public static readonly string DinoPaperProjectsNotepaper;
        public static readonly string DinoPaperProjectsCalendar;
        public static readonly string DinoPaperProjectsInstructionFolder;
        public static readonly string DinoYesNoDialog;

        //crafts
        public static readonly string DinoCrafts;
        public static readonly string DinoCraftsIntro;
        public static readonly string DinoCraftsMenu;
        public static readonly string DinoCraftsPictureFrame;
        public static readonly string DinoCraftsPaperPeople;
        public static readonly string DinoCraftsPaperAirplane;
        public static readonly string DinoCraftsPaperFlower;
        public static readonly string DinoCraftsPencilHolder;
        public static readonly string DinoCraftsJumpingFrog;
        public static readonly string DinoCraftsMobile;

        //create a party
        public static readonly string DinoCreateAParty;
        public static readonly string DinoCreateAPartyIntro;
        public static readonly string DinoCreateAPartyMenu;
        public static readonly string DinoCreateAPartyInvitation;
        public static readonly string DinoCreateAPartyCrown;
        public static readonly string DinoCreateAPartyPartyHat;
        public static readonly string DinoCreateAPartyPartySign;
        public static readonly string DinoCreateAPartyGiftTag;
        public static readonly string DinoCreateAPartyNameCards;
        public static readonly string DinoCreateAPartyPlacemat;
        public static readonly string DinoCreateAPartyPartyMenu;

        //create-a-Book
        public static readonly string DinoCreateABook;
        public static readonly string DinoCreateABookMenu;
        public static readonly string DinoCreateABookTitlePage;
        public static readonly string DinoCreateABookPictureTypePage;
        public static readonly string DinoCreateABookTypePage;
        public static readonly string DinoCreateABookComicPage;
        public static readonly string DinoCreateABookBlankPage;

        //project (Campfire and Beach) icons
        public static readonly string DinoProjects;
        public static readonly string DinoProjectsMenu;
        public static readonly string DinoProjectsIntro;
        public static readonly string DinoProjectsMask;
        public static readonly string DinoProjectsCard;
        public static readonly string DinoProjectsFingerPuppets;
        public static readonly string DinoProjectsFlipbook;
        public static readonly string DinoProjectsGlider;

        //buddy animation
        public static readonly string DinoBuddyAnimation;

        public static readonly string DinoAudio;
        public static readonly string DinoAudioBuild;
        public static readonly string DinoSpeech;
        public static readonly string DinoSpeechFiles;
        public static readonly string DinoMusic;
        public static readonly string DinoMusicFiles;
        public static readonly string DinoSfx;
        public static readonly string DinoSfxFiles;

        //PRITEVIO
        public static readonly string PritevioArtResources;
        //PRITEVIO INTRO FILE PATHS
        /// <summary>
        /// The path to Pritevio's root artwork directory.
        /// </summary>
        public static readonly string PritevioArt;        
        /// <summary>
        /// The path to Pritevio's main menu artwork directory.
        /// </summary>
        public static readonly string PritevioIntro;

        //PRITEVIO DRAWING TOOL FILE PATHS//////////
        /// <summary>
        /// The path to Pritevio's drawing tool artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingTools;

        //pencil files:
        /// <summary>
        /// The path to Pritevio's pencil artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsPencil;

        //paint brush files:
        /// <summary>
        /// Pritevio's paintbrush artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsPaintbrush;

        //spray paint brush files:
        /// <summary>
        /// Pritevio's spray paint artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsSprayPaint;

        //eraser files:
        /// <summary>
        /// Pritevio's eraser artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsEraser;

        //undo files:
        /// <summary>
        /// Pritevio's undo artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsUndo;

        //Free-Style Erase (FSE) files:
        /// <summary>
        /// The path to Pritevio's free-style erase (FSE) artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsFSE;

        //background files:
        /// <summary>
        /// Pritevio's background artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsBackground;

        //stamper files:
        /// <summary>
        /// Pritevio's stamper artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsStamper;

        //paint bucket files:
        /// <summary>
        /// Pritevio's paint bucket artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsPaintBucket;

        //type files:
        /// <summary>
        /// Pritevio's type artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsType;

        //Special Effects (SFX) files:
        /// <summary>
        /// The path to Pritevio's special effects (SFX) artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsSpecialEffects;

        //color palette files:
        /// <summary>
        /// Pritevio's color palette artwork directory.
        /// </summary>
        public static readonly string PritevioDrawingToolsColorPalette;

        //PRITEVIO UTILITY FILE PATHS//////////
        /// <summary>
        /// The path to Pritevio's utilities artwork directory.
        /// </summary>
        public static readonly string PritevioUtilities;

        //child-only utility files:
        /// <summary>
        /// The path to Pritevio's child-only utility artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesChild;

        //parent-only utility files:
        /// <summary>
        /// The path to Pritevio's parent-only utility artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesParent;

        //print controls files:
        /// <summary>
        /// The path to Pritevio's print controls artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesParentPrintControls;

        //image-import files:
        /// <summary>
        /// The path to Pritevio's image-import artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesParentImport;

        //password-change file:
        /// <summary>
        /// The path to Pritevio's password-change artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesParentPasswordSet;

        //share file:
        /// <summary>
        /// The path to Pritevio's share artwork directory.
        /// </summary>
        public static readonly string PritevioUtilitiesParentShare;

        //PRITEVIO PROJECT-STUDIO FILE PATHS//////////
        /// <summary>
        /// The path to Pritevio's project studio artwork directory.
        /// </summary>
        public static readonly string PritevioProjectStudio;

        //project studio main menu file:
        /// <summary>
        /// The path to Pritevio's project studio main menu artwork directory.
        /// </summary>
        public static readonly string PritevioProjectStudioMenu;

        // COLORING PAGES //
        public static readonly string PritevioColoringPages;
        public static readonly string PritevioColoringPagesMasks;

        // DOT2DOT //
        public static readonly string PritevioDot2Dot;
        public static readonly string PritevioDot2DotMasks;

        // PAPER PROJECTS //
        public static readonly string PritevioPaperProjects;
        public static readonly string PritevioPaperProjectsIntro;
        public static readonly string PritevioPaperProjectsMenu;
        public static readonly string PritevioPaperProjectsGreetingCard;
        public static readonly string PritevioPaperProjectsEnvelope;
        public static readonly string PritevioPaperProjectsCertificate;
        public static readonly string PritevioPaperProjectsNotepaper;
        public static readonly string PritevioPaperProjectsCalendar;
        public static readonly string PritevioPaperProjectsInstructionFolder;
        public static readonly string PritevioYesNoDialog;

        //crafts
        public static readonly string PritevioCrafts;
        public static readonly string PritevioCraftsIntro;
        public static readonly string PritevioCraftsMenu;
        public static readonly string PritevioCraftsPictureFrame;
        public static readonly string PritevioCraftsPaperPeople;
        public static readonly string PritevioCraftsPaperAirplane;
        public static readonly string PritevioCraftsPaperFlower;
        public static readonly string PritevioCraftsPencilHolder;
        public static readonly string PritevioCraftsJumpingFrog;
        public static readonly string PritevioCraftsMobile;

        //create a party
        public static readonly string PritevioCreateAParty;
        public static readonly string PritevioCreateAPartyIntro;
        public static readonly string PritevioCreateAPartyMenu;
        public static readonly string PritevioCreateAPartyInvitation;
        public static readonly string PritevioCreateAPartyCrown;
        public static readonly string PritevioCreateAPartyPartyHat;
        public static readonly string PritevioCreateAPartyPartySign;
        public static readonly string PritevioCreateAPartyGiftTag;
        public static readonly string PritevioCreateAPartyNameCards;
        public static readonly string PritevioCreateAPartyPlacemat;
        public static readonly string PritevioCreateAPartyPartyMenu;

        //create-a-Book
        public static readonly string PritevioCreateABook;
        public static readonly string PritevioCreateABookMenu;
        public static readonly string PritevioCreateABookTitlePage;
        public static readonly string PritevioCreateABookPictureTypePage;
        public static readonly string PritevioCreateABookTypePage;
        public static readonly string PritevioCreateABookComicPage;
        public static readonly string PritevioCreateABookBlankPage;

        //project (Campfire and Beach) icons
        public static readonly string PritevioProjects;
        public static readonly string PritevioProjectsMenu;        
        public static readonly string PritevioProjectsIntro;
        public static readonly string PritevioProjectsStarPocket;
        public static readonly string PritevioProjectsMapMaker;
        public static readonly string PritevioProjectsChecklist;
        public static readonly string PritevioProjectsExplorerHat;
        public static readonly string PritevioProjectsJournal;
        public static readonly string PritevioProjectsJournalMenu;

        //buddy animation
        public static readonly string PritevioBuddyAnimation;

        public static readonly string PritevioAudio;
        public static readonly string PritevioAudioBuild;
        public static readonly string PritevioSpeech;
        public static readonly string PritevioSpeechFiles;
        public static readonly string PritevioMusic;
        public static readonly string PritevioMusicFiles;
        public static readonly string PritevioSfx;
        public static readonly string PritevioSfxFiles;

        ////////// THISUSER USER FILE PATHS //////////
        public static readonly string DACSThisUserTemp;
        public static readonly string DACSThisUserProjects;
        public static readonly string DACSThisUserBooks;
        public static readonly string DACSThisUserGallery;
        public static readonly string DACSThisUserAddPictures;
        public static readonly string DACSThisUserShare;

        public static int[] FPToALTAccessoryNumberMap = {0, 0, 1, 2, 3, 4 };

        /// <summary>
        /// Runs once, before the first use of FilePaths. Every path is fixed from the folders
        /// present at that moment, so packs added later are seen only on the next run.
        /// </summary>
        static FilePaths() {
            ////////// GENERAL FILE PATHS //////////
            FilePaths.WindowsProgramFiles =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            // Falls back to the program's folder with no trailing separator, so the separator
            // added below is the only one.
            if (String.IsNullOrEmpty(FilePaths.WindowsProgramFiles)) FilePaths.WindowsProgramFiles = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); // no Program Files (Mono on Linux): the program's own folder
            FilePaths.WindowsCommonApplicationData =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            FilePaths.WindowsThisUserApplicationData =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            FilePaths.WindowsThisUserMyDocuments =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            FilePaths.WindowsThisUserMyPictures =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            FilePaths.companyName = "ZenneVio";
            FilePaths.productName = "DACS";
            FilePaths.productVersion =
            System.Reflection.Assembly.GetCallingAssembly().GetName().
            Version.ToString(FilePaths.versionFieldCount);
            string DACSProgramFilesBase =
            FilePaths.companyName + FilePaths.separator + FilePaths.productName;
            string DACSProgramFilesVersionBase = DACSProgramFilesBase +
            FilePaths.separator + FilePaths.productVersion;
            // The program folder carries the version, e.g. ProgramFiles/company/DACS/2.5. The art
            // assets sit one level up and are shared by all versions.
            FilePaths.DACSProgramFilesExe = FilePaths.WindowsProgramFiles +
            FilePaths.separator + DACSProgramFilesVersionBase;
            FilePaths.DACSProgramFilesArtAssets = FilePaths.WindowsProgramFiles +
            FilePaths.separator + DACSProgramFilesBase;
            // The data folders have no version part, so settings and pictures are shared by all
            // versions.
            FilePaths.DACSCommonApplicationData = FilePaths.WindowsCommonApplicationData +
            FilePaths.separator + DACSProgramFilesBase;
            FilePaths.DACSThisUserApplicationData = FilePaths.WindowsThisUserApplicationData +
            FilePaths.separator + DACSProgramFilesBase;
            FilePaths.DACSThisUserMyDocuments = FilePaths.WindowsThisUserMyDocuments +
            FilePaths.separator + DACSProgramFilesBase;
            FilePaths.DACSThisUserMyPictures = FilePaths.WindowsThisUserMyPictures +
            FilePaths.separator + DACSProgramFilesBase;

            // getSingleFolderPath gives null unless exactly one folder matches. A missing or
            // doubled Base folder therefore leaves every Base path below null.
            FilePaths.BaseArtResources = getSingleFolderPath(FilePaths.DACSProgramFilesArtAssets, "Base");

            // Base paths are assigned only inside this block; otherwise they all stay null and
            // callers have to check. "/Art" is appended without a check, so if it is missing,
            // every lookup beneath it returns null.
            if (FilePaths.BaseArtResources != null) {
                ////////// BASE INTRO FILE PATHS //////////
                //parent's portion of art-assets directory:
                FilePaths.BaseArt = FilePaths.BaseArtResources + @"/Art";

                //menu screen files:
                FilePaths.BaseIntro = getSingleFolderPath(FilePaths.BaseArt, "*00_*");

                ////////// DRAWING TOOL FILE PATHS //////////
                //parent's portion of drawing tools directory:
                FilePaths.BaseDrawingTools = getSingleFolderPath(FilePaths.BaseArt, "*01_*");

                //pencil files:
                FilePaths.BaseDrawingToolsPencil = getSingleFolderPath(FilePaths.BaseDrawingTools, "*01_*");

                //paint brush files:
                FilePaths.BaseDrawingToolsPaintbrush = getSingleFolderPath(FilePaths.BaseDrawingTools, "*02_*");

                //spray paint brush:
                FilePaths.BaseDrawingToolsSprayPaint = getSingleFolderPath(FilePaths.BaseDrawingTools, "*03_*");

                //eraser files:
                FilePaths.BaseDrawingToolsEraser = getSingleFolderPath(FilePaths.BaseDrawingTools, "*04_*");

                //undo files:
                FilePaths.BaseDrawingToolsUndo = getSingleFolderPath(FilePaths.BaseDrawingTools, "*05_*");

                //Free-Style Erase (FSE):
                FilePaths.BaseDrawingToolsFSE = getSingleFolderPath(FilePaths.BaseDrawingTools, "*06_*");

                //background files:
                FilePaths.BaseDrawingToolsBackground = getSingleFolderPath(FilePaths.BaseDrawingTools, "*07_*");

                //stamper files:
                FilePaths.BaseDrawingToolsStamper = getSingleFolderPath(FilePaths.BaseDrawingTools, "*08_*");

                //paint bucket files:
                FilePaths.BaseDrawingToolsPaintBucket = getSingleFolderPath(FilePaths.BaseDrawingTools, "*09_*");

                //typing files:
                FilePaths.BaseDrawingToolsType = getSingleFolderPath(FilePaths.BaseDrawingTools, "*10_*");
                // The four fonts are found under Type by the tags in their folder names.
                FilePaths.BaseDrawingToolsTypeArial = getSingleFolderPath(FilePaths.BaseDrawingToolsType, "*A1TLTYA_*");
                // Each Unicode folder is searched inside its own font folder, so it is null
                // whenever that font folder is.
                FilePaths.BaseDrawingToolsTypeArialUnicode = getSingleFolderPath(FilePaths.BaseDrawingToolsTypeArial, "*unicode*");
                FilePaths.BaseDrawingToolsTypeTimes = getSingleFolderPath(FilePaths.BaseDrawingToolsType, "*A1TLTYB_*");
                FilePaths.BaseDrawingToolsTypeTimesUnicode = getSingleFolderPath(FilePaths.BaseDrawingToolsTypeTimes, "*unicode*");
                FilePaths.BaseDrawingToolsTypeItalic = getSingleFolderPath(FilePaths.BaseDrawingToolsType, "*A1TLTYC_*");
                FilePaths.BaseDrawingToolsTypeItalicUnicode = getSingleFolderPath(FilePaths.BaseDrawingToolsTypeItalic, "*unicode*");
                FilePaths.BaseDrawingToolsTypeImpact = getSingleFolderPath(FilePaths.BaseDrawingToolsType, "*A1TLTYD_*");
                FilePaths.BaseDrawingToolsTypeImpactUnicode = getSingleFolderPath(FilePaths.BaseDrawingToolsTypeImpact, "*unicode*");

                //Special Effects (SFX):
                FilePaths.BaseDrawingToolsSpecialEffects = getSingleFolderPath(FilePaths.BaseDrawingTools, "*11_*");

                //color palette files:
                FilePaths.BaseDrawingToolsColorPalette = getSingleFolderPath(FilePaths.BaseDrawingTools, "*12_*");

                ////////// BASE UTILITY FILE PATHS //////////
                //parent's portion of utilities directory:
                FilePaths.BaseUtilities = getSingleFolderPath(FilePaths.BaseArt, "*02_*");

                //child's portion of utilities directory:
                FilePaths.BaseUtilitiesChild = getSingleFolderPath(FilePaths.BaseUtilities, "*01_*");

                //parent's portion of utilities directory:
                FilePaths.BaseUtilitiesParent = getSingleFolderPath(FilePaths.BaseUtilities, "*02_*");

                //print controls files:
                FilePaths.BaseUtilitiesParentPrintControls = getSingleFolderPath(FilePaths.BaseUtilitiesParent, "*01_*");

                //password-change file:
                FilePaths.BaseUtilitiesParentPasswordSet = getSingleFolderPath(FilePaths.BaseUtilitiesParent, "*02_*");

                // Create-password artwork is folder 00_ inside the password-change folder, and
                // enter-password artwork is folder 01_.
                FilePaths.BaseCreatePassword = getSingleFolderPath(FilePaths.BaseUtilitiesParentPasswordSet, "*00_*");

                FilePaths.BaseEnterPassword = getSingleFolderPath(FilePaths.BaseUtilitiesParentPasswordSet, "*01_*");

                //help file:
                FilePaths.BaseUtilitiesParentHelp = getSingleFolderPath(FilePaths.BaseUtilitiesParent, "*03_*");
                // Questions are 00_ and answers 01_ under the help folder. Both are null when the
                // help folder is.
                FilePaths.BaseUtilitiesParentHelpQuestions = getSingleFolderPath(FilePaths.BaseUtilitiesParentHelp, "*00_*");
                FilePaths.BaseUtilitiesParentHelpAnswers = getSingleFolderPath(FilePaths.BaseUtilitiesParentHelp, "*01_*");

                //version-information file:
                FilePaths.BaseUtilitiesParentVersion = getSingleFolderPath(FilePaths.BaseUtilitiesParent, "*04_*");

                ////////// BASE PROJECT-STUDIO FILE PATHS //////////
                //parent's portion of project studio directory:
                FilePaths.BaseProjectStudio = getSingleFolderPath(FilePaths.BaseArt, "*03_*");

                //project studio main menu file:
                FilePaths.BaseProjectStudioMenu = getSingleFolderPath(FilePaths.BaseProjectStudio, "*00_*");

                //UTILITY DIALOG
                FilePaths.BaseUtilityDialog = getSingleFolderPath(FilePaths.BaseProjectStudio, "Utility_Dialog");
                // Found by fixed names rather than number tags.
                FilePaths.BaseProjectStepIcons = getSingleFolderPath(FilePaths.BaseProjectStudio, "Project_Tracking");
                // The dialog folders are searched inside Utility_Dialog, so all of them are null
                // when it is missing.
                FilePaths.BaseInstructionsDialog = getSingleFolderPath(FilePaths.BaseUtilityDialog, "Instructions_Dialog");
                // The trailing space in this pattern and the two below is trimmed by
                // getFolderPaths, so each folder is found by its name without it.
                FilePaths.BasePrintDialog = getSingleFolderPath(FilePaths.BaseUtilityDialog, "Print_Dialog ");
                FilePaths.BaseSaveDialog = getSingleFolderPath(FilePaths.BaseUtilityDialog, "Save_Dialog ");
                FilePaths.BaseDeleteDialog = getSingleFolderPath(FilePaths.BaseUtilityDialog, "Delete_Dialog ");

                //COLORING PAGES
                FilePaths.BaseColoringPages = getSingleFolderPath(FilePaths.BaseProjectStudio, "*01_*");
                // "Masks" has no wildcard and must be the exact folder name.
                FilePaths.BaseColoringPagesMasks = getSingleFolderPath(FilePaths.BaseColoringPages, "Masks");

                //DOT2DOT
                FilePaths.BaseDot2Dot = getSingleFolderPath(FilePaths.BaseProjectStudio, "*02_*");
                FilePaths.BaseDot2DotMasks = getSingleFolderPath(FilePaths.BaseDot2Dot, "Masks");

                //PAPER PROJECTS
                FilePaths.BasePaperProjects = getSingleFolderPath(FilePaths.BaseProjectStudio, "*03_*");
                // The intro folder is matched by name. If it also held a number tag such as "00_",
                // that tag's pattern would match two folders and give null.
                FilePaths.BasePaperProjectsIntro = getSingleFolderPath(FilePaths.BasePaperProjects, "*Intro*");
                // "*00_*" matches any name containing "00_", such as "100_x". Each pattern must
                // hit exactly one folder in its parent, or the result is null.
                FilePaths.BasePaperProjectsMenu = getSingleFolderPath(FilePaths.BasePaperProjects, "*00_*");
                FilePaths.BasePaperProjectsGreetingCard = getSingleFolderPath(FilePaths.BasePaperProjects, "*01_*");
                FilePaths.BasePaperProjectsEnvelope = getSingleFolderPath(FilePaths.BasePaperProjects, "*02_*");
                // Notepaper is 03_ and certificate 04_, the reverse of the field order above. The
                // folder numbers decide.
                FilePaths.BasePaperProjectsNotepaper = getSingleFolderPath(FilePaths.BasePaperProjects, "*03_*");
                FilePaths.BasePaperProjectsCertificate = getSingleFolderPath(FilePaths.BasePaperProjects, "*04_*");
                FilePaths.BasePaperProjectsCalendar = getSingleFolderPath(FilePaths.BasePaperProjects, "*05_*");
                FilePaths.BasePaperProjectsInstructionFolder = getSingleFolderPath(FilePaths.BasePaperProjects, "*06_*");
                // The Yes/No folder is matched by name fragment, under the same rule as the intro
                // folder.
                FilePaths.BaseYesNoDialog = getSingleFolderPath(FilePaths.BasePaperProjects, "*Yes_No*");

                //CREATE A CRAFTS
                FilePaths.BaseCrafts = getSingleFolderPath(FilePaths.BaseProjectStudio, "*04_*");
                FilePaths.BaseCraftsIntro = getSingleFolderPath(FilePaths.BaseCrafts, "*Intro*");
                FilePaths.BaseCraftsMenu = getSingleFolderPath(FilePaths.BaseCrafts, "*00_*");
                // Each lookup is relative to its parent, so "*04_*" here is a single craft inside
                // the crafts folder. In the studio folder, the same tag is the crafts folder
                // itself.
                FilePaths.BaseCraftsPictureFrame = getSingleFolderPath(FilePaths.BaseCrafts, "*01_*");
                FilePaths.BaseCraftsPaperPeople = getSingleFolderPath(FilePaths.BaseCrafts, "*02_*");
                FilePaths.BaseCraftsPaperAirplane = getSingleFolderPath(FilePaths.BaseCrafts, "*03_*");
                FilePaths.BaseCraftsPaperFlower = getSingleFolderPath(FilePaths.BaseCrafts, "*04_*");
                FilePaths.BaseCraftsPencilHolder = getSingleFolderPath(FilePaths.BaseCrafts, "*05_*");
                FilePaths.BaseCraftsJumpingFrog = getSingleFolderPath(FilePaths.BaseCrafts, "*06_*");
                FilePaths.BaseCraftsMobile = getSingleFolderPath(FilePaths.BaseCrafts, "*07_*");

                //CREATE A PARTY
                FilePaths.BaseCreateAParty = getSingleFolderPath(FilePaths.BaseProjectStudio, "*05_*");
                FilePaths.BaseCreateAPartyIntro = getSingleFolderPath(FilePaths.BaseCreateAParty, "*Intro*");
                FilePaths.BaseCreateAPartyMenu = getSingleFolderPath(FilePaths.BaseCreateAParty, "*00_*");
                FilePaths.BaseCreateAPartyInvitation = getSingleFolderPath(FilePaths.BaseCreateAParty, "*01_*");
                FilePaths.BaseCreateAPartyCrown = getSingleFolderPath(FilePaths.BaseCreateAParty, "*02_*");
                FilePaths.BaseCreateAPartyPartyHat = getSingleFolderPath(FilePaths.BaseCreateAParty, "*03_*");
                FilePaths.BaseCreateAPartyPartySign = getSingleFolderPath(FilePaths.BaseCreateAParty, "*04_*");
                FilePaths.BaseCreateAPartyGiftTag = getSingleFolderPath(FilePaths.BaseCreateAParty, "*05_*");
                FilePaths.BaseCreateAPartyNameCards = getSingleFolderPath(FilePaths.BaseCreateAParty, "*06_*");
                FilePaths.BaseCreateAPartyPlacemat = getSingleFolderPath(FilePaths.BaseCreateAParty, "*07_*");
                FilePaths.BaseCreateAPartyPartyMenu = getSingleFolderPath(FilePaths.BaseCreateAParty, "*08_*");

                //CREATE A BOOK
                FilePaths.BaseCreateABook = getSingleFolderPath(FilePaths.BaseProjectStudio, "*06_*");
                FilePaths.BaseCreateABookMenu = getSingleFolderPath(FilePaths.BaseCreateABook, "*00_*");
                FilePaths.BaseCreateABookTitlePage = getSingleFolderPath(FilePaths.BaseCreateABook, "*01_*");
                FilePaths.BaseCreateABookPictureTypePage = getSingleFolderPath(FilePaths.BaseCreateABook, "*02_*");
                FilePaths.BaseCreateABookTypePage = getSingleFolderPath(FilePaths.BaseCreateABook, "*03_*");
                FilePaths.BaseCreateABookComicPage = getSingleFolderPath(FilePaths.BaseCreateABook, "*04_*");
                FilePaths.BaseCreateABookBlankPage = getSingleFolderPath(FilePaths.BaseCreateABook, "*05_*");

                //buddy animation
                FilePaths.BaseBuddyAnimation = getSingleFolderPath(FilePaths.BaseArt, "*04_*");

                //////////AUDIO FILE PATHS //////////               
                FilePaths.BaseAudio = FilePaths.BaseArtResources + @"/Audio";
                // Audio sits beside Art under the pack folder, not inside it. The build-folder
                // pattern carries the pack's own name, so each pack finds only its own build
                // folder.
                FilePaths.BaseAudioBuild = getSingleFolderPath(FilePaths.BaseAudio, "*BASE Audio Build*");
                // Speech, music and sound effects are matched by name fragments inside the build
                // folder. Two folders containing the same fragment give null.
                FilePaths.BaseSpeech = getSingleFolderPath(FilePaths.BaseAudioBuild, "*speech*");
                // When BaseSpeech is null, the concatenation yields "/CHILDS" alone rather than
                // null. The same holds for music and sound effects and for every pack below.
                FilePaths.BaseSpeechFiles = FilePaths.BaseSpeech + @"/CHILDS";
                FilePaths.BaseMusic = getSingleFolderPath(FilePaths.BaseAudioBuild, "*music*");
                FilePaths.BaseMusicFiles = FilePaths.BaseMusic + @"/CHILDS";
                FilePaths.BaseSfx = getSingleFolderPath(FilePaths.BaseAudioBuild, "*sfx*");
                FilePaths.BaseSfxFiles = FilePaths.BaseSfx + @"/CHILDS";
                // Silence is a fixed folder directly under Audio, outside the build folder. Of the
                // packs here, only Base sets one.
                FilePaths.BaseSilence = FilePaths.BaseAudio + @"/Silence";
            }

            // Each accessory pack is found by its exact folder name under the art-assets folder. A
            // missing pack leaves only its own paths null.
            FilePaths.RalvovikArtResources = getSingleFolderPath(FilePaths.DACSProgramFilesArtAssets, "Accessory - Ralvovik");

            // Only the paintbrush, FSE, background, stamper and paint-bucket tool folders are
            // looked up for this pack. Its other tool paths stay null.
            if (FilePaths.RalvovikArtResources != null) {
                ////////// RALVOVIK INTRO FILE PATHS //////////
                //parent's portion of art-assets directory:
                FilePaths.RalvovikArt = FilePaths.RalvovikArtResources + @"/Art";

                //menu screen files:
                FilePaths.RalvovikIntro = getSingleFolderPath(FilePaths.RalvovikArt, "*00_*");

                ////////// DRAWING TOOL FILE PATHS //////////
                //parent's portion of drawing tools directory:
                FilePaths.RalvovikDrawingTools = getSingleFolderPath(FilePaths.RalvovikArt, "*01_*");

                //paint brush files:
                FilePaths.RalvovikDrawingToolsPaintbrush = getSingleFolderPath(FilePaths.RalvovikDrawingTools, "*02_*");

                //Free-Style Erase (FSE):
                FilePaths.RalvovikDrawingToolsFSE = getSingleFolderPath(FilePaths.RalvovikDrawingTools, "*06_*");

                //background files:
                FilePaths.RalvovikDrawingToolsBackground = getSingleFolderPath(FilePaths.RalvovikDrawingTools, "*07_*");

                //stamper files:
                FilePaths.RalvovikDrawingToolsStamper = getSingleFolderPath(FilePaths.RalvovikDrawingTools, "*08_*");

                //paint bucket files:
                FilePaths.RalvovikDrawingToolsPaintBucket = getSingleFolderPath(FilePaths.RalvovikDrawingTools, "*09_*");

                ////////// PROJECT-STUDIO FILE PATHS //////////
                //parent's portion of projectStudio directory:
                FilePaths.RalvovikProjectStudio = getSingleFolderPath(FilePaths.RalvovikArt, "*03_*");

                //projectStudio main menu file:
                FilePaths.RalvovikProjectStudioMenu = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*00_*");

                //COLORING PAGES
                FilePaths.RalvovikColoringPages = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*01_*");
                FilePaths.RalvovikColoringPagesMasks = getSingleFolderPath(FilePaths.RalvovikColoringPages, "Masks");

                //DOT2DOT
                FilePaths.RalvovikDot2Dot = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*02_*");
                FilePaths.RalvovikDot2DotMasks = getSingleFolderPath(FilePaths.RalvovikDot2Dot, "Masks");

                //PAPER PROJECTS
                FilePaths.RalvovikPaperProjects = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*03_*");
                // This pack's menus are found by the exact name "Menu", where the other accessory
                // packs use "*00_*".
                FilePaths.RalvovikPaperProjectsMenu = getSingleFolderPath(FilePaths.RalvovikPaperProjects, "Menu");

                //CREATE A CRAFTS
                FilePaths.RalvovikCrafts = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*04_*");
                FilePaths.RalvovikCraftsMenu = getSingleFolderPath(FilePaths.RalvovikCrafts, "Menu");

                //CREATE A BOOK
                FilePaths.RalvovikCreateABook = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*06_*");
                FilePaths.RalvovikCreateABookMenu = getSingleFolderPath(FilePaths.RalvovikCreateABook, "Menu");

                // Projects is 07_ under the project studio, a tag the Base block does not look up.
                FilePaths.RalvovikProjects = getSingleFolderPath(FilePaths.RalvovikProjectStudio, "*07_*");
                FilePaths.RalvovikProjectsMenu = getSingleFolderPath(FilePaths.RalvovikProjects, "*00_*");
                // Matched by name; it must carry no number tag used by the lookups beside it.
                FilePaths.RalvovikProjectsIntro = getSingleFolderPath(FilePaths.RalvovikProjects, "*Intro*");
                FilePaths.RalvovikProjectsDolls = getSingleFolderPath(FilePaths.RalvovikProjects, "*01_*");
                FilePaths.RalvovikProjectsDollOutfits = getSingleFolderPath(FilePaths.RalvovikProjects, "*02_*");
                FilePaths.RalvovikProjectsBibbleMask = getSingleFolderPath(FilePaths.RalvovikProjects, "*03_*");
                FilePaths.RalvovikProjectsPendant = getSingleFolderPath(FilePaths.RalvovikProjects, "*04_*");

                // The scrapbook has its own menu, folder 00_ inside the scrapbook folder.
                FilePaths.RalvovikProjectsScrapbook = getSingleFolderPath(FilePaths.RalvovikProjects, "*05_*");
                FilePaths.RalvovikProjectsScrapbookMenu = getSingleFolderPath(FilePaths.RalvovikProjectsScrapbook, "*00_*");

                //buddy animation
                FilePaths.RalvovikBuddyAnimation = getSingleFolderPath(FilePaths.RalvovikArt, "*04_*");

                //////////RALVOVIK AUDIO FILE PATHS //////////               
                FilePaths.RalvovikAudio = FilePaths.RalvovikArtResources + @"/Audio";
                // The build folder pattern names this pack, so Base's build folder is never picked
                // up here.
                FilePaths.RalvovikAudioBuild = getSingleFolderPath(FilePaths.RalvovikAudio, "*RALVOVIK Audio Build*");
                FilePaths.RalvovikSpeech = getSingleFolderPath(FilePaths.RalvovikAudioBuild, "*speech*");
                FilePaths.RalvovikSpeechFiles = FilePaths.RalvovikSpeech + @"/CHILDS";
                FilePaths.RalvovikMusic = getSingleFolderPath(FilePaths.RalvovikAudioBuild, "*music*");
                FilePaths.RalvovikMusicFiles = FilePaths.RalvovikMusic + @"/CHILDS";
                FilePaths.RalvovikSfx = getSingleFolderPath(FilePaths.RalvovikAudioBuild, "*sfx*");
                FilePaths.RalvovikSfxFiles = FilePaths.RalvovikSfx + @"/CHILDS";                
            }                         

            FilePaths.TalrefenArtResources = getSingleFolderPath(FilePaths.DACSProgramFilesArtAssets, "Accessory - Talrefen");

            // No paintbrush folder is looked up for this pack, only the FSE, background, stamper
            // and paint-bucket folders.
            if (FilePaths.TalrefenArtResources != null) {
                ////////// TALREFEN INTRO FILE PATHS //////////
                //parent's portion of art-assets directory:
                FilePaths.TalrefenArt = FilePaths.TalrefenArtResources + @"/Art";

                //menu screen files:
                FilePaths.TalrefenIntro = getSingleFolderPath(FilePaths.TalrefenArt, "*00_*");

                ////////// DRAWING TOOL FILE PATHS //////////
                //parent's portion of drawing tools directory:
                FilePaths.TalrefenDrawingTools = getSingleFolderPath(FilePaths.TalrefenArt, "*01_*");

                //paint brush files:
                //none

                //Free-Style Erase (FSE):
                FilePaths.TalrefenDrawingToolsFSE = getSingleFolderPath(FilePaths.TalrefenDrawingTools, "*06_*");

                //background files:
                FilePaths.TalrefenDrawingToolsBackground = getSingleFolderPath(FilePaths.TalrefenDrawingTools, "*07_*");

                //stamper files:
                FilePaths.TalrefenDrawingToolsStamper = getSingleFolderPath(FilePaths.TalrefenDrawingTools, "*08_*");

                //paint bucket files:
                FilePaths.TalrefenDrawingToolsPaintBucket = getSingleFolderPath(FilePaths.TalrefenDrawingTools, "*09_*");

                ////////// PROJECT-STUDIO FILE PATHS //////////
                //parent's portion of projectStudio directory:
                FilePaths.TalrefenProjectStudio = getSingleFolderPath(FilePaths.TalrefenArt, "*03_*");

                //projectStudio main menu file:
                FilePaths.TalrefenProjectStudioMenu = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*00_*");

                //COLORING PAGES
                FilePaths.TalrefenColoringPages = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*01_*");
                FilePaths.TalrefenColoringPagesMasks = getSingleFolderPath(FilePaths.TalrefenColoringPages, "Masks");

                //DOT2DOT
                FilePaths.TalrefenDot2Dot = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*02_*");
                FilePaths.TalrefenDot2DotMasks = getSingleFolderPath(FilePaths.TalrefenDot2Dot, "Masks");

                //PAPER PROJECTS
                FilePaths.TalrefenPaperProjects = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*03_*");
                // Menus here are "*00_*" folders, not folders named "Menu".
                FilePaths.TalrefenPaperProjectsMenu = getSingleFolderPath(FilePaths.TalrefenPaperProjects, "*00_*");

                //CREATE A CRAFTS
                FilePaths.TalrefenCrafts = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*04_*");
                FilePaths.TalrefenCraftsMenu = getSingleFolderPath(FilePaths.TalrefenCrafts, "*00_*");

                //CREATE A PARTY
                FilePaths.TalrefenCreateAParty = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*05_*");
                // Create-a-party is looked up for this pack as 05_, which the Ralvovik block does
                // not do.
                FilePaths.TalrefenCreateAPartyMenu = getSingleFolderPath(FilePaths.TalrefenCreateAParty, "*00_*");

                //CREATE A BOOK
                FilePaths.TalrefenCreateABook = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*06_*");
                FilePaths.TalrefenCreateABookMenu = getSingleFolderPath(FilePaths.TalrefenCreateABook, "*00_*");

                // Projects is 07_ under the project studio, like the other accessory packs.
                FilePaths.TalrefenProjects = getSingleFolderPath(FilePaths.TalrefenProjectStudio, "*07_*");
                FilePaths.TalrefenProjectsMenu = getSingleFolderPath(FilePaths.TalrefenProjects, "*00_*");
                FilePaths.TalrefenProjectsIntro = getSingleFolderPath(FilePaths.TalrefenProjects, "*Intro*");
                FilePaths.TalrefenProjectsAnimalFactsCard = getSingleFolderPath(FilePaths.TalrefenProjects, "*01_*");
                FilePaths.TalrefenProjectsJungleDiorama = getSingleFolderPath(FilePaths.TalrefenProjects, "*02_*");
                FilePaths.TalrefenProjectsBadge = getSingleFolderPath(FilePaths.TalrefenProjects, "*03_*");
                FilePaths.TalrefenProjectsScope = getSingleFolderPath(FilePaths.TalrefenProjects, "*04_*");
                FilePaths.TalrefenProjectsAlbum = getSingleFolderPath(FilePaths.TalrefenProjects, "*05_*");
                // The album has its own menu, folder 00_ inside the album folder.
                FilePaths.TalrefenProjectsAlbumMenu = getSingleFolderPath(FilePaths.TalrefenProjectsAlbum, "*00_*");

                //buddy animation
                FilePaths.TalrefenBuddyAnimation = getSingleFolderPath(FilePaths.TalrefenArt, "*04_*");

                //////////TALREFEN AUDIO FILE PATHS //////////               
                FilePaths.TalrefenAudio = FilePaths.TalrefenArtResources + @"/Audio";
                FilePaths.TalrefenAudioBuild = getSingleFolderPath(FilePaths.TalrefenAudio, "*TALREFEN Audio Build*");
                FilePaths.TalrefenSpeech = getSingleFolderPath(FilePaths.TalrefenAudioBuild, "*speech*");
                FilePaths.TalrefenSpeechFiles = FilePaths.TalrefenSpeech + @"/CHILDS";
                FilePaths.TalrefenMusic = getSingleFolderPath(FilePaths.TalrefenAudioBuild, "*music*");
                FilePaths.TalrefenMusicFiles = FilePaths.TalrefenMusic + @"/CHILDS";
                FilePaths.TalrefenSfx = getSingleFolderPath(FilePaths.TalrefenAudioBuild, "*sfx*");
                FilePaths.TalrefenSfxFiles = FilePaths.TalrefenSfx + @"/CHILDS";
            }

            FilePaths.DinoArtResources = getSingleFolderPath(FilePaths.DACSProgramFilesArtAssets, "Accessory - Dino");

            // The paintbrush, FSE, background, stamper and paint-bucket tool folders are looked up
            // for this pack; its other tool paths stay null.
            if (FilePaths.DinoArtResources != null) {
                ////////// DINO INTRO FILE PATHS //////////
                //parent's portion of art-assets directory:
                FilePaths.DinoArt = FilePaths.DinoArtResources + @"/Art";

                //menu screen files:
                FilePaths.DinoIntro = getSingleFolderPath(FilePaths.DinoArt, "*00_*");

                ////////// DRAWING TOOL FILE PATHS //////////
                //parent's portion of drawing tools directory:
                FilePaths.DinoDrawingTools = getSingleFolderPath(FilePaths.DinoArt, "*01_*");

                //paint brush files:
                FilePaths.DinoDrawingToolsPaintbrush = getSingleFolderPath(FilePaths.DinoDrawingTools, "*02_*");

                //Free-Style Erase (FSE):
                FilePaths.DinoDrawingToolsFSE = getSingleFolderPath(FilePaths.DinoDrawingTools, "*06_*");

                //background files:
                FilePaths.DinoDrawingToolsBackground = getSingleFolderPath(FilePaths.DinoDrawingTools, "*07_*");

                //stamper files:
                FilePaths.DinoDrawingToolsStamper = getSingleFolderPath(FilePaths.DinoDrawingTools, "*08_*");

                //paint bucket files:
                FilePaths.DinoDrawingToolsPaintBucket = getSingleFolderPath(FilePaths.DinoDrawingTools, "*09_*");

                ////////// PROJECT-STUDIO FILE PATHS //////////
                //parent's portion of projectStudio directory:
                FilePaths.DinoProjectStudio = getSingleFolderPath(FilePaths.DinoArt, "*03_*");

                //projectStudio main menu file:
                FilePaths.DinoProjectStudioMenu = getSingleFolderPath(FilePaths.DinoProjectStudio, "*00_*");

                //COLORING PAGES
                FilePaths.DinoColoringPages = getSingleFolderPath(FilePaths.DinoProjectStudio, "*01_*");
                FilePaths.DinoColoringPagesMasks = getSingleFolderPath(FilePaths.DinoColoringPages, "Masks");

                //DOT2DOT
                FilePaths.DinoDot2Dot = getSingleFolderPath(FilePaths.DinoProjectStudio, "*02_*");
                FilePaths.DinoDot2DotMasks = getSingleFolderPath(FilePaths.DinoDot2Dot, "Masks");

                //PAPER PROJECTS
                FilePaths.DinoPaperProjects = getSingleFolderPath(FilePaths.DinoProjectStudio, "*03_*");
                FilePaths.DinoPaperProjectsMenu = getSingleFolderPath(FilePaths.DinoPaperProjects, "*00_*");

                //CREATE A CRAFTS
                FilePaths.DinoCrafts = getSingleFolderPath(FilePaths.DinoProjectStudio, "*04_*");
                FilePaths.DinoCraftsMenu = getSingleFolderPath(FilePaths.DinoCrafts, "*00_*");

                //CREATE A PARTY
                FilePaths.DinoCreateAParty = getSingleFolderPath(FilePaths.DinoProjectStudio, "*05_*");
                FilePaths.DinoCreateAPartyMenu = getSingleFolderPath(FilePaths.DinoCreateAParty, "*00_*");

                //CREATE A BOOK
                FilePaths.DinoCreateABook = getSingleFolderPath(FilePaths.DinoProjectStudio, "*06_*");
                FilePaths.DinoCreateABookMenu = getSingleFolderPath(FilePaths.DinoCreateABook, "*00_*");

                // The five project folders use tags 01_ to 05_, with the menu at 00_.
                FilePaths.DinoProjects = getSingleFolderPath(FilePaths.DinoProjectStudio, "*07_*");
                FilePaths.DinoProjectsMenu = getSingleFolderPath(FilePaths.DinoProjects, "*00_*");
                FilePaths.DinoProjectsIntro = getSingleFolderPath(FilePaths.DinoProjects, "*Intro*");
                FilePaths.DinoProjectsMask = getSingleFolderPath(FilePaths.DinoProjects, "*01_*");
                FilePaths.DinoProjectsCard = getSingleFolderPath(FilePaths.DinoProjects, "*02_*");
                FilePaths.DinoProjectsFingerPuppets = getSingleFolderPath(FilePaths.DinoProjects, "*03_*");
                FilePaths.DinoProjectsFlipbook = getSingleFolderPath(FilePaths.DinoProjects, "*04_*");
                FilePaths.DinoProjectsGlider = getSingleFolderPath(FilePaths.DinoProjects, "*05_*");

                //buddy animation
                FilePaths.DinoBuddyAnimation = getSingleFolderPath(FilePaths.DinoArt, "*04_*");

                //////////DINO AUDIO FILE PATHS //////////               
                FilePaths.DinoAudio = FilePaths.DinoArtResources + @"/Audio";
                // When the build folder is missing, speech, music and effects are null and the
                // CHILDS paths come out as "/CHILDS" alone.
                FilePaths.DinoAudioBuild = getSingleFolderPath(FilePaths.DinoAudio, "*DINO Audio Build*");
                FilePaths.DinoSpeech = getSingleFolderPath(FilePaths.DinoAudioBuild, "*speech*");
                FilePaths.DinoSpeechFiles = FilePaths.DinoSpeech + @"/CHILDS";
                FilePaths.DinoMusic = getSingleFolderPath(FilePaths.DinoAudioBuild, "*music*");
                FilePaths.DinoMusicFiles = FilePaths.DinoMusic + @"/CHILDS";
                FilePaths.DinoSfx = getSingleFolderPath(FilePaths.DinoAudioBuild, "*sfx*");
                FilePaths.DinoSfxFiles = FilePaths.DinoSfx + @"/CHILDS";                
            }

            FilePaths.PritevioArtResources = getSingleFolderPath(FilePaths.DACSProgramFilesArtAssets, "Accessory - Pritevio");

            // The same tool folders as for Dino are looked up here.
            if (FilePaths.PritevioArtResources != null) {
                ////////// PRITEVIO INTRO FILE PATHS //////////
                //parent's portion of art-assets directory:
                FilePaths.PritevioArt = FilePaths.PritevioArtResources + @"/Art";

                //menu screen files:
                FilePaths.PritevioIntro = getSingleFolderPath(FilePaths.PritevioArt, "*00_*");

                ////////// DRAWING TOOL FILE PATHS //////////
                //parent's portion of drawing tools directory:
                FilePaths.PritevioDrawingTools = getSingleFolderPath(FilePaths.PritevioArt, "*01_*");

                //paint brush files:
                FilePaths.PritevioDrawingToolsPaintbrush = getSingleFolderPath(FilePaths.PritevioDrawingTools, "*02_*");

                //Free-Style Erase (FSE):
                FilePaths.PritevioDrawingToolsFSE = getSingleFolderPath(FilePaths.PritevioDrawingTools, "*06_*");

                //background files:
                FilePaths.PritevioDrawingToolsBackground = getSingleFolderPath(FilePaths.PritevioDrawingTools, "*07_*");

                //stamper files:
                FilePaths.PritevioDrawingToolsStamper = getSingleFolderPath(FilePaths.PritevioDrawingTools, "*08_*");

                //paint bucket files:
                FilePaths.PritevioDrawingToolsPaintBucket = getSingleFolderPath(FilePaths.PritevioDrawingTools, "*09_*");

                ////////// PROJECT-STUDIO FILE PATHS //////////
                //parent's portion of projectStudio directory:
                FilePaths.PritevioProjectStudio = getSingleFolderPath(FilePaths.PritevioArt, "*03_*");

                //projectStudio main menu file:
                FilePaths.PritevioProjectStudioMenu = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*00_*");

                //COLORING PAGES
                FilePaths.PritevioColoringPages = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*01_*");
                FilePaths.PritevioColoringPagesMasks = getSingleFolderPath(FilePaths.PritevioColoringPages, "Masks");

                //DOT2DOT
                FilePaths.PritevioDot2Dot = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*02_*");
                FilePaths.PritevioDot2DotMasks = getSingleFolderPath(FilePaths.PritevioDot2Dot, "Masks");

                //PAPER PROJECTS
                FilePaths.PritevioPaperProjects = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*03_*");
                FilePaths.PritevioPaperProjectsMenu = getSingleFolderPath(FilePaths.PritevioPaperProjects, "*00_*");

                //CREATE A CRAFT
                FilePaths.PritevioCrafts = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*04_*");
                FilePaths.PritevioCraftsMenu = getSingleFolderPath(FilePaths.PritevioCrafts, "*00_*");

                //CREATE A PARTY
                FilePaths.PritevioCreateAParty = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*05_*");
                FilePaths.PritevioCreateAPartyMenu = getSingleFolderPath(FilePaths.PritevioCreateAParty, "*00_*");

                //CREATE A BOOK
                FilePaths.PritevioCreateABook = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*06_*");
                FilePaths.PritevioCreateABookMenu = getSingleFolderPath(FilePaths.PritevioCreateABook, "*00_*");

                FilePaths.PritevioProjects = getSingleFolderPath(FilePaths.PritevioProjectStudio, "*07_*");
                FilePaths.PritevioProjectsMenu = getSingleFolderPath(FilePaths.PritevioProjects, "*00_*");
                FilePaths.PritevioProjectsIntro = getSingleFolderPath(FilePaths.PritevioProjects, "*Intro*");
                FilePaths.PritevioProjectsStarPocket = getSingleFolderPath(FilePaths.PritevioProjects, "*01_*");
                FilePaths.PritevioProjectsMapMaker = getSingleFolderPath(FilePaths.PritevioProjects, "*02_*");
                FilePaths.PritevioProjectsChecklist = getSingleFolderPath(FilePaths.PritevioProjects, "*03_*");
                FilePaths.PritevioProjectsExplorerHat = getSingleFolderPath(FilePaths.PritevioProjects, "*04_*");
                FilePaths.PritevioProjectsJournal = getSingleFolderPath(FilePaths.PritevioProjects, "*05_*");
                // The journal has its own menu, folder 00_ inside the journal folder.
                FilePaths.PritevioProjectsJournalMenu = getSingleFolderPath(FilePaths.PritevioProjectsJournal, "*00_*");

                //buddy animation
                FilePaths.PritevioBuddyAnimation = getSingleFolderPath(FilePaths.PritevioArt, "*04_*");

                //////////PRITEVIO AUDIO FILE PATHS //////////               
                FilePaths.PritevioAudio = FilePaths.PritevioArtResources + @"/Audio";
                FilePaths.PritevioAudioBuild = getSingleFolderPath(FilePaths.PritevioAudio, "*PRITEVIO Audio Build*");
                FilePaths.PritevioSpeech = getSingleFolderPath(FilePaths.PritevioAudioBuild, "*speech*");
                FilePaths.PritevioSpeechFiles = FilePaths.PritevioSpeech + @"/CHILDS";
                FilePaths.PritevioMusic = getSingleFolderPath(FilePaths.PritevioAudioBuild, "*music*");
                FilePaths.PritevioMusicFiles = FilePaths.PritevioMusic + @"/CHILDS";
                FilePaths.PritevioSfx = getSingleFolderPath(FilePaths.PritevioAudioBuild, "*sfx*");
                FilePaths.PritevioSfxFiles = FilePaths.PritevioSfx + @"/CHILDS";                
            }

            ////////// THISUSER USER FILE PATHS //////////

            //user's portion of DACS's private operational user data directory:
            FilePaths.DACSThisUserTemp = FilePaths.DACSThisUserApplicationData + @"/Temp";

            //user's portion of DACS's private pictures directory:
            FilePaths.DACSThisUserProjects = FilePaths.DACSThisUserMyPictures + @"/Projects";
            // Projects, gallery and books sit under My Pictures, company, DACS, while Temp sits
            // under the user's application data.
            FilePaths.DACSThisUserGallery = FilePaths.DACSThisUserMyPictures + @"/Gallery";
            FilePaths.DACSThisUserBooks = FilePaths.DACSThisUserMyPictures + @"/Books";

            //userShare directory:
            string DACSThisUserShareBase = FilePaths.DACSThisUserMyPictures + @"/ImportShare";
            // The share and add-pictures folder names follow the interface language, so a change
            // of language leads to other folder names. GetLanguage is asked again for each branch.
            if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.French) {
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Partager";
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Ajouter images";
            } else if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Spanish) {
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Compartir";
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Agregar dibujos";
            } else if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Dutch) {
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Delen";
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Tekeningen toevoegen";
            } else if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.German) {
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Teilen";
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Bilder hinzufügen";
            } else if (DACSEnvironment.DACSLanguage.GetLanguage() == DACSEnvironment.DACSLanguage.Language.Greek) {
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Προβολή";
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Προσθήκη Εικόνων";
            } else {
                //english and all other languages                
                FilePaths.DACSThisUserShare = DACSThisUserShareBase + @"/Share";
                // Any language not named above, English included, gets these names.
                FilePaths.DACSThisUserAddPictures = DACSThisUserShareBase + @"/Add Pictures";
            }
            // CreateDirectory also makes missing parents and does nothing for a folder that
            // exists. The first failure ends the list, which is why the shared folder is created
            // last.
            try {
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserApplicationData);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserTemp);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserMyPictures);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserProjects);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserGallery);
                System.IO.Directory.CreateDirectory(DACSThisUserShareBase);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserAddPictures);
                System.IO.Directory.CreateDirectory(FilePaths.DACSThisUserShare);
                System.IO.Directory.CreateDirectory(FilePaths.DACSCommonApplicationData); // last: not writable for users on Linux (/usr/share)
            } catch (Exception e) {
                // Caught so that a folder which can't be made does not fail the static
                // constructor. An exception escaping it would leave FilePaths unusable for the
                // rest of the run.
                DACSForm.HandleException(MethodBase.GetCurrentMethod().ToString(), e);
            }
        }

        ////////// STATIC METHODS //////////
        /*
         * Returns the next available (not-in-use) file name stem in the
         * given folder: the prefix followed by a zero-padded sequence number.
         */

        public static string nextFileName(string folder, string prefix) {
            // A missing folder gives null, taken as empty, so the first stem ends in 000001.
            string[] paths = FilePaths.getFilePaths(folder, prefix + "*.*") ?? new string[] { };
            // Zero-padded numbers sort in numeric order, so after sorting the last name that
            // parses holds the highest number.
            Array.Sort(paths);//protects against directory-order dependency
            int start = 1;
            // Walks back from the end. A name too short, or whose six characters after the prefix
            // don't parse, is skipped. The first one that parses wins.
            int i = paths.Length;
            while (--i >= 0) {
                try {
                    // The number is read right after folder, one separator and the prefix. The
                    // returned paths begin with folder as passed. For folder "C:/P", prefix "pic"
                    // and file "C:/P/pic000041.png", it starts at 4 + 1 + 3 = 8, giving 41 and
                    // start 42. folder must have no trailing separator, since the offset counts
                    // exactly one.
                    start = 1 +
                    Int32.Parse(paths[i].Substring(folder.Length + 1 + prefix.Length, FilePaths.digitsInSeqNumber));
                } catch (Exception) {
                    continue;
                }
                break;
            }
            string newFileNameStem = null;
            // A stem already used with any extension is passed over, so no existing file is
            // reused. start only grows, so gaps below the highest number are never filled.
            do {
                // Example: prefix "pic" and start 42 give "pic000042". PadLeft only pads, so from
                // 1000000 on the number is seven digits long.
                newFileNameStem = prefix + ((start++) + "").PadLeft(FilePaths.digitsInSeqNumber, '0');
            } while ((FilePaths.getFilePaths(folder, newFileNameStem + ".*") ?? new string[] { }).Length != 0);
            // Returns the stem only; the caller adds the extension.
            return newFileNameStem;
        }

        public static string nextFolderName(string folder, string prefix) {
            // Same numbering as nextFileName, but over sub-folders. The same rules apply: the
            // offset, and no trailing separator on folder.
            string[] paths = FilePaths.getFolderPaths(folder, prefix + "*") ?? new string[] { };
            Array.Sort(paths);//protects against directory-order dependency
            int start = 1;
            int i = paths.Length;
            while (--i >= 0) {
                try {
                    start = 1 +
                    Int32.Parse(paths[i].Substring(folder.Length + 1 + prefix.Length, FilePaths.digitsInSeqNumber));
                } catch (Exception) {
                    continue;
                }
                break;
            }
            // The stem has no wildcard, so each check matches only a folder of exactly that name.
            string newFileNameStem = null;
            do {
                newFileNameStem = prefix + ((start++) + "").PadLeft(FilePaths.digitsInSeqNumber, '0');
            } while ((FilePaths.getFolderPaths(folder, newFileNameStem) ?? new string[] { }).Length != 0);
            return newFileNameStem;
        }

        /*
         * Returns the paths of the sub-folders of the given folder that
         * match the search pattern, or null if the folder does not exist.
         */

        public static string[] getFolderPaths(string folderPathPrefix, string searchPattern) {
            string[] results = null;
            // A null prefix or a missing folder gives null rather than an empty array. Callers
            // here guard with ?? or a null check.
            if (folderPathPrefix != null && Directory.Exists(folderPathPrefix)) {
                results = Directory.GetDirectories(folderPathPrefix, searchPattern.TrimEnd()); // Windows ignores trailing spaces; Mono does not
            }
            return results;
        }

        public static string getSingleFolderPath(string folderPathPrefix, string searchPattern) {
            string[] paths = getFolderPaths(folderPathPrefix, searchPattern);
            // No match and more than one match both give null, so an ambiguous pattern looks like
            // a missing folder.
            if (paths == null || 1 != paths.Length) {
                return null;
            }
            return paths[0];
        }

        public static string[] getFilePaths(string folderPath, string searchPattern) {
            string[] paths = null;
            if (folderPath != null && Directory.Exists(folderPath)) {
                // Trailing spaces are trimmed from the pattern, as in getFolderPaths.
                paths = Directory.GetFiles(folderPath, searchPattern.TrimEnd());
            }
            return paths;
        }

        public static string getSingleFilePath(string folderPath, string searchPattern) {
            string[] paths = getFilePaths(folderPath, searchPattern);
            // Null both for no match and for several matches.
            if (paths == null || 1 != paths.Length) {
                return null;
            }
            return paths[0];
        }

        public static string[] buildPaths(string pathPrefix, string[] pathSuffixes) {
            // pathSuffixes must not be null. Parts are joined with the platform separator: "a" and
            // {"b","c"} give "a\b" and "a\c" on Windows.
            string[] filePaths = new string[pathSuffixes.Length];
            for (int i = 0; i < filePaths.Length; ++i) {
                filePaths[i] = pathPrefix + separator + pathSuffixes[i];
            }
            return filePaths;
        }

        public static string[] catenateFileLists(string[] list1, string[] list2) {
            list1 = list1 == null ? new string[] { } : list1;
            list2 = list2 == null ? new string[] { } : list2;
            // Both lists are joined with '*', which Windows file names can't contain, then split
            // again. Example: {"a"} and {"b"} give "a*b", then {"a","b"}.
            string list12 = String.Join("*", list1) + "*" + String.Join("*", list2);
            // Trimming drops empty entries at either end, but empty entries between others are
            // kept. For example, {"a",""} and {"b"} give {"a","","b"}.
            string trimmedList12 = list12.Trim('*');
            // Splitting an empty string would give one empty entry, so the empty array is returned
            // here instead.
            if (trimmedList12.Length == 0) {
                return new string[] { };
            }
            return trimmedList12.Split('*');
        }

        public static int getFPAccessoryNumberFromName(string name) {
            // Example: "k12_name" gives 12. A name that isn't k or K followed by a digit leaves
            // group 1 empty, and Int32.Parse then throws FormatException.
            int number = Int32.Parse(accessoryNumberRegex.Match(name).Groups[1].ToString());
            return number;
        }
    }
}
