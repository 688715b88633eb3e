using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Un4seen.Bass;
using VelriFen;
using Xunit;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class MediaTests
    {
        [Fact]
        public void M3uAndPlsPlaylistsAsTileContentGiveTheirTracksWithTitlesDurationsAndAbsolutePaths()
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

            // The PLS header is a hidden-string token here; the last track ends the file.
            File.WriteAllLines(Path.Combine(dir, "list.pls"), new[]
            {
                SI.dF.GXz(0x0803A),
                "File1=a.wav", "Title1=First Song", "Length1=245",
                "File2=b.wav", "Title2=Second", "Length2=12",
            });

            using (MediaLibrary lib = MediaLibrary.Create(Path.Combine(dir, "list.pls")))
            {
                Assert.True(lib.Load(string.Empty, null));
                Assert.Equal(2, lib.TrackCount);
                Assert.Equal("First Song", lib.GetTrack(0).Title);
                Assert.Equal(TimeSpan.FromSeconds(245), lib.GetTrack(0).Duration);
                Assert.Equal(Path.Combine(dir, "b.wav"), lib.GetTrack(1).Filename);
                Assert.Equal("Second", lib.GetTrack(1).Title);
                Assert.Equal(TimeSpan.FromSeconds(12), lib.GetTrack(1).Duration);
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
        public void CuePointDetectionCutsATrackAtTheMaximumPlayLengthWithItsNextPointBeforeTheCut()
        {
            string dir = NewDir();
            MediaEntry._audioExts[".wav"] = "*.wav";
            string wav = MainWindowHarness.WriteWav(Path.Combine(dir, "long.wav"), 12);
            // Jingles are cued from 2 s on, music only from 20 s on.
            foreach (bool nextPriority in new[] { false, true })
            {
                MixingConfig mixing = new MixingConfig(new ProfileConfig(Path.Combine(dir, nextPriority + ".config")), MediaEntryType.Jingle);
                mixing.MIXING_AutoNextPriority = nextPriority;
                mixing.MIXING_MaxPlayLength = 8;
                mixing.MIXING_AutoFadeOutLengthMax = 3000;
                mixing.MIXING_AutoMixDelayTime = 1000;
                MediaEntry entry = new MediaEntry(wav, "long", TimeSpan.FromSeconds(12));
                int source = PlayerHelper.CreateSourceStream(wav, true);

                PlayerHelper.AutomaticCuePointDetection(entry, null, source, mixing);

                Bass.BASS_StreamFree(source);
                // Cut at 8 s; Next lies the longest fade-out before it, moved on by the mix delay.
                Assert.Equal(8, entry.CueOut, 3);
                Assert.Equal(6, entry.Next, 3);
            }
        }

        [Fact]
        public void AMacroOutsideTheListEvaluatedWithARegexMatchKeepsItsText()
        {
            // The macro marker and pattern are hidden-string tokens here, so a macro is its token;
            // one outside the list keeps its text with the match's group placeholders filled in.
            string input = SI.dF.GXz(39624) + " " + SI.dF.GXz(39632);
            MethodInfo replace = typeof(MainForm).Assembly.GetType("ld.AppCore").GetMethod("ReplaceMacros");

            Assert.Equal(input, replace.Invoke(null, new object[] { input, Regex.Match("take 12", @"take (\d+)"), false }));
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
