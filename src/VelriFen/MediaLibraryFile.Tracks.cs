using System;
using System.Collections.Generic;
using System.IO;

namespace VelriFen
{
	/// <summary>
	/// The track list of a playlist file and the choice of its reader.
	/// </summary>
	public sealed partial class MediaLibraryFile : MediaLibrary
	{
		// The extensions Load has a reader for. A media entry with one of them is an embedded
		// playlist.
		private static readonly string[] C_PLAYLIST_EXTENSIONS = new string[] { ".m3u", ".m3u8", ".pls", ".smil", ".smi", ".asx", ".wax", ".wvx" };

		private List<MediaEntry> _tracks = new List<MediaEntry>();

		/// <summary>
		/// Set on the song-history file that MediaLibrary.SaveSongHistory writes.
		/// </summary>
		internal bool _isSongHistoryFile;

		public MediaLibraryFile(string filename, int maxhistory, bool isAdditionalLibrary, bool dontReload, bool autoWatch, bool clearSongHistoryAtReload)
			: base(filename, maxhistory, isAdditionalLibrary, dontReload, autoWatch, clearSongHistoryAtReload)
		{
			// The file name stands as the playlist name until a reader finds a title (SMIL, ASX).
			this._name = PlayerHelper.GetFileNameWithoutExtension(filename);
		}

		internal static bool IsPlaylistFile(string filename)
		{
			return Array.IndexOf(C_PLAYLIST_EXTENSIONS, MediaEntry.GetExtension(filename)) >= 0;
		}

		public override List<MediaEntry> Tracks { get { return _tracks; } }

		public override int TrackCount { get { return _tracks.Count; } }

		public override void AddEntry(MediaEntry entry)
		{
			_tracks.Add(entry);
		}

		public override void ClearTracks()
		{
			_tracks.Clear();
		}

		/// <summary>
		/// Null when the index is out of range.
		/// </summary>
		public override MediaEntry GetTrack(int index, bool addToSongHistory)
		{
			MediaEntry entry = (index >= 0 && index < _tracks.Count) ? _tracks[index] : null;
			if (entry != null && addToSongHistory)
				AddSongHistory(entry);
			return entry;
		}

		/// <summary>
		/// Reads the file with the reader its extension names. M3U8 is UTF-8 by definition; for
		/// M3U and PLS the configuration decides. Any other extension, or a file that is missing
		/// or cannot be read, gives false.
		/// </summary>
		public override bool Load(string innerPlaylistName, DateTime? nominalStartDate = null)
		{
			DateTime started = DateTime.Now;
			bool retval;
			switch (MediaEntry.GetExtension(Filename))
			{
				case ".m3u": retval = ParseEntries_M3Ufile(ld.AppCore.Config.PLS_M3UForceUTF8); break;
				case ".m3u8": retval = ParseEntries_M3Ufile(true); break;
				case ".pls": retval = ParseEntries_PLSfile(ld.AppCore.Config.PLS_PLSForceUTF8); break;
				case ".smil":
				case ".smi": retval = ParseEntries_SMILfile(); break;
				case ".asx":
				case ".wax":
				case ".wvx": retval = ParseEntries_ASXfile(); break;
				default: retval = false; break;
			}
			_loadingTime = DateTime.Now - started;
			return retval;
		}

		/// <summary>
		/// Writes an M3U list (SaveAs, when a configuration is packaged): one row a track, each path
		/// relative to the playlist's folder. The other formats have no writer and stay as they are.
		/// </summary>
		public override bool Save()
		{
			switch (MediaEntry.GetExtension(Filename))
			{
				case ".m3u":
				case ".m3u8":
					try
					{
						string folder = Path.GetDirectoryName(Path.GetFullPath(Filename));
						List<string> rows = new List<string>();
						foreach (MediaEntry entry in _tracks)
							rows.Add(entry.IsURL ? entry.Filename : ld.AppCore.GetRelativePath(folder, entry.Filename, true, 99));
						File.WriteAllLines(Filename, rows);
						return true;
					}
					catch (Exception ex)
					{
						_lastSaveException = ex.Message;
						return false;
					}
				default: return true;
			}
		}
	}
}
