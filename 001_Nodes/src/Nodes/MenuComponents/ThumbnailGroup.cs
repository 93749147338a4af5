/*
 * Shows a window of thumbnails over a list of file names, one per child Selection. m_fileNameIndex
 * is the list position in the first slot, kept between 0 and the name count minus the child count.
 * Each move refills every slot through the abstract SetThumbnailImage, updates each selection's
 * relative index and reapplies the highlight by index. Stylus events go to every child, and every
 * child must be a Selection because each one is cast.
 */
namespace DACS.Nodes.MenuComponents
{
	using System;
	using DACS;
	using DACS.Images;
	using DACS.Nodes.MenuComponents.SubMenuComponents;
	using System.IO;

	public abstract class ThumbnailGroup : MenuComponent
	{
		protected string[] m_fileName;
		protected int m_fileNameIndex;
		protected int m_highlightIndex;

		public abstract void SetThumbnailImage(int absoluteIndex,
			int relativeIndex);

		/// <summary>
		/// Resets the window and the highlight to 0 but refreshes no thumbnails; a later rotation
		/// redraws them.
		/// </summary>
		public void SetNewThumbnailFileNames(string[] fileName)
		{
			m_fileName = fileName;
			m_fileNameIndex = 0;
			m_highlightIndex = 0;
		}

		public ThumbnailGroup(Node parentNode, string[] fileName) 
			: base (parentNode, 0, 0)
		{
			m_fileName = fileName;
			m_fileNameIndex = 0;
			m_highlightIndex = 0;
		}

		public void RotateToPrev()
		{
			// if not at first element
			if (m_fileNameIndex > 0) 
			{
				m_fileNameIndex--;
				for (int i = 0, j = m_fileNameIndex; i < m_childNode.Count; i++, j++)
				{
					this.SetThumbnailImage(i, j);

					Selection selection = (Selection)m_childNode[i];
					selection.DecreaseRelativeSelectionIndex();
				}

				this.SelectChoice(m_highlightIndex);
			}
		}
		
		public void RotateToNext()
		{
			// if not at last element
			if (m_fileNameIndex < m_fileName.Length - m_childNode.Count)
			{
				m_fileNameIndex++;
				for (int i = 0, j = m_fileNameIndex; 
					i < m_childNode.Count; i++, j++)
				{
					this.SetThumbnailImage(i, j);

					Selection selection = (Selection)m_childNode[i];
					selection.IncreaseRelativeSelectionIndex();
				}

				this.SelectChoice(m_highlightIndex);
			}
		}
		
		public void RotateToIndex(int relativeIndex)
		{
			bool indexNotBeginOutOfBounds = relativeIndex >= 0;
			bool indexNotEndOutOfBounds = relativeIndex <= m_fileName.Length - m_childNode.Count;
			bool indexNotOutOfBounds = indexNotBeginOutOfBounds && indexNotEndOutOfBounds;
			if (indexNotOutOfBounds)
			{
				m_fileNameIndex = relativeIndex;
				for (int i = 0, j = m_fileNameIndex; 
					i < m_childNode.Count; i++, j++)
				{
					this.SetThumbnailImage(i, j);

					Selection selection = (Selection)m_childNode[i];
					selection.ChangeRelativeSelectionIndex(j);
				}
				this.SelectChoice(m_highlightIndex);
			}
		}

		public override void OnStylusDown(float stylusX, float stylusY)
		{			
			for (int i = 0; i < m_childNode.Count; i++)
			{
				Selection selection = (Selection)m_childNode[i];
				selection.OnStylusDown(stylusX, stylusY);
			}
		}

		public override void OnStylusMove(float stylusX, float stylusY)
		{			
			for (int i = 0; i < m_childNode.Count; i++)
			{
				Selection selection = (Selection)m_childNode[i];
				selection.OnStylusMove(stylusX, stylusY);
			}
		}

		public void LoadFileNames(String directoryPath)
		{
			DirectoryInfo directory = new DirectoryInfo(directoryPath);
			// GetFiles returns files in no guaranteed order. Unlike SetNewThumbnailFileNames, this
			// keeps the current window start and highlight index.
			FileInfo[] fileInfo = directory.GetFiles("*.png");
			
			m_fileName = new String[fileInfo.Length];
			for (int i = 0; i < fileInfo.Length; i++)
			{
				m_fileName[i] = fileInfo[i].FullName;
			}
		}

		public void SelectChoice(int index)
		{
			this.m_highlightIndex = index;
			Sound.Sfx("Highlight"); 

			for (int i = 0; i < m_childNode.Count; i++)
			{
				Selection selection = (Selection)m_childNode[i];
				// A highlight index of -1 leaves every selection unselected.
				if (selection.GetRelativeSelectionIndex() == m_highlightIndex
					&& m_highlightIndex != -1)
				{
					selection.Select();
					Sound.Sfx("Select"); 
				}
				else
				{
					selection.Unselect();
				}
			}
		}

		public int GetRelativeSelectionIndex()
		{
			return m_highlightIndex;
		}

		public override void Render()
		{
			RenderChildNodes();
		}
	}
}
