/*
 * Paintable project step that keeps the user's drawing as two canvas-sized layers, background and
 * foreground, with optional front and back mask overlays and an icon. Begin speaks the step's
 * phrase, copies the stored layers into the previous-layer textures for undo and into the working
 * layers, and exposes the masks as the active ones. End copies the working layers back into the
 * step's own layers. Save and Load move the two layers to and from PNG files with _b and _f
 * suffixes. CreateMergedOutput stacks all four images into one texture, which GeneratePrintOutput
 * and GenerateThumbnail turn into bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACSEnvironment;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public class DesignProjectStep : ProjectStep
    {
        /// <summary>
        /// Side length in pixels of saved PNGs and of printed output; layers larger than this are
        /// scaled down when merged.
        /// </summary>
        private const int OUTPUT_SIZE = 1024;
        private const int THUMBNAIL_SIZE = 512;

        protected TextureImage m_iconImage;

        protected TextureImage m_stepBackground;
        protected TextureImage m_stepForeground;

        /// <summary>
        /// Front mask, drawn over the foreground when merging; m_backStepMask sits between
        /// background and foreground.
        /// </summary>
        protected TextureImage m_stepMask;
        protected TextureImage m_backStepMask;

        protected object m_stepSound;

        /// <summary>
        /// Shift and rotation are applied only by GeneratePrintOutput, and only when the rotation
        /// is non-zero.
        /// </summary>
        protected float m_sx;
        protected float m_sy;
        protected float m_rotation;

        /// <summary>
        /// The shorter constructors pass no back mask and zero shift and rotation.
        /// </summary>
        public DesignProjectStep(Project parentProject, string iconName, object phrase,
            string maskName, int stepNum)
            : this(parentProject, iconName, phrase, maskName, null, stepNum, 0, 0, 0)
        {
        }

        public DesignProjectStep(Project parentProject, string iconName, object phrase,
            string maskName, string backMaskName, int stepNum)
            : this(parentProject, iconName, phrase, maskName, backMaskName, stepNum, 0, 0, 0)
        {
        }

        public DesignProjectStep(Project parentProject, string iconName, object phrase,
            string maskName, string backMaskName, int stepNum,
            float shiftx, float shifty, float rotation)
            : base(parentProject)
        {
            m_stepSound = phrase;
            m_sx = shiftx;
            m_sy = shifty;
            m_rotation = rotation;

            // Plate drawn behind the icon in Render.
            m_baseImage = new TextureImage(FilePaths.BasePaperProjectsEnvelope + "/A1STEPBKD1.png");
            m_iconImage = LoadImage(iconName);
            m_stepMask = LoadImage(maskName);
            // For the AcsTalrefen accessory with a registry version starting with "1.0", a mask
            // whose path contains "07_New Projects" is reloaded at canvas size instead of its
            // file's own size. Substring(0, 3) needs the version string to be at least three
            // characters long.
            if (m_AcsActive == AcsID.AcsTalrefen)
            {
                string talrefenVersion = DACSRegistry.getTalrefenVersion();
                talrefenVersion = talrefenVersion.Substring(0, 3);
                if ((talrefenVersion == "1.0") && (m_stepMask != null))
                {
                    int x = maskName.IndexOf("07_New Projects", 0);
                    if (x != -1)
                    {
                        m_stepMask = new TextureImage(m_CANVAS_WIDTH,
                                                      m_CANVAS_HEIGHT,
                                                      maskName);
                    }
                }
            }
            m_backStepMask = LoadImage(backMaskName);
            // The layers always have canvas size and start cleared to the background and
            // foreground clear colours.
            m_stepBackground = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT);
            m_stepForeground = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT);
            m_stepBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
            m_stepForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            m_stepId = stepNum;
        }

        /// <summary>
        /// Makes this step use the other step's layer texture objects, so painting or disposing
        /// through either step affects both.
        /// </summary>
        public void SetImagesFrom(DesignProjectStep step)
        {
            m_stepBackground = step.m_stepBackground;
            m_stepForeground = step.m_stepForeground;
        }

        /// <summary>
        /// PrepareUndo must run before PrepareLayers, so the undo copy holds the stored layers
        /// before work begins.
        /// </summary>
        public override void Begin()
        {
            Sound.say(m_stepSound);
            PrepareUndo();
            PrepareLayers();
        }

        public override void End()
        {
            m_videoCard.Transform.World = Matrix.Identity;
            // With blending off, the copy replaces destination pixels, transparency included,
            // instead of blending over them; blending is turned back on afterwards.
            m_videoCard.RenderState.AlphaBlendEnable = false;
            m_currBackground.RenderToTarget(m_stepBackground);
            m_currForeground.RenderToTarget(m_stepForeground);
            m_videoCard.RenderState.AlphaBlendEnable = true;
        }

        public override bool IsPaintable()
        {
            return true;
        }

        public override void Render()
        {
            m_videoCard.BeginScene();
            // The plate is drawn only when there is an icon to sit on it; both use (834, 592) at
            // three-quarter scale.
            if (m_baseImage != null && m_iconImage != null)
            {
                m_baseImage.SafeRender(834f, 592f, 0.75f, 0.75f);
            }
            if (m_iconImage != null)
            {
                m_iconImage.SafeRender(834f, 592f, 0.75f, 0.75f);
            }
            m_videoCard.EndScene();
        }

        public override void Dispose()
        {
            m_stepBackground.Dispose();
            m_stepForeground.Dispose();
            if (m_iconImage != null)
            {
                m_iconImage.Dispose();
            }

            if (m_stepMask != null)
            {
                m_stepMask.Dispose();
                // Clears the active-mask reference that PrepareLayers pointed at this texture.
                m_maskForeground = null;
            }

            if (m_backStepMask != null)
            {
                m_backStepMask.Dispose();
                m_maskBackground = null;
            }

            base.Dispose();
        }

        public override void Save(string stepOutputPrefix)
        {
            // One 1024-pixel bitmap is reused for both files. Clear(Transparent) between the two
            // saves keeps background pixels out of the foreground PNG.
            Bitmap finalImage = new Bitmap(OUTPUT_SIZE, OUTPUT_SIZE);
            Graphics g = Graphics.FromImage(finalImage);

            Bitmap stepBackground = m_stepBackground.SaveToBitmap();
            g.DrawImage(stepBackground, 0, 0, m_stepBackground.Width(), m_stepBackground.Height());
            finalImage.Save(stepOutputPrefix + "_b.png", ImageFormat.Png);

            g.Clear(Color.Transparent);
            Bitmap stepForeground = m_stepForeground.SaveToBitmap();
            g.DrawImage(stepForeground, 0, 0, m_stepForeground.Width(), m_stepForeground.Height());
            finalImage.Save(stepOutputPrefix + "_f.png", ImageFormat.Png);

            g.Dispose();
            stepBackground.Dispose();
            stepForeground.Dispose();
            finalImage.Dispose();
        }

        public override void Load(string stepInputPrefix)
        {
            TextureImage bkg = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_WIDTH,
                stepInputPrefix + "_b.png");
            TextureImage fore = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_WIDTH,
                stepInputPrefix + "_f.png");
            // The loaded images are copied into the existing layer textures with blending off,
            // then the temporary textures are freed.
            m_videoCard.Transform.World = Matrix.Identity;
            m_videoCard.RenderState.AlphaBlendEnable = false;
            bkg.RenderToTarget(m_stepBackground);
            fore.RenderToTarget(m_stepForeground);
            m_videoCard.RenderState.AlphaBlendEnable = true;
            bkg.Dispose();
            fore.Dispose();
        }

        public Bitmap GeneratePrintOutput()
        {
            TextureImage mergedOutput = CreateMergedOutput(OUTPUT_SIZE, OUTPUT_SIZE);
            Bitmap result;
            // A rotated step draws the merged image into the temp foreground with its shift and
            // rotation and reads that back. The temp layer is cleared before and after, so it is
            // empty again for painting.
            if (m_rotation != 0)
            {
                m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                mergedOutput.RenderToTarget(m_tempForeground, m_sx, m_sy, m_rotation);
                result = m_tempForeground.SaveToBitmap();
                m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            }
            else
            {
                result = mergedOutput.SaveToBitmap();
            }
            mergedOutput.Dispose();
            return result;
        }

        public Bitmap GenerateThumbnail()
        {
            TextureImage mergedOutput = CreateMergedOutput(THUMBNAIL_SIZE, THUMBNAIL_SIZE);
            Bitmap result = mergedOutput.SaveToBitmap();
            mergedOutput.Dispose();
            return result;
        }

        /// <summary>
        /// Saves the view, projection and world transforms and restores them at the end, so
        /// rendering elsewhere keeps its camera.
        /// </summary>
        private TextureImage CreateMergedOutput(int w, int h)
        {
            Matrix oldView = m_videoCard.Transform.View;
            Matrix oldProj = m_videoCard.Transform.Projection;
            Matrix oldWorld = m_videoCard.Transform.World;

            float scalex, scaley;
            // Layers are only shrunk, never enlarged. A 2048-pixel layer merged at 1024 gets scale
            // 0.5, while an 800-pixel layer keeps scale 1 and leaves a margin.
            if (m_stepBackground.Width() <= w)
            {
                scalex = 1;
            }
            else
            {
                scalex = (float)w / (float)m_stepBackground.Width();
            }
            if (m_stepBackground.Height() <= h)
            {
                scaley = 1;
            }
            else
            {
                scaley = (float)h / (float)m_stepBackground.Height();
            }

            TextureImage output = new TextureImage(w, h);
            RenderToSurface rts = new RenderToSurface(m_videoCard, w, h, Format.A8R8G8B8,
                false, DepthFormat.Unknown);
            rts.BeginScene(output.GetSurface());
            // The camera sits at the target's centre with y pointing down, and the orthographic
            // projection spans w by h units. One unit is one pixel, with the origin at the
            // top-left corner.
            Vector3 eye = new Vector3(w / 2, h / 2, 0);
            Vector3 target = new Vector3(w / 2, h / 2, 1);
            Vector3 up = new Vector3(0, -1, 0);
            m_videoCard.Transform.View = Matrix.LookAtRH(eye, target, up);
            m_videoCard.Transform.Projection = Matrix.OrthoRH(w, h, 1, 100);
            m_videoCard.Transform.World = Matrix.Scaling(scalex, scaley, 1);
            // Clears to white with zero alpha, so uncovered areas stay transparent.
            m_videoCard.Clear(ClearFlags.Target, 0x00FFFFFF, 0f, 0);

            // Draw order sets stacking: background, back mask, foreground, then front mask on top.
            m_stepBackground.SafeRender();

            if (m_backStepMask != null)
            {
                m_backStepMask.SafeRender();
            }

            m_stepForeground.SafeRender();

            if (m_stepMask != null)
            {
                m_stepMask.SafeRender();
            }

            rts.EndScene(Filter.None);
            rts.Dispose();

            m_videoCard.Transform.View = oldView;
            m_videoCard.Transform.Projection = oldProj;
            m_videoCard.Transform.World = oldWorld;

            return output;
        }

        private void PrepareUndo()
        {
            // Each snapshot is cleared first so no earlier content shows through transparent
            // pixels of the stored layer.
            m_prevBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
            m_stepBackground.RenderToTarget(m_prevBackground);
            m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            m_stepForeground.RenderToTarget(m_prevForeground);
        }

        private void PrepareLayers()
        {
            m_videoCard.Transform.World = Matrix.Identity;
            m_videoCard.RenderState.AlphaBlendEnable = false;

            m_currBackground.ClearSurface(m_CLEAR_BACKGROUND_COLOR);
            m_stepBackground.RenderToTarget(m_currBackground);
            m_currForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            m_stepForeground.RenderToTarget(m_currForeground);

            m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

            // The active masks may be null when the step was built without them.
            m_maskBackground = m_backStepMask;
            m_maskForeground = m_stepMask;

            m_videoCard.RenderState.AlphaBlendEnable = true;
        }

        /// <summary>
        /// A null or empty name yields null, which the icon and mask code treats as absent.
        /// Otherwise the texture takes the file's own pixel size.
        /// </summary>
        private TextureImage LoadImage(string file)
        {
            if (file != null && file != "")
            {
                ImageInformation info = TextureLoader.ImageInformationFromFile(file);
                return new TextureImage((float)info.Width, (float)info.Height, file);
            }
            return null;
        }
    }
}
