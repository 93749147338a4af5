// STAND-IN for Managed DirectX 1.1's AudioVideoPlayback (Microsoft.DirectX.AudioVideoPlayback.dll), written
// for DACS: the sound device. It plays nothing. It keeps the name of every file it was asked to play, in
// order, in Audio.Played, so that a run can read back what would have been heard.
// Audio: a clip. As nothing plays, a clip is over as soon as it starts: Play() records the file, then raises
// Ending at once, as the device does at the end of a clip. Only the members DACS's Sound calls are here.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	public class Audio : IDisposable
	{
		/// <summary>
		/// The full names of the files played so far, in the order of the Play() calls.
		/// </summary>
		public static ArrayList Played = new ArrayList();

		public event EventHandler Ending;

		private string m_fileName;
		private int m_volume = 0;
		private bool m_playing = false;
		private bool m_disposed = false;

		public Audio(string fileName)
		{
			if (fileName == null || !File.Exists(fileName))
			{
				throw new FileNotFoundException("Audio file not found.", fileName);
			}
			m_fileName = Path.GetFullPath(fileName);
		} // Audio()

		/// <summary>
		/// Attenuation in hundredths of a decibel: -10000 (silent) .. 0 (full volume).
		/// </summary>
		public int Volume
		{
			get { return m_volume; }
			set
			{
				if (value < -10000 || value > 0)
				{
					throw new ArgumentOutOfRangeException("value", value, "Volume is -10000..0.");
				}
				m_volume = value;
			}
		} // Volume

		public bool Playing
		{
			get { return m_playing; }
		} // Playing

		public void Play()
		{
			if (m_disposed)
			{
				throw new ObjectDisposedException("Audio");
			}
			lock (Played.SyncRoot)
			{
				Played.Add(m_fileName);
			}
			m_playing = true;

			// Nothing plays, so the clip has already reached its end.
			m_playing = false;
			if (Ending != null)
			{
				Ending(this, EventArgs.Empty);
			}
		} // Play()

		public void Stop()
		{
			m_playing = false;
		} // Stop()

		public void Dispose()
		{
			m_playing = false;
			m_disposed = true;
		} // Dispose()
	}
}
