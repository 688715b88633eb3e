// Stand-in for TagLib#'s Tag as VelriFen's TAGHelper uses it. Title, artists, album, comment, genres, year,
// track and disc, copyright, publisher, conductor, remixer, grouping, ISRC, BPM, ReplayGain and pictures are
// read from TagLibSharp 2.3.0 and handed back to it on save; the fields TagLibSharp lacks (Mood, Rating,
// Energy, PFRestrictions, ...) are plain values that no file keeps.
extern alias TagLibSharp;
using System;

namespace TagLib
{
    /// <summary>
    /// Unlike TagLib#, whose Tag setters write into the file's own tag at once, this class holds
    /// every value in memory: edits reach the file only when File.Save calls WriteTo.
    /// </summary>
    public class Tag
    {
        public string Title { get; set; }
        public string Album { get; set; }
        public string[] Performers { get; set; }
        public string[] AlbumArtists { get; set; }
        public string[] Composers { get; set; }
        public string Comment { get; set; }
        public string[] Genres { get; set; }
        /// <summary>
        /// TagLibSharp keeps the year only: the first four digits.
        /// </summary>
        public string Date { get; set; }
        public string Copyright { get; set; }
        public string Publisher { get; set; }
        public string Conductor { get; set; }
        public string Remixer { get; set; }
        public string Grouping { get; set; }
        public string ISRC { get; set; }
        public uint Track { get; set; }
        public uint TrackCount { get; set; }
        public uint Disc { get; set; }
        public uint DiscCount { get; set; }
        /// <summary>
        /// TagLibSharp keeps whole beats.
        /// </summary>
        public float BeatsPerMinute { get; set; }
        public double ReplayGain_TrackGain { get; set; }
        public double ReplayGain_TrackPeak { get; set; }
        public Picture[] Pictures { get; set; }

        public string EncodedBy { get; set; }
        public string Lyricist { get; set; }
        public string Producer { get; set; }
        public string Mood { get; set; }
        public string Style { get; set; }
        public string Energy { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public string PFRestrictions { get; set; }
        public string VelriFen { get; set; }
        public byte Rating { get; set; }

        internal void ReadFrom(TagLibSharp::TagLib.Tag tag)
        {
            Title = tag.Title;
            Album = tag.Album;
            Performers = tag.Performers;
            AlbumArtists = tag.AlbumArtists;
            Composers = tag.Composers;
            Comment = tag.Comment;
            Genres = tag.Genres;
            Date = tag.Year == 0 ? string.Empty : tag.Year.ToString();
            Copyright = tag.Copyright;
            Publisher = tag.Publisher;
            Conductor = tag.Conductor;
            Remixer = tag.RemixedBy;
            Grouping = tag.Grouping;
            ISRC = tag.ISRC;
            Track = tag.Track;
            TrackCount = tag.TrackCount;
            Disc = tag.Disc;
            DiscCount = tag.DiscCount;
            BeatsPerMinute = tag.BeatsPerMinute;
            ReplayGain_TrackGain = tag.ReplayGainTrackGain;
            ReplayGain_TrackPeak = tag.ReplayGainTrackPeak;
            Pictures = Array.ConvertAll(tag.Pictures, p => new Picture(p));
        }

        internal void WriteTo(TagLibSharp::TagLib.Tag tag)
        {
            tag.Title = Title;
            tag.Album = Album;
            tag.Performers = Performers;
            tag.AlbumArtists = AlbumArtists;
            tag.Composers = Composers;
            tag.Comment = Comment;
            tag.Genres = Genres;
            uint year;
            // A date whose first four characters are not a number, such as "05/03/2021" giving
            // "05/0", is saved as year 0, which TagLib# treats as no year.
            tag.Year = Date != null && uint.TryParse(Date.Length > 4 ? Date.Substring(0, 4) : Date, out year) ? year : 0;
            tag.Copyright = Copyright;
            tag.Publisher = Publisher;
            tag.Conductor = Conductor;
            tag.RemixedBy = Remixer;
            tag.Grouping = Grouping;
            tag.ISRC = ISRC;
            tag.Track = Track;
            tag.TrackCount = TrackCount;
            tag.Disc = Disc;
            tag.DiscCount = DiscCount;
            tag.BeatsPerMinute = (uint)Math.Round(BeatsPerMinute);
            tag.ReplayGainTrackGain = ReplayGain_TrackGain;
            tag.ReplayGainTrackPeak = ReplayGain_TrackPeak;
            tag.Pictures = Pictures == null ? new TagLibSharp::TagLib.IPicture[0] : Array.ConvertAll(Pictures, p => p.ToTagLibSharp());
        }
    }
}
