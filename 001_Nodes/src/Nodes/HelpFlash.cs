/*
 * Shows a help hint by making one on-screen element blink: a HelpFlash node takes an animation ID,
 * maps it to a screen position and an on/off pair of PNG files, and builds an AnimationSequence2D
 * that alternates between those two images. All the work happens in the constructor, which stores
 * the ID and calls SelectFlashAnimation, which calls CreateFlashAnimation with the chosen values
 * when the ID matches a case. The new sequence is added to World.theWorld's child list and started
 * at once, with its Finished event wired to the world's RemoveAnimation. The HelpFlash node
 * renders nothing itself and keeps no reference to the sequence it creates.
 */
using DACS.Images;

namespace DACS.Nodes
{
    /// <summary>
    /// Causes a set of graphics to flash repeatedly throughout animation.
    /// </summary>
    public class HelpFlash : Node
    {
        /// <summary>
        /// Each flash is one on/off pair of key frames spaced 1000 time units apart, so 5 flashes
        /// yield ten key frames, with the last off frame starting at 4500.
        /// </summary>
        private const int NUM_FLASHES = 5;  // How many times the image should flash.
        /// <summary>
        /// Set once in the constructor and read by the switch in SelectFlashAnimation; it is also
        /// copied onto the created sequence so the sequence carries the same ID as the help request
        /// that produced it.
        /// </summary>
        private int m_animationID;

        /// <summary>
        /// Initializes a new help flash animation.
        /// </summary>
        /// <param name="parentNode">The node that is the parent of this.</param>
        public HelpFlash(Node parentNode, int animation)
            : base(parentNode)
        {
            
                // This must be assigned before SelectFlashAnimation runs, because the switch reads
                // this field; calling it first would switch on the default value 0.
                m_animationID = animation;

                // The flash is built and started during construction, so creating a HelpFlash is
                // enough to show it and no separate start call exists. An ID with no matching case
                // leaves the node with no animation at all.
                SelectFlashAnimation();
            
        }

        /// <summary>
        /// Selects which flash animation to use, based on the animation ID.
        /// </summary>
        private void SelectFlashAnimation()
        {
            // Each case chooses a folder, a position and an on/off image pair, then hands them to
            // CreateFlashAnimation. There is no default branch, so an unrecognised ID creates
            // nothing and raises no error. The case labels must be distinct constant values for
            // this switch to compile.
            switch (m_animationID)
            {
                // Pencil
                case HelpRequestAnimator.FLASH_PENCIL_TOOLBAR:
                    {
                        // The drawing-tool cases resolve their folder through
                        // FilePaths.getSingleFolderPath with the "*ToolMenu*" pattern under the
                        // tool's base folder. A "/" is appended so that bare file names can be
                        // joined straight onto it.
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPencil, "*ToolMenu*") + "/";

                        // The x and y given here are passed unchanged to every key frame, so the
                        // flashing image stays at (39, 530) for the whole animation.
                        CreateFlashAnimation(39, 530,
                            folder + "A1TLPEN021.png", folder + "A1TLPEN022.png");
                        break;
                    }
                    
                // This case looks up the same pencil tool-menu folder again. Each case block
                // declares its own local folder variable, which the braces keep in a separate
                // scope.
                case HelpRequestAnimator.FLASH_PENCIL_ORANGE:
                   {   
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPencil, "*ToolMenu*") + "/";

                        CreateFlashAnimation(432, 530,
                            folder + "A1TLPEN023.png", folder + "A1TLPEN024.png");
                        break;
                    }
                    
                case HelpRequestAnimator.FLASH_PENCIL_BLACK:
                   {   
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPencil, "*ToolMenu*") + "/";

                        CreateFlashAnimation(451, 530,
                            folder + "A1TLPEN025.png", folder + "A1TLPEN025.png");
                        break;
                    }

                // Paintbrush
                case HelpRequestAnimator.FLASH_PAINTBRUSH_TOOLBAR:
                   {   
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPaintbrush, "*ToolMenu*") + "/";

                        // The paintbrush toolbar uses the same position, (193, 528), as the
                        // spray-paint toolbar case below. Only the folder and the image names
                        // differ.
                        CreateFlashAnimation(193, 528,
                            folder + "A1TLPAB011.png", folder + "A1TLPAB012.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_PAINTBRUSH_PURPLE:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPaintbrush, "*ToolMenu*") + "/";

                        // The paintbrush purple and eraser purple cases both flash at (615, 529),
                        // each using images from its own tool folder.
                        CreateFlashAnimation(615, 529,
                            folder + "A1TLPAB013.png", folder + "A1TLPAB014.png");
                        break;
                    }

                // Spray Paint
                case HelpRequestAnimator.FLASH_SPRAYPAINT_TOOLBAR:
                    {   
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsSprayPaint, "*ToolMenu*") + "/";

                        // This shares its position with the paintbrush toolbar flash, so the two
                        // hints appear in the same place on screen.
                        CreateFlashAnimation(193, 528,
                            folder + "A1TLSPR011.png", folder + "A1TLSPR012.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_SPRAYPAINT_GREEN:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsSprayPaint, "*ToolMenu*") + "/";

                        // The green spray-paint swatch uses (633, 527), close to but not the same
                        // as the purple swatch position used by the paintbrush and eraser.
                        CreateFlashAnimation(633, 527,
                            folder + "A1TLSPR013.png", folder + "A1TLSPR014.png");
                        break;
                    }

                // Eraser
                case HelpRequestAnimator.FLASH_ERASER_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsEraser, "*ToolMenu*") + "/";

                        // The eraser toolbar is placed at x 191, two units left of the paintbrush
                        // and spray-paint toolbar flashes.
                        CreateFlashAnimation(191, 528,
                            folder + "A1TLERS011.png", folder + "A1TLERS012.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_ERASER_PURPLE:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsEraser, "*ToolMenu*") + "/";

                        CreateFlashAnimation(615, 529,
                            folder + "A1TLERS013.png", folder + "A1TLERS014.png");
                        break;
                    }

                // Special Effects
                case HelpRequestAnimator.FLASH_SPECIALEFFECTS_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsFSE, "*ToolMenu*") + "/";

                        // This case reads from BaseDrawingToolsFSE, which is a separate folder
                        // from BaseDrawingToolsSpecialEffects used by the FLASH_SPE_TOOLBAR case
                        // further down.
                        CreateFlashAnimation(3, 530,
                            folder + "A1TLFSE009.png", folder + "A1TLFSE010.png");
                        break;
                    }
                    
                // Background
                case HelpRequestAnimator.FLASH_BACKGROUND_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsBackground, "*ToolMenu*") + "/";

                        CreateFlashAnimation(167, 528,
                            folder + "A1TLBKD025.png", folder + "A1TLBKD026.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_BACKGROUND_CATEGORIES:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsBackground, "*ToolMenu*") + "/";

                        // The categories flash sits at y 531 instead of 528, so its images do not
                        // line up exactly with the background toolbar images.
                        CreateFlashAnimation(68, 531,
                            folder + "A1TLBKD027.png", folder + "A1TLBKD028.png");
                        break;
                    }

                // Paint Bucket
                case HelpRequestAnimator.FLASH_PAINTBUCKET_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsPaintBucket, "*ToolMenu*") + "/";

                        // A negative x is passed through to the key frames as it is; nothing in
                        // this class clamps positions to the screen.
                        CreateFlashAnimation(-5, 532,
                            folder + "A1TLPBK009.png", folder + "A1TLPBK010.png");
                        break;
                    }
                    

                // Stamper
                case HelpRequestAnimator.FLASH_STAMPER_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsStamper, "*ToolMenu*") + "/";

                        CreateFlashAnimation(142, 530,
                            folder + "A1TLSTA024.png", folder + "A1TLSTA025.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_STAMPER_CATEGORIES:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsStamper, "*ToolMenu*") + "/";

                        // The stamper has three separate hints (toolbar, categories and items),
                        // all drawn from the same tool-menu folder but with different positions
                        // and image numbers.
                        CreateFlashAnimation(18, 531,
                            folder + "A1TLSTA026.png", folder + "A1TLSTA027.png");
                        break;
                    }
                    

                case HelpRequestAnimator.FLASH_STAMPER_ITEMS:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsStamper, "*ToolMenu*") + "/";

                        // This flash sits at (764, 510), well to the right of and above the other
                        // stamper flashes.
                        CreateFlashAnimation(764, 510,
                            folder + "A1TLSTA028.png", folder + "A1TLSTA029.png");
                        break;
                    }

                // Special Effects (SPE)
                case HelpRequestAnimator.FLASH_SPE_TOOLBAR:
                    {
                        string folder = FilePaths.getSingleFolderPath(
                            FilePaths.BaseDrawingToolsSpecialEffects, "*ToolMenu*") + "/";

                        // This case uses a folder separate from the FSE toolbar case above, and
                        // its position (0, 531) is close to that case's (3, 530).
                        CreateFlashAnimation(0, 531,
                            folder + "A1TLSPE009.png", folder + "A1TLSPE010.png");
                        break;
                    }

                // Base PS
                case HelpRequestAnimator.FLASH_PS_CHARACTERS:
                    {
                        // The project-studio cases use the menu folder path directly, with no
                        // pattern lookup, and append "/" in the same way as the drawing-tool
                        // cases.
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        // In the project-studio pairs, the first file (shown during the on frames)
                        // has the higher number, for example 009 on and 002 off. The argument
                        // order alone decides which image is shown first.
                        CreateFlashAnimation(250, 276,
                            folder + "A1PSMEN009.png", folder + "A1PSMEN002.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_LOCATIONS:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 66,
                            folder + "A1PSMEN010.png", folder + "A1PSMEN003.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_STAMPS:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 66,
                            folder + "A1PSMEN011.png", folder + "A1PSMEN004.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_PLAY_BUTTON:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 265,
                            folder + "A1PSMEN013.png", folder + "A1PSMEN006.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_RECORD:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 265,
                            folder + "A1PSMEN015.png", folder + "A1PSMEN008.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_SCRAPBOOK:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(90, 444,
                            folder + "A1PSMEN014.png", folder + "A1PSMEN007.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PS_SONGS:
                    {
                        string folder = FilePaths.BaseProjectStudioMenu + "/";

                        CreateFlashAnimation(450, 444,
                            folder + "A1PSMEN012.png", folder + "A1PSMEN005.png");
                        break;
                    }

                //Ralvovik's PS
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_CHARACTERS: 
                    {
                        // This group repeats the base project-studio positions with A2-prefixed
                        // files from its own folder. Its rename hint takes (90, 444), the position
                        // that the base group uses for the scrapbook.
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        // Same position as the base characters flash: only the folder and the file
                        // prefix change between these studio groups.
                        CreateFlashAnimation(250, 276,
                            folder + "A2PSMEN009.png", folder + "A2PSMEN002.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_LOCATIONS:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 66,
                            folder + "A2PSMEN010.png", folder + "A2PSMEN003.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_STAMPS:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 66,
                            folder + "A2PSMEN011.png", folder + "A2PSMEN004.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_SONGS:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(450, 444,
                            folder + "A2PSMEN012.png", folder + "A2PSMEN005.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_PLAY_BUTTON:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 265,
                            folder + "A2PSMEN013.png", folder + "A2PSMEN006.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_RENAME:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(90, 444,
                            folder + "A2PSMEN017.png", folder + "A2PSMEN016.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_RALVOVIK_PS_RECORD:
                    {
                        string folder = FilePaths.RalvovikProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 265,
                            folder + "A2PSMEN015.png", folder + "A2PSMEN008.png");
                        break;
                    }

                //Talrefen's PS
                case HelpRequestAnimator.FLASH_TALREFEN_PS_CHARACTERS:
                    {
                        // This group uses A5-prefixed files. Unlike the base and Ralvovik groups,
                        // its songs hint sits at (250, 444) and its scrapbook hint at (0, 444).
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 276,
                            folder + "A5PSMEN009.png", folder + "A5PSMEN002.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_LOCATIONS:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 66,
                            folder + "A5PSMEN010.png", folder + "A5PSMEN003.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_STAMPS:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 66,
                            folder + "A5PSMEN011.png", folder + "A5PSMEN004.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_SONGS:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 444,
                            folder + "A5PSMEN012.png", folder + "A5PSMEN005.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_PLAY_BUTTON:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 265,
                            folder + "A5PSMEN013.png", folder + "A5PSMEN006.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_RECORD:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 265,
                            folder + "A5PSMEN015.png", folder + "A5PSMEN008.png");
                        break;
                    }
                    case HelpRequestAnimator.FLASH_TALREFEN_PS_RENAME:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        // The rename hint in this group sits at (520, 444), and its images are
                        // numbered 017 on and 016 off.
                        CreateFlashAnimation(520, 444,
                            folder + "A5PSMEN017.png", folder + "A5PSMEN016.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_TALREFEN_PS_SCRAPBOOK:
                    {
                        string folder = FilePaths.TalrefenProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 444,
                            folder + "A5PSMEN014.png", folder + "A5PSMEN007.png");
                        break;
                    }

                //Pritevio's PS
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_CHARACTERS:
                    {
                        // This group uses A4-prefixed files from its own menu folder. It includes
                        // the same eight hint kinds as the Talrefen and Dino groups, in a
                        // different case order.
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 276,
                            folder + "A4PSMEN009.png", folder + "A4PSMEN002.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_LOCATIONS:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 66,
                            folder + "A4PSMEN010.png", folder + "A4PSMEN003.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_STAMPS:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 66,
                            folder + "A4PSMEN011.png", folder + "A4PSMEN004.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_RECORD:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 444,
                            folder + "A4PSMEN017.png", folder + "A4PSMEN016.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_PLAY_BUTTON:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 265,
                            folder + "A4PSMEN013.png", folder + "A4PSMEN006.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_SCRAPBOOK:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 444,
                            folder + "A4PSMEN014.png", folder + "A4PSMEN007.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_RENAME:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 265,
                            folder + "A4PSMEN015.png", folder + "A4PSMEN008.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_PRITEVIO_PS_SONGS:
                    {
                        string folder = FilePaths.PritevioProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 444,
                            folder + "A4PSMEN012.png", folder + "A4PSMEN005.png");
                        break;
                    }

                //Dino's PS
                case HelpRequestAnimator.FLASH_DINO_PS_CHARACTERS:
                    {
                        // This group uses A3-prefixed files from its own menu folder. The position
                        // and image for each hint are given in its case below, and they do not all
                        // follow the pattern of the other groups.
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 276,
                            folder + "A3PSMEN009.png", folder + "A3PSMEN002.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_LOCATIONS:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 66,
                            folder + "A3PSMEN010.png", folder + "A3PSMEN003.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_STAMPS:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 66,
                            folder + "A3PSMEN011.png", folder + "A3PSMEN004.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_RECORD:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 444,
                            folder + "A3PSMEN015.png", folder + "A3PSMEN008.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_SONGS:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 265,
                            folder + "A3PSMEN012.png", folder + "A3PSMEN005.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_SCRAPBOOK:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(0, 444,
                            folder + "A3PSMEN014.png", folder + "A3PSMEN007.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_RENAME:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(520, 265,
                            folder + "A3PSMEN013.png", folder + "A3PSMEN006.png");
                        break;
                    }
                case HelpRequestAnimator.FLASH_DINO_PS_PLAY_BUTTON:
                    {
                        string folder = FilePaths.DinoProjectStudioMenu + "/";

                        CreateFlashAnimation(250, 444,
                            folder + "A3PSMEN017.png", folder + "A3PSMEN016.png");
                        break;
                    }
            }
        }

        /// <summary>
        /// Creates the two-frame, repeating flash animation.
        /// </summary>
        /// <param name="x">The x-position of the image.</param>
        /// <param name="y">The y-position of the image.</param>
        /// <param name="flashOn">The image when the animation is "flashed on".</param>
        /// <param name="flashOff">The image when the animation is "flashed off".</param>
        private void CreateFlashAnimation(int x, int y, string flashOn, string flashOff)
        {
            // Each image is loaded once and wrapped in a one-element array. The same array object
            // is passed to all five on frames, and the other to all five off frames, so no image
            // is loaded per frame.
            TextureImage[] flash = { new TextureImage(flashOn) };
            TextureImage[] notFlash = { new TextureImage(flashOff) }; 

            // The sequence is given this HelpFlash as its parent, but it is not added to this
            // node's children; it is added to the world's list below.
            AnimationSequence2D flashScene = new AnimationSequence2D(this);
            // The help animation ID is copied onto the sequence so that the sequence carries the
            // same ID that selected it.
            flashScene.m_animationID = m_animationID;
            
            // startTime is declared in the loop initializer and advanced by 1000 at the end of
            // each pass. Trace: i=0 puts frames at 0 and 500, i=1 at 1000 and 1500, and i=4 at
            // 4000 and 4500, giving ten frames in time order.
            for (int i = 0, startTime = 0; i < NUM_FLASHES; i++)
            {
                // The on frame opens each 1000-unit cycle at startTime, at the position chosen by
                // the caller. The two 1f arguments are passed identically to every frame.
                flashScene.m_keyFrame.Add(new AnimationSequence2D.KeyFrame(flash,
                    startTime, x, y, 1f, 1f));
                // The off frame starts 500 units later, so each cycle spends equal halves showing
                // the on image and the off image.
                flashScene.m_keyFrame.Add(new AnimationSequence2D.KeyFrame(notFlash,
                    startTime + 500, x, y, 1f, 1f));

                // Moving to the next cycle start keeps the frames in increasing time order, which
                // matches the order in which they are added to m_keyFrame.
                startTime += 1000;
            }

            // The Finished handler is attached before StartAnimation, so the handler is already in
            // place by the time the sequence can report that it has finished.
            // World.theWorld.RemoveAnimation is the method that responds to the finish.
            flashScene.Finished += new AnimationFinishedEventHandler(World.theWorld.RemoveAnimation);
            // The sequence is placed in the world's own child collection, and no field here holds
            // it. After this method returns, only the world reaches it, which is why this node's
            // Render, Dispose and Restore have nothing to do.
            World.theWorld.m_childNode.Add(flashScene);
            // Starting happens last, after all ten key frames, the ID and the finish handler are
            // set, so the sequence begins with its full frame list in place.
            flashScene.StartAnimation();
        }

        #region Node overrides

        /// <summary>
        /// This node does not do any rendering of its own.
        /// </summary>
        public override void Render()
        {
            // Do nothing
        }

        /// <summary>
        /// This node does not initialize any disposable objects.
        /// </summary>
        public override void Dispose()
        {
            // Do nothing
        }

        /// <summary>
        /// This node does not initialize any D3D textures that need to be restored.
        /// </summary>
        public override void Restore()
        {
            // Do nothing
        }

        #endregion
    }
}
