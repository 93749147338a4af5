/*
 * Builds and starts a timed intro of eleven AnimationSequence2D tracks: a full-canvas background,
 * a clock track, a slideshow track, an answer track, and seven question tracks that each show a
 * single 256x256 image. The constructor fills 25 texture paths and turns selected ones into cell
 * arrays with AnimationSequence2D.RetrieveAnimationCells. It then wraps those arrays in KeyFrame
 * lists, gives each list its own sequence, adds every sequence to World.theWorld, starts them and
 * plays music. Only the background sequence has a Finished handler, startMenu, which hands control
 * to the project studio menu. The node has no drawing, cleanup or restore logic of its own.
 */
using System;
using DACS.Images;

namespace DACS.Nodes
{
    public class TalrefenIntroSequence : Node
    {
        /// <summary>
        /// Paths of the 25 textures A5STFRM001 to A5STFRM025. Index i holds file number i plus 1,
        /// so index 23 is A5STFRM024.
        /// </summary>
        private string[] m_TalrefenIntroTextureFileName;
        public TalrefenIntroSequence(Node parentNode)
            : base(parentNode)
        {
            String filePath = FilePaths.TalrefenIntro + "/";
            // Sized to 25, so every index used below must stay between 0 and 24.
            m_TalrefenIntroTextureFileName = new string[25];
            m_TalrefenIntroTextureFileName[0] = filePath + "A5STFRM001.png";
            m_TalrefenIntroTextureFileName[1] = filePath + "A5STFRM002.png";
            m_TalrefenIntroTextureFileName[2] = filePath + "A5STFRM003.png";
            m_TalrefenIntroTextureFileName[3] = filePath + "A5STFRM004.png";
            m_TalrefenIntroTextureFileName[4] = filePath + "A5STFRM005.png";
            m_TalrefenIntroTextureFileName[5] = filePath + "A5STFRM006.png";
            m_TalrefenIntroTextureFileName[6] = filePath + "A5STFRM007.png";
            m_TalrefenIntroTextureFileName[7] = filePath + "A5STFRM008.png";
            m_TalrefenIntroTextureFileName[8] = filePath + "A5STFRM009.png";
            m_TalrefenIntroTextureFileName[9] = filePath + "A5STFRM010.png";
            m_TalrefenIntroTextureFileName[10] = filePath + "A5STFRM011.png";
            m_TalrefenIntroTextureFileName[11] = filePath + "A5STFRM012.png";
            m_TalrefenIntroTextureFileName[12] = filePath + "A5STFRM013.png";
            m_TalrefenIntroTextureFileName[13] = filePath + "A5STFRM014.png";
            m_TalrefenIntroTextureFileName[14] = filePath + "A5STFRM015.png";
            m_TalrefenIntroTextureFileName[15] = filePath + "A5STFRM016.png";
            m_TalrefenIntroTextureFileName[16] = filePath + "A5STFRM017.png";
            m_TalrefenIntroTextureFileName[17] = filePath + "A5STFRM018.png";
            m_TalrefenIntroTextureFileName[18] = filePath + "A5STFRM019.png";
            m_TalrefenIntroTextureFileName[19] = filePath + "A5STFRM020.png";
            m_TalrefenIntroTextureFileName[20] = filePath + "A5STFRM021.png";
            m_TalrefenIntroTextureFileName[21] = filePath + "A5STFRM022.png";
            m_TalrefenIntroTextureFileName[22] = filePath + "A5STFRM023.png";
            m_TalrefenIntroTextureFileName[23] = filePath + "A5STFRM024.png";
            m_TalrefenIntroTextureFileName[24] = filePath + "A5STFRM025.png";

            // The background cells use the full canvas size and one repeated image, index 0.
            float canvasWidth = m_CANVAS_WIDTH;
            float canvasHeight = m_CANVAS_HEIGHT;
            // The 12200 in this name matches the background's last keyframe value below.
            Images.TextureImage[] slideshow12200Ms = AnimationSequence2D.RetrieveAnimationCells(canvasWidth,
                 canvasHeight,
                new String[] { m_TalrefenIntroTextureFileName[0], 
                    m_TalrefenIntroTextureFileName[0]});

            // These cells are square, with half the canvas width on both sides. They open the
            // slideshow track at 2000.
            float slideshowWidth = m_HALF_CANVAS_WIDTH;
            float slideshowHeight = m_HALF_CANVAS_WIDTH;
            Images.TextureImage[] slideshow1900Ms = AnimationSequence2D.RetrieveAnimationCells(slideshowWidth,
                 slideshowHeight,
                new String[] { m_TalrefenIntroTextureFileName[8], 
                     m_TalrefenIntroTextureFileName[8]});

            // This clock array has two different cells, indexes 1 and 3. The clock keyframes use
            // it at 0 and again at 12200.
            float talrefenClock320X320Width = 320;
            float talrefenClock320X320Height = 320;
            Images.TextureImage[] talrefenClock320x320_0_200Ms = AnimationSequence2D.RetrieveAnimationCells(talrefenClock320X320Width,
                 talrefenClock320X320Height,
                new String[] { m_TalrefenIntroTextureFileName[1], 
                     m_TalrefenIntroTextureFileName[3]});

            float talrefenClock320X320Width2 = 320;
            float talrefenClock320X320Height2 = 320;
            // A single path gives a one-cell array of index 1. The clock track uses it only at its
            // 1800 and 2000 keyframes.
            Images.TextureImage[] talrefenClock320x320_2000Ms = AnimationSequence2D.RetrieveAnimationCells(talrefenClock320X320Width2,
                 talrefenClock320X320Height2,
                new String[] { m_TalrefenIntroTextureFileName[1]});

            // Seven question arrays follow. Each is a 256x256 two-cell array of one path, from
            // indexes 18 to 24. The number in each variable name is not the index it uses:
            // question256x256_10Ms, for example, holds index 23.
            float question256x256Width = 256;
            float question256x256Height = 256;
            Images.TextureImage[] question256x256_0Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256Width,
                 question256x256Height,
                new String[] { m_TalrefenIntroTextureFileName[18],
                     m_TalrefenIntroTextureFileName[18]});

            float question256x256_2Width = 256;
            float question256x256_2Height = 256;
            Images.TextureImage[] question256x256_2Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_2Width,
                 question256x256_2Height,
                new String[] { m_TalrefenIntroTextureFileName[19],
                     m_TalrefenIntroTextureFileName[19]});

            float question256x256_3Width = 256;
            float question256x256_3Height = 256;
            Images.TextureImage[] question256x256_4Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_3Width,
                 question256x256_3Height,
                new String[] { m_TalrefenIntroTextureFileName[20],
                     m_TalrefenIntroTextureFileName[20]});

            float question256x256_4Width = 256;
            float question256x256_4Height = 256;
            Images.TextureImage[] question256x256_6Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_4Width,
                 question256x256_4Height,
                new String[] { m_TalrefenIntroTextureFileName[21],
                     m_TalrefenIntroTextureFileName[21]});

            float question256x256_5Width = 256;
            float question256x256_5Height = 256;
            Images.TextureImage[] question256x256_9Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_5Width,
                 question256x256_5Height,
                new String[] { m_TalrefenIntroTextureFileName[22],
                    m_TalrefenIntroTextureFileName[22]});

            float question256x256_6Width = 256;
            float question256x256_6Height = 256;
            Images.TextureImage[] question256x256_10Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_6Width,
                 question256x256_6Height,
                new String[] { m_TalrefenIntroTextureFileName[23], 
                    m_TalrefenIntroTextureFileName[23]});

            float question256x256_7Width = 256;
            float question256x256_7Height = 256;
            Images.TextureImage[] question256x256_13Ms = AnimationSequence2D.RetrieveAnimationCells(question256x256_7Width,
                 question256x256_7Height,
                new String[] { m_TalrefenIntroTextureFileName[24],
                     m_TalrefenIntroTextureFileName[24]});

            // Fifteen cells that run indexes 4, 5 and 6 five times over. The answer track uses
            // them from 2000 to 4000.
            float answerWidth = 256;
            float answerHeight = 256;
            Images.TextureImage[] answer319msQuestion380Ms = AnimationSequence2D.RetrieveAnimationCells(answerWidth,
                 answerHeight,
                 new String[] { m_TalrefenIntroTextureFileName[4], 
                    m_TalrefenIntroTextureFileName[5],
                    m_TalrefenIntroTextureFileName[6],
                    m_TalrefenIntroTextureFileName[4], 
                    m_TalrefenIntroTextureFileName[5],
                    m_TalrefenIntroTextureFileName[6],
                    m_TalrefenIntroTextureFileName[4], 
                    m_TalrefenIntroTextureFileName[5],
                    m_TalrefenIntroTextureFileName[6],
                    m_TalrefenIntroTextureFileName[4], 
                    m_TalrefenIntroTextureFileName[5],
                    m_TalrefenIntroTextureFileName[6],
                    m_TalrefenIntroTextureFileName[4], 
                    m_TalrefenIntroTextureFileName[5],
                    m_TalrefenIntroTextureFileName[6]});

            // A two-cell array of one image, index 7. The answer track uses it from 4010 through
            // 7000.
            float answerWidth2 = 256;
            float answerHeight2 = 256;
            Images.TextureImage[] answer63msQuestion380Ms = AnimationSequence2D.RetrieveAnimationCells(answerWidth2,
                 answerHeight2,
                 new String[] { m_TalrefenIntroTextureFileName[7], 
                    m_TalrefenIntroTextureFileName[7]});

            // Like the first answer array: fifteen cells repeating indexes 9, 10 and 11 five
            // times, used by the answer track from 9000 to 11000.
            float answerWidth3 = 256;
            float answerHeight3 = 256;
            Images.TextureImage[] answer118msQuestion380Ms = AnimationSequence2D.RetrieveAnimationCells(answerWidth3,
                 answerHeight3,
                 new String[] { m_TalrefenIntroTextureFileName[9], 
                     m_TalrefenIntroTextureFileName[10],
                     m_TalrefenIntroTextureFileName[11],
                     m_TalrefenIntroTextureFileName[9], 
                     m_TalrefenIntroTextureFileName[10],
                     m_TalrefenIntroTextureFileName[11],
                     m_TalrefenIntroTextureFileName[9], 
                     m_TalrefenIntroTextureFileName[10],
                     m_TalrefenIntroTextureFileName[11],
                     m_TalrefenIntroTextureFileName[9], 
                     m_TalrefenIntroTextureFileName[10],
                     m_TalrefenIntroTextureFileName[11],
                     m_TalrefenIntroTextureFileName[9], 
                     m_TalrefenIntroTextureFileName[10],
                     m_TalrefenIntroTextureFileName[11]});

            float answerWidth4 = 256;
            float answerHeight4 = 256;
            AnimationSequence2D.RetrieveAnimationCells(answerWidth4,
                 answerHeight4,
                 new String[] { m_TalrefenIntroTextureFileName[8], 
                     m_TalrefenIntroTextureFileName[9],
                     m_TalrefenIntroTextureFileName[10]});

            float answerWidth5 = m_HALF_CANVAS_WIDTH;
            float answerHeight5 = m_HALF_CANVAS_WIDTH;
            AnimationSequence2D.RetrieveAnimationCells(answerWidth5,
                 answerHeight5,
                 new String[] { m_TalrefenIntroTextureFileName[23], 
                     m_TalrefenIntroTextureFileName[20],
                     m_TalrefenIntroTextureFileName[24],
                     m_TalrefenIntroTextureFileName[19]});

            float sandWatch535x535Width = m_HALF_CANVAS_WIDTH;
            float sandWatch535x535Height = m_HALF_CANVAS_WIDTH;
            AnimationSequence2D.RetrieveAnimationCells(sandWatch535x535Width,
                 sandWatch535x535Height,
                 new String[] { m_TalrefenIntroTextureFileName[7],
                     m_TalrefenIntroTextureFileName[7]});

            // Eighteen cells that run indexes 12 to 17 three times. The slideshow switches to them
            // at 11000 and keeps them to its last keyframe.
            float talrefenWatch535x535Width = m_HALF_CANVAS_WIDTH;
            float talrefenWatch535x535Height = m_HALF_CANVAS_WIDTH;
            Images.TextureImage[] talrefenWatch535x535Ms = AnimationSequence2D.RetrieveAnimationCells(talrefenWatch535x535Width,
                 talrefenWatch535x535Height,
                 new String[] { m_TalrefenIntroTextureFileName[12],
                     m_TalrefenIntroTextureFileName[13],
                     m_TalrefenIntroTextureFileName[14],
                     m_TalrefenIntroTextureFileName[15],
                     m_TalrefenIntroTextureFileName[16],
                     m_TalrefenIntroTextureFileName[17],
                     m_TalrefenIntroTextureFileName[12],
                     m_TalrefenIntroTextureFileName[13],
                     m_TalrefenIntroTextureFileName[14],
                     m_TalrefenIntroTextureFileName[15],
                     m_TalrefenIntroTextureFileName[16],
                     m_TalrefenIntroTextureFileName[17],
                     m_TalrefenIntroTextureFileName[12],
                     m_TalrefenIntroTextureFileName[13],
                     m_TalrefenIntroTextureFileName[14],
                     m_TalrefenIntroTextureFileName[15],
                     m_TalrefenIntroTextureFileName[16],
                     m_TalrefenIntroTextureFileName[17]});

            // Only two keyframes, at 0 and 12200, with the same cells and the same other
            // arguments. This sequence's Finished event is the one that leads to startMenu.
            AnimationSequence2D.KeyFrame[] background = new AnimationSequence2D.KeyFrame[2];
            background[0] = new AnimationSequence2D.KeyFrame(
                slideshow12200Ms,
                0, 0, 0, 1, 1);
            background[1] = new AnimationSequence2D.KeyFrame(
                slideshow12200Ms,
                12200, 0, 0, 1, 1);

            // The clock keeps the pair 360,80 throughout and swaps only its cells. It shows the
            // two-cell array at 0, the single-cell array at 1800 and 2000, then the two-cell array
            // again at 12200.
            AnimationSequence2D.KeyFrame[] talrefenClock = new AnimationSequence2D.KeyFrame[4];
            talrefenClock[0] = new AnimationSequence2D.KeyFrame(
                talrefenClock320x320_0_200Ms,
                0, 360, 80, 1, 1);
            talrefenClock[1] = new AnimationSequence2D.KeyFrame(
                talrefenClock320x320_2000Ms,
                1800, 360, 80, 1, 1);
            talrefenClock[2] = new AnimationSequence2D.KeyFrame(
                talrefenClock320x320_2000Ms,
                2000, 360, 80, 1, 1);
            talrefenClock[3] = new AnimationSequence2D.KeyFrame(
                talrefenClock320x320_0_200Ms,
                12200, 360, 80, 1, 1);

            // Unlike the other lists, the slideshow has no keyframe at 0; its first is at 2000
            // with the half-canvas cells. It changes to the watch cells at 11000, then its pair
            // goes from 22,184 to 1030,184 at 13000.
            AnimationSequence2D.KeyFrame[] slideshow = new AnimationSequence2D.KeyFrame[3];
            slideshow[0] = new AnimationSequence2D.KeyFrame(
                slideshow1900Ms, 
                2000, 22, 184,1,1);
            slideshow[1] = new AnimationSequence2D.KeyFrame(
                talrefenWatch535x535Ms, 
                11000, 22, 184,1,1);
            slideshow[2] = new AnimationSequence2D.KeyFrame(
                talrefenWatch535x535Ms,
                13000, 1030, 184,1,1);

            // The answer track has no cells at 0 and at 12000, both at 1030,410. In between it
            // uses three cell arrays in turn. Its first value goes from 1000 at 2000 to 330 at
            // 4000, stays at 330 through 9000, and returns to 1000 at 11000. The keyframe at 4010
            // comes 10 after the one at 4000 with the same pair, so the change from the first
            // cells to the index 7 cells happens without a change in the pair.
            AnimationSequence2D.KeyFrame[] answerFrame = new AnimationSequence2D.KeyFrame[8];
            answerFrame[0] = new AnimationSequence2D.KeyFrame(
                null, 
                0, 1030, 410,1,1);
            answerFrame[1] = new AnimationSequence2D.KeyFrame(
                answer319msQuestion380Ms,
                2000, 1000, 410, 1, 1);
            answerFrame[2] = new AnimationSequence2D.KeyFrame(
                answer319msQuestion380Ms, 
                4000, 330, 410, 1, 1);
            answerFrame[3] = new AnimationSequence2D.KeyFrame(
                answer63msQuestion380Ms,
                4010, 330, 410, 1, 1);
            answerFrame[4] = new AnimationSequence2D.KeyFrame(
                answer63msQuestion380Ms, 
                7000, 330, 410, 1, 1);
            answerFrame[5] = new AnimationSequence2D.KeyFrame(
                answer118msQuestion380Ms,
                9000, 330, 410, 1, 1);
            answerFrame[6] = new AnimationSequence2D.KeyFrame(
                answer118msQuestion380Ms,
                11000, 1000, 410, 1, 1);
            answerFrame[7] = new AnimationSequence2D.KeyFrame(
                null,
                12000, 1030, 410, 1, 1);

            // Each question track has no cells at 0, then its own image from a start value to
            // 12200 at a fixed pair. Start values are 200 apart, so the tracks gain cells in this
            // order: bottle at 2000, soccer ball at 2200, clock at 2400, square at 2600, bagel at
            // 2800, triangle at 3000, telephone at 3200. This one uses index 23.
            AnimationSequence2D.KeyFrame[] clockQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            clockQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 660, 70, 1, 1);
            clockQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_10Ms,
                2400, 660, 70, 1, 1);
            clockQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_10Ms, 
                12200, 660, 70, 1, 1);

            // Bagel track: index 20 through question256x256_4Ms, starting at 2800.
            AnimationSequence2D.KeyFrame[] bagelQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            bagelQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null, 
                0, 220, 65, 1, 1);
            bagelQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_4Ms,
                2800, 220, 65, 1, 1);
            bagelQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_4Ms, 
                12200, 220, 65, 1, 1);

            // Telephone track: index 24 through question256x256_13Ms, the latest start at 3200.
            AnimationSequence2D.KeyFrame[] telephoneQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            telephoneQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null, 
                0, 300, 265, 1, 1);
            telephoneQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_13Ms,
                3200, 300, 265, 1, 1);
            telephoneQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_13Ms, 
                12200, 300, 265, 1, 1);

            // Bottle track: index 19 through question256x256_2Ms, the earliest start at 2000,
            // together with the slideshow's first keyframe.
            AnimationSequence2D.KeyFrame[] bottleQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            bottleQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null, 
                0, 538, 248, 1, 1);
            bottleQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_2Ms, 
                2000, 538, 248, 1, 1);
            bottleQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_2Ms, 
                12200, 538, 248, 1, 1);

            // Soccer ball track: index 21 through question256x256_6Ms, starting at 2200.
            AnimationSequence2D.KeyFrame[] soccerBallQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            soccerBallQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 652, 360, 1, 1);
            soccerBallQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_6Ms, 
                2200, 652, 360, 1, 1);
            soccerBallQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_6Ms,
                12200, 652, 360, 1, 1);

            // Square track: index 22 through question256x256_9Ms, starting at 2600.
            AnimationSequence2D.KeyFrame[] squareQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            squareQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 75, 85, 1, 1);
            squareQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_9Ms, 
                2600, 75, 85, 1, 1);
            squareQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_9Ms,
                12200, 75, 85, 1, 1);

            // Triangle track: index 18 through question256x256_0Ms, starting at 3000.
            AnimationSequence2D.KeyFrame[] triangleQuestionFrame = new AnimationSequence2D.KeyFrame[3];
            triangleQuestionFrame[0] = new AnimationSequence2D.KeyFrame(
                null,
                0, 668, 200, 1, 1);
            triangleQuestionFrame[1] = new AnimationSequence2D.KeyFrame(
                question256x256_0Ms, 
                3000, 668, 200, 1, 1);
            triangleQuestionFrame[2] = new AnimationSequence2D.KeyFrame(
                question256x256_0Ms, 
                12200, 668, 200, 1, 1);

            // Finished is attached to the background before the sequence is added or started, so
            // startMenu is already hooked when it runs.
            AnimationSequence2D backgroundAnimation = new AnimationSequence2D(this);
            backgroundAnimation.m_keyFrame.Add(background[0]);
            backgroundAnimation.m_keyFrame.Add(background[1]);
            backgroundAnimation.Finished += startMenu;

            // Each other list gets its own sequence with this node as parent, filled through
            // m_keyFrame in rising order of the first numeric argument.
            AnimationSequence2D talrefenClockAnimation = new AnimationSequence2D(this);
            talrefenClockAnimation.m_keyFrame.Add(talrefenClock[0]);
            talrefenClockAnimation.m_keyFrame.Add(talrefenClock[1]);
            talrefenClockAnimation.m_keyFrame.Add(talrefenClock[2]);
            talrefenClockAnimation.m_keyFrame.Add(talrefenClock[3]);

            AnimationSequence2D slideshowAnimation = new AnimationSequence2D(this);
            slideshowAnimation.m_keyFrame.Add(slideshow[0]);
            slideshowAnimation.m_keyFrame.Add(slideshow[1]);
            slideshowAnimation.m_keyFrame.Add(slideshow[2]);

            AnimationSequence2D answerFrameAnimation = new AnimationSequence2D(this);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[0]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[1]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[2]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[3]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[4]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[5]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[6]);
            answerFrameAnimation.m_keyFrame.Add(answerFrame[7]);

            AnimationSequence2D clockQuestionAnimation = new AnimationSequence2D(this);
            clockQuestionAnimation.m_keyFrame.Add(clockQuestionFrame[0]);
            clockQuestionAnimation.m_keyFrame.Add(clockQuestionFrame[1]);
            clockQuestionAnimation.m_keyFrame.Add(clockQuestionFrame[2]);

            AnimationSequence2D bagelQuestionAnimation = new AnimationSequence2D(this);
            bagelQuestionAnimation.m_keyFrame.Add(bagelQuestionFrame[0]);
            bagelQuestionAnimation.m_keyFrame.Add(bagelQuestionFrame[1]);
            bagelQuestionAnimation.m_keyFrame.Add(bagelQuestionFrame[2]);

            AnimationSequence2D telephoneQuestionAnimation = new AnimationSequence2D(this);
            telephoneQuestionAnimation.m_keyFrame.Add(telephoneQuestionFrame[0]);
            telephoneQuestionAnimation.m_keyFrame.Add(telephoneQuestionFrame[1]);
            telephoneQuestionAnimation.m_keyFrame.Add(telephoneQuestionFrame[2]);

            AnimationSequence2D bottleQuestionAnimation = new AnimationSequence2D(this);
            bottleQuestionAnimation.m_keyFrame.Add(bottleQuestionFrame[0]);
            bottleQuestionAnimation.m_keyFrame.Add(bottleQuestionFrame[1]);
            bottleQuestionAnimation.m_keyFrame.Add(bottleQuestionFrame[2]);

            AnimationSequence2D soccerBallAnimation = new AnimationSequence2D(this);
            soccerBallAnimation.m_keyFrame.Add(soccerBallQuestionFrame[0]);
            soccerBallAnimation.m_keyFrame.Add(soccerBallQuestionFrame[1]);
            soccerBallAnimation.m_keyFrame.Add(soccerBallQuestionFrame[2]);

            AnimationSequence2D squareAnimation = new AnimationSequence2D(this);
            squareAnimation.m_keyFrame.Add(squareQuestionFrame[0]);
            squareAnimation.m_keyFrame.Add(squareQuestionFrame[1]);
            squareAnimation.m_keyFrame.Add(squareQuestionFrame[2]);

            AnimationSequence2D triangleQuestionAnimation = new AnimationSequence2D(this);
            triangleQuestionAnimation.m_keyFrame.Add(triangleQuestionFrame[0]);
            triangleQuestionAnimation.m_keyFrame.Add(triangleQuestionFrame[1]);
            triangleQuestionAnimation.m_keyFrame.Add(triangleQuestionFrame[2]);

            // All sequences join World.theWorld's child list, not this node's, with the background
            // first and the slideshow last.
            World.theWorld.m_childNode.Add(backgroundAnimation);

            World.theWorld.m_childNode.Add(talrefenClockAnimation);
            World.theWorld.m_childNode.Add(clockQuestionAnimation);
            World.theWorld.m_childNode.Add(bagelQuestionAnimation);
            World.theWorld.m_childNode.Add(telephoneQuestionAnimation);
            World.theWorld.m_childNode.Add(bottleQuestionAnimation);
            World.theWorld.m_childNode.Add(soccerBallAnimation);
            World.theWorld.m_childNode.Add(squareAnimation);
            World.theWorld.m_childNode.Add(triangleQuestionAnimation);
            World.theWorld.m_childNode.Add(answerFrameAnimation);
            World.theWorld.m_childNode.Add(slideshowAnimation);

            // Every sequence is started in the constructor, so creating the node runs the intro.
            // The start order differs from the add order above.
            backgroundAnimation.StartAnimation();
            talrefenClockAnimation.StartAnimation();
            slideshowAnimation.StartAnimation();
            clockQuestionAnimation.StartAnimation();
            bagelQuestionAnimation.StartAnimation();
            telephoneQuestionAnimation.StartAnimation();
            bottleQuestionAnimation.StartAnimation();
            soccerBallAnimation.StartAnimation();
            squareAnimation.StartAnimation();
            triangleQuestionAnimation.StartAnimation();
            slideshowAnimation.StartAnimation();
            answerFrameAnimation.StartAnimation();
            
            // Music begins after the sequences have been started.
            Sound.playMusic("Talrefen");
        }

        /// <summary>
        /// Nothing is drawn by this node itself. The visuals are the sequences added to the world.
        /// </summary>
        public override void Render()
        {
        }


        /// <summary>
        /// No resources of its own to release. The cell arrays were constructor locals handed to
        /// the keyframes.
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
        /// Runs when the background sequence raises Finished. It makes a single call that hands
        /// control to the world's project studio menu.
        /// </summary>
        private void startMenu()
        {
            World.theWorld.StartProjectStudioMenu();
        }
    }


}
