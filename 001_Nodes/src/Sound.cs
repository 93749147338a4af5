using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace DACS
{
	/// <summary>
	/// All the sound of DACS: effects, the looping sound of a tool, speech and music. The files come
	/// from the audio packs FilePaths finds (speech, sfx and music folders of Base and of each accessory):
	/// first the active accessory's, then Base's, then the others'. A sound whose file is not found
	/// is skipped silently.
	/// </summary>
	public static class Sound
	{
		/// <summary>
		/// The background music (playMusic).
		/// </summary>
		public static AudioPlayer music = new AudioPlayer();

		private const int m_SPEECH = 0;
		private const int m_SFX = 1;
		private const int m_MUSIC = 2;
		private const int m_PACK_COUNT = 5;	// Base, Ralvovik, Talrefen, Dino, Pritevio: AcsID - 1

		private static readonly string[] m_AUDIO_EXTENSIONS =
			{ ".wav", ".mp3", ".wma", ".mid", ".midi", ".ogg", ".aif", ".aiff", ".au", ".snd" };

		private static AudioPlayer m_speech = new AudioPlayer();
		private static AudioPlayer m_loop = new AudioPlayer();
		private static ArrayList m_effects = new ArrayList();		// of AudioPlayer
		/// <summary>
		/// -1 means no preferred pack. Folders then starts with the active accessory's folders.
		/// </summary>
		private static int m_playlistPack = -1;						// set by getPlaylistFile
		/// <summary>
		/// Only folders that exist are cached, and an entry is never refreshed. Files added to a
		/// cached folder later are not seen, but a folder created later is still found.
		/// </summary>
		private static Hashtable m_folderFiles = new Hashtable();	// folder -> its audio files, sorted

		#region Effects

		/// <summary>
		/// Plays an effect once, e.g. "Highlight", "Select", a tool's sound. Effects may overlap.
		/// </summary>
		public static void Sfx(string name)
		{
			string file = FindEffect(name);
			if ( file == null )
			{
				return;
			} // if

			// Finished players are dropped before a new one is added, so the list only holds
			// effects still sounding and does not grow without end.
			for ( int i = m_effects.Count - 1; i >= 0; i-- )
			{
				if ( !((AudioPlayer)m_effects[i]).Playing )
				{
					m_effects.RemoveAt(i);
				} // if
			} // for

			AudioPlayer effect = new AudioPlayer();
			effect.play(new string[] { file }, false);
			// A player that is not playing right after play is not kept.
			if ( effect.Playing )
			{
				m_effects.Add(effect);
			} // if
		} // Sfx()

		/// <summary>
		/// Plays an effect over and over (the sound of a tool while the stylus is down) until
		/// stopAllSound or the next SfxLoop.
		/// </summary>
		public static void SfxLoop(string name)
		{
			// The old loop is stopped before the lookup, so an unknown name still silences it.
			m_loop.stop();

			string file = FindEffect(name);
			if ( file == null )
			{
				return;
			} // if
			m_loop.play(new string[] { file }, true);
		} // SfxLoop()

		// Effects are named in the sfx folders; sound stamps name their speech clips.
		private static string FindEffect(string name)
		{
			if ( name == null || name == "" )
			{
				return null;
			} // if

			// Every pack's sfx folders are searched before any speech folder, so an effect in Base
			// wins over a speech clip of the active accessory.
			string file = FindFile(Folders(m_SFX, -1), name);
			if ( file == null )
			{
				file = FindFile(Folders(m_SPEECH, -1), name);
			} // if
			return file;
		} // FindEffect()

		#endregion

		#region Speech

		/// <summary>
		/// Says a phrase, cutting off what was being said. The phrase is one of:
		/// a clip id ("p02645"); a pause ("[450]", in ms); a list of ids (string[]) said in order;
		/// or { ids, extras } (object[][]), where extras[i] goes with ids[i]: a pause "[ms]" said after it,
		/// or a number (int) that the clip announces, for which a clip "id_number" is preferred.
		/// </summary>
		public static void say(object phrase)
		{
			if ( phrase == null )
			{
				return;
			} // if

			ArrayList files = new ArrayList();
			AddPhrase(files, phrase);
			// All speech goes through one player, so a new phrase cuts off the one being said.
			m_speech.play((string[])files.ToArray(typeof(string)), false);
		} // say()

		/// <summary>
		/// Says a clip followed by a pause such as "[450]".
		/// </summary>
		public static void say(string id, string pause)
		{
			// The pause is the clip's extra, so it is dropped when the clip is not found.
			say(new object[][] { new string[] { id }, new object[] { pause } });
		} // say()

		private static void AddPhrase(ArrayList files, object phrase)
		{
			// object[][] must be tested before object[]. Array covariance makes an object[][] and
			// a string[] pass "is object[]" as well.
			if ( phrase is string )
			{
				AddWord(files, (string)phrase, null);
			} // if
			else if ( phrase is object[][] )
			{
				object[][] rows = (object[][])phrase;
				// With no extras row, every clip is said without a pause or a number.
				object[] words = ( rows.Length > 0 ) ? rows[0] : null;
				object[] extras = ( rows.Length > 1 ) ? rows[1] : null;
				if ( words == null )
				{
					return;
				} // if

				for ( int i = 0; i < words.Length; i++ )
				{
					object extra = ( extras != null && i < extras.Length ) ? extras[i] : null;
					if ( words[i] is string )
					{
						AddWord(files, (string)words[i], extra);
					} // if
					else if ( words[i] != null )
					{
						AddPhrase(files, words[i]);
					} // else if
				} // for
			} // else if
			else if ( phrase is object[] )
			{
				foreach ( object word in (object[])phrase )
				{
					if ( word != null )
					{
						AddPhrase(files, word);
					} // if
				} // foreach
			} // else if
		} // AddPhrase()

		// A clip id or a pause, with what goes with it (a pause after it, or the number it announces).
		// When the clip is not found, the pause after it is left out too.
		private static void AddWord(ArrayList files, string word, object extra)
		{
			if ( word == null )
			{
				return;
			} // if

			int pause;
			if ( IsPause(word, out pause) )
			{
				AddPause(files, pause);
			} // if
			else
			{
				string[] folders = Folders(m_SPEECH, -1);
				string clip = null;
				// An int extra is only used to choose the clip. With extra 5 and word "p01000",
				// "p01000_5" is tried first, then "p01000".
				if ( extra is int )
				{
					clip = FindFile(folders, word + "_" + ((int)extra).ToString(CultureInfo.InvariantCulture));
				} // if
				if ( clip == null )
				{
					clip = FindFile(folders, word);
				} // if
				if ( clip == null )
				{
					return;
				} // if
				files.Add(clip);
			} // else

			// An int extra is never said. A string extra that is not a pause is looked up and said
			// as a clip.
			if ( extra is string )
			{
				AddWord(files, (string)extra, null);
			} // if
		} // AddWord()

		private static bool IsPause(string word, out int pause)
		{
			pause = 0;
			// Length > 2 requires something between the brackets, so "[]" is looked up as a clip
			// name. NumberStyles.Integer accepts a sign and surrounding spaces, so "[-5]" and "[
			// 450 ]" both parse.
			return ( word.Length > 2 && word[0] == '[' && word[word.Length - 1] == ']'
				&& int.TryParse(word.Substring(1, word.Length - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out pause) );
		} // IsPause()

		// A pause is a clip of silence from Base's Silence folder, the one whose name holds its length in ms.
		private static void AddPause(ArrayList files, int pause)
		{
			// A zero or negative pause adds nothing.
			if ( pause <= 0 )
			{
				return;
			} // if

			string length = pause.ToString(CultureInfo.InvariantCulture);
			foreach ( string file in FolderFiles(FilePaths.BaseSilence) )
			{
				// Every digit in the name counts, wherever it stands. "Silence_0450ms" gives
				// "0450", which trimmed to "450" matches a pause of 450.
				string digits = "";
				foreach ( char c in Path.GetFileNameWithoutExtension(file) )
				{
					if ( Char.IsDigit(c) )
					{
						digits += c;
					} // if
				} // foreach

				// Files are tried in name order and the first match wins. When no file has exactly
				// that length, no pause is added.
				if ( digits != "" && digits.TrimStart('0') == length )
				{
					files.Add(file);
					return;
				} // if
			} // foreach
		} // AddPause()

		#endregion

		#region Music

		/// <summary>
		/// Plays a piece of music ("Menu", "POWERON", an accessory's theme) once through: all the files
		/// named after it in the first music folder that has any, in name order.
		/// </summary>
		public static void playMusic(string name)
		{
			string[] files = new string[0];
			if ( name != null && name != "" )
			{
				// The pack chosen by getPlaylistFile is searched first.
				files = FindAll(Folders(m_MUSIC, m_playlistPack), name);
			} // if
			music.play(files, false);
		} // playMusic()

		/// <summary>
		/// Chooses the accessory whose music folder playMusic looks in first (1 Ralvovik, 2 Talrefen,
		/// 3 Dino, 4 Pritevio; 0 Base) and returns that folder, or null when it isn't installed.
		/// </summary>
		public static string getPlaylistFile(int accessory)
		{
			// An out-of-range accessory clears the preference. A valid one is kept even when its
			// folder is missing and null is returned.
			m_playlistPack = ( accessory >= 0 && accessory < m_PACK_COUNT ) ? accessory : -1;
			if ( m_playlistPack < 0 )
			{
				return null;
			} // if

			foreach ( string folder in PackFolders(m_MUSIC, m_playlistPack) )
			{
				if ( folder != null && Directory.Exists(folder) )
				{
					return folder;
				} // if
			} // foreach
			return null;
		} // getPlaylistFile()

		#endregion

		/// <summary>
		/// Stops everything: speech, effects, the looping sound and the music.
		/// </summary>
		public static void stopAllSound()
		{
			m_speech.stop();
			m_loop.stop();
			foreach ( AudioPlayer effect in m_effects )
			{
				effect.stop();
			} // foreach
			m_effects.Clear();
			music.stop();
		} // stopAllSound()

		#region Files

		// The folders of one kind, the preferred pack's first (if any), then the active accessory's,
		// then Base's, then the other accessories'.
		private static string[] Folders(int kind, int preferredPack)
		{
			// Accessory ids start at 1 for Base, so id 1 is pack 0. Any id outside the packs falls
			// back to Base.
			int activePack = (int)DACS.Nodes.Node.m_AcsActive - 1;
			if ( activePack < 0 || activePack >= m_PACK_COUNT )
			{
				activePack = 0;
			} // if

			ArrayList packs = new ArrayList();
			// No pack is listed twice. With preferred pack 2 and Base active, the order is 2, 0,
			// 1, 3, 4, giving ten folders.
			if ( preferredPack >= 0 && preferredPack < m_PACK_COUNT )
			{
				packs.Add(preferredPack);
			} // if
			if ( !packs.Contains(activePack) )
			{
				packs.Add(activePack);
			} // if
			for ( int pack = 0; pack < m_PACK_COUNT; pack++ )
			{
				if ( !packs.Contains(pack) )
				{
					packs.Add(pack);
				} // if
			} // for

			ArrayList folders = new ArrayList();
			foreach ( int pack in packs )
			{
				folders.AddRange(PackFolders(kind, pack));
			} // foreach
			return (string[])folders.ToArray(typeof(string));
		} // Folders()

		// A pack's folders of one kind: its CHILDS folder, then the folder itself.
		private static string[] PackFolders(int kind, int pack)
		{
			switch ( pack )
			{
				case 0:
					if ( kind == m_SPEECH ) return new string[] { FilePaths.BaseSpeechFiles, FilePaths.BaseSpeech };
					if ( kind == m_SFX ) return new string[] { FilePaths.BaseSfxFiles, FilePaths.BaseSfx };
					return new string[] { FilePaths.BaseMusicFiles, FilePaths.BaseMusic };
				case 1:
					if ( kind == m_SPEECH ) return new string[] { FilePaths.RalvovikSpeechFiles, FilePaths.RalvovikSpeech };
					if ( kind == m_SFX ) return new string[] { FilePaths.RalvovikSfxFiles, FilePaths.RalvovikSfx };
					return new string[] { FilePaths.RalvovikMusicFiles, FilePaths.RalvovikMusic };
				case 2:
					if ( kind == m_SPEECH ) return new string[] { FilePaths.TalrefenSpeechFiles, FilePaths.TalrefenSpeech };
					if ( kind == m_SFX ) return new string[] { FilePaths.TalrefenSfxFiles, FilePaths.TalrefenSfx };
					return new string[] { FilePaths.TalrefenMusicFiles, FilePaths.TalrefenMusic };
				case 3:
					if ( kind == m_SPEECH ) return new string[] { FilePaths.DinoSpeechFiles, FilePaths.DinoSpeech };
					if ( kind == m_SFX ) return new string[] { FilePaths.DinoSfxFiles, FilePaths.DinoSfx };
					return new string[] { FilePaths.DinoMusicFiles, FilePaths.DinoMusic };
				// Pack 4 and any other value land here.
				default:
					if ( kind == m_SPEECH ) return new string[] { FilePaths.PritevioSpeechFiles, FilePaths.PritevioSpeech };
					if ( kind == m_SFX ) return new string[] { FilePaths.PritevioSfxFiles, FilePaths.PritevioSfx };
					return new string[] { FilePaths.PritevioMusicFiles, FilePaths.PritevioMusic };
			} // switch
		} // PackFolders()

		// The file named exactly so (any audio extension) in the first folder that has one; failing that,
		// the first whose name starts so (e.g. "p02645_GoBack.wav" for "p02645").
		private static string FindFile(string[] folders, string name)
		{
			// Exact names are tried in every folder before any prefix match. An exact match in a
			// late folder therefore beats a prefix match in the first one.
			foreach ( string folder in folders )
			{
				foreach ( string file in FolderFiles(folder) )
				{
					if ( String.Compare(Path.GetFileNameWithoutExtension(file), name, true, CultureInfo.InvariantCulture) == 0 )
					{
						return file;
					} // if
				} // foreach
			} // foreach

			foreach ( string folder in folders )
			{
				foreach ( string file in FolderFiles(folder) )
				{
					if ( Path.GetFileNameWithoutExtension(file).StartsWith(name, StringComparison.OrdinalIgnoreCase) )
					{
						return file;
					} // if
				} // foreach
			} // foreach
			return null;
		} // FindFile()

		// All the files whose names start so, from the first folder that has any, in name order.
		private static string[] FindAll(string[] folders, string name)
		{
			foreach ( string folder in folders )
			{
				ArrayList found = new ArrayList();
				foreach ( string file in FolderFiles(folder) )
				{
					if ( Path.GetFileNameWithoutExtension(file).StartsWith(name, StringComparison.OrdinalIgnoreCase) )
					{
						found.Add(file);
					} // if
				} // foreach

				// Folders are not merged. Only the first folder with any match supplies the
				// pieces.
				if ( found.Count > 0 )
				{
					return (string[])found.ToArray(typeof(string));
				} // if
			} // foreach
			return new string[0];
		} // FindAll()

		// The audio files of a folder, sorted by name; none when the folder doesn't exist.
		private static string[] FolderFiles(string folder)
		{
			if ( folder == null || !Directory.Exists(folder) )
			{
				return new string[0];
			} // if

			// The cache is keyed by the folder string exactly as passed.
			string[] files = (string[])m_folderFiles[folder];
			if ( files == null )
			{
				ArrayList audioFiles = new ArrayList();
				try
				{
					foreach ( string file in Directory.GetFiles(folder) )
					{
						// Extensions are lower-cased first, so ".WAV" is found as well as ".wav".
						string extension = Path.GetExtension(file).ToLower(CultureInfo.InvariantCulture);
						if ( Array.IndexOf(m_AUDIO_EXTENSIONS, extension) >= 0 )
						{
							audioFiles.Add(file);
						} // if
					} // foreach
				}
				catch (Exception)
				{}
				// This name order is the order FindFile, FindAll and AddPause rely on when they
				// take the first file.
				audioFiles.Sort(StringComparer.OrdinalIgnoreCase);
				files = (string[])audioFiles.ToArray(typeof(string));
				m_folderFiles[folder] = files;
			} // if
			return files;
		} // FolderFiles()

		#endregion
	}
}
