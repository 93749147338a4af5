/*
 * Abstract base of the circle, freestyle, line and rectangle tools, holding the one static size
 * index they all draw with.
 */
using Microsoft.DirectX.Direct3D;

namespace DACS.Nodes.PaintingTools
{
    public abstract class PencilPaintingTool : PaintingTool
    {
        protected static int m_sizeIndex = Node.m_toolSizePencil;

        /// <summary>
        /// Only indexes 0 to 3 change the shared size; other values are ignored.
        /// </summary>
        public static void SetSize(int sizeIndex)
        {
            if (sizeIndex > -1 && sizeIndex < 4)
                m_sizeIndex = sizeIndex;
        }

        public static int GetSize()
        {
            return m_sizeIndex;
        }

        public int index;

        public PencilPaintingTool(Node parentNode)
            : base(parentNode)
        {
            if (Node.m_visitProj[4] == 0)
            {
                Node.m_visitProj[4]++; // set flag value to 1
            }
        }
    }
}
