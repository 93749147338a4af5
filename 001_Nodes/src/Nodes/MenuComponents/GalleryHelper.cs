using System;
using System.IO;

namespace DACS.Nodes.MenuComponents 
{
	public sealed class GalleryHelper 
	{
		public static void Delete(string galleryItem)
		{
			string projectNameDotComputer = Path.GetFileName(galleryItem).Replace("_T.png", "");

			try
			{
				File.Delete(FilePaths.DACSThisUserGallery + "/" + projectNameDotComputer + "_T.png");
			}
			catch(Exception) {}

			try
			{
				Directory.Delete(FilePaths.DACSThisUserProjects + "/" + projectNameDotComputer, true);
			}
			catch(Exception) {}
		}
	}
}
