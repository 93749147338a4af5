using System;
using System.Globalization;
using Microsoft.DirectX.AudioVideoPlayback;

namespace DACS
{
	/// <summary>
	/// Plays a list of sound files one after another on the sound device, once or over and
	/// over (a loop). Sound uses one for the music (Sound.music), one for speech, one per effect.
	/// All of them play at the volume the child sets (VolumeFractionOfRange).
	/// </summary>
	public class AudioPlayer
	{
		private const string m_VOLUME_KEY = "VolumeFractionOfRange";

		/// <summary>
		/// Negative means not read yet. DeviceVolume loads the value on first use, and the setter
		/// replaces it.
		/// </summary>
		private static double m_volumeFraction = -1.0;	// not read yet

		private string[] m_files = new string[0];
		private bool m_loop = false;
		private int m_fileIndex = 0;
		private bool m_playing = false;
		private Audio m_audio = null;

		// Set while Play() runs, so that a clip that ends at once is not followed from inside its own Play().
		private bool m_starting = false;
		private bool m_endedAtOnce = false;

		internal AudioPlayer()
		{
		} // AudioPlayer()

		/// <summary>
		/// The volume of everything played, 0 (silent) .. 1 (full). Kept in PersistentData.
		/// </summary>
		public static double VolumeFractionOfRange
		{
			set
			{
				// NaN would pass Math.Min and Math.Max unchanged, so it is ignored and the stored
				// volume is kept.
				if ( double.IsNaN(value) )
				{
					return;
				} // if
				double fraction = Math.Max(0.0, Math.Min(1.0, value));
				m_volumeFraction = fraction;
				// The "R" format with the invariant culture reads back to the same double in
				// DeviceVolume, whatever the locale.
				PersistentData.setValueOf(m_VOLUME_KEY, fraction.ToString("R", CultureInfo.InvariantCulture));
			}
		} // VolumeFractionOfRange

		/// <summary>
		/// True while one of the files is playing.
		/// </summary>
		public bool Playing
		{
			get { return m_playing; }
		} // Playing

		/// <summary>
		/// Plays the files again from the first, at the current volume.
		/// </summary>
		public void replay()
		{
			StopDevice();
			m_fileIndex = 0;
			m_playing = ( m_files.Length > 0 );
			PlayOn(0);
		} // replay()

		public void stop()
		{
			m_playing = false;
			StopDevice();
		} // stop()

		/// <summary>
		/// Plays the files in order, once or as a loop; a file that can't be opened is skipped.
		/// </summary>
		internal void play(string[] files, bool loop)
		{
			m_files = ( files == null ) ? new string[0] : files;
			m_loop = loop;
			replay();
		} // play()

		// The device's volume, in hundredths of a decibel (-10000 silent .. 0 full), for the fraction.
		internal static int DeviceVolume
		{
			get
			{
				if ( m_volumeFraction < 0.0 )
				{
					try
					{
						m_volumeFraction = Math.Max(0.0, Math.Min(1.0, double.Parse(
							PersistentData.getValueOf(m_VOLUME_KEY), NumberStyles.Float, CultureInfo.InvariantCulture)));
					}
					catch (Exception)
					{
						// Used when the stored value is missing or unreadable. This default is not
						// clamped.
						m_volumeFraction = double.Parse(
							PersistentData.getDefaultValueOf(m_VOLUME_KEY), NumberStyles.Float, CultureInfo.InvariantCulture);
					}
				} // if

				// loudness follows the decibels: half the fraction is 6 dB down
				if ( m_volumeFraction <= 0.0 )
				{
					return -10000;
				} // if
				// Example: a fraction of 0.5 gives 2000 × log10(0.5) ≈ -602, about 6 dB down, and
				// 0.1 gives -2000. Below 0.00001 the result would pass -10000, so it is clamped.
				return Math.Max(-10000, (int)Math.Round(2000.0 * Math.Log10(m_volumeFraction)));
			}
		} // DeviceVolume

		// Starts the files from m_fileIndex until one is really playing (its Ending goes on) or the list is done.
		// emptyInARow counts files that ended at once, so that a loop of empty clips stops after one round.
		private void PlayOn(int emptyInARow)
		{
			while ( m_playing )
			{
				if ( m_fileIndex >= m_files.Length )
				{
					// Stops when not looping, when the list is empty, or when a whole round
					// failed. With 3 files that all fail, emptyInARow reaches 3 and the loop ends
					// instead of spinning.
					if ( !m_loop || m_files.Length == 0 || emptyInARow >= m_files.Length )
					{
						m_playing = false;
						break;
					} // if
					m_fileIndex = 0;
				} // if

				if ( StartFile(m_files[m_fileIndex]) )
				{
					return;
				} // if

				m_fileIndex++;
				emptyInARow++;
			} // while
		} // PlayOn()

		// True when the file is playing; false when it can't be played or ended as soon as it started.
		private bool StartFile(string fileName)
		{
			try
			{
				m_audio = new Audio(fileName);
				m_audio.Volume = DeviceVolume;
				m_audio.Ending += new EventHandler(OnEnding);

				// Set before Play(), so an Ending raised inside Play() only marks the clip as
				// ended. It does not start the next file from within this call.
				m_starting = true;
				m_endedAtOnce = false;
				m_audio.Play();
			}
			catch (Exception)
			{
				m_endedAtOnce = true;
			}
			finally
			{
				m_starting = false;
			}

			if ( m_endedAtOnce )
			{
				// Disposes the clip that failed or already ended, so m_audio is null whenever
				// false is returned.
				StopDevice();
				return false;
			} // if
			return true;
		} // StartFile()

		private void OnEnding(object sender, EventArgs e)
		{
			if ( sender != m_audio )
			{
				return;
			} // if
			if ( m_starting )
			{
				m_endedAtOnce = true;
				return;
			} // if

			StopDevice();
			m_fileIndex++;
			// A clip did play, so the count of failures in a row starts again from 0.
			PlayOn(0);
		} // OnEnding()

		private void StopDevice()
		{
			if ( m_audio == null )
			{
				return;
			} // if

			// m_audio is cleared before Stop(), so an Ending raised while stopping fails the
			// sender check in OnEnding.
			Audio audio = m_audio;
			m_audio = null;
			try
			{
				audio.Ending -= new EventHandler(OnEnding);
				audio.Stop();
				audio.Dispose();
			}
			catch (Exception)
			{}
		} // StopDevice()
	}
}
