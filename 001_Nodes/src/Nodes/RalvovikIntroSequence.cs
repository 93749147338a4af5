/*
 * Builds and starts a timed intro made of eight AnimationSequence2D tracks: a full-canvas
 * background, six 256x256 bubble images and a 400x500 logo that moves. The constructor does all
 * the work. It turns nine texture paths into cell arrays with
 * AnimationSequence2D.RetrieveAnimationCells, wraps each array in a KeyFrame list, gives each list
 * its own sequence, registers every sequence with World.theWorld, starts them all and plays music.
 * Only the background sequence has a Finished handler, startMenu, which marks this intro active,
 * clears the world and the foreground, and opens the project studio menu. Once built, the node
 * itself draws nothing and releases nothing.
 */
using System;

namespace DACS.Nodes
{
    public class RalvovikIntroSequence : Node
    {
        /// <summary>
        /// Paths of the nine textures, filled once in the constructor. Indexes 0 to 5 feed the six
        /// bubble tracks, 6 and 7 the two logo cells, and 8 the background.
        /// </summary>
        private String[] m_RalvovikIntroTextureFileName;

        public RalvovikIntroSequence(Node parentNode)
            : base(parentNode)
        {
            // Every path is the FilePaths.RalvovikIntro folder, then a slash, then a file name.
            String filePath = FilePaths.RalvovikIntro + "/";
            // The array holds exactly nine entries. Adding a texture means raising this size along
            // with every index used below.
            m_RalvovikIntroTextureFileName = new String[9];
            m_RalvovikIntroTextureFileName[0] = filePath + "A2STFRM03.png";
            m_RalvovikIntroTextureFileName[1] = filePath + "A2STFRM04.png";
            m_RalvovikIntroTextureFileName[2] = filePath + "A2STFRM05.png";
            m_RalvovikIntroTextureFileName[3] = filePath + "A2STFRM06.png";
            m_RalvovikIntroTextureFileName[4] = filePath + "A2STFRM07.png";
            m_RalvovikIntroTextureFileName[5] = filePath + "A2STFRM08.png";
            m_RalvovikIntroTextureFileName[6] = filePath + "A2STFRM09.png";
            m_RalvovikIntroTextureFileName[7] = filePath + "A2STFRM10.png";
            // Index 8 holds A2STFRM02, the background image. It sits after the others, so indexes
            // 0 to 7 map in order to file numbers 03 to 10.
            m_RalvovikIntroTextureFileName[8] = filePath + "A2STFRM02.png";

            // The background cells are sized to the full canvas using the inherited canvas
            // constants.
            float canvasWidth = m_CANVAS_WIDTH;
            float canvasHeight = m_CANVAS_HEIGHT;
            // The same path is passed twice, so the background gets a two-cell array of one image.
            // Each bubble array below is built the same way from its own single path.
            Images.TextureImage[] background60F500Ms = AnimationSequence2D.RetrieveAnimationCells(canvasWidth,  
                 canvasHeight,
                new String[] { m_RalvovikIntroTextureFileName[8], 
                    m_RalvovikIntroTextureFileName[8]});

            // All six bubble tracks share this 256 by 256 size.
            float bubbleWidth = 256;
            float bubbleHeight = 256;
            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,  
                 bubbleHeight,
                new String[] { m_RalvovikIntroTextureFileName[0], 
                    m_RalvovikIntroTextureFileName[0]});

            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte2 = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,
                 bubbleHeight,
                 new String[] { m_RalvovikIntroTextureFileName[1], 
                     m_RalvovikIntroTextureFileName[1]});

            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte3 = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,
                 bubbleHeight,
                 new String[] { m_RalvovikIntroTextureFileName[2], 
                     m_RalvovikIntroTextureFileName[2]});

            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte4 = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,
                 bubbleHeight,
                 new String[] { m_RalvovikIntroTextureFileName[3], 
                     m_RalvovikIntroTextureFileName[3]});

            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte5 = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,
                 bubbleHeight,
                 new String[] { m_RalvovikIntroTextureFileName[4], 
                     m_RalvovikIntroTextureFileName[4]});

            Images.TextureImage[] ralvovikBubblesMiddleSun_Outte6 = AnimationSequence2D.RetrieveAnimationCells(bubbleWidth,
                 bubbleHeight,
                 new String[] { m_RalvovikIntroTextureFileName[5], 
                     m_RalvovikIntroTextureFileName[5]});

            // The logo is the only track whose two cells come from different files, indexes 6 and
            // 7.
            float logoWidth = 400;
            float logoHeight = 500;
            Images.TextureImage[] logoCells = AnimationSequence2D.RetrieveAnimationCells(logoWidth,
                 logoHeight,
                 new String[] { m_RalvovikIntroTextureFileName[6], 
                     m_RalvovikIntroTextureFileName[7]});

            // Background keyframes: the same cells at 0 and 500 with identical remaining
            // arguments, then a keyframe without cells at 8000. That is the same last value every
            // other track in this file reaches.
            AnimationSequence2D.KeyFrame[] background = new AnimationSequence2D.KeyFrame[3];
            background[0] = new AnimationSequence2D.KeyFrame(
                background60F500Ms, 
                0, 0, 0, 1, 1);
            background[1] = new AnimationSequence2D.KeyFrame(
                background60F500Ms,
                500, 0, 0, 1, 1);
            background[2] = new AnimationSequence2D.KeyFrame(
                null,
                8000, 0, 0, 1, 1);

            // The logo has no cells at 0 and takes logoCells at 3300. After that, its second and
            // third arguments change at each keyframe: from -150,70 through 75,0, 170,220,
            // 300,270, 470,100 and 600,200, to 1200,200 at 8000, where the cells are dropped
            // again. Its keyframes at 5500, 6100 and 6700 share their first value with the starts
            // of the third, fourth and fifth bubble tracks.
            AnimationSequence2D.KeyFrame[] logoRalvovikProjectStudio = new AnimationSequence2D.KeyFrame[8];
            logoRalvovikProjectStudio[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, -150, 70, 1, 1);
            logoRalvovikProjectStudio[1] = new AnimationSequence2D.KeyFrame(
                logoCells,
                3300, -150, 70, 1, 1);
            logoRalvovikProjectStudio[2] = new AnimationSequence2D.KeyFrame(
                logoCells,
                3900, 75, 0, 1, 1);
            logoRalvovikProjectStudio[3] = new AnimationSequence2D.KeyFrame(
                logoCells,
                5500, 170, 220, 1, 1);
            logoRalvovikProjectStudio[4] = new AnimationSequence2D.KeyFrame(
                logoCells,
                6100, 300, 270, 1, 1);
            logoRalvovikProjectStudio[5] = new AnimationSequence2D.KeyFrame(
                logoCells,
                6700, 470, 100, 1, 1);
            logoRalvovikProjectStudio[6] = new AnimationSequence2D.KeyFrame(
                
                logoCells,
                7400, 600, 200, 1, 1);
            logoRalvovikProjectStudio[7] = new AnimationSequence2D.KeyFrame(
                null,
                8000, 1200, 200, 1, 1);

            // Each bubble track follows one pattern: no cells at 0, then its own cells from a
            // start value to 8000. The same pair of numbers appears in all three keyframes, so
            // only the cells change. Start values rise 4350, 4900, 5500, 6100, 6700 and 7000 down
            // the six tracks, so the tracks gain their cells one after another.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleMiddle = new AnimationSequence2D.KeyFrame[3];
            ralvovikBubbleMiddle[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 6, 222, 1, 1);
            ralvovikBubbleMiddle[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte,
                4350, 6, 222, 1, 1);
            ralvovikBubbleMiddle[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte,
                8000, 6, 222, 1, 1);

            // Second bubble track: index 1 cells from 4900, fixed at 68,463.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleOuter = new AnimationSequence2D.KeyFrame[3];
            
            ralvovikBubbleOuter[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 68, 463, 1, 1);
            ralvovikBubbleOuter[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte2,
                4900, 68, 463, 1, 1);
            ralvovikBubbleOuter[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte2,
                8000, 68, 463, 1, 1);

            // Third bubble track: index 2 cells from 5500, the same value as the logo's fourth
            // keyframe.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleSun = new AnimationSequence2D.KeyFrame[3];
            ralvovikBubbleSun[0] = new AnimationSequence2D.KeyFrame(
                null, 
                0, 252, 557, 1, 1);
            ralvovikBubbleSun[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte3,
                5500, 252, 557, 1, 1);
            ralvovikBubbleSun[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte3,
                8000, 252, 557, 1, 1);

            // Fourth bubble track: index 3 cells from 6100, fixed at 492,550.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleOuter2 = new AnimationSequence2D.KeyFrame[3];
            ralvovikBubbleOuter2[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 492, 550, 1, 1);
            ralvovikBubbleOuter2[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte4,
                6100, 492, 550, 1, 1);
            ralvovikBubbleOuter2[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte4,
                8000, 492, 550, 1, 1);

            // Fifth bubble track: index 4 cells from 6700, fixed at 533,333.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleMiddle2 = new AnimationSequence2D.KeyFrame[3];
            ralvovikBubbleMiddle2[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 533, 333, 1, 1);
            ralvovikBubbleMiddle2[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte5,
                6700, 533, 333, 1, 1);
            ralvovikBubbleMiddle2[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte5,
                8000, 533, 333, 1, 1);

            // Sixth bubble track: index 5 cells from 7000, the last to gain cells, fixed at
            // 753,470.
            AnimationSequence2D.KeyFrame[] ralvovikBubbleMiddle3 = new AnimationSequence2D.KeyFrame[3];
            ralvovikBubbleMiddle3[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 753, 470, 1, 1);
            ralvovikBubbleMiddle3[1] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte6,
                7000, 753, 470, 1, 1);
            ralvovikBubbleMiddle3[2] = new AnimationSequence2D.KeyFrame(
                ralvovikBubblesMiddleSun_Outte6,
                8000, 753, 470, 1, 1);

            // Each KeyFrame list goes into its own sequence through m_keyFrame, in rising order of
            // the first numeric argument. Every sequence is created with this node as parent.
            AnimationSequence2D backgroundAnimation = new AnimationSequence2D(this);
            backgroundAnimation.m_keyFrame.Add(background[0]);
            backgroundAnimation.m_keyFrame.Add(background[1]);
            backgroundAnimation.m_keyFrame.Add(background[2]);

            AnimationSequence2D logoRalvovikPSAnimation = new AnimationSequence2D(this);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[0]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[1]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[2]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[3]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[4]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[5]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[6]);
            logoRalvovikPSAnimation.m_keyFrame.Add(logoRalvovikProjectStudio[7]);

            AnimationSequence2D ralvovikBubbleMidAnimation = new AnimationSequence2D(this);
            ralvovikBubbleMidAnimation.m_keyFrame.Add(ralvovikBubbleMiddle[0]);
            ralvovikBubbleMidAnimation.m_keyFrame.Add(ralvovikBubbleMiddle[1]);
            ralvovikBubbleMidAnimation.m_keyFrame.Add(ralvovikBubbleMiddle[2]);

            AnimationSequence2D ralvovikBubbleOutAnimation = new AnimationSequence2D(this);
            ralvovikBubbleOutAnimation.m_keyFrame.Add(ralvovikBubbleOuter[0]);
            ralvovikBubbleOutAnimation.m_keyFrame.Add(ralvovikBubbleOuter[1]);
            ralvovikBubbleOutAnimation.m_keyFrame.Add(ralvovikBubbleOuter[2]);

            AnimationSequence2D ralvovikBubbleSunAnimation = new AnimationSequence2D(this);
            ralvovikBubbleSunAnimation.m_keyFrame.Add(ralvovikBubbleSun[0]);
            ralvovikBubbleSunAnimation.m_keyFrame.Add(ralvovikBubbleSun[1]);
            ralvovikBubbleSunAnimation.m_keyFrame.Add(ralvovikBubbleSun[2]);

            AnimationSequence2D ralvovikBubbleOut2Animation = new AnimationSequence2D(this);
            ralvovikBubbleOut2Animation.m_keyFrame.Add(ralvovikBubbleOuter2[0]);
            ralvovikBubbleOut2Animation.m_keyFrame.Add(ralvovikBubbleOuter2[1]);
            ralvovikBubbleOut2Animation.m_keyFrame.Add(ralvovikBubbleOuter2[2]);

            AnimationSequence2D ralvovikBubbleMid2Animation = new AnimationSequence2D(this);
            ralvovikBubbleMid2Animation.m_keyFrame.Add(ralvovikBubbleMiddle2[0]);
            ralvovikBubbleMid2Animation.m_keyFrame.Add(ralvovikBubbleMiddle2[1]);
            ralvovikBubbleMid2Animation.m_keyFrame.Add(ralvovikBubbleMiddle2[2]);

            AnimationSequence2D ralvovikBubbleMid3Animation = new AnimationSequence2D(this);
            ralvovikBubbleMid3Animation.m_keyFrame.Add(ralvovikBubbleMiddle3[0]);
            ralvovikBubbleMid3Animation.m_keyFrame.Add(ralvovikBubbleMiddle3[1]);
            ralvovikBubbleMid3Animation.m_keyFrame.Add(ralvovikBubbleMiddle3[2]);

            // The sequences are added to World.theWorld's child list, not to this node's, with the
            // background first and the logo last.
            World.theWorld.m_childNode.Add(backgroundAnimation);
            // The background is the only sequence with a Finished handler, so its end alone
            // triggers startMenu. The handler is attached before StartAnimation, so it is in place
            // as soon as the sequence runs.
            backgroundAnimation.Finished += startMenu;
            World.theWorld.m_childNode.Add(ralvovikBubbleMidAnimation);
            World.theWorld.m_childNode.Add(ralvovikBubbleOutAnimation);
            World.theWorld.m_childNode.Add(ralvovikBubbleSunAnimation);
            World.theWorld.m_childNode.Add(ralvovikBubbleOut2Animation);
            World.theWorld.m_childNode.Add(ralvovikBubbleMid2Animation);
            World.theWorld.m_childNode.Add(ralvovikBubbleMid3Animation);
            World.theWorld.m_childNode.Add(logoRalvovikPSAnimation);

            // All eight sequences start here inside the constructor, so creating the node is what
            // plays the intro. The start order differs from the add order above.
            backgroundAnimation.StartAnimation();
            logoRalvovikPSAnimation.StartAnimation();
            ralvovikBubbleMidAnimation.StartAnimation();
            ralvovikBubbleOutAnimation.StartAnimation();
            ralvovikBubbleSunAnimation.StartAnimation();
            ralvovikBubbleOut2Animation.StartAnimation();
            ralvovikBubbleMid2Animation.StartAnimation();
            ralvovikBubbleMid3Animation.StartAnimation();

            // Music begins once every sequence has been started.
            Sound.playMusic("Ralvovik");
        }

        /// <summary>
        /// Nothing is drawn by this node itself. Its visuals are the sequences registered with the
        /// world.
        /// </summary>
        public override void Render()
        {
        }


        /// <summary>
        /// This node keeps no texture references of its own. The cell arrays were constructor
        /// locals handed to the keyframes.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// No state to rebuild beyond the path strings set in the constructor.
        /// </summary>
        public override void Restore()
        {          
        }

        /// <summary>
        /// Runs when the background sequence raises Finished.
        /// </summary>
        private void startMenu()
        {
            // Records this intro as the active one in the shared static Node.m_AcsActive before
            // the world is reset.
            Node.m_AcsActive = Node.AcsID.AcsRalvovik;
            // Clears the world that holds all eight intro sequences, including the one whose
            // Finished event called this method.
            World.theWorld.Clear();
            // Wipes the current foreground surface with the inherited clear color, so the menu
            // does not start over the intro's last frame.
            Node.m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            // Starting the menu comes last, after the world and the foreground have both been
            // reset.
            World.theWorld.StartProjectStudioMenu();
        }
    }
}
