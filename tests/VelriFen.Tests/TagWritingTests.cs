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
            string file = Path.Combine(Path.GetTempPath(), "vf-tag-" + Guid.NewGuid().ToString("N") + ".wav");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // 0.1 s of 16-bit mono silence at 8 kHz.
                w.Write(0x46464952); w.Write(36 + 1600); w.Write(0x45564157);
                w.Write(0x20746D66); w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(0x61746164); w.Write(1600); w.Write(new byte[1600]);
            }
            try
            {
                TAG_INFO tagInfo = new TAG_INFO();
                tagInfo.title = "Morning Jingle";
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
                File.Delete(file);
            }
        }
    }
}
