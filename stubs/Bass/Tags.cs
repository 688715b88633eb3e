// Stand-in for the Un4seen BASS.NET tag reader (Un4seen.Bass.AddOn.Tags): TAG_INFO filled through
// TagLibSharp (common fields, replay gain, duration, format, pictures) plus the broadcast-wave
// bext and cart chunks of WAV files, read from the file as native tags.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace Un4seen.Bass.AddOn.Tags
{
    public static class BassTags
    {
        public static bool ReadPictureTAGs { get; set; } = true;
        public static bool EvalNativeTAGs { get; set; } = true;

        public static TAG_INFO BASS_TAG_GetFromFile(string file) => BASS_TAG_GetFromFile(file, true, true);

        /// <summary>Fills the given tags from the file of a stream; false when it cannot be read.</summary>
        public static bool BASS_TAG_GetFromFile(int handle, TAG_INFO tags)
        {
            // The tags come only from the file the stream was created from. A stream with no file
            // name, or with a file TagLib cannot read, gives false, whereas BASS.NET reads the tag
            // data of the stream itself.
            string file = Engine.Get(handle)?.FileName;
            TAG_INFO read = file == null ? null : BASS_TAG_GetFromFile(file, false, true);
            if (read == null) return false;
            // GetFields lists only public fields, so the pictures and native tags kept in read's
            // private lists are not copied into tags.
            foreach (System.Reflection.FieldInfo field in typeof(TAG_INFO).GetFields())
                if (!field.IsInitOnly && !field.IsLiteral) field.SetValue(tags, field.GetValue(read));
            return true;
        }

        /// <summary>The tags of a file, or null when it cannot be read.</summary>
        public static TAG_INFO BASS_TAG_GetFromFile(string file, bool setDefaultTitle, bool prescan)
        {
            // The prescan argument is ignored here: duration is whatever TagLib reports, where
            // BASS.NET can prescan the file for an exact length.
            TAG_INFO info = new TAG_INFO(file, setDefaultTitle);
            try
            {
                using (TagLib.File f = TagLib.File.Create(file))
                {
                    TagLib.Tag tag = f.Tag;
                    if (!string.IsNullOrEmpty(tag.Title)) info.title = tag.Title;
                    info.artist = tag.JoinedPerformers ?? string.Empty;
                    info.album = tag.Album ?? string.Empty;
                    info.albumartist = tag.JoinedAlbumArtists ?? string.Empty;
                    info.composer = tag.JoinedComposers ?? string.Empty;
                    info.genre = tag.JoinedGenres ?? string.Empty;
                    info.comment = tag.Comment ?? string.Empty;
                    info.year = tag.Year > 0 ? tag.Year.ToString() : string.Empty;
                    info.track = tag.Track == 0 ? string.Empty : tag.TrackCount > 0 ? tag.Track + "/" + tag.TrackCount : tag.Track.ToString();
                    info.disc = tag.Disc == 0 ? string.Empty : tag.DiscCount > 0 ? tag.Disc + "/" + tag.DiscCount : tag.Disc.ToString();
                    info.copyright = tag.Copyright ?? string.Empty;
                    info.conductor = tag.Conductor ?? string.Empty;
                    info.grouping = tag.Grouping ?? string.Empty;
                    info.publisher = tag.Publisher ?? string.Empty;
                    info.isrc = tag.ISRC ?? string.Empty;
                    info.remixer = tag.RemixedBy ?? string.Empty;
                    info.bpm = tag.BeatsPerMinute > 0 ? tag.BeatsPerMinute.ToString() : string.Empty;
                    if (!double.IsNaN(tag.ReplayGainTrackGain)) info.replaygain_track_gain = (float)tag.ReplayGainTrackGain;
                    if (!double.IsNaN(tag.ReplayGainTrackPeak)) info.replaygain_track_peak = (float)tag.ReplayGainTrackPeak;
                    TagLib.TagTypes types = f.TagTypesOnDisk;
                    info.tagType = (types & TagLib.TagTypes.Id3v2) != 0 ? BASSTag.BASS_TAG_ID3V2
                        : (types & TagLib.TagTypes.Id3v1) != 0 ? BASSTag.BASS_TAG_ID3
                        : (types & TagLib.TagTypes.Xiph) != 0 ? BASSTag.BASS_TAG_OGG
                        : (types & TagLib.TagTypes.Ape) != 0 ? BASSTag.BASS_TAG_APE
                        : (types & TagLib.TagTypes.Apple) != 0 ? BASSTag.BASS_TAG_MP4
                        : (types & TagLib.TagTypes.RiffInfo) != 0 ? BASSTag.BASS_TAG_RIFF_INFO
                        : BASSTag.BASS_TAG_UNKNOWN;
                    if (f.Properties != null)
                    {
                        info.duration = f.Properties.Duration.TotalSeconds;
                        info.bitrate = f.Properties.AudioBitrate;
                        info.channelinfo = new BASS_CHANNELINFO { freq = f.Properties.AudioSampleRate, chans = f.Properties.AudioChannels, origres = f.Properties.BitsPerSample, filename = file };
                    }
                    if (ReadPictureTAGs && tag.Pictures != null)
                        foreach (TagLib.IPicture p in tag.Pictures)
                            info.PictureAdd(new TagPicture(-1, p.MimeType, (TagPicture.PICTURE_TYPE)(int)p.Type, p.Description, p.Data.Data));
                }
                // The bext and cart chunks are looked for only when the extension is .wav,
                // whatever the file's contents.
                if (string.Equals(Path.GetExtension(file), ".wav", StringComparison.OrdinalIgnoreCase)) ReadBroadcastWave(file, info);
                return info;
            }
            catch (Exception)
            {
                // Any exception, from TagLib or from the chunk scan, discards everything read so
                // far and gives null.
                return null;
            }
        }

        // bext (EBU Tech 3285) and cart (AES46) chunks, as native tags named after their fields
        private static void ReadBroadcastWave(string file, TAG_INFO info)
        {
            byte[] b = File.ReadAllBytes(file);
            for (int p = 12; p + 8 <= b.Length;)
            {
                string id = Encoding.ASCII.GetString(b, p, 4);
                int size = BitConverter.ToInt32(b, p + 4);
                if (size < 0 || p + 8 + size > b.Length) break;
                int o = p + 8;
                Func<int, int, string> text = (at, len) => Encoding.ASCII.GetString(b, o + at, Math.Max(0, Math.Min(len, size - at))).TrimEnd('\0');
                if (id == "bext" && size >= 602)
                {
                    info.AddNative("BextDescription", text(0, 256));
                    info.AddNative("BextOriginator", text(256, 32));
                    info.AddNative("BextOriginatorReference", text(288, 32));
                    info.AddNative("BextOriginationDate", text(320, 10));
                    info.AddNative("BextOriginationTime", text(330, 8));
                    info.AddNative("BextTimeReference", BitConverter.ToUInt64(b, o + 338).ToString());
                    info.AddNative("BextVersion", BitConverter.ToUInt16(b, o + 346).ToString());
                    info.AddNative("BextUMID", text(348, 64));
                    info.AddNative("BextCodingHistory", text(602, size - 602));
                    if (info.tagType == BASSTag.BASS_TAG_UNKNOWN || info.tagType == BASSTag.BASS_TAG_RIFF_INFO) info.tagType = BASSTag.BASS_TAG_RIFF_BEXT;
                }
                else if (id == "cart" && size >= 2048)
                {
                    string[] names = { "CartTitle", "CartArtist", "CartCutID", "CartClientID", "CartCategory", "CartClassification", "CartOutCue" };
                    info.AddNative("CartVersion", text(0, 4));
                    for (int i = 0; i < names.Length; i++) info.AddNative(names[i], text(4 + 64 * i, 64));
                    info.AddNative("CartStartDate", text(452, 10));
                    info.AddNative("CartStartTime", text(462, 8));
                    info.AddNative("CartEndDate", text(470, 10));
                    info.AddNative("CartEndTime", text(480, 8));
                    info.AddNative("CartProducerAppID", text(488, 64));
                    info.AddNative("CartProducerAppVersion", text(552, 64));
                    info.AddNative("CartUserDef", text(616, 64));
                    info.AddNative("LevelReference", BitConverter.ToInt32(b, o + 680).ToString());
                    for (int i = 0; i < 8; i++)
                    {
                        info.AddNative("CartTimer" + (i + 1) + "Usage", text(684 + 8 * i, 4));
                        info.AddNative("CartTimer" + (i + 1) + "Value", BitConverter.ToUInt32(b, o + 688 + 8 * i).ToString());
                    }
                    info.AddNative("CartURL", text(1024, 1024));
                    info.AddNative("CartTagText", text(2048, size - 2048));
                    if (info.tagType == BASSTag.BASS_TAG_UNKNOWN || info.tagType == BASSTag.BASS_TAG_RIFF_INFO) info.tagType = BASSTag.BASS_TAG_RIFF_CART;
                }
                p += 8 + size + (size & 1);
            }
        }
    }

    [Serializable]
    public sealed class TAG_INFO
    {
        public string title = string.Empty;
        public string artist = string.Empty;
        public string album = string.Empty;
        public string albumartist = string.Empty;
        public string year = string.Empty;
        public string comment = string.Empty;
        public string genre = string.Empty;
        public string track = string.Empty;
        public string disc = string.Empty;
        public string copyright = string.Empty;
        public string encodedby = string.Empty;
        public string composer = string.Empty;
        public string publisher = string.Empty;
        public string lyricist = string.Empty;
        public string remixer = string.Empty;
        public string producer = string.Empty;
        public string conductor = string.Empty;
        public string grouping = string.Empty;
        public string mood = string.Empty;
        public string rating = string.Empty;
        public string isrc = string.Empty;
        public string bpm = string.Empty;
        public string style = string.Empty;
        public string energy = string.Empty;
        public string gender = string.Empty;
        public string country = string.Empty;
        public string pfrestrictions = string.Empty;
        public string velrifen;
        public string filename = string.Empty;
        public double duration;
        public int bitrate;
        public BASS_CHANNELINFO channelinfo = new BASS_CHANNELINFO();
        public float replaygain_track_gain = -100f;
        public float replaygain_track_peak = -1f;
        public BASSTag tagType = BASSTag.BASS_TAG_UNKNOWN;

        private readonly Dictionary<string, string> _native = new Dictionary<string, string>();
        private readonly List<TagPicture> _pictures = new List<TagPicture>();

        public TAG_INFO() { }

        /// <summary>An empty tag for the file; with setDefaultTitle its title is the file name.</summary>
        public TAG_INFO(string FileName, bool setDefaultTitle)
        {
            filename = FileName ?? string.Empty;
            if (setDefaultTitle) title = Path.GetFileNameWithoutExtension(filename);
        }

        public int PictureCount => _pictures.Count;

        public TagPicture PictureGet(int i) => i >= 0 && i < _pictures.Count ? _pictures[i] : null;

        public void PictureAdd(TagPicture picture) => _pictures.Add(picture);

        public void RemoveAllPictures() => _pictures.Clear();

        /// <summary>The value of a native tag, null when the file has none of that name.</summary>
        public string NativeTag(string tagname)
        {
            string v;
            return tagname != null && _native.TryGetValue(tagname, out v) ? v : null;
        }

        internal void AddNative(string name, string value) => _native[name] = value;

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(artist) && !string.IsNullOrEmpty(title)) return artist + " - " + title;
            return !string.IsNullOrEmpty(title) ? title : Path.GetFileNameWithoutExtension(filename);
        }
    }

    [Serializable]
    public sealed class TagPicture
    {
        public enum PICTURE_TYPE
        {
            Unknown = 0,
            Icon = 1,
            OtherIcon = 2,
            FrontAlbumCover = 3,
            BackAlbumCover = 4,
            LeafletPage = 5,
            Media = 6,
            LeadArtist = 7,
            Artists = 8,
            Conductor = 9,
            Orchestra = 10,
            Composer = 11,
            Writer = 12,
            Location = 13,
            RecordingSession = 14,
            Performance = 15,
            VideoCapture = 16,
            ColoredFish = 17,
            Illustration = 18,
            BandLogo = 19,
            PublisherLogo = 20,
        }

        public int AttributeIndex;
        public byte[] Data;
        public string MIMEType;
        public PICTURE_TYPE PictureType;
        public string Description;

        public TagPicture(int attribIndex, string mimeType, PICTURE_TYPE pictureType, string description, byte[] data)
        {
            AttributeIndex = attribIndex;
            Data = data;
            MIMEType = mimeType;
            PictureType = pictureType;
            Description = description;
        }

        public Image PictureImage
        {
            get
            {
                try { return Data == null ? null : Image.FromStream(new MemoryStream(Data)); }
                catch (Exception) { return null; }
            }
        }
    }
}
