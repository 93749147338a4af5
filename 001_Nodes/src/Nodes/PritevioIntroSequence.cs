/*
 * Builds a nine-second intro cut-scene from AnimationSequence2D children and moves on to the
 * studio menu when it ends. The constructor loads 25 textures once into BACKGROUND, assembles
 * looping image sets from them and lays out key-frame lists timed in milliseconds. Each list is
 * wrapped in a sequence, all eleven sequences are added to World.theWorld's child list and
 * started, and music plays. Only BackgroundFade is wired back to this node: its Finished event
 * calls startMenu, which sets the static Node.m_AcsActive to AcsPritevio, clears the foreground
 * and starts the menu.
 */
namespace DACS.Nodes
{
    public class PritevioIntroSequence : Node
    {
        public PritevioIntroSequence(Node parentNode) : base(parentNode)
        {
            // The trailing slash lets each file name be appended straight to
            // FilePaths.PritevioIntro.
            string pritevioFilePath = FilePaths.PritevioIntro + @"/";

            // The textures in BACKGROUND are loaded here and only here, and every array below
            // picks entries out of this table by index. Entry 0 is sized to the full canvas,
            // entries 1 to 3 use 320 by 320, entries 4 to 17 pass m_HALF_CANVAS_WIDTH twice, and
            // entries 18 to 24 use 256 by 256.
            DACS.Images.TextureImage[] BACKGROUND = new DACS.Images.TextureImage[25];
            BACKGROUND[0] = new DACS.Images.TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, pritevioFilePath + "A4STFRM001.png");
            BACKGROUND[1] = new DACS.Images.TextureImage(320, 320, pritevioFilePath + "A4STFRM002.png");
            BACKGROUND[2] = new DACS.Images.TextureImage(320, 320, pritevioFilePath + "A4STFRM003.png");
            BACKGROUND[3] = new DACS.Images.TextureImage(320, 320, pritevioFilePath + "A4STFRM004.png");
            BACKGROUND[4] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM005.png");
            BACKGROUND[5] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM006.png");
            BACKGROUND[6] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM007.png");
            BACKGROUND[7] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM008.png");
            BACKGROUND[8] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM009.png");
            BACKGROUND[9] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM010.png");
            BACKGROUND[10] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM011.png");
            BACKGROUND[11] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM012.png");
            BACKGROUND[12] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM013.png");
            BACKGROUND[13] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM014.png");
            BACKGROUND[14] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM015.png");
            BACKGROUND[15] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM016.png");
            BACKGROUND[16] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM017.png");
            BACKGROUND[17] = new DACS.Images.TextureImage(m_HALF_CANVAS_WIDTH, m_HALF_CANVAS_WIDTH, pritevioFilePath + "A4STFRM018.png");
            BACKGROUND[18] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM019.png");
            BACKGROUND[19] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM020.png");
            BACKGROUND[20] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM021.png");
            BACKGROUND[21] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM022.png");
            BACKGROUND[22] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM023.png");
            BACKGROUND[23] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM024.png");
            BACKGROUND[24] = new DACS.Images.TextureImage(256, 256, pritevioFilePath + "A4STFRM025.png");

            // Several of these sets repeat one texture twice, so a key frame using them holds a
            // two-entry set that shows the same picture in both slots.
            DACS.Images.TextureImage[] BACKGROUND_FADE = new DACS.Images.TextureImage[2] { BACKGROUND[0], BACKGROUND[0] };
            DACS.Images.TextureImage[] PELSALIX2_GRAYSCALE = new DACS.Images.TextureImage[2] { BACKGROUND[11], BACKGROUND[11] };
            // The one two-entry set with different pictures: BACKGROUND[1] then BACKGROUND[3].
            DACS.Images.TextureImage[] PELSALIX2_GRAYSCALE_TO_COLOUR = new DACS.Images.TextureImage[2] { BACKGROUND[1], BACKGROUND[3] };
            DACS.Images.TextureImage[] TEAM_NAME_FADE_IN = new DACS.Images.TextureImage[1] { BACKGROUND[1] };
            DACS.Images.TextureImage[] PELSALIX1_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[18], BACKGROUND[18] };
            DACS.Images.TextureImage[] PELSALIX2_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[19], BACKGROUND[19] };
            DACS.Images.TextureImage[] PELSALIX3_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[20], BACKGROUND[20] };
            DACS.Images.TextureImage[] PELSALIX4_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[21], BACKGROUND[21] };
            DACS.Images.TextureImage[] PELSALIX5_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[22], BACKGROUND[22] };
            DACS.Images.TextureImage[] PELSALIX6_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[23], BACKGROUND[23] };
            DACS.Images.TextureImage[] PELSALIX7_FADE_IN = new DACS.Images.TextureImage[2] { BACKGROUND[24], BACKGROUND[24] };
            // TREE_CHOP alternates entries 12 and 13 four times (8 slots), TREE_FALLING cycles 14
            // to 17 five times (20 slots) and TREE cycles 4 to 7 seven times (28 slots). When
            // editing one of these loops, keep the declared array length equal to the initializer
            // count, or the line will not compile.
            DACS.Images.TextureImage[] TREE_CHOP = new DACS.Images.TextureImage[8] { BACKGROUND[12], BACKGROUND[13], BACKGROUND[12], BACKGROUND[13], BACKGROUND[12], BACKGROUND[13], BACKGROUND[12], BACKGROUND[13] };
            DACS.Images.TextureImage[] TREE_FALLING = new DACS.Images.TextureImage[20] { BACKGROUND[14], BACKGROUND[15], BACKGROUND[16], BACKGROUND[17], BACKGROUND[14], BACKGROUND[15], BACKGROUND[16], BACKGROUND[17], BACKGROUND[14], BACKGROUND[15], BACKGROUND[16], BACKGROUND[17], BACKGROUND[14], BACKGROUND[15], BACKGROUND[16], BACKGROUND[17], BACKGROUND[14], BACKGROUND[15], BACKGROUND[16], BACKGROUND[17] };
            DACS.Images.TextureImage[] TREE = new DACS.Images.TextureImage[28] { BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7] };
            // TILTING_1 draws from entries 8, 9 and 10 over 12 slots. TILTING_2 repeats TREE's 4
            // to 7 cycle three times and ends on 4 and 5, giving 14 slots.
            DACS.Images.TextureImage[] BACKGROUND_ICON_TREE_TILTING_1 = new DACS.Images.TextureImage[12] { BACKGROUND[8], BACKGROUND[9], BACKGROUND[10], BACKGROUND[8], BACKGROUND[8], BACKGROUND[10], BACKGROUND[8], BACKGROUND[9], BACKGROUND[10], BACKGROUND[8], BACKGROUND[9], BACKGROUND[10] };
            DACS.Images.TextureImage[] BACKGROUND_ICON_TREE_TILTING_2 = new DACS.Images.TextureImage[14] { BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5], BACKGROUND[6], BACKGROUND[7], BACKGROUND[4], BACKGROUND[5] };

            // Holds the full-canvas backdrop at the origin from 0 to 9000 ms. This is the sequence
            // whose Finished event is wired to startMenu, and every other list here ends at 9000
            // or 9050 ms.
            AnimationSequence2D.KeyFrame[] BACKGROUND_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(BACKGROUND_FADE, 0, 0, 0, 1, 1),       //  0 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_FADE, 9000, 0, 0, 1, 1),    //  9 seconds
            };

            // Stays at x 360, y 50 throughout. The image set switches from the BACKGROUND[1]/[3]
            // pair to BACKGROUND[1] alone for the span from 1800 to 2500 ms, and is the pair again
            // at 9000 ms.
            AnimationSequence2D.KeyFrame[] PELSALIX2_GRAYSCALE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(PELSALIX2_GRAYSCALE_TO_COLOUR, 0, 360, 50, 1, 1),     // 0 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_IN, 1800, 360, 50, 1, 1),    // 1.8 seconds
                new AnimationSequence2D.KeyFrame(TEAM_NAME_FADE_IN, 2500, 360, 50, 1, 1),  // 2.5 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_GRAYSCALE_TO_COLOUR, 9000, 360, 50, 1, 1)  // 9 seconds
            };

            // Despite its name this list drives Pelsalix2GrayscaleToColourKey and shows the
            // tree-cutting frames: BACKGROUND[11] at 0 ms, TREE_CHOP from 4000 ms and TREE_FALLING
            // from 6000 ms. Meanwhile x goes from 55 at 6000 ms to -500 at 9000 ms, and y stays
            // 150.
            AnimationSequence2D.KeyFrame[] TEAM_NAME_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(PELSALIX2_GRAYSCALE, 0, 55, 150, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(TREE_CHOP, 4000, 55, 150, 1, 1),  // 4 seconds
                new AnimationSequence2D.KeyFrame(TREE_FALLING, 6000, 55, 150, 1, 1),    //  6 seconds
                new AnimationSequence2D.KeyFrame(TREE_FALLING, 9000, -500, 150, 1, 1),    //  9 seconds
            };

            // Starts with no image at x 1030, shows TREE from 2000 ms at x 1000 and reaches x 280
            // at 4000 ms. The key frames at 4010 and 6010 ms switch to the next image set 10 ms
            // after the previous one while x stays 280. From 6010 to 9000 ms x goes from 280 to
            // -500, the same end x as TEAM_NAME_FADE_KEY.
            AnimationSequence2D.KeyFrame[] TREE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 1030, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(TREE, 2000, 1000, 200, 1, 1),  // 2 seconds
                new AnimationSequence2D.KeyFrame(TREE, 4000, 280, 200, 1, 1),  // 4 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_ICON_TREE_TILTING_1, 4010, 280, 200, 1, 1),  // 4.01 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_ICON_TREE_TILTING_1, 6000, 280, 200, 1, 1),  // 6 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_ICON_TREE_TILTING_2, 6010, 280, 200, 1, 1),  // 6.01 seconds
                new AnimationSequence2D.KeyFrame(BACKGROUND_ICON_TREE_TILTING_2, 9000, -500, 200, 1, 1),    //  9 seconds
            };

            // The seven lists from here share a pattern: a null image at y 200 at 0 ms, then a
            // single texture from a start time 200 ms after the previous list's (2000 up to 3200
            // ms) with a new y value, held to 9050 ms. That is 50 ms past BackgroundFade's 9000 ms
            // end, and x falls from 683 in this list to 98 in the last. The FADE_IN set each list
            // uses does not follow its own number; this one shows BACKGROUND[23] at y 245.
            AnimationSequence2D.KeyFrame[] PELSALIX1_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 683, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX6_FADE_IN, 2000, 683, 245, 1, 1),  // 2 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX6_FADE_IN, 9050, 683, 245, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[20] from 2200 ms at x 672, y 70.
            AnimationSequence2D.KeyFrame[] PELSALIX2_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 672, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX3_FADE_IN, 2200, 672, 70, 1, 1),  // 2.2 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX3_FADE_IN, 9050, 672, 70, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[24] from 2400 ms at x 591, y 172.
            AnimationSequence2D.KeyFrame[] PELSALIX3_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 591, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX7_FADE_IN, 2400, 591, 172, 1, 1),  // 2.4 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX7_FADE_IN, 9050, 591, 172, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[19] from 2600 ms at x 535, y 290.
            AnimationSequence2D.KeyFrame[] PELSALIX4_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 535, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_FADE_IN, 2600, 535, 290, 1, 1),  // 2.6 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX2_FADE_IN, 9050, 535, 290, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[21] from 2800 ms at x 377, y 278.
            AnimationSequence2D.KeyFrame[] PELSALIX5_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 377, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX4_FADE_IN, 2800, 377, 278, 1, 1),  // 2.8 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX4_FADE_IN, 9050, 377, 278, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[22] from 3000 ms at x 205, y 72.
            AnimationSequence2D.KeyFrame[] PELSALIX6_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 205, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX5_FADE_IN, 3000, 205, 72, 1, 1),  // 3 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX5_FADE_IN, 9050, 205, 72, 1, 1),    //  9.05 seconds
            };

            // Shows BACKGROUND[18] from 3200 ms at x 98, y 124, the last of the staggered entries.
            AnimationSequence2D.KeyFrame[] PELSALIX7_FADE_KEY = new AnimationSequence2D.KeyFrame[]
            {
                new AnimationSequence2D.KeyFrame(null, 0, 98, 200, 1, 1),  // 0 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX1_FADE_IN, 3200, 98, 124, 1, 1),  // 3.2 seconds
                new AnimationSequence2D.KeyFrame(PELSALIX1_FADE_IN, 9050, 98, 124, 1, 1),    //  9.05 seconds
            };

            // Every sequence receives this node as parent, and each gets its key frames in
            // ascending time order.
            AnimationSequence2D BackgroundFade = new AnimationSequence2D(this);
            BackgroundFade.m_keyFrame.Add(BACKGROUND_FADE_KEY[0]);
            BackgroundFade.m_keyFrame.Add(BACKGROUND_FADE_KEY[1]);
            // The only Finished subscription here; the tree, chopping and figure sequences have no
            // handler of their own.
            BackgroundFade.Finished += startMenu;

            AnimationSequence2D Pelsalix2GrayscaleKey = new AnimationSequence2D(this);
            Pelsalix2GrayscaleKey.m_keyFrame.Add(PELSALIX2_GRAYSCALE_KEY[0]);
            Pelsalix2GrayscaleKey.m_keyFrame.Add(PELSALIX2_GRAYSCALE_KEY[1]);
            Pelsalix2GrayscaleKey.m_keyFrame.Add(PELSALIX2_GRAYSCALE_KEY[2]);
            Pelsalix2GrayscaleKey.m_keyFrame.Add(PELSALIX2_GRAYSCALE_KEY[3]);

            // Despite the name, this sequence is built from TEAM_NAME_FADE_KEY, the tree-cutting
            // list, not from PELSALIX2_GRAYSCALE_KEY.
            AnimationSequence2D Pelsalix2GrayscaleToColourKey = new AnimationSequence2D(this);
            Pelsalix2GrayscaleToColourKey.m_keyFrame.Add(TEAM_NAME_FADE_KEY[0]);
            Pelsalix2GrayscaleToColourKey.m_keyFrame.Add(TEAM_NAME_FADE_KEY[1]);
            Pelsalix2GrayscaleToColourKey.m_keyFrame.Add(TEAM_NAME_FADE_KEY[2]);
            Pelsalix2GrayscaleToColourKey.m_keyFrame.Add(TEAM_NAME_FADE_KEY[3]);

            AnimationSequence2D TreeKey = new AnimationSequence2D(this);
            TreeKey.m_keyFrame.Add(TREE_KEY[0]);
            TreeKey.m_keyFrame.Add(TREE_KEY[1]);
            TreeKey.m_keyFrame.Add(TREE_KEY[2]);
            TreeKey.m_keyFrame.Add(TREE_KEY[3]);
            TreeKey.m_keyFrame.Add(TREE_KEY[4]);
            TreeKey.m_keyFrame.Add(TREE_KEY[5]);
            TreeKey.m_keyFrame.Add(TREE_KEY[6]);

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

            AnimationSequence2D Pelsalix5Key = new AnimationSequence2D(this);
            Pelsalix5Key.m_keyFrame.Add(PELSALIX5_FADE_KEY[0]);
            Pelsalix5Key.m_keyFrame.Add(PELSALIX5_FADE_KEY[1]);
            Pelsalix5Key.m_keyFrame.Add(PELSALIX5_FADE_KEY[2]);

            AnimationSequence2D Pelsalix6Key = new AnimationSequence2D(this);
            Pelsalix6Key.m_keyFrame.Add(PELSALIX6_FADE_KEY[0]);
            Pelsalix6Key.m_keyFrame.Add(PELSALIX6_FADE_KEY[1]);
            Pelsalix6Key.m_keyFrame.Add(PELSALIX6_FADE_KEY[2]);

            AnimationSequence2D Pelsalix7Key = new AnimationSequence2D(this);
            Pelsalix7Key.m_keyFrame.Add(PELSALIX7_FADE_KEY[0]);
            Pelsalix7Key.m_keyFrame.Add(PELSALIX7_FADE_KEY[1]);
            Pelsalix7Key.m_keyFrame.Add(PELSALIX7_FADE_KEY[2]);

            // TreeKey is added last of the eleven children, after the sequence holding the
            // chopping and falling frames.
            World.theWorld.m_childNode.Add(BackgroundFade);
            World.theWorld.m_childNode.Add(Pelsalix2GrayscaleKey);
            World.theWorld.m_childNode.Add(Pelsalix2GrayscaleToColourKey);
            World.theWorld.m_childNode.Add(Pelsalix1Key);
            World.theWorld.m_childNode.Add(Pelsalix2Key);
            World.theWorld.m_childNode.Add(Pelsalix3Key);
            World.theWorld.m_childNode.Add(Pelsalix4Key);
            World.theWorld.m_childNode.Add(Pelsalix5Key);
            World.theWorld.m_childNode.Add(Pelsalix6Key);
            World.theWorld.m_childNode.Add(Pelsalix7Key);
            World.theWorld.m_childNode.Add(TreeKey);


            // All eleven sequences are started within this constructor call; TreeKey is started
            // fourth here though it was added last.
            BackgroundFade.StartAnimation();
            Pelsalix2GrayscaleKey.StartAnimation();
            Pelsalix2GrayscaleToColourKey.StartAnimation();
            TreeKey.StartAnimation();
            Pelsalix1Key.StartAnimation();
            Pelsalix2Key.StartAnimation();
            Pelsalix3Key.StartAnimation();
            Pelsalix4Key.StartAnimation();
            Pelsalix5Key.StartAnimation();
            Pelsalix6Key.StartAnimation();
            Pelsalix7Key.StartAnimation();

            // Music starts after every sequence has been started.
            Sound.playMusic("Pritevio");
        }
        /// <summary>
        /// Render, Dispose and Restore do nothing for this node, since every visible piece is an
        /// AnimationSequence2D child of World.theWorld.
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
        /// Runs from BackgroundFade's Finished event. m_AcsActive is set to AcsPritevio before
        /// StartProjectStudioMenu runs, so the value is already in place during that call. The
        /// foreground is cleared to m_CLEAR_FOREGROUND_COLOR before World removes the animation and
        /// starts the menu.
        /// </summary>
        private void startMenu()
        {
            Node.m_AcsActive = Node.AcsID.AcsPritevio;
            m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            World.theWorld.RemoveAnimation();
            World.theWorld.StartProjectStudioMenu();
        }
    }
}
