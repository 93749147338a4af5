/*
 * Fills a ThumbnailGroup slot with a StoredThumbnailImage built from one file name plus a
 * highlight file shared by the whole group.
 */
using DACS.Nodes.MenuComponents.SubMenuComponents;
using DACS.Nodes;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
	public sealed class StoredThumbnailGroup : ThumbnailGroup
	{
		string m_highlightFileName;

		public StoredThumbnailGroup(Node parentNode, string[] fileName, string highlightFileName)
			:base(parentNode, fileName)
		{
			m_highlightFileName = highlightFileName;
		}

		public override void SetThumbnailImage(int absoluteIndex, int relativeIndex)
		{
			Selection s = (Selection)m_childNode[absoluteIndex];
			float w = s.Width();
			float h = s.Height();
			// relativeIndex picks the file name, while absoluteIndex picks the Selection child
			// that receives the image.
			StoredThumbnailImage img = new StoredThumbnailImage(m_fileName[relativeIndex], m_highlightFileName);

			s.SetThumbnailImage(img);
		}
	}
}
