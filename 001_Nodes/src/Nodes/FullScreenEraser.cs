/*
 * Plays a timed full-screen erase animation over the drawing canvas and then wipes the canvas
 * layers. The constructor loads one set of textures for the chosen EraserType. StartFSE records
 * the start tick, starts the looping sound and copies the current background and foreground into
 * the previous-layer surfaces. Each Render call after that derives an elapsed time and a frame
 * index, moves or scales that eraser's images, and for some types draws them into the current
 * layers as well. Once the configured duration has passed, Render clears both current layers,
 * restores the foreground mask, stops all sound and raises Finished.
 */
using System;
using Microsoft.DirectX;
using DACS.Images;

namespace DACS.Nodes {
    /// <summary>
    /// Signature of the Finished event. It takes no arguments, because the eraser reports only that
    /// its run has ended.
    /// </summary>
    public delegate void FSEFinishedEventHandler();

    /// <summary>
    /// One eraser instance plays one animation type. Its layer surfaces (m_currBackground,
    /// m_prevBackground, m_maskForeground and the rest) come from the Node base class, so drawing
    /// here changes the canvas that other nodes share.
    /// </summary>
    public sealed class FullScreenEraser : Node {
        /// <summary>
        /// The constructor loads images for 16 of these values. TalrefenTiger, TalrefenMonkey,
        /// PritevioClap and PritevioSneak get an empty image array. StartFSE hands those four,
        /// together with Rain, to World.theWorld.StartFSEAnimation, and Render has no drawing case
        /// for the four.
        /// </summary>
        public enum EraserType {
            Spiral,
            Explosion,
            Rain,
            Vespa,
            TalrefenBalloon,
            TalrefenTiger,
            TalrefenWaterfall,
            TalrefenMonkey,
            RalvovikFairy,
            RalvovikRainbow,
            RalvovikButterfly,
            RalvovikFlower,
            DinoWater,
            DinoRoar,
            DinoTail,
            DinoPtero,
            PritevioClap,
            PritevioRainbow,
            PritevioSneak,
            PritevioStars
        }
        /// <summary>
        /// The animation chosen in the constructor. Render and StartFSE switch on it.
        /// </summary>
        EraserType id_FSE;
        /// <summary>
        /// True from StartFSE until Render sees the duration run out. While it is false, Render
        /// only draws the art layers.
        /// </summary>
        bool m_isActive;

        /// <summary>
        /// Frames for the chosen eraser. The array length sets the time-to-index ratio, and Render
        /// indexes into it, so its size and order must match the per-type cases in Render.
        /// </summary>
        private TextureImage[] m_eraseImage;
        /// <summary>
        /// Environment.TickCount captured in StartFSE. Render subtracts it from the current tick
        /// count to get the elapsed milliseconds.
        /// </summary>
        private int m_startTimeInMilliseconds;
        private int m_totalTimeInMilliseconds;
        /// <summary>
        /// Elapsed time of the last random stamp, used only by RalvovikFlower to space stamps more
        /// than 50 ms apart. StartFSE resets it to 0.
        /// </summary>
        private int m_lastTimeInMilliseconds;
        /// <summary>
        /// Frames per millisecond, equal to (Length - 1) / total. With the 7-frame Spiral over 3000
        /// ms it is 6/3000 = 0.002, so the index runs from 0 to 6 over the run.
        /// </summary>
        private float m_timeToImageRatio;

        /// <summary>
        /// Raised once, at the end of the Render call that finds the duration exceeded. By then the
        /// layers are cleared and m_isActive is false.
        /// </summary>
        public event FSEFinishedEventHandler Finished;

        /// <summary>
        /// Disposes every loaded texture. With an empty array (the four image-less types) the loop
        /// does nothing.
        /// </summary>
        public override void Dispose() {
            for (int i = 0; i < m_eraseImage.Length; i++) {
                m_eraseImage[i].Dispose();
            }
        }

        /// <summary>
        /// Passes Restore to every texture in the same order as Dispose.
        /// </summary>
        public override void Restore() {
            for (int i = 0; i < m_eraseImage.Length; i++) {
                m_eraseImage[i].Restore();
            }
        }

        /// <summary>
        /// Drives the whole animation from wall-clock time rather than from a frame count, so each
        /// type runs for the same duration at any frame rate. Position, scale and rotation start at
        /// their neutral values on every call, and only the type-specific cases below change them.
        /// </summary>
        public override void Render() {
            float posX = 0;
            float posY = 0;
            float scaleX = 1.0f;
            float scaleY = 1.0f;
            float rotation = 0;

            // The art layers are drawn first on every frame, active or not, so the eraser images
            // always appear on top of the canvas.
            Node.RenderArtLayers(7);

            // Resets the world transform so that earlier transforms do not shift the eraser
            // sprites.
            if (m_isActive) {
                VideoCardAware.m_videoCard.Transform.World = Matrix.Identity;
                // Elapsed milliseconds since StartFSE. For example, a start at tick 10000 and a
                // current tick of 11250 give now = 1250.
                int now = Environment.TickCount - m_startTimeInMilliseconds;
                float percentTime = ((float)now) / m_totalTimeInMilliseconds;
                // The final frame still draws when now equals the total. Only a larger value takes
                // the finish branch.
                if (now <= m_totalTimeInMilliseconds) {
                    // Rounds to the nearest frame. For Spiral over 3000 ms at now = 1250: 0.002 *
                    // 1250 + 0.5 = 3.0, so frame 3.
                    int imageIndex = (int)(m_timeToImageRatio * now + 0.5f);
                    switch (id_FSE) {
                        // Slides the image up from the bottom. posY goes from the canvas height at
                        // the start to 0 at the end.
                        case EraserType.Rain:      
                            posY = m_CANVAS_HEIGHT * (1 - percentTime);
                            break;

                        // Vespa ignores the overall duration for movement. Its x position repeats
                        // every 2000 ms, from -128 to 1152. The row steps from 0 to 256 after 2 s
                        // and to m_HALF_CANVAS_WIDTH after 4 s. For example, at now = 2500:
                        // percent 0.25, posX 192, posY 256.
                        case EraserType.Vespa:
                            percentTime = (now % 2000) / 2000.0f;
                            posX = 1280 * percentTime - 128;
                            if (now >= 4000) {
                                posY = m_HALF_CANVAS_WIDTH;
                            } else if (now >= 2000) {
                                posY = 256;
                            } else {
                                posY = 0;
                            }
                            break;

                        // Moves left at a constant speed, from x = 896 at the start to 896 - 1536
                        // = -640 at the end.
                        case EraserType.TalrefenBalloon:
                            posX = 896 - 1536 * percentTime;
                            break;

                        // Three fixed phases, each with its own image. Before 750 ms, frame 0
                        // drops at 0.75 scale from y = -height toward y = -0.25*height. From 750
                        // to 1000 ms, frame 1 sits at the origin. From 1000 ms on, frame 2 sits at
                        // the origin with the default scale.
                        case EraserType.TalrefenWaterfall:
                            if (now >= 1000) {
                                posX = posY = 0;
                                imageIndex = 2;
                            } else if (now >= 750) {
                                posX = posY = 0;
                                scaleX = scaleY = 1.0f;
                                imageIndex = 1;
                            } else {
                                percentTime = now / 1000.0f;
                                posX = 0;
                                posY = m_CANVAS_HEIGHT * (percentTime - 1);
                                scaleX = scaleY = 0.75f;
                                imageIndex = 0;
                            }
                            break;

                        // These two types wipe the current layers during the frame-3 period, which
                        // is their last image. The clear happens before the draw below, so frame 3
                        // appears over blank layers.
                        case EraserType.RalvovikFairy:
                        case EraserType.RalvovikButterfly:
                            if (imageIndex == 3) {
                                m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                                m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                            }
                            break;

                        // The rainbow wipes the layers as early as frame 1. Frames 2 to 4 then
                        // draw over cleared layers.
                        case EraserType.RalvovikRainbow:
                            if (imageIndex == 1) {
                                m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                                m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                            }
                            break;

                        // Picks a new random spot within 1024x768 and a random image once more
                        // than 50 ms have passed since the last pick. The first pick comes after
                        // 50 ms because StartFSE sets the last time to 0. On frames in between,
                        // posX and posY stay 0 and imageIndex keeps its time-derived value.
                        case EraserType.RalvovikFlower:
                            if (now - m_lastTimeInMilliseconds > 50) {
                                posX = DACSForm.RNG.Next(1024);
                                posY = DACSForm.RNG.Next(768);
                                imageIndex = DACSForm.RNG.Next(m_eraseImage.Length);
                                m_lastTimeInMilliseconds = now;
                            }
                            break;

                        // Replaces the linear index with a rise and fall. With 6 images: at 0 ms
                        // the index is -1, at 500 ms it is 2, at 1000 ms it is 5, and at 1500 ms
                        // it is 6 - 3 - 1 = 2. At 2000 ms and later the index is -1 or lower. No
                        // drawing case below matches a negative index, so nothing is drawn then.
                        case EraserType.DinoRoar:
                            if (now >= 1000) {
                                imageIndex = (m_eraseImage.Length) - (int)(((now - 1000) / 1000.0f) * m_eraseImage.Length) - 1;
                            } else {
                                imageIndex = (int)(((now - 0) / 1000.0f) * m_eraseImage.Length) - 1;
                            }
                            // Clears the layers on any frame where the rise or the fall is at
                            // index 4.
                            if (imageIndex == 4) {
                                m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                                m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                            }
                            break;

                        // Clears the current layers during frame 5 of the 9 tail frames.
                        case EraserType.DinoTail:
                            if (imageIndex == 5) {
                                m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                                m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                            }
                            break;
                        // Both clear the layers during frame 3, which is where they switch to
                        // full-canvas images drawn at the origin.
                        case EraserType.DinoWater:
                        case EraserType.DinoPtero:
                            if (imageIndex == 3) {
                                m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                                m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                            }
                            break;

                        // The rotation sweeps from 0 to 360 over the full duration and is applied
                        // in the draw below.
                        case EraserType.PritevioRainbow:
                            rotation = percentTime * 360;
                            break;

                        // Two phases. Before 3 s, all stars orbit, and the orbit angle is the
                        // overall progress divided by 0.75. With a 4000 ms run that is one full
                        // turn by 3 s. From 3 s on, frame 0 grows by a scale of 1 + 10 per second.
                        // For example, at 3500 ms the scale is 6. Index -1 marks the orbit phase
                        // for the draw below.
                        case EraserType.PritevioStars:
                            if (now >= 3000) {
                                percentTime = (now - 3000) / 1000.0f;
                                scaleX = scaleY = 1 + percentTime * 10;
                                imageIndex = 0;
                            } else {
                                percentTime = percentTime / 0.75f;
                                imageIndex = -1;
                            }
                            break;
                    }
                    // Draws using the index and transform chosen above. The types that also call
                    // RenderToTarget draw their image into the current background and foreground,
                    // not only onto the screen.
                    switch (id_FSE) {
                        // The first three frames draw at (223, 155). Later frames use the
                        // parameterless SafeRender overload.
                        case EraserType.Spiral:
                        case EraserType.Explosion:
                            if (imageIndex < 3) {
                                m_eraseImage[imageIndex].SafeRender(223, 155);
                            } else {
                                m_eraseImage[imageIndex].SafeRender();
                            }
                            break;

                        // Draws the rain at its sliding position and also into both current
                        // layers.
                        case EraserType.Rain:
                            m_eraseImage[0].SafeRender(0, posY);
                            m_eraseImage[0].RenderToTarget(m_currBackground);
                            m_eraseImage[0].RenderToTarget(m_currForeground);
                            break;

                        // Frame 12 is drawn and put into both layers at the current position. The
                        // time-driven frame, which runs 0 to 12 and has 0–5 loaded twice as 6–11,
                        // is then drawn over it.
                        case EraserType.Vespa:
                            m_eraseImage[12].SafeRender(posX, posY);
                            m_eraseImage[12].RenderToTarget(m_currBackground);
                            m_eraseImage[12].RenderToTarget(m_currForeground);
                            m_eraseImage[imageIndex].SafeRender(posX, posY);
                            break;

                        // Image 1 trails 256 px to the right of image 0 and is the only one drawn
                        // into the layers. Both use y = -128 and a 0.75 vertical scale.
                        case EraserType.TalrefenBalloon:
                            m_eraseImage[1].SafeRender(posX + 256, -128, 1.000f, 0.750f);
                            m_eraseImage[1].RenderToTarget(m_currBackground);
                            m_eraseImage[1].RenderToTarget(m_currForeground);
                            m_eraseImage[0].SafeRender(posX, -128, 1.000f, 0.750f);
                            break;

                        // Each waterfall phase image is drawn at its phase transform and into both
                        // layers.
                        case EraserType.TalrefenWaterfall:
                            m_eraseImage[imageIndex].SafeRender(posX, posY, scaleX, scaleY);
                            m_eraseImage[imageIndex].RenderToTarget(m_currBackground);
                            m_eraseImage[imageIndex].RenderToTarget(m_currForeground);
                            break;

                        // Each of the four fairy frames has its own fixed offset and scale. An
                        // index outside 0–3 draws nothing.
                        case EraserType.RalvovikFairy:
                            switch (imageIndex) {
                                case 0:
                                    m_eraseImage[0].SafeRender(-64, 104, 0.578f, 0.594f);
                                    break;

                                case 1:
                                    m_eraseImage[1].SafeRender(-192, -118, 0.721f, 0.729f);
                                    break;

                                case 2:
                                    m_eraseImage[2].SafeRender(128, -118, 0.800f, 0.721f);
                                    break;

                                case 3:
                                    m_eraseImage[3].SafeRender(256, -128, 0.502f, 0.750f);
                                    break;
                            }
                            break;

                        case EraserType.RalvovikRainbow:
                            switch (imageIndex) {
                                case 0:
                                    m_eraseImage[0].SafeRender(-192, -118, 0.649f, 0.729f);
                                    break;

                                case 1:
                                    m_eraseImage[1].SafeRender(-192, -128, 0.982f, 0.749f);
                                    break;

                                case 2:
                                    m_eraseImage[2].SafeRender(-512, -128, 0.502f, 0.750f);
                                    break;

                                case 3:
                                    m_eraseImage[3].SafeRender(208, -128, 0.605f, 0.750f);
                                    break;

                                case 4:
                                    m_eraseImage[4].SafeRender(m_CANVAS_HEIGHT, -128, 0.938f, 0.745f);
                                    break;
                            }
                            break;

                        case EraserType.RalvovikButterfly:
                            switch (imageIndex) {
                                case 0:
                                    m_eraseImage[0].SafeRender(-512, m_HALF_CANVAS_WIDTH, 0.506f, 0.586f);
                                    break;

                                case 1:
                                    m_eraseImage[1].SafeRender(-544, 64, 0.502f, 0.643f);
                                    break;

                                case 2:
                                    m_eraseImage[2].SafeRender(-512, -100, 0.502f, 0.750f);
                                    break;

                                case 3:
                                    m_eraseImage[3].SafeRender(-192, -128, 0.666f, 0.771f);
                                    break;
                            }
                            break;

                        // The random flower stamp is drawn at 0.75 scale and into both layers.
                        case EraserType.RalvovikFlower:
                            m_eraseImage[imageIndex].SafeRender(posX, posY, 0.750f, 0.750f);
                            m_eraseImage[imageIndex].RenderToTarget(m_currBackground);
                            m_eraseImage[imageIndex].RenderToTarget(m_currForeground);
                            break;

                        // These are full-canvas images drawn at the origin. Their textures were
                        // created at canvas size.
                        case EraserType.DinoWater:
                        case EraserType.DinoTail:
                            m_eraseImage[imageIndex].SafeRender(0, 0);
                            break;

                        // Frames 0 and 1 are the same texture at two offsets. Frame 2 and the
                        // full-screen frames 3 to 5 follow. An index outside 0–5 draws nothing.
                        case EraserType.DinoPtero:
                            switch (imageIndex) {
                                case 0:
                                    m_eraseImage[0].SafeRender(718, 50);
                                    break;

                                case 1:
                                    m_eraseImage[1].SafeRender(618, 75);
                                    break;

                                case 2:
                                    m_eraseImage[2].SafeRender(0, 50);
                                    break;

                                case 3:
                                case 4:
                                case 5:
                                    m_eraseImage[imageIndex].SafeRender(0, 0);
                                    break;
                            }
                            break;

                        // Frames 0 to 3 grow toward the top-left as their sizes increase. Frames 4
                        // and 5 are canvas-sized and drawn at the origin. The index -1 from the
                        // first milliseconds draws nothing.
                        case EraserType.DinoRoar:
                            switch (imageIndex) {
                                case 0:
                                    m_eraseImage[0].SafeRender(864, 671);
                                    break;

                                case 1:
                                    m_eraseImage[1].SafeRender(663, 439);
                                    break;

                                case 2:
                                    m_eraseImage[2].SafeRender(534, 212);
                                    break;

                                case 3:
                                    m_eraseImage[3].SafeRender(198, 0);
                                    break;

                                case 4:
                                case 5:
                                    m_eraseImage[imageIndex].SafeRender(0, 0);
                                    break;
                            }
                            break;

                        // The single rainbow image is drawn with the swept rotation, passing 201,
                        // 118 as the final two arguments, and is also drawn into both layers.
                        case EraserType.PritevioRainbow:
                            m_eraseImage[0].SafeRender(202, 263, 1.000f, 1.000f, rotation, 201, 118);
                            m_eraseImage[0].RenderToTarget(m_currBackground);
                            m_eraseImage[0].RenderToTarget(m_currForeground);
                            break;

                        // In the growth phase, frame 0 is drawn at (506, 128) with the growing
                        // scale. In the orbit phase, all five images are drawn.
                        case EraserType.PritevioStars:
                            if (imageIndex != -1) {
                                m_eraseImage[imageIndex].SafeRender(506, 128, scaleX, scaleY);
                            } else {
                                // The five images sit 72 degrees apart (5 * 72 = 360) on a
                                // radius-250 circle around (256, 128). The whole ring turns with
                                // deg.
                                float deg = 360 * percentTime;
                                for (int i = 0; i < m_eraseImage.Length; i++) {
                                    double radian = (deg * System.Math.PI) / 180;
                                    float CX = (float)(System.Math.Cos(radian) * 250);
                                    float CY = (float)(System.Math.Sin(radian) * 250);
                                    m_eraseImage[i].SafeRender(CX + 256, CY + 128);
                                    deg += 72;
                                }
                            }
                            break;
                    }
                } else {
                    // Completion. Both current layers are cleared so the canvas ends blank
                    // whatever the animation drew into it.
                    m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
                    m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

                    // Marks both layers as painted.
                    m_lastPaintedLayers = PaintedLayers.Both;

                    // Draws the foreground mask back into the cleared foreground, matching what
                    // StartFSE did at the start.
                    if (m_maskForeground != null) {
                        m_maskForeground.RenderToTarget(m_currForeground);
                    }
                    // Deactivates before raising Finished, so a later Render only draws art
                    // layers. StartFSE must be called again for another run.
                    m_isActive = false;

                    // Stops the looping sound started in StartFSE and sets the sound back to the
                    // global one.
                    Sound.stopAllSound();
                    soundMedium = m_globalSound;

                    // The null check skips raising when no handler is attached.
                    if (Finished != null) {
                        Finished();
                    }
                }
            }
        }

        /// <summary>
        /// Starts a run. The constructor must have loaded the images first. Render then advances
        /// the animation on each call.
        /// </summary>
        public void StartFSE() {
            this.m_isActive = true;
            // Loops the current sound until Render stops all sound at completion.
            Sound.SfxLoop(soundMedium);
            // These five types also start an animation in World. The four image-less ones have
            // nothing else to show here while the timer runs.
            if (id_FSE == EraserType.Rain ||
                id_FSE == EraserType.TalrefenTiger || 
                id_FSE == EraserType.TalrefenMonkey ||
                id_FSE == EraserType.PritevioClap ||
                id_FSE == EraserType.PritevioSneak) {
                World.theWorld.StartFSEAnimation(id_FSE);
            }
            // Render measures all timing from this tick. Calling StartFSE again restarts the run.
            m_startTimeInMilliseconds = Environment.TickCount;
            // RalvovikFlower measures its 50 ms spacing from zero elapsed time.
            m_lastTimeInMilliseconds = 0;
            Inactivity.cancelResponseForInactivity();
            VideoCardAware.m_videoCard.Transform.World = Matrix.Identity;
            // The previous layers are cleared first, so after the copy they hold exactly the
            // current canvas.
            m_prevBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
            m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            // Keeps a copy of the canvas from before the erase in the previous-layer surfaces.
            m_currBackground.RenderToTarget(m_prevBackground);
            m_currForeground.RenderToTarget(m_prevForeground);
            // Reapplies the mask to both foregrounds, so it stays present in the current layer and
            // in the saved copy.
            if (m_maskForeground != null) {
                m_maskForeground.RenderToTarget(m_currForeground);
                m_maskForeground.RenderToTarget(m_prevForeground);
            }
        }

        /// <summary>
        /// Creates an inactive eraser. totalTimeInMilliseconds sets both the run length and the
        /// frame ratio. Nothing plays until StartFSE is called.
        /// </summary>
        public FullScreenEraser(Node parentNode, int totalTimeInMilliseconds, EraserType eraser)
            : base(parentNode) {
            m_isActive = false;
            Finished = null;
            id_FSE = eraser;
            // Copies the current layers into the previous ones at construction. StartFSE clears
            // and copies again at start.
            m_currBackground.RenderToTarget(m_prevBackground);
            m_currForeground.RenderToTarget(m_prevForeground);
            switch (eraser) {
                case EraserType.Spiral:
                    m_eraseImage = new TextureImage[7];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED02.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED03.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED04.png");
                    m_eraseImage[4] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED05.png");
                    m_eraseImage[5] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED06.png");
                    m_eraseImage[6] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSED07.png");
                    break;

                case EraserType.Explosion:
                    m_eraseImage = new TextureImage[6];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA02.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA03.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA04.png");
                    m_eraseImage[4] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA05.png");
                    m_eraseImage[5] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEA06.png");
                    break;

                case EraserType.Rain:
                    m_eraseImage = new TextureImage[1];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEF02.png");
                    break;

                // Vespa uses 13 slots. Slots 6–11 load the same six files as 0–5, so the frame
                // index can run through the set twice, and slot 12 is the one Vespa draws into the
                // layers.
                case EraserType.Vespa:
                    m_eraseImage = new TextureImage[13];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB02.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB03.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB04.png");
                    m_eraseImage[4] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB05.png");
                    m_eraseImage[5] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB06.png");

                    m_eraseImage[6] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB01.png");
                    m_eraseImage[7] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB02.png");
                    m_eraseImage[8] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB03.png");
                    m_eraseImage[9] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB04.png");
                    m_eraseImage[10] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB05.png");
                    m_eraseImage[11] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB06.png");
                    m_eraseImage[12] = new TextureImage(DACS.FilePaths.BaseDrawingToolsFSE + @"/A1TLFSEB07.png");
                    break;

                case EraserType.TalrefenBalloon:
                    m_eraseImage = new TextureImage[2];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.TalrefenDrawingToolsFSE + @"/A5TLFSEA01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.TalrefenDrawingToolsFSE + @"/A5TLFSEA02.png");
                    break;

                case EraserType.TalrefenWaterfall:
                    m_eraseImage = new TextureImage[3];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.TalrefenDrawingToolsFSE + @"/A5TLFSEC01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.TalrefenDrawingToolsFSE + @"/A5TLFSEC02.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.TalrefenDrawingToolsFSE + @"/A5TLFSEC03.png");
                    break;

                case EraserType.RalvovikFairy:
                    m_eraseImage = new TextureImage[4];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE01A.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE01B.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE01C.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE01D.png");
                    break;

                case EraserType.RalvovikRainbow:
                    m_eraseImage = new TextureImage[5];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE02A.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE02B.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE02C.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE02D.png");
                    m_eraseImage[4] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE02E.png");
                    break;

                case EraserType.RalvovikButterfly:
                    m_eraseImage = new TextureImage[4];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE03A.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE03B.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE03C.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE03D.png");
                    break;

                case EraserType.RalvovikFlower:
                    m_eraseImage = new TextureImage[3];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE04A.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE04B.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.RalvovikDrawingToolsFSE + @"/A2TLFSE04C.png");
                    break;

                case EraserType.DinoWater:
                    m_eraseImage = new TextureImage[7];
                    m_eraseImage[0] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA01.png");
                    m_eraseImage[1] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA02.png");
                    m_eraseImage[2] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA03.png");
                    m_eraseImage[3] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA04.png");
                    m_eraseImage[4] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA05.png");
                    m_eraseImage[5] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA06.png");
                    m_eraseImage[6] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEA07.png");
                    break;

                // Each roar frame is created with an explicit width and height. Frames 3 to 5
                // reach canvas height, which suits the origin placement in Render.
                case EraserType.DinoRoar:
                    m_eraseImage = new TextureImage[6];
                    m_eraseImage[0] = new TextureImage(160f, 97f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB01.png");
                    m_eraseImage[1] = new TextureImage(361f, 329f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB02.png");
                    m_eraseImage[2] = new TextureImage(490f, 556f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB03.png");
                    m_eraseImage[3] = new TextureImage(826f, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB04.png");
                    m_eraseImage[4] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB05.png");
                    m_eraseImage[5] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEB06.png");
                    break;

                case EraserType.DinoTail:
                    m_eraseImage = new TextureImage[9];
                    m_eraseImage[0] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC01.png");
                    m_eraseImage[1] = new TextureImage(1023f, 608f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC02.png");
                    m_eraseImage[2] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC03.png");
                    m_eraseImage[3] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC04.png");
                    m_eraseImage[4] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC05.png");
                    m_eraseImage[5] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC06.png");
                    m_eraseImage[6] = new TextureImage(m_CANVAS_WIDTH, 519f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC07.png");
                    m_eraseImage[7] = new TextureImage(953f, 323f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC08.png");
                    m_eraseImage[8] = new TextureImage(566f, 191f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSEC09.png");
                    break;

                // Slots 0 and 1 load the same file, so the first two ptero frames show one image
                // at two positions.
                case EraserType.DinoPtero:
                    m_eraseImage = new TextureImage[6];
                    m_eraseImage[0] = new TextureImage(750f, 348f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED01.png");
                    m_eraseImage[1] = new TextureImage(750f, 348f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED01.png");
                    m_eraseImage[2] = new TextureImage(m_CANVAS_WIDTH, 691f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED02.png");
                    m_eraseImage[3] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED03.png");
                    m_eraseImage[4] = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED04.png");
                    m_eraseImage[5] = new TextureImage(m_CANVAS_WIDTH, 496f, DACS.FilePaths.DinoDrawingToolsFSE + @"/A3TLFSED05.png");
                    break;

                case EraserType.PritevioRainbow:
                    m_eraseImage = new TextureImage[1];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSEB01.png");
                    break;

                case EraserType.PritevioStars:
                    m_eraseImage = new TextureImage[5];
                    m_eraseImage[0] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSED01.png");
                    m_eraseImage[1] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSED02.png");
                    m_eraseImage[2] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSED03.png");
                    m_eraseImage[3] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSED04.png");
                    m_eraseImage[4] = new TextureImage(DACS.FilePaths.PritevioDrawingToolsFSE + @"/A4TLFSED05.png");
                    break;

                // Any type not loaded above gets an empty array. Dispose and Restore then do
                // nothing, and Render only waits out the duration.
                default:
                    m_eraseImage = new TextureImage[0];
                    break;
            }
            m_totalTimeInMilliseconds = totalTimeInMilliseconds;
            // Computed after loading, so the frame count matches the array that was built. With 7
            // images over 3000 ms the ratio is 6 / 3000 = 0.002.
            m_timeToImageRatio = ((float)(m_eraseImage.Length - 1)) / m_totalTimeInMilliseconds;
        }
    }
}
