using System;
using System.IO;
using System.Collections;
using DACS.Nodes.Projects;

namespace DACS.Nodes.MenuComponents
{
	public sealed class GalleryData
	{
		private string[] m_galleryList;
		private IList m_filters;

		public string this[int index]
		{
			get { return m_galleryList[index]; }
		}

		public string[] Items
		{
			get { return m_galleryList; }
		}

		public int Count
		{
			get { return m_galleryList.Length; }
		}

		public delegate bool Filter(string projectName);


		public GalleryData() : this(null)
		{}

		public GalleryData(Filter projectFilter) 
		{
			m_filters = new ArrayList();
			m_filters.Add(new Filter(FilterAccessories));
			m_filters.Add(new Filter(FilterOldBooks));
			if (projectFilter != null)
			{
				m_filters.Add(projectFilter);
			}

			CreateGalleryItems();
		}

		private void CreateGalleryItems()
		{
			GetGalleryList();
			SortGalleryList();
		}

		private void GetGalleryList()
		{
			ArrayList galleryItems = new ArrayList();
			string[] gallery = FilePaths.getFilePaths(FilePaths.DACSThisUserGallery, "*_T.png");

			foreach (string galleryItem in gallery) 
			{
				if (!IsFiltered(galleryItem))
				{
					galleryItems.Add(galleryItem);
				}
			}

			// Never null after construction; an empty array when nothing matches.
			m_galleryList = (string[])galleryItems.ToArray(typeof(string));
		}

		private void SortGalleryList()
		{
			// sort by most recent
			DateTime[] datesOnGalleryItems = new DateTime[m_galleryList.Length];
			for (int i = 0 ; i < m_galleryList.Length ; i++)
			{
				datesOnGalleryItems[i] = File.GetLastWriteTimeUtc(m_galleryList[i]);
			}
			// Sorts the paths in step with their UTC write times, oldest first; the reverse below
			// then puts the newest first.
			Array.Sort(datesOnGalleryItems, m_galleryList);
			Array.Reverse(m_galleryList);  // most recently modified at front of array
		}

		private bool IsFiltered(string galleryThumb)
		{
			string projectName = Path.GetFileName(galleryThumb).Replace("_T.png", "");
			if (projectName.StartsWith("PRJ"))
			{
				// A "PRJ" prefix is dropped up to its first dot, so "PRJ1.Type.Name" is filtered
				// as "Type.Name".
				projectName = projectName.Substring(projectName.IndexOf(".")+1);
			}
			// Any filter returning true hides the thumbnail; the caller's filter runs after the
			// two built-in ones.
			foreach (Filter filter in m_filters)
			{
				if (filter(projectName))
				{
					return true;
				}
			}
			return false;
		}

		private bool FilterAccessories(string projectName)
		{
			int i = projectName.IndexOf(".");
			if (i < 0)
			{
				return false;
			}

			// filter out ALL Accessories that are different from the current accessory
			// if the project type is derived from an accessory project
			// Since an ACS Base project is derived from the BaseProject AND
			//  it is not an accessory, then ACSBase projects will NEVER be filtered
			//  out of ACS galleries.
			// If an Accessory project is NOT derived from an accessory project, then
			//  it too will NOT be filtered, but this should never happen.
			string projectTypeName = projectName.Substring(0, i);

			// An unknown type name gives null, so the project is not filtered.
			Type projectType = Type.GetType("DACS.Nodes.Projects." + projectTypeName);

			if (projectType != null)
			{
				// Inherited attributes count, so projects derived from an accessory project are
				// matched too.
				object[] customAttributes = projectType.GetCustomAttributes(typeof(AccessoryProjectAttribute), true);

				foreach (AccessoryProjectAttribute a in customAttributes)
				{
					if (a.Accessory != Node.m_AcsActive)
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool FilterOldBooks(string projectName)
		{
			// Matches 'K' at 0, "BK" at 4 and 'S' at 6; characters 1-2 pick the ACS whose gallery
			// hides the book.
			if (projectName[0] == 'K' && projectName.IndexOf("BK") == 4)
			{
				bool oldContentPageNumberingScheme = (projectName[6] == 'S');
				if (oldContentPageNumberingScheme)
				{
					string acs = projectName.Substring(1,2);
					switch (acs)
					{
						case "02":	return (Node.AcsID.AcsRalvovik == Node.m_AcsActive);
						case "03":	return (Node.AcsID.AcsTalrefen == Node.m_AcsActive);
						case "04":	return (Node.AcsID.AcsPritevio == Node.m_AcsActive);
						default:	return false;
					}
				}
			}
			return false;
		}

	}

}
