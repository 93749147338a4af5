/*
 * Fills a thumbnail slot when the group rotates. For slot absoluteIndex it builds a
 * ComputedThumbnailImage at that selection's current width and height from the name at
 * relativeIndex, uses the highlight color given at construction, and hands the result to the
 * selection.
 */
namespace DACS.Nodes.MenuComponents
{
	using DACS;
	using DACS.Images;
	using DACS.Nodes.MenuComponents.SubMenuComponents;

	public sealed class ComputedThumbnailGroup : ThumbnailGroup
	{
		private uint m_highlightColor;

		public ComputedThumbnailGroup(Node parentNode, string[] fileName, uint highlightColor) 
			: base(parentNode, fileName)
		{
			m_highlightColor = highlightColor;
		}

		public override void SetThumbnailImage(int absoluteIndex, int relativeIndex)
		{
			Selection childSelection = (Selection)m_childNode[absoluteIndex];
			float thumbnailWidth = childSelection.Width();
			float thumbnailHeight = childSelection.Height();

			ComputedThumbnailImage computedThumbnail = new ComputedThumbnailImage
				(thumbnailWidth, thumbnailHeight, 
				m_fileName[relativeIndex], m_highlightColor);

			childSelection.SetThumbnailImage(computedThumbnail);
		}
	}
}
