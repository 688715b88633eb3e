using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Tags;

namespace VelriFen
{
    /// <summary>
    /// One item of a playlist or tile: an audio file, a stream URL, an embedded playlist or a
    /// special element, with its tags, gains, mixing points and events. Mixing points are seconds
    /// from the start of the file; start points are unset at -1, end points at double.MaxValue.
    /// </summary>
    public class MediaEntry
    {
        /// <summary>
        /// The extensions BASS and its add-ons read, keyed ".ext" in lower case with the pattern
        /// "*.ext" as value. AppCore.RegisterAudioExtensions fills it when the audio starts.
        /// </summary>
        public static Dictionary<string, string> _audioExts = new Dictionary<string, string>();

        private static readonly string[] URL_SCHEMES = new string[] { "http://", "https://", "ftp://", "mms://" };
        private const string HOOK_CUEPOINT = "Hook";

        // The main set of mixing points backs the CueIn ... CueOut members. The Hook set (the
        // short excerpt of a track) exists only once one is given; none is read in here.
        private CuePoint _cuePoint = new CuePoint();
        private CuePoint _hookCuePoint = null;
        private List<EventEntry> _eventEntries = new List<EventEntry>();
        private List<BASS_BFX_ENV_NODE> _volumePoints = new List<BASS_BFX_ENV_NODE>();
        private List<BASS_BFX_ENV_NODE> _hookVolumePoints = new List<BASS_BFX_ENV_NODE>();

        public MediaEntry(string filename, string title, TimeSpan duration)
        {
            this.Filename = filename;
            this.Title = title;
            this.Duration = duration;
            this.GUID = Guid.NewGuid();
        }

        public string Filename { get; set; }
        /// <summary>
        /// The file that is played and copied. No code here downloads a URL to a local file, so it
        /// is always Filename.
        /// </summary>
        public string EffectiveFilename { get { return this.Filename; } }
        public string Title { get; set; }
        public string Artist { get; set; } = string.Empty;
        public string Album { get; set; } = string.Empty;
        public string Genre { get; set; } = string.Empty;
        public string Year { get; set; } = string.Empty;
        public string Mood { get; set; } = string.Empty;
        public string ISRC { get; set; } = string.Empty;
        public string Grouping { get; set; } = string.Empty;
        public string Rating { get; set; } = string.Empty;
        public float BPM { get; set; }
        public Guid GUID { get; set; }
        public string ModeratorText { get; set; } = string.Empty;
        /// <summary>
        /// Shown by the macro of the same name; nothing else reads it.
        /// </summary>
        public int TrackEndIndicator { get; set; }
        public MediaEntryOptions Options { get; set; }
        /// <summary>
        /// -1 until a type is given, so a library's default type can be applied (see
        /// MediaLibrary.DefaultMediaEntryType).
        /// </summary>
        public MediaEntryType EntryType { get; set; } = MediaEntryType.MET_UNDEFINED;
        public TAG_INFO TAGs { get; set; }
        /// <summary>
        /// The gains are linear factors, 1 being the file's own level.
        /// </summary>
        public float Gain { get; set; } = 1.0f;
        public float ReplayGain { get; set; } = 1.0f;
        public float ReplayGainPeak { get; set; } = 1.0f;
        /// <summary>
        /// Negative when the length is not known.
        /// </summary>
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// Seconds a negative CueInOffset pulls the entry into the end of the one before it.
        /// </summary>
        public double CueInOffset { get; set; }
        public MixInOption MixIn { get; set; }

        /// <summary>
        /// Artist and title as one name, by which the song history recognises a track again.
        /// </summary>
        public string Trackname { get { return string.IsNullOrEmpty(this.Artist) ? this.Title : this.Artist + " - " + this.Title; } }

        public double CueIn { get { return this._cuePoint.CueIn; } set { this._cuePoint.CueIn = value; } }
        public double FullLevel { get { return this._cuePoint.FullLevel; } set { this._cuePoint.FullLevel = value; } }
        public double Ramp { get { return this._cuePoint.Ramp; } set { this._cuePoint.Ramp = value; } }
        public double Ramp2 { get { return this._cuePoint.Ramp2; } set { this._cuePoint.Ramp2 = value; } }
        public double Outro { get { return this._cuePoint.Outro; } set { this._cuePoint.Outro = value; } }
        public double FadeOut { get { return this._cuePoint.FadeOut; } set { this._cuePoint.FadeOut = value; } }
        public double Next { get { return this._cuePoint.Next; } set { this._cuePoint.Next = value; } }
        public double CueOut { get { return this._cuePoint.CueOut; } set { this._cuePoint.CueOut = value; } }

        /// <summary>
        /// From cue-in to cue-out. An unknown duration (zero or negative) is passed on as it is.
        /// </summary>
        public TimeSpan EffectiveDuration
        {
            get
            {
                if (this.Duration <= TimeSpan.Zero) return this.Duration;
                return TimeSpan.FromSeconds(Math.Max(0, this.EndPosition - this.StartPosition));
            }
        }
        /// <summary>
        /// From cue-in to the point where the next entry starts: Next, else cue-out, else the end.
        /// </summary>
        public TimeSpan EffectivePlaytime
        {
            get
            {
                if (this.Duration <= TimeSpan.Zero) return this.Duration;
                double end = (this.Next != double.MaxValue) ? this.Next : this.EndPosition;
                return TimeSpan.FromSeconds(Math.Max(0, end - this.StartPosition));
            }
        }
        public string DurationAsString { get { return PlayerHelper.Duration2String(this.Duration); } }
        public string PlaytimeAsString { get { return PlayerHelper.Duration2String(this.EffectivePlaytime); } }
        /// <summary>
        /// The intro from cue-in to Ramp, empty while Ramp is unset.
        /// </summary>
        public string RamptimeAsString { get { return (this.Ramp == -1) ? string.Empty : PlayerHelper.Duration2String(this.Ramp - this.StartPosition); } }
        /// <summary>
        /// The outro from Outro to cue-out, empty while Outro is unset.
        /// </summary>
        public string OutrotimeAsString { get { return (this.Outro == double.MaxValue) ? string.Empty : PlayerHelper.Duration2String(this.EndPosition - this.Outro); } }
        private double StartPosition { get { return (this.CueIn == -1) ? 0 : this.CueIn; } }
        private double EndPosition { get { return (this.CueOut == double.MaxValue) ? this.Duration.TotalSeconds : this.CueOut; } }

        public bool ShouldClearAllCuePoints { get { return (this.Options & MediaEntryOptions.ClearAllCuePoints) != 0; } }
        public bool ShouldClearAllEventEntries { get { return (this.Options & MediaEntryOptions.ClearAllEventEntries) != 0; } }
        public bool ShouldClearAllVolumePoints { get { return (this.Options & MediaEntryOptions.ClearAllVolumePoints) != 0; } }
        public bool ShouldSuppressACPD { get { return (this.Options & MediaEntryOptions.SuppressACPD) != 0; } }
        public bool ShouldRecalcACDP { get { return (this.Options & MediaEntryOptions.RecalcACDP) != 0; } }
        public bool ShouldSuppressFading { get { return (this.Options & MediaEntryOptions.SuppressFading) != 0; } }
        public bool UseHookCuePoints { get { return (this.Options & MediaEntryOptions.UseHookCuePoints) != 0; } }

        /// <summary>
        /// A stream address (http, https, ftp or mms) rather than a file.
        /// </summary>
        public bool IsURL { get { return this.Filename != null && Array.Exists(URL_SCHEMES, s => this.Filename.StartsWith(s, StringComparison.OrdinalIgnoreCase)); } }
        /// <summary>
        /// No code here downloads a URL to a local file, so no entry is a download.
        /// </summary>
        public bool IsDownload { get { return false; } }
        public bool IsAudioFile { get { return _audioExts.ContainsKey(GetExtension(this.Filename)); } }
        /// <summary>
        /// A playlist file that MediaLibraryFile reads, played as one source.
        /// </summary>
        public bool IsEmbeddedPlaylist { get { return MediaLibraryFile.IsPlaylistFile(this.Filename); } }
        public bool IsEmbeddedType { get { return this.EntryType == MediaEntryType.EmbeddedPlaylist || this.EntryType == MediaEntryType.EmbeddedContainer || this.IsEmbeddedPlaylist; } }
        /// <summary>
        /// Documents, placeholders and time updates, which are listed but carry no audio.
        /// </summary>
        public bool IsSpecialElement { get { return this.EntryType >= MediaEntryType.Document && this.EntryType <= MediaEntryType.TimeUpdate; } }
        /// <summary>
        /// The sidecar "file.metadata.xml" exists. Its content is not read here.
        /// </summary>
        public bool HasMetaDataFile { get { return !this.IsURL && !string.IsNullOrEmpty(this.EffectiveFilename) && File.Exists(this.EffectiveFilename + ".metadata.xml"); } }

        /// <summary>
        /// The extension in lower case with its dot, or an empty string.
        /// </summary>
        internal static string GetExtension(string filename)
        {
            try
            {
                return (Path.GetExtension(filename) ?? string.Empty).ToLowerInvariant();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// An empty name gives the main set, "Hook" the Hook set (null while there is none); any
        /// other name gives null.
        /// </summary>
        public CuePoint GetCuePoint(string name)
        {
            if (string.IsNullOrEmpty(name)) return this._cuePoint;
            if (name == HOOK_CUEPOINT) return this._hookCuePoint;
            return null;
        }

        public int GetEventEntryCount()
        {
            return this._eventEntries.Count;
        }

        /// <summary>
        /// Null when the index is out of range.
        /// </summary>
        public EventEntry GetEventEntry(int index)
        {
            return (index >= 0 && index < this._eventEntries.Count) ? this._eventEntries[index] : null;
        }

        /// <summary>
        /// The first entry at exactly that position, which finds the special entries too (-5 is
        /// the sound bed), or null.
        /// </summary>
        public EventEntry GetEventEntry(double position)
        {
            return this._eventEntries.Find(e => e.Position == position);
        }

        /// <summary>
        /// With keepSpecialEntries the entries at negative positions, such as the sound bed, stay.
        /// </summary>
        public void ClearAllEventEntries(bool keepSpecialEntries)
        {
            this._eventEntries.RemoveAll(e => !keepSpecialEntries || e.Position >= 0);
        }

        public void ClearAllVolumePoints(bool hook)
        {
            (hook ? this._hookVolumePoints : this._volumePoints).Clear();
        }

        /// <summary>
        /// The tempo in percent (0 = unchanged) at a position: that of the last TempoChange event
        /// at or before it.
        /// </summary>
        public float GetTempo(double position)
        {
            float tempo = 0f;
            double at = double.MinValue;
            foreach (EventEntry e in this._eventEntries)
            {
                if (e.EventType == TrackEventType.TempoChange && e.Data is float && e.Position <= position && e.Position >= at)
                {
                    tempo = (float)e.Data;
                    at = e.Position;
                }
            }
            return tempo;
        }

        /// <summary>
        /// The fades of a set of mixing points as envelope nodes: from silence at cue-in to full
        /// level at FullLevel, and from FadeOut down to silence at cue-out (or at length seconds).
        /// offset is added to every position. An entry marked SuppressFading gives no nodes.
        /// </summary>
        public BASS_BFX_ENV_NODE[] VolumePointsToBFXNodes(CuePoint cp, double length, double offset)
        {
            List<BASS_BFX_ENV_NODE> nodes = new List<BASS_BFX_ENV_NODE>();
            if (cp == null || this.ShouldSuppressFading) return nodes.ToArray();
            double start = (cp.CueIn == -1) ? 0 : cp.CueIn;
            double end = (cp.CueOut == double.MaxValue) ? length : cp.CueOut;
            if (cp.FullLevel != -1 && cp.FullLevel > start)
            {
                nodes.Add(new BASS_BFX_ENV_NODE(start + offset, 0f));
                nodes.Add(new BASS_BFX_ENV_NODE(cp.FullLevel + offset, 1f));
            }
            if (cp.FadeOut != double.MaxValue && cp.FadeOut < end)
            {
                nodes.Add(new BASS_BFX_ENV_NODE(cp.FadeOut + offset, 1f));
                nodes.Add(new BASS_BFX_ENV_NODE(end + offset, 0f));
            }
            return nodes.ToArray();
        }

        /// <summary>
        /// The entry's own volume points (of the Hook set when it uses Hook cue points) up to
        /// length seconds, offset added to every position. No rule for nextOutOfOtherTrack is in
        /// the code; the points are taken as they are.
        /// </summary>
        public BASS_BFX_ENV_NODE[] VolumePointsToBFXNodes(double length, double offset, bool nextOutOfOtherTrack)
        {
            List<BASS_BFX_ENV_NODE> nodes = new List<BASS_BFX_ENV_NODE>();
            foreach (BASS_BFX_ENV_NODE point in (this.UseHookCuePoints ? this._hookVolumePoints : this._volumePoints))
            {
                if (point.pos <= length) nodes.Add(new BASS_BFX_ENV_NODE(point.pos + offset, point.val));
            }
            return nodes.ToArray();
        }

        /// <summary>
        /// Reads the tags through BassTags, from the open stream when one is given, else from the
        /// file, and keeps them in TAGs. With updateEntry every tag that is set (and a known
        /// length and replay gain) is taken into the entry. False when nothing could be read.
        /// </summary>
        public bool GetTagInfo(bool updateEntry, int stream)
        {
            TAG_INFO tags = null;
            try
            {
                if (stream != 0)
                {
                    tags = new TAG_INFO(this.Filename, false);
                    if (!BassTags.BASS_TAG_GetFromFile(stream, tags)) tags = null;
                }
                else
                {
                    tags = BassTags.BASS_TAG_GetFromFile(this.Filename, false, !ld.AppCore.Config.NoPrescan);
                }
            }
            catch { tags = null; }
            if (tags == null) return false;
            this.TAGs = tags;
            if (updateEntry)
            {
                if (!string.IsNullOrEmpty(tags.title)) this.Title = tags.title;
                if (!string.IsNullOrEmpty(tags.artist)) this.Artist = tags.artist;
                if (!string.IsNullOrEmpty(tags.album)) this.Album = tags.album;
                if (!string.IsNullOrEmpty(tags.genre)) this.Genre = tags.genre;
                if (!string.IsNullOrEmpty(tags.year)) this.Year = tags.year;
                if (!string.IsNullOrEmpty(tags.mood)) this.Mood = tags.mood;
                if (!string.IsNullOrEmpty(tags.isrc)) this.ISRC = tags.isrc;
                if (!string.IsNullOrEmpty(tags.grouping)) this.Grouping = tags.grouping;
                if (!string.IsNullOrEmpty(tags.rating)) this.Rating = tags.rating;
                float bpm;
                if (float.TryParse(tags.bpm, NumberStyles.Float, CultureInfo.InvariantCulture, out bpm)) this.BPM = bpm;
                if (tags.duration > 0) this.Duration = TimeSpan.FromSeconds(tags.duration);
                // The same limits as in PlayerHelper.GetReplayGainFactor: a gain below -60 dB or a
                // peak outside 0 to 2 counts as not measured.
                if (tags.replaygain_track_gain >= -60) this.ReplayGain = (float)Utils.DBToLevel(tags.replaygain_track_gain, 1.0);
                if (tags.replaygain_track_peak > 0 && tags.replaygain_track_peak < 2) this.ReplayGainPeak = tags.replaygain_track_peak;
            }
            return true;
        }
    }

    /// <summary>
    /// Takes two entries as the same track when their Tracknames match, ignoring case, whatever
    /// their files are.
    /// </summary>
    public class MediaEntryTracknameComparer : IEqualityComparer<MediaEntry>
    {
        public bool Equals(MediaEntry x, MediaEntry y)
        {
            if (x == null || y == null) return x == y;
            return string.Equals(x.Trackname, y.Trackname, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(MediaEntry entry)
        {
            return (entry == null || entry.Trackname == null) ? 0 : entry.Trackname.ToUpperInvariant().GetHashCode();
        }
    }
}
