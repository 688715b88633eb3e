using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Un4seen.Bass;
using VelriFen;
using Xunit;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class MediaTests
    {
        [Fact]
        public void M3uPlaylistAsTileContentGivesItsTracksWithTitlesDurationsAndAbsolutePaths()
        {
            string dir = NewDir();
            // The EXTINF separator between seconds and title is a hidden-string token here. The
            // reader skips one character after it, so the token's tail stays before the title.
            string sep = SI.dF.GXz(0x08034);
            File.WriteAllLines(Path.Combine(dir, "list.m3u"), new[]
            {
                "#EXTINF:245" + sep + "First Song", "a.wav",
                "#EXTINF:12.5" + sep + "Second", "b.wav",
                "c.wav",
            });

            using (MediaLibrary lib = MediaLibrary.Create(Path.Combine(dir, "list.m3u")))
            {
                Assert.True(lib.Load(string.Empty, null));
                Assert.Equal(3, lib.TrackCount);
                Assert.Equal(Path.Combine(dir, "a.wav"), lib.GetTrack(0).Filename);
                Assert.EndsWith("First Song", lib.GetTrack(0).Title);
                Assert.Equal(TimeSpan.FromSeconds(245), lib.GetTrack(0).Duration);
                Assert.Equal(Path.Combine(dir, "b.wav"), lib.GetTrack(1).Filename);
                Assert.Equal(TimeSpan.FromSeconds(12.5), lib.GetTrack(1).Duration);
                // No EXTINF row: the title comes from the file name and the length is unknown.
                Assert.Equal("c", lib.GetTrack(2).Title);
                Assert.Equal(TimeSpan.FromSeconds(-1), lib.GetTrack(2).Duration);
            }
        }

        [Fact]
        public void MissingPlaylistLoadsNoTracks()
        {
            using (MediaLibrary lib = MediaLibrary.Create(Path.Combine(NewDir(), "missing.m3u")))
            {
                Assert.False(lib.Load(string.Empty, null));
                Assert.Equal(0, lib.TrackCount);
            }
        }

        [Fact]
        public void EmbeddedPlaylistStreamMixesTheEntriesUpToEachNextPoint()
        {
            string dir = NewDir();
            // AppCore.RegisterAudioExtensions registers what BASS reads when the audio starts.
            MediaEntry._audioExts[".wav"] = "*.wav";
            MediaEntry first = new MediaEntry(MainWindowHarness.WriteWav(Path.Combine(dir, "a.wav"), 1), "a", TimeSpan.FromSeconds(1));
            first.Next = 0.5;
            MediaEntry second = new MediaEntry(MainWindowHarness.WriteWav(Path.Combine(dir, "b.wav"), 2), "b", TimeSpan.FromSeconds(2));
            long totalLength = 0, nextTrackPos = 0;
            int trackCount = 0;

            int stream = PlayerHelper.CreateEmbeddedPlaylistStream(new List<MediaEntry> { first, second }, 44100, false, true, true, false,
                ref totalLength, ref trackCount, ref nextTrackPos);

            Assert.NotEqual(0, stream);
            Assert.Equal(2, trackCount);
            // The first entry counts up to its Next point, the last one to its end: 0.5 s + 2 s.
            Assert.Equal(Bass.BASS_ChannelSeconds2Bytes(stream, 2.5), totalLength);
            Assert.Equal(long.MaxValue, nextTrackPos);
            Bass.BASS_StreamFree(stream);
        }

        [Fact]
        public void EmbeddedPlaylistStreamOfNothingPlayableIsZero()
        {
            List<MediaEntry> entries = new List<MediaEntry>
            {
                new MediaEntry("http://127.0.0.1:8000/live", "live", TimeSpan.Zero),
                new MediaEntry(Path.Combine(NewDir(), "notes.txt"), "notes", TimeSpan.Zero),
            };
            long totalLength = 0, nextTrackPos = 0;
            int trackCount = 0;

            Assert.Equal(0, PlayerHelper.CreateEmbeddedPlaylistStream(entries, 44100, false, true, true, false,
                ref totalLength, ref trackCount, ref nextTrackPos));
            Assert.Equal(0, trackCount);
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "velrifen-media-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
