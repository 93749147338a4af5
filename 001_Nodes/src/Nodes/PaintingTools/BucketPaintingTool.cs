/*
 * Flood-fills the current foreground layer from the point where the stylus touched, in a single
 * Render frame. The first Render after a press snapshots the foreground and builds a flattened
 * image of background, masks and foreground in the temporary layer. It loads a fresh paint texture
 * and copies both the flattened image and the current foreground into system-memory pixel arrays.
 * A fill processor reads the flattened pixels and writes the fill into the foreground array, which
 * is then copied back. SetCurrentPaintMediumColor chooses, from the paint index, whether the
 * texture's opaque texels are replaced by the colour, colorized, or left alone.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class BucketPaintingTool : PaintingTool
    {
        public BucketPaintingTool(Node parentNode)
            : base(parentNode)
        {            
        }

        /// <summary>
        /// A release always goes straight to Inactive, with no commit step, so a fill happens only
        /// if a Render ran between the press and the release.
        /// </summary>
        public override void OnStylusUp(float stylusX, float stylusY)
        {
            m_currState = State.Inactive;
        }

        /// <summary>
        /// Only the start point is recorded here; the fill itself waits for the next Render.
        /// </summary>
        public override void OnStylusDown(float stylusX, float stylusY)
        {
            if (m_enabled)
            {
                m_currState = State.ActiveState1;
                m_topLeftX = stylusX;
                m_topLeftY = stylusY;
            }
        }

        /// <summary>
        /// Moves before the next frame change where the fill starts, since Render reads the last
        /// recorded position.
        /// </summary>
        public override void OnStylusMove(float stylusX, float stylusY)
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    {
                        m_topLeftX = stylusX;
                        m_topLeftY = stylusY;
                        break;
                    }
                default:
                    break;
            }
        }

        public override void Render()
        {           
            switch (m_currState)
            {
                case State.ActiveState1:

                    // The fill finishes within this one frame, so a one-shot sound is used instead
                    // of the looping sound the stroke tools use.
                    Sound.Sfx(Node.soundMedium);
                    VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                    // The current foreground is snapshotted into the previous foreground before
                    // the fill changes it.
                    Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                    Node.m_currForeground.RenderToTarget(Node.m_prevForeground);
                    Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
                  
                    // Adding 0.5 before the int cast rounds the tool-tip position for positive
                    // values: 12.4 gives 12 and 12.6 gives 13.
                    int x = (int)(GetToolTipPosX(m_topLeftX)+0.5f);
                    int y = (int)(GetToolTipPosY(m_topLeftY)+0.5f);

                    // The temporary layer is reused as scratch to flatten the picture, drawing
                    // background, background mask, foreground and foreground mask in that order,
                    // each over the last; a null mask is skipped.
                    Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                    Node.m_currBackground.RenderToTarget(Node.m_tempForeground);

                    if (Node.m_maskBackground != null) { Node.m_maskBackground.RenderToTarget(Node.m_tempForeground); }

                    Node.m_currForeground.RenderToTarget(Node.m_tempForeground);

                    if (Node.m_maskForeground != null) { Node.m_maskForeground.RenderToTarget(Node.m_tempForeground); }

                    // The texture is reloaded on every fill, so it follows the current
                    // Node.m_paintIndex and is recoloured with the stored colour.
                    LoadPaintMedium();

                    // Both system-memory buffers have a fixed size of 1024 by 768, and the using
                    // blocks dispose them even if the fill throws.
                    using (DACS.Images.SysMemTexture l_sysMemTextureSourceImage = new DACS.Images.SysMemTexture(1024, 768))
                    using (DACS.Images.SysMemTexture l_sysMemTextureTargetImage = new DACS.Images.SysMemTexture(1024, 768))
                    {
                        // The source holds the flattened composite and the target holds the
                        // current foreground, which receives the fill.
                        l_sysMemTextureSourceImage.CopyFrom(Node.m_tempForeground);
                        l_sysMemTextureTargetImage.CopyFrom(Node.m_currForeground);
                        uint[,] l_sourceImageArray = l_sysMemTextureSourceImage.AcquireData();
                        uint[,] l_targetImageArray = l_sysMemTextureTargetImage.AcquireData();

                        ZenneVio.ImageProcessors.ImageFillProcessor l_imageFillProcessor = new ZenneVio.ImageProcessors.ImageFillProcessor(x, y, m_paintMedium);
                        // The processor gets the rounded start point and the paint texture, reads
                        // the source array and writes into the target array.
                        l_imageFillProcessor.Process(l_sourceImageArray, l_targetImageArray);

                        // The pixel arrays are released before CopyTo sends the filled target back
                        // into the current foreground.
                        l_sysMemTextureSourceImage.ReleaseData();
                        l_sysMemTextureTargetImage.ReleaseData();
                        l_sysMemTextureTargetImage.CopyTo(Node.m_currForeground);
                    }

                    // The scratch composite is cleared from the temporary layer before the art
                    // layers are composited.
                    Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
                    Node.RenderArtLayers(15);
                    // One fill per press: the state drops to Inactive at once, so later frames
                    // only composite.
                    m_currState = State.Inactive;
                    break;
                default:
            Node.RenderArtLayers(15);
                    break;
            }
        }

        /// <summary>
        /// The previous texture is disposed before the new one is loaded. The file is picked by
        /// Node.m_paintIndex, and then the stored colour is applied to the new texture.
        /// </summary>
        private void LoadPaintMedium()
        {
            if (m_paintMedium != null) m_paintMedium.Dispose();

            m_paintMedium = new DACS.Images.TextureImage(Node.m_paintMediumTextureFileName[4][0][Node.m_paintIndex]);

            SetCurrentPaintMediumColor(m_paintMediumColor);
        }

        /// <summary>
        /// Stores the colour and then recolours the texture only for certain paint indexes, so
        /// m_paintMedium must already be loaded whenever one of the branches matches. Index 0
        /// always has its opaque texels replaced; the other branches need the AcsBase mode.
        /// </summary>
        public override void SetCurrentPaintMediumColor(uint paintMediumColor)
        {
            m_paintMediumColor = paintMediumColor;
            // change the texture if necessary.

            int l_othersValue;
            // Offset that shifts which paint indexes the later branches match: 3 when either
            // registry version check returns true, otherwise 0.
            if (DACSEnvironment.DACSRegistry.IsTargetVersion() || DACSEnvironment.DACSRegistry.IsJalvaviaVersion())
                l_othersValue = 3;
            else
                l_othersValue = 0;


            if (Node.m_paintIndex == 0){
                m_paintMedium.ReplaceOpaqueTexels(m_paintMediumColor);
            } else if (Node.m_AcsActive == Node.AcsID.AcsBase &&
                (Node.m_paintIndex == l_othersValue + 1 || Node.m_paintIndex == l_othersValue + 2 || Node.m_paintIndex == l_othersValue + 3)){
                m_paintMedium.ReplaceOpaqueTexels(m_paintMediumColor);
            }
            else if (Node.m_AcsActive == Node.AcsID.AcsBase &&
                (Node.m_paintIndex == 1 || Node.m_paintIndex == 2 || Node.m_paintIndex == 3) && 
                DACSEnvironment.DACSRegistry.IsJalvaviaVersion())
            {
                m_paintMedium.ReplaceOpaqueTexels(m_paintMediumColor);
            }
            else if (Node.m_AcsActive == Node.AcsID.AcsBase)
            {
                // With an offset of 0, indexes 4, 5, 11, 12 and 13 are colorized, and an index
                // such as 6 keeps its texture unchanged; with an offset of 3, indexes 7, 8, 14, 15
                // and 16 are colorized.
                if (Node.m_paintIndex == l_othersValue + 4 ||
                Node.m_paintIndex == l_othersValue + 5 ||
                Node.m_paintIndex == l_othersValue + 11 ||
                Node.m_paintIndex == l_othersValue + 12 ||
                Node.m_paintIndex == l_othersValue + 13)
                {
                    m_paintMedium.ColorizeTexels(m_paintMediumColor);
                }
            }
        }
    }
}
