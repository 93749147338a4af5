/*
 * Removes a saved project's gallery thumbnail and its project folder, both found by the name taken
 * from the thumbnail path; any failure is ignored.
 */
using System;
using System.IO;

namespace DACS.Nodes.MenuComponents 
{
	public sealed class GalleryHelper 
	{
		public static void Delete(string galleryItem)
		{
			string projectName = Path.GetFileName(galleryItem).Replace("_T.png", "");

			try
			{
				File.Delete(FilePaths.DACSThisUserGallery + "/" + projectName + "_T.png");
			}
			catch(Exception) {}

			try
			{
				Directory.Delete(FilePaths.DACSThisUserProjects + "/" + projectName, true);
			}
			catch(Exception) {}
		}
	}
}
