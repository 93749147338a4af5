using System.IO;

namespace DACSEnvironment
{
	/// <summary>
	/// Room on the drive that holds the user's gallery.
	/// </summary>
	public class FileSystem
	{
		// enough for a saved project: its layers, 1024 x 1024 PNGs, a pair per step, and the thumbnail
		public const long MINIMUM_FREE_BYTES = 64L << 20;

		public static bool IsSpaceAvailable()
		{
			DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(DACS.FilePaths.DACSThisUserGallery)));
			return drive.AvailableFreeSpace >= MINIMUM_FREE_BYTES;
		}
	}
}
