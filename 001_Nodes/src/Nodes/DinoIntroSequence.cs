/*
 * Builds a timed intro cut-scene out of AnimationSequence2D children, then hands off to the studio
 * menu when it ends. The constructor loads every texture once into BACKGROUND and groups them into
 * image arrays. It then lays out key-frame lists whose second argument is a time in milliseconds
 * and wraps each list in a sequence. Those sequences are added to World.theWorld's child list and
 * started, and music plays. The node itself draws nothing; only BackgroundFade's Finished event
 * reaches back into it, through startMenu, which records the active intro in the static
 * Node.m_AcsActive, clears the foreground and asks World to start the menu.
 */
namespace DACS.Nodes
{
    public class DinoIntroSequence : Node
    {
        public DinoIntroSequence(Node parentNode) : base(parentNode)
        {
            // The trailing slash lets each file name below be appended directly to
            // FilePaths.DinoIntro.
            string dinoFilePath = FilePaths.DinoIntro + @"/";
            // Every texture in BACKGROUND is loaded here, and the arrays that follow only pick
            // entries out of it by index, so renumbering this table means checking every index
            // used below. Entries 0 to 5 pass m_HALF_CANVAS_WIDTH and 256, entry 6 passes the full
            // canvas size, and entries 7 to 11 pass m_HALF_CANVAS_WIDTH twice.
            DACS.Images.TextureImage[] BACKGROUND = new DACS.Images.TextureImage[12];
            BACKGROUND[0] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM004.png");
            BACKGROUND[1] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM005.png");
            BACKGROUND[2] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM006.png");
            BACKGROUND[3] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM007.png");
            BACKGROUND[4] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM008.png");
            BACKGROUND[5] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, 256, dinoFilePath + "A3STFRM009.png");
            BACKGROUND[6] = new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, dinoFilePath + "A3STFRM003.png");
            BACKGROUND[7] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, dinoFilePath + "A3STFRM010.png");
            BACKGROUND[8] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, dinoFilePath + "A3STFRM011.png");
            BACKGROUND[9] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, dinoFilePath + "A3STFRM012.png");
            BACKGROUND[10] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, dinoFilePath + "A3STFRM013.png");
            BACKGROUND[11] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, dinoFilePath + "A3STFRM014.png");
            // BACKGROUND_FADE is the one texture loaded outside BACKGROUND, sized to the full
            // canvas.
            DACS.Images.TextureImage[] BACKGROUND_FADE = new DACS.Images.TextureImage[1] { new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, dinoFilePath + "A3STFRM002.png")};
            // Each of these arrays is the image set a key frame shows. The names do not match how
            // the sequences below use them, so go by the BACKGROUND index each one picks.
            DACS.Images.TextureImage[] TEAM_NAME_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[0] };
            DACS.Images.TextureImage[] TEAM_NAME_FADE_OUT = new DACS.Images.TextureImage[1] { BACKGROUND[1] };
            DACS.Images.TextureImage[] PELSALIX1_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[2] };
            DACS.Images.TextureImage[] PELSALIX2_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[3] };
            DACS.Images.TextureImage[] PELSALIX3_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[4] };
            DACS.Images.TextureImage[] PELSALIX4_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[5] };
            DACS.Images.TextureImage[] YELLOW_BACKGROUND_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[6] };
            // Four entries, BACKGROUND[8] to BACKGROUND[11], so key frames using this array carry
            // a multi-image set, unlike the single-image arrays above.
            DACS.Images.TextureImage[] PELSALIX2_RUNNING = new DACS.Images.TextureImage[4] { BACKGROUND[8], BACKGROUND[9], BACKGROUND[10], BACKGROUND[11] };
            // Both frames sit at the origin with the same image, so this sequence holds the
            // full-canvas backdrop from 0 to 4500 ms. It matters because its Finished event is
            // wired to startMenu.
            AnimationSequence2D.KeyFrame[] BACKGROUND_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(BACKGROUND_FADE, 0, 0, 0, 1, 1),       //  0 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_FADE, 4500, 0, 0, 1, 1),    //  4.5 seconds
            };

            // Moves the full-canvas BACKGROUND[6] through seven points with 0.75 in both trailing
            // arguments. The x value runs -550, -375, -270, 100, 170, 700 over 2300 ms, and the
            // last frame at 2400 ms drops the image to null and sets x to m_CANVAS_HEIGHT.
            AnimationSequence2D.KeyFrame[] TEAM_NAME_FADE_IN_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 0, -550, -270, 0.75f, 0.75f),     // 0 seconds
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 400, -375, 0, 0.75f, 0.75f),    // 0.4 seconds
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 800, -270, 220, 0.75f, 0.75f),    // 0.8 seconds
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 1200, 100, 270, 0.75f, 0.75f),    // 1.2 seconds
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 1800, 170, 0, 0.75f, 0.75f),    // 1.8 seconds
                new AnimationSequence2D.KeyFrame(YELLOW_BACKGROUND_FADE_IN, 2300, 700, -80, 0.75f, 0.75f),    // 2.3 seconds
                new AnimationSequence2D.KeyFrame(null, 2400, m_CANVAS_HEIGHT, -80, 0.75f, 0.75f),   //  2.4 seconds
            };



            // These six lists share one pattern: a null image at 0 ms so nothing shows at first,
            // then a single texture from a staggered start time, held to 6000 ms. Start times are
            // 50, 300, 600, 1100, 1700 and 2000 ms, showing BACKGROUND[0] through BACKGROUND[5] in
            // that order.
            AnimationSequence2D.KeyFrame[] PELSALIX1_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, -116, 215, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_IN, 50, -116, 215, 1, 1),  // 0.05 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_IN, 6000, -116, 215, 1, 1),    //  6 seconds
            };

            // The y value moves from 420 to 422 at 300 ms and is back at 420 by 6000 ms; the other
            // lists in this group keep their position unchanged.
            AnimationSequence2D.KeyFrame[] PELSALIX2_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, -61, 420, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_OUT, 300, -61, 422, 1, 1),  // 0.3 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_OUT, 6000, -61, 420, 1, 1),    //  6 seconds
            };

            AnimationSequence2D.KeyFrame[] PELSALIX3_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 177, 549, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX1_FADE_IN, 600, 177, 549, 1, 1),  // 0.6 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX1_FADE_IN, 6000, 177, 549, 1, 1),    //  6 seconds
            };

            AnimationSequence2D.KeyFrame[] PELSALIX4_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 390, 500, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_FADE_IN, 1100, 390, 500, 1, 1),  // 1.1 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_FADE_IN, 6000, 390, 500, 1, 1),    //  6 seconds
            };

            // Despite its name this list shows BACKGROUND[4], through PELSALIX3_FADE_IN, not the
            // yellow full-canvas texture.
            AnimationSequence2D.KeyFrame[] YELLOW_BACKGROUND_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 603, 377, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX3_FADE_IN, 1700, 603, 377, 1, 1),  // 1.7 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX3_FADE_IN, 6000, 603, 377, 1, 1),    //  6 seconds
            };

            // Shows BACKGROUND[5] from 2000 ms; the running frames themselves are in
            // PELSALIX2_RUNNING_KEY below.
            AnimationSequence2D.KeyFrame[] PELSALIX2_RUNNING_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 623, 190, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX4_FADE_IN, 2000, 623, 190, 1, 1),  // 2 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX4_FADE_IN, 6000, 623, 190, 1, 1),    //  6 seconds
            };

            // The image set is null at 0 ms and shows the four running textures at 2400 ms at x
            // 896. It is null again at 3400 ms with x 697, and all three frames use
            // m_HALF_CANVAS_HEIGHT for y.
            AnimationSequence2D.KeyFrame[] PELSALIX2_RUNNING_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 896, m_HALF_CANVAS_HEIGHT, 1, 1), // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_RUNNING, 2400, 896, m_HALF_CANVAS_HEIGHT, 1, 1), // 2.4 seconds
                new AnimationSequence2D.KeyFrame(null, 3400, 697, m_HALF_CANVAS_HEIGHT, 1, 1)// 3.4 seconds
            };

            // Each sequence is given this node as parent but is added to World.theWorld's child
            // list further down. Key frames are added in array order, which is also ascending time
            // order.
            AnimationSequence2D BackgroundFade = new AnimationSequence2D(this);
            BackgroundFade.m_keyFrame.Add(BACKGROUND_FADE_KEY[0]);
            BackgroundFade.m_keyFrame.Add(BACKGROUND_FADE_KEY[1]);
            // This is the only Finished subscription in the constructor, so the end of this 4500
            // ms sequence, not the 6000 ms ones, is what leads into startMenu.
            BackgroundFade.Finished += startMenu;

            AnimationSequence2D TeamNameKey = new AnimationSequence2D(this);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[0]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[1]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[2]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[3]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[4]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[5]);
            TeamNameKey.m_keyFrame.Add(TEAM_NAME_FADE_IN_KEY[6]);

            AnimationSequence2D Pelsalix1Key = new AnimationSequence2D(this);
            Pelsalix1Key.m_keyFrame.Add(PELSALIX1_FADE_KEY[0]);
            Pelsalix1Key.m_keyFrame.Add(PELSALIX1_FADE_KEY[1]);
            Pelsalix1Key.m_keyFrame.Add(PELSALIX1_FADE_KEY[2]);

            AnimationSequence2D Pelsalix2Key = new AnimationSequence2D(this);
            Pelsalix2Key.m_keyFrame.Add(PELSALIX2_FADE_KEY[0]);
            Pelsalix2Key.m_keyFrame.Add(PELSALIX2_FADE_KEY[1]);
            Pelsalix2Key.m_keyFrame.Add(PELSALIX2_FADE_KEY[2]);

            AnimationSequence2D Pelsalix3Key = new AnimationSequence2D(this);
            Pelsalix3Key.m_keyFrame.Add(PELSALIX3_FADE_KEY[0]);
            Pelsalix3Key.m_keyFrame.Add(PELSALIX3_FADE_KEY[1]);
            Pelsalix3Key.m_keyFrame.Add(PELSALIX3_FADE_KEY[2]);

            AnimationSequence2D Pelsalix4Key = new AnimationSequence2D(this);
            Pelsalix4Key.m_keyFrame.Add(PELSALIX4_FADE_KEY[0]);
            Pelsalix4Key.m_keyFrame.Add(PELSALIX4_FADE_KEY[1]);
            Pelsalix4Key.m_keyFrame.Add(PELSALIX4_FADE_KEY[2]);

            AnimationSequence2D YellowBackgroundKey = new AnimationSequence2D(this);
            YellowBackgroundKey.m_keyFrame.Add(YELLOW_BACKGROUND_FADE_KEY[0]);
            YellowBackgroundKey.m_keyFrame.Add(YELLOW_BACKGROUND_FADE_KEY[1]);
            YellowBackgroundKey.m_keyFrame.Add(YELLOW_BACKGROUND_FADE_KEY[2]);

            AnimationSequence2D Pelsalix2RunningFadeKey = new AnimationSequence2D(this);
            Pelsalix2RunningFadeKey.m_keyFrame.Add(PELSALIX2_RUNNING_FADE_KEY[0]);
            Pelsalix2RunningFadeKey.m_keyFrame.Add(PELSALIX2_RUNNING_FADE_KEY[1]);
            Pelsalix2RunningFadeKey.m_keyFrame.Add(PELSALIX2_RUNNING_FADE_KEY[2]);

            AnimationSequence2D Pelsalix2RunningKey = new AnimationSequence2D(this);
            Pelsalix2RunningKey.m_keyFrame.Add(PELSALIX2_RUNNING_KEY[0]);
            Pelsalix2RunningKey.m_keyFrame.Add(PELSALIX2_RUNNING_KEY[1]);
            Pelsalix2RunningKey.m_keyFrame.Add(PELSALIX2_RUNNING_KEY[2]);
            // Of the nine sequences, only this one sets m_isPersistent.
            Pelsalix2RunningKey.m_isPersistent = true;

            World.theWorld.m_childNode.Add(BackgroundFade);
            World.theWorld.m_childNode.Add(Pelsalix1Key);
            World.theWorld.m_childNode.Add(Pelsalix2Key);
            World.theWorld.m_childNode.Add(Pelsalix3Key);
            World.theWorld.m_childNode.Add(Pelsalix4Key);
            World.theWorld.m_childNode.Add(YellowBackgroundKey);
            World.theWorld.m_childNode.Add(Pelsalix2RunningFadeKey);

            World.theWorld.m_childNode.Add(TeamNameKey); //Add last so that the text is in focus
            // Added after TeamNameKey, so Pelsalix2RunningKey is the last child added to the
            // world.
            World.theWorld.m_childNode.Add(Pelsalix2RunningKey);



            // All nine sequences are started within this constructor call, in an order that
            // differs from the order they were added, with BackgroundFade started first.
            BackgroundFade.StartAnimation();
            TeamNameKey.StartAnimation();
            Pelsalix1Key.StartAnimation();
            Pelsalix2Key.StartAnimation();
            Pelsalix3Key.StartAnimation();
            Pelsalix4Key.StartAnimation();
            YellowBackgroundKey.StartAnimation();
            Pelsalix2RunningFadeKey.StartAnimation();
            Pelsalix2RunningKey.StartAnimation();

            // Music starts after every sequence has been started.
            Sound.playMusic("DINO");
        }
        /// <summary>
        /// Render, Dispose and Restore do nothing for this node; drawing and timing live in the
        /// AnimationSequence2D children held by World.theWorld.
        /// </summary>
        public override void Render()
        {
            return;
        }
        public override void Dispose()
        {
            return;
        }
        public override void Restore()
        {
            return;
        }

        /// <summary>
        /// Runs from BackgroundFade's Finished event. m_AcsActive is set to AcsDino before
        /// StartProjectStudioMenu runs, so the value is already in place during that call. The
        /// foreground is cleared to m_CLEAR_FOREGROUND_COLOR before World removes the animation and
        /// starts the menu.
        /// </summary>
        private void startMenu()
        {
            Node.m_AcsActive = Node.AcsID.AcsDino ;
            m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            World.theWorld.RemoveAnimation();
            World.theWorld.StartProjectStudioMenu();
        }
    }
}
