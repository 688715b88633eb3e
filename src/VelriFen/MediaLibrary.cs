/*
 * Base type for a media library: a named list of MediaEntry tracks with a size-limited,
 * most-recent-first song history that is checked before a track is replayed. Create picks the
 * concrete kind from the file name. The virtual track, load, save and rescan members return
 * neutral defaults for subclasses to override. The song history list is the shared state, and the
 * methods here lock on the list itself before changing it. It is persisted through a separate
 * song-history library whose path is recorded in a profile config.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TagLib;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Enc;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;
namespace VelriFen
{
    public abstract class MediaLibrary : IDisposable, IComparable
    {
        protected bool _disposed;
        protected bool _autoWatch;
        /// <summary>
        /// Seeded from a fresh Guid's hash, so libraries created in the same tick still get
        /// different random sequences.
        /// </summary>
        internal Random _random;
        protected string _name;
        protected string _filename;
        protected string _originalFilename;
        protected string _category;
        protected string _comment;
        protected bool _isAdditionalLibrary;
        protected bool _isFolderLib;
        protected bool _isAutoSaveSupported;
        protected string _innerPlaylistName;
        protected bool _isModified;
        protected bool _dontReload;
        protected MediaEntryType _defaultMediaEntryType;
        protected bool _sorted;
        protected FileComparer.CompareBy _sortBy;
        protected bool _clearSongHistoryAtReload;
        /// <summary>
        /// -1 means no fixed limit, and EffectiveMaxHistory then derives one from TrackCount; 0
        /// turns the song history off; a positive value is the limit itself.
        /// </summary>
        protected int _maxhistory;
        protected int _historyhits;
        protected int _trackhits;
        protected int _trackpointer;
        protected DateTime _dtLastRefresh;
        protected DateTime _dtLastAccess;
        /// <summary>
        /// Holds the most recent entry first, because AddSongHistory inserts at index 0. It is null
        /// after Dispose, which is why the history methods test for null.
        /// </summary>
        private List<MediaEntry> _songHistory;
        protected TimeSpan _sumduration;
        protected TimeSpan _effduration;
        protected TimeSpan _avgtrackduration;
        protected TimeSpan _loadingTime;
        protected string _lastSaveException;
        /// <summary>
        /// Volatile, so a flag set on one thread is seen by others without taking a lock.
        /// </summary>
        internal volatile bool _isLoading;
        internal volatile bool _isRescanning;
        internal volatile bool _rescanCancelled;
        public bool NeverReadTAGs;
        public bool NeverUseSyncedPFP;

        /// <summary>
        /// A filename starting with "MSSQL:" selects the database library and needs the OptionA
        /// flag; without that flag it throws InvalidOperationException. Any other name gets a file
        /// library. A null filename throws NullReferenceException at StartsWith.
        /// </summary>
        public static MediaLibrary Create(string filename, int maxhistory, bool isAdditionalLibrary, bool dontReload, bool autoWatch, bool clearSongHistoryAtReload)
        {
            if (filename.StartsWith("MSSQL:"))
            {
                if (ld.AppCore.OptionA)
                {
                    return new MediaLibraryDB(filename, maxhistory, isAdditionalLibrary, dontReload, autoWatch, clearSongHistoryAtReload);
                }
                else
                {
                    throw new InvalidOperationException("SQL-Databases are not licensed for this module.");
                }
            }
            else
            {
                return new MediaLibraryFile(filename, maxhistory, isAdditionalLibrary, dontReload, autoWatch, clearSongHistoryAtReload);
            }
        }
        /// <summary>
        /// Opens a playlist nested in another one, as PlayerHelper opens a playlist: no history, not
        /// additional, no reload and no watching.
        /// </summary>
        public static MediaLibrary Create(string filename)
        {
            return MediaLibrary.Create(filename, 0, false, true, false, false);
        }
        protected MediaLibrary(string filename, int maxhistory, bool isAdditionalLibrary, bool dontReload, bool autoWatch, bool clearSongHistoryAtReload)
        {
            this._random = new Random(+Guid.NewGuid().GetHashCode());
            this._name = string.Empty;
            this._filename = string.Empty;
            this._originalFilename = string.Empty;
            this._category = string.Empty;
            this._comment = string.Empty;
            this._isAdditionalLibrary = true;
            this._isAutoSaveSupported = true;
            this._innerPlaylistName = string.Empty;
            // MET_UNDEFINED marks "no default type set".
            this._defaultMediaEntryType = MediaEntryType.MET_UNDEFINED;
            this._sortBy = FileComparer.CompareBy.LastWriteTime;
            this._trackpointer = -1;
            this._dtLastRefresh = DateTime.MinValue;
            this._dtLastAccess = DateTime.MinValue;
            this._sumduration = TimeSpan.Zero;
            this._effduration = TimeSpan.Zero;
            this._avgtrackduration = TimeSpan.Zero;
            this._loadingTime = TimeSpan.Zero;
            this._lastSaveException = string.Empty;
            this.NeverReadTAGs = true;
            this.NeverUseSyncedPFP = true;
            this._filename = filename;
            this._isAdditionalLibrary = isAdditionalLibrary;
            // Any negative limit is stored as -1, the single marker for "no fixed limit"; the
            // MaxHistory setter applies the same rule.
            if (maxhistory < 0)
                this._maxhistory = -1;
            else
                this._maxhistory = maxhistory;
            // Sets initial capacity only: 500 when the limit is -1, otherwise the limit itself, so
            // a limit of 0 reserves no space.
            this._songHistory = new List<MediaEntry>((this._maxhistory < 0 ? 500 : this._maxhistory));
            this._dontReload = dontReload;
            this._clearSongHistoryAtReload = clearSongHistoryAtReload;
            this._autoWatch = autoWatch;
            this._historyhits = 0;
            this._trackhits = 0;
            this._trackpointer = -1;
            this._dtLastAccess = DateTime.Now;
            this._dtLastRefresh = DateTime.MinValue;
            this._isModified = false;
        }
        /// <summary>
        /// The finalizer runs the same cleanup with disposing false; the virtual cleanup calls run
        /// on both paths.
        /// </summary>
        ~MediaLibrary()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// _disposed makes repeated calls clean up only once. A running rescan is cancelled before
        /// tags and tracks are freed. The history is cleared under its own lock before the field is
        /// nulled, so a thread already holding that lock finishes first.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!(this._disposed))
            {
                CancelRescan();
                FreeTAGs();
                ClearTracks();
                if (_songHistory != null)
                {
                    lock (_songHistory)
                    {
                        _songHistory.Clear();
                    }
                }
                // From here on, the history methods see null and do nothing; MergeSongHistory
                // alone recreates the list.
                this._songHistory = null;
                this._isModified = false;
                this._disposed = true;
            }
        }
        /// <summary>
        /// These base defaults describe an empty library until a subclass overrides them: no track
        /// list, zero tracks, Contains -1, GetTrack null, Load false and Save true.
        /// </summary>
        public virtual List<MediaEntry> Tracks { get { return null; } }
        public virtual int TrackCount { get { return 0; } }
        public virtual bool AutoWatch { get { return (this._autoWatch); } set { this._autoWatch = value; } }
        public string Name { get { return ((this._name)); } set { this._name = value; } }
        public string Filename { get { return ((this._filename)); } set { this._filename = value; } }
        /// <summary>
        /// Falls back to Filename while no original name is set; SaveAs sets both to the same
        /// value.
        /// </summary>
        public string OriginalFilename { get { return (string.IsNullOrEmpty(this._originalFilename) ? this.Filename : this._originalFilename); } }
        public string Category { get { return ((this._category)); } set { this._category = value; } }
        public string Comment { get { return ((this._comment)); } set { this._comment = value; } }
        public bool IsAdditionalLibrary { get { return ((this._isAdditionalLibrary)); } }
        public bool IsFolderLib { get { return (this._isFolderLib); } }
        public bool IsAutoSaveSupported { get { return (this._isAutoSaveSupported); } }
        public string InnerPlaylistName { get { return ((this._innerPlaylistName)); } set { this._innerPlaylistName = value; } }
        public bool IsModified { get { return ((this._isModified)); } set { this._isModified = value; } }
        public bool DontReload { get { return ((this._dontReload)); } set { this._dontReload = value; } }
        public MediaEntryType DefaultMediaEntryType { get { return ((this._defaultMediaEntryType)); } set { this._defaultMediaEntryType = value; } }
        public bool Sorted { get { return ((this._sorted)); } set { this._sorted = value; } }
        public FileComparer.CompareBy SortBy { get { return ((this._sortBy)); } set { this._sortBy = value; } }
        public bool ClearSongHistoryAtReload { get { return ((this._clearSongHistoryAtReload)); } set { this._clearSongHistoryAtReload = value; } }
        /// <summary>
        /// A negative value is stored as -1, and any value of 0 or below clears the history, so
        /// switching to "no fixed limit" also empties it.
        /// </summary>
        public int MaxHistory { get { return ((this._maxhistory)); } set { if (value < 0) this._maxhistory = -1; else this._maxhistory = value; if (this._maxhistory <= 0) this.ClearSongHistory(); } }
        /// <summary>
        /// A fixed limit is returned as is. With -1, the limit follows the library size minus two:
        /// 10 tracks give 8, while 2 or fewer tracks give 0.
        /// </summary>
        public int EffectiveMaxHistory { get { if (this._maxhistory >= 0) { return this._maxhistory; } else { int trackCount = this.TrackCount; if (trackCount > 2) return (trackCount - 2); else return 0; } } }
        public int HistoryHits { get { return ((this._historyhits)); } }
        public int TrackHits { get { return ((this._trackhits)); } }
        public int TrackPointer { get { return ((this._trackpointer)); } }
        public DateTime LastRefresh { get { return ((this._dtLastRefresh)); } }
        public DateTime LastAccess { get { return ((this._dtLastAccess)); } set { this._dtLastAccess = value; } }
        public List<MediaEntry> SongHistory { get { return this._songHistory; } }
        /// <summary>
        /// Appends another library's history after this one's, then trims the tail to
        /// EffectiveMaxHistory. Nothing happens when the source has no list, no entries, or a
        /// MaxHistory of 0 or -1. The source list stays locked while this list is locked and
        /// filled. Example: 3 own entries plus 4 merged, with a limit of 5, keep the 3 own entries
        /// and the first 2 merged ones.
        /// </summary>
        internal void MergeSongHistory(MediaLibrary medLib)
        {
            if (medLib.SongHistory == null) return;
            lock (medLib.SongHistory)
            {
                if ((medLib.SongHistory.Count > 0) && (medLib.MaxHistory > 0))
                {
                    // Recreates the list if Dispose has nulled it, using the constructor's
                    // capacity rule.
                    if (this._songHistory == null) this._songHistory = new List<MediaEntry>((this._maxhistory < 0 ? 500 : this._maxhistory));
                    lock (this._songHistory)
                    {
                        this._songHistory.AddRange(medLib.SongHistory);
                        if ((this.EffectiveMaxHistory > 0) && (this._songHistory.Count > this.EffectiveMaxHistory))
                            this._songHistory.RemoveRange(this.EffectiveMaxHistory, this._songHistory.Count - this.EffectiveMaxHistory);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the count under the list's lock and returns 0 once the list is gone.
        /// </summary>
        public int HistoryCount { get { if (this._songHistory != null) lock (this._songHistory) { return this._songHistory.Count; } else return 0; } }
        public TimeSpan SumDuration { get { return this._sumduration; } }
        public TimeSpan EffectiveDuration { get { return this._effduration; } }
        public TimeSpan AvgTrackDuration { get { return this._avgtrackduration; } }
        public TimeSpan LoadingTime { get { return this._loadingTime; } }
        public string LastSaveException { get { return this._lastSaveException; } }
        public virtual int Contains(MediaEntry entry) { return -1; }
        public virtual int Contains(string fileName) { return -1; }
        public virtual void AddEntry(MediaEntry entry) { }
        public virtual void AddEntry(MediaEntry entry, int index) { }
        public virtual void AddFiles(string[] files, bool sorted, bool asynchronous) { }
        public virtual void RemoveEntry(int index) { }
        public virtual void RemoveEntry(MediaEntry entry) { }
        public virtual void UpdateEntry(int index, MediaEntry newEntry) { }
        public virtual void SetEntryIndex(MediaEntry entry, int index) { }
        public virtual MediaEntry GetTrack(int index, bool addToSongHistory) { return null; }
        /// <summary>
        /// This form never adds the track to the song history.
        /// </summary>
        public MediaEntry GetTrack(int index) { return this.GetTrack(index, false); }
        public virtual MediaEntry GetTrackSequential(bool checkhistory) { return null; }
        public virtual MediaEntry GetTrackSequential(bool checkhistory, FilterHelper filter) { return null; }
        public virtual MediaEntry GetTrackRandom(bool checkhistory, MediaLibraryGetRandomMode randomMode = MediaLibraryGetRandomMode.Random, TimeSpan? targetDuration = null) { return null; }
        public virtual MediaEntry GetTrackRandom(bool checkhistory, FilterHelper filter, MediaLibraryGetRandomMode randomMode = MediaLibraryGetRandomMode.Random, TimeSpan? targetDuration = null, bool checkGlobalHistory = false) { return null; }
        public virtual void ClearTracks() { }
        public virtual void ResetTrackPointer() { }
        /// <summary>
        /// Example: a library named "Jazz" with 40 tracks shows "Jazz (40)".
        /// </summary>
        public override string ToString() { return string.Format("{0} ({1})", this.Name, this.TrackCount); }
        public virtual void RecalculateLibraryDuration() { }
        public virtual void FreeTAGs() { }
        public virtual bool Load(string innerPlaylistName, DateTime? nominalStartDate = null) { return false; }
        public virtual bool Save() { return true; }
        public virtual void Rescan(RescanHelper rescanHelper) { }
        public virtual void CancelRescan() { }
        /// <summary>
        /// Fills in tag data only for local audio files, embedded playlists and downloaded URLs;
        /// other URLs and entry types are left untouched. Tags are re-read when they are missing,
        /// the rating is empty or the duration is not positive. Any exception is swallowed, so the
        /// entry may stay partly filled.
        /// </summary>
        internal static void EnsureTagInfo(MediaEntry mEntry)
        {
            if (mEntry == null) return;
            try
            {
                if ((mEntry.IsAudioFile) || (mEntry.IsEmbeddedPlaylist))
                {
                    if ((!mEntry.IsURL) || (mEntry.IsDownload))
                    {
                        if ((mEntry.TAGs == null) || string.IsNullOrEmpty(mEntry.Rating) || (mEntry.Duration <= TimeSpan.Zero))
                        {
                            if (mEntry.IsAudioFile)
                            {
                                mEntry.GetTagInfo(true, 0);
                            }
                            else if (mEntry.IsEmbeddedPlaylist)
                            {
                                TimeSpan pLength = TimeSpan.Zero;
                                int itemCount = 0;
                                string playlistName = string.Empty;
                                // For a nested playlist, PlayerHelper supplies the total length,
                                // item count and name; when that call returns false, nothing is
                                // changed here.
                                if (PlayerHelper.GetPlaylistInfo(mEntry.Filename, ref pLength, ref itemCount, ref playlistName))
                                {
                                    mEntry.TAGs = new TAG_INFO(mEntry.Filename, false);
                                    mEntry.Duration = pLength;
                                    mEntry.Title = playlistName;
                                    mEntry.Artist = string.Empty;
                                    // Example: 12 items give the album text " Playlist 12 Tracks",
                                    // leading space included.
                                    mEntry.Album = string.Format(" Playlist {0} Tracks", itemCount);
                                }
                            } // else if (IsEmbeddedPlaylist)
                        } // if ((mEntry.TAGs == null)||(string.IsNullOrEmpty(mEntry.Rating))||(mEntry.Duration <= TimeSpan.Zero))
                        // Gives every qualifying entry a TAG_INFO, even when reading failed
                        // without an exception.
                        if (mEntry.TAGs == null)
                        {
                            mEntry.TAGs = new TAG_INFO(mEntry.Filename, false);
                        } // if (mEntry.TAGs == null)
                    } // if ((!mEntry.IsURL)||(mEntry.IsDownload))
                } // if ((mEntry.IsAudioFile)||(mEntry.IsEmbeddedPlaylist))
            }
            catch { }
        } // internal static void EnsureTagInfo(MediaEntry mEntry)
        /// <summary>
        /// Writes the history to its own playlist file in the configured song-history folder, named
        /// from the library name with a .WAX extension. The path is recorded under "SongHistories",
        /// keyed by Name, so LoadSongHistory can find it. Entries are written newest first, and
        /// nulls are skipped. Does nothing without a song-history config file or a history list,
        /// and any error is swallowed.
        /// </summary>
        public void SaveSongHistory()
        {
            if ((string.IsNullOrEmpty(ld.AppCore.Config.ConfigFileSongHistory)) || (this._songHistory == null)) return;
            try
            {
                ProfileConfig pConfig = new ProfileConfig(ld.AppCore.Config.ConfigFileSongHistory);
                string dirPath = ld.AppCore.Config.GLOBAL_SongHistoryFilePath;
                string fileName = ld.AppCore.GetValidFilename(this.Name, true, ".WAX");
                string fullPath = Path.Combine(dirPath, fileName);
                pConfig.SetValue("SongHistories", this.Name, fullPath);
                // The temporary library has history off and no reload or watching; leaving the
                // using block runs its Dispose cleanup after Save.
                using (MediaLibrary mLib = MediaLibrary.Create(fullPath, 0, false, true, false, false))
                {
                    ((MediaLibraryFile)mLib)._isSongHistoryFile = true;
                    // The history stays locked while it is copied, because a change to a List
                    // during foreach would throw.
                    lock (this._songHistory)
                    {
                        foreach (MediaEntry mEntry in this._songHistory)
                        {
                            if (mEntry != null)
                            {
                                mLib.AddEntry(mEntry);
                            }
                        }
                    }
                    mLib.Save();
                }
            }
            catch { }
        }
        /// <summary>
        /// Reads the path stored by SaveSongHistory and loads that file. Its tracks are appended in
        /// file order after any entries already in memory, then the list is trimmed to
        /// EffectiveMaxHistory. A missing config entry or a failed Load leaves the history
        /// unchanged; an exception may leave it partly filled.
        /// </summary>
        public void LoadSongHistory()
        {
            if ((string.IsNullOrEmpty(ld.AppCore.Config.ConfigFileSongHistory)) || (this._songHistory == null)) return;
            try
            {
                ProfileConfig pConfig = new ProfileConfig(ld.AppCore.Config.ConfigFileSongHistory);
                string fullPath = pConfig.GetValue("SongHistories", this.Name, string.Empty);
                if (!string.IsNullOrEmpty(fullPath))
                {
                    // Built directly as a file library rather than through Create, with history,
                    // reload and watching all off.
                    using (MediaLibrary mLib = new MediaLibraryFile(fullPath, 0, true, true, false, false))
                    {
                        if (mLib.Load(string.Empty))
                        {
                            int count = mLib.TrackCount;
                            lock (this._songHistory)
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    MediaEntry mEntry = mLib.GetTrack(i, false);
                                    if (mEntry != null)
                                    {
                                        this._songHistory.Add(mEntry);
                                    }
                                }
                            }
                        }
                    }
                    // The trim runs after the temporary library is disposed; entries past the
                    // limit are cut from the end, where the loaded ones sit.
                    if ((this.EffectiveMaxHistory > 0) && (this._songHistory.Count > this.EffectiveMaxHistory))
                    {
                        lock (this._songHistory)
                        {
                            this._songHistory.RemoveRange(this.EffectiveMaxHistory, this._songHistory.Count - this.EffectiveMaxHistory);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Inserts at the front, so index 0 holds the latest play added here, then cuts the tail to
        /// EffectiveMaxHistory. With no fixed limit and 5 tracks the limit is 3, so a 4th insert
        /// drops the oldest entry. With 2 or fewer tracks the limit is 0, and the list is emptied
        /// right after the insert.
        /// </summary>
        public void AddSongHistory(MediaEntry entry)
        {
            if (this.MaxHistory == 0) return;
            if (entry != null)
            {
                if (this._songHistory != null)
                {
                    lock (this._songHistory)
                    {
                        this._songHistory.Insert(0, entry);
                        if (this._songHistory.Count > this.EffectiveMaxHistory)
                            this._songHistory.RemoveRange(this.EffectiveMaxHistory, this._songHistory.Count - this.EffectiveMaxHistory);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the entry may be played. History off (MaxHistory 0), a null entry or a
        /// missing list all give true. Otherwise the entry is looked up with
        /// MediaEntryTracknameComparer rather than by reference; a match returns false and counts a
        /// history hit.
        /// </summary>
        public bool CheckSongHistory(MediaEntry entry, bool checkGlobalHistory = false)
        {
            bool ok = true;
            if (this.MaxHistory == 0) return ok;
            if (entry != null)
            {
                if (this._songHistory != null)
                {
                    MediaEntryTracknameComparer mEntComp = new MediaEntryTracknameComparer();
                    lock (this._songHistory)
                    {
                        ok = (!(this._songHistory.Contains(entry, mEntComp)));
                    }
                    if (!ok) // (We don't want to play the song, cause we already have been)
                    {
                        // The hit counter wraps from Int32.MaxValue to 0 before the increment, so
                        // it continues at 1 instead of overflowing.
                        if (this._historyhits == int.MaxValue) this._historyhits = 0;
                        this._historyhits++;
                    }
                } // if (this._songHistory != null)
            }
            return ok;
        }
        /// <summary>
        /// Removes only the first occurrence found by the list's default equality, not by track
        /// name. With lastOnly, the entry is removed only when it is the newest one, at index 0.
        /// </summary>
        public void RemoveFromSongHistory(MediaEntry entry, bool lastOnly = false)
        {
            if (this._songHistory != null)
            {
                lock (this._songHistory)
                {
                    int idx = this._songHistory.IndexOf(entry);
                    if (idx >= 0)
                    {
                        if ((!(lastOnly)) || (idx == 0))
                        {
                            this._songHistory.RemoveAt(idx);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The hit counter is reset together with the list, under the same lock.
        /// </summary>
        public void ClearSongHistory()
        {
            if (this._songHistory != null)
            {
                lock (this._songHistory)
                {
                    this._songHistory.Clear();
                    this._historyhits = 0;
                }
            }
        }
        /// <summary>
        /// Renames before saving, so Save writes to the new path and OriginalFilename reports it;
        /// the new name stays even when Save fails.
        /// </summary>
        public bool SaveAs(string filename)
        {
            this.Filename = filename;
            this._originalFilename = this.Filename;
            return (this.Save());
        }
        /// <summary>
        /// Orders by upper-cased name, so letter case does not affect sorting; a non-MediaLibrary
        /// argument throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is MediaLibrary)
            {
                MediaLibrary rRef = (MediaLibrary)obj;
                return this.Name.ToUpper().CompareTo(rRef.Name.ToUpper());
            }
            throw new ArgumentException("Object is not a MediaLibrary object.", obj.ToString());
        }
        /// <summary>
        /// Equality uses the exact, case-sensitive name, so two libraries that CompareTo ranks as 0
        /// can still be unequal; GetHashCode hashes the same name to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            MediaLibrary objAsMediaLibrary = obj as MediaLibrary;
            if (objAsMediaLibrary == null)
                return false;
            else
                return this.Name.Equals(objAsMediaLibrary.Name);
        }
        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }
    /// <summary>
    /// Carries one rescan's settings and its result caption, message and icon index; an instance is
    /// what MediaLibrary.Rescan takes.
    /// </summary>
    public class RescanHelper
    {
        public string ResultCaption;
        public string ResultMessage;
        public int ResultIconIdx;
        public DateTime RescanStarted;
        public string LibName;
        public bool RemoveTAGDataOnly;
        public bool ForceTAGReReading;
        public int NumTAGsRead;
        public RescanHelper(MediaLibrary lib, bool isCartwall)
        {
            this.ResultCaption = string.Empty;
            this.ResultMessage = string.Empty;
            this.ResultIconIdx = 56;
            this.RescanStarted = DateTime.Now;
            this.LibName = string.Empty;
            this.RemoveTAGDataOnly = true;
            // Folder libraries always rescan fully. Other libraries remove only tag data unless
            // metadata reading is forced and a metadata database or metadata file is configured.
            // For example, ForceMetaDataReading on, with UseMetaDataDatabase empty and
            // UseMetaDataFile off, still gives true.
            if (lib.IsFolderLib)
                this.RemoveTAGDataOnly = false;
            else
                this.RemoveTAGDataOnly = ((!(ld.AppCore.Config.ForceMetaDataReading)) || ((string.IsNullOrEmpty(ld.AppCore.Config.UseMetaDataDatabase)) && (!(ld.AppCore.Config.UseMetaDataFile))));
            // The caption reads "Cartwall Rescan" or "Music Rescan"; the cartwall case also
            // changes the icon index from 56 to 27.
            this.ResultCaption = string.Format("{0} Rescan", ((isCartwall) ? ("Cartwall") : ("Music")));
            this.LibName = lib.Name;
            if (isCartwall) this.ResultIconIdx = 27;
        }
    }
}
