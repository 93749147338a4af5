/*
 * Sprays a texture stamp whose opacity is randomised on every frame, at the current stylus point,
 * onto the temporary foreground. It merges the result into the current foreground after release.
 * Setting the texture also reads its opacity map, and both recolouring and the per-frame
 * randomising work through that map. Stylus handling and the temporary-layer clear on press come
 * from the spray base class. Render adds one stamp per frame while the stylus is down and performs
 * the commit in ActiveState2.
 */
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public sealed class RevealSprayPaintingTool : SprayPaintingTool
    {
        /// <summary>
        /// Opacity map read from the current texture; it stays null until SetCurrentPaintMedium
        /// runs, so a texture must be set before spraying.
        /// </summary>
        private bool[] m_hasOpacity;

        public RevealSprayPaintingTool(Node parentNode)
            : base(parentNode)
        {
            m_hasOpacity = null;
            if (Node.m_visitProj[10] == 0)
            {
                Node.m_visitProj[10]++; // set flag value to 1
            }
        }

        /// <summary>
        /// Colours not greater than the clear foreground colour, compared as unsigned values, are
        /// ignored. An accepted colour is stored even when no texture is loaded yet, and is applied
        /// when one is set later.
        /// </summary>
        public override void SetCurrentPaintMediumColor(uint paintMediumColor)
        {
            if(paintMediumColor > m_CLEAR_FOREGROUND_COLOR) {
                PaintingTool.m_paintMediumColor = paintMediumColor;
                if(m_paintMedium != null) {
                    m_paintMedium.ReplaceOpaqueTexels(PaintingTool.m_paintMediumColor, m_hasOpacity);
                }
            }
        }

        /// <summary>
        /// A null texture is ignored. Otherwise the old texture is disposed, and the new one is
        /// restored and has its opacity map read. It is then recoloured with the stored colour, so
        /// a new texture takes on the current colour straight away.
        /// </summary>
        public override void SetCurrentPaintMedium(DACS.Images.TextureImage paintMedium)
        {            
            if(paintMedium != null) {
                if(m_paintMedium != null) {
                    m_paintMedium.Dispose();
                }
                m_paintMedium = paintMedium;
                m_paintMedium.Restore();
                m_hasOpacity = m_paintMedium.GetOpacityMap();
                m_paintMedium.ReplaceOpaqueTexels(PaintingTool.m_paintMediumColor, m_hasOpacity);
            }
        }

        public override void Render()
        {
            switch (m_currState)
            {
                case State.ActiveState1:
                    
                    float l_topLeftX = GetRenderPosX(m_topLeftX);
                    float l_topLeftY = GetRenderPosY(m_topLeftY);
                   // The texture's opacity is randomised through the map and the tool's generator
                   // before each stamp, so repeated stamps at one spot differ.
                   m_paintMedium.RandomizeOpacity(m_hasOpacity, 0.05, m_rng);
                    float l_sizeSprayIndex = Node.m_toolSizeSpray[Node.m_sizeSprayIndex];
                    DACS.Images.Image.BeginScene(Node.m_tempForeground);
                    // One stamp per frame at the current point, sized by the shared spray size
                    // index. The temporary layer is not cleared between frames, so holding still
                    // makes the spray build up.
                    m_paintMedium.SafeRender(l_topLeftX, l_topLeftY, l_sizeSprayIndex, l_sizeSprayIndex);
                    DACS.Images.Image.EndScene();
                    VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
                    Node.RenderArtLayers(15);
                    break;
                case State.ActiveState2:
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;

            // Commit: snapshot the current foreground, merge the sprayed temporary layer, clear
            // it, and go Inactive.
            Node.m_prevForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            Node.m_currForeground.RenderToTarget(Node.m_prevForeground);
            if (Node.m_isShift == 1) Node.m_tempForeground.SafeRender(-1, -1);
            Node.m_tempForeground.RenderToTarget(Node.m_currForeground);
            Node.m_tempForeground.ClearSurface(m_CLEAR_FOREGROUND_COLOR);

            Node.RenderArtLayers(3);
            Node.m_lastPaintedLayers = Node.PaintedLayers.Foreground;
            m_currState = State.Inactive;

 
                    break;
                default:
            VideoCardAware.m_videoCard.Transform.World = Microsoft.DirectX.Matrix.Identity;
            Node.RenderArtLayers(15);
                    break;
            }
        }
    }
}
