/*
 * Writes a short WAV file, saves a title and an artist into it through TAGHelper, and reads them
 * back with TagLib#, reached through an extern alias, to check what actually landed in the file.
 */
extern alias TagLibSharp;
using System;
using System.IO;
using Un4seen.Bass.AddOn.Tags;
using Xunit;

namespace VelriFen.Tests
{
    public class TagWritingTests
    {
        [Fact]
        public void SaveTagInfoWritesTitleAndArtistIntoAWaveFile()
        {
            string file = MainWindowHarness.WriteWav(Path.Combine(Path.GetTempPath(), "vf-tag-" + Guid.NewGuid().ToString("N") + ".wav"), 0.1);
            try
            {
                TAG_INFO tagInfo = new TAG_INFO();
                tagInfo.title = "Morning Jingle";
                // The semicolon in the artist string splits it into two performers, as the
                // assertion below shows.
                tagInfo.artist = "Station; Voice";

                Assert.True(TAGHelper.SaveTagInfo(tagInfo, file, SaveMetaDataType.SAVE_TAGs));

                using (var read = TagLibSharp::TagLib.File.Create(file))
                {
                    Assert.Equal("Morning Jingle", read.Tag.Title);
                    Assert.Equal(new[] { "Station", "Voice" }, read.Tag.Performers);
                }
            }
            finally
            {
                // The WAV sits in the shared temp folder, so it is removed even when an assertion
                // fails.
                File.Delete(file);
            }
        }
    }
}
