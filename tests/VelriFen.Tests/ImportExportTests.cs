/*
 * Checks the import/export format definitions: writing records in a format and reading them back,
 * refusing a file whose header does not match, and merging format files. Each test gets its own
 * temporary folder, created in the constructor and deleted in Dispose.
 */
using System;
using System.IO;
using System.Xml;
using VelriFen.ImportExport;
using VelriFen.ImportExport.Helper;
using Xunit;

namespace VelriFen.Tests
{
    public class ImportExportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vf-ie-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Two formats over the fields Title and Artist. "Csv" is delimited by ";" with a header
        /// line. "Fixed" has a header, trimming, Title in columns 0 to 11 and Artist in 12 to 21,
        /// right aligned and padded with "_".
        /// </summary>
        private const string FormatFile =
            "<Formats>" +
            "<Format Name=\"Csv\" Extension=\".csv\" Delimiter=\";\" UseHeader=\"true\" FormatType=\"ImportExportDelimited\">" +
            "<field Name=\"Title\">Title</field><field Name=\"Artist\">Artist</field></Format>" +
            "<Format Name=\"Fixed\" Extension=\".txt\" UseHeader=\"true\" Trimming=\"true\" FormatType=\"ImportExportFixedWidth\">" +
            "<field Name=\"Title\" StartPos=\"0\" Length=\"12\">Title</field>" +
            "<field Name=\"Artist\" StartPos=\"12\" Length=\"10\" Align=\"Right\" PadChar=\"_\">Artist</field></Format>" +
            "</Formats>";

        public ImportExportTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes FormatFile into the test folder and loads a new ImportExport from it.
        /// </summary>
        private ImportExport.ImportExport Formats()
        {
            string file = Path.Combine(_dir, "formats.xml");
            File.WriteAllText(file, FormatFile);
            return new ImportExport.ImportExport(file);
        }

        [Theory]
        [InlineData("Csv")]
        [InlineData("Fixed")]
        public void RecordsWrittenInAFormatReadBackEqual(string formatName)
        {
            var ie = Formats();
            // "Song; Part 1" holds the delimiter and is exactly 12 characters, the fixed Title
            // width; "Station" has 7 characters, so in the fixed format it fills its 10 columns
            // with 3 padding characters that the read must remove.
            string[][] records = { new[] { "Song; Part 1", "Band" }, new[] { "Jingle", "Station" } };
            string file = Path.Combine(_dir, "out");
            ImportExportFormat format;
            // The file name is passed by ref and comes back with the format's extension appended,
            // as the assertion after the block checks.
            using (ITextRecordWriter writer = ie.CreateWriter(formatName, ref file, out format))
            {
                foreach (string[] record in records)
                {
                    writer.WriteRecordStart();
                    foreach (string value in record)
                        writer.WriteField(value);
                    writer.WriteRecordEnd();
                }
            }
            Assert.Equal(Path.Combine(_dir, "out" + format.Extension), file);

            using (ITextRecordReader reader = ie.CreateReader(formatName, ref file, out format))
            {
                foreach (string[] record in records)
                {
                    Assert.True(reader.Read());
                    Assert.Equal(record[0], reader["Title"]);
                    Assert.Equal(record[1], reader["Artist"]);
                }
                // The header line is not returned as a record, so the two records are all there
                // is.
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void AFileWithoutTheExpectedHeaderGivesNoReader()
        {
            var ie = Formats();
            string file = Path.Combine(_dir, "noheader.csv");
            // The first line is not the expected "Title;Artist" header, so no reader is returned,
            // though the format is still handed out.
            File.WriteAllText(file, "Song;Band\r\n");
            ImportExportFormat format;
            Assert.Null(ie.CreateReader("Csv", ref file, out format));
            Assert.NotNull(format);
        }

        [Fact]
        public void MergeFormatsAddsOnlyFormatsTheTargetLacks()
        {
            string source = Path.Combine(_dir, "source.xml");
            string target = Path.Combine(_dir, "target.xml");
            File.WriteAllText(target, "<Formats><Format Name=\"Csv\" Extension=\".old\"><field Name=\"A\">A</field></Format></Formats>");
            File.WriteAllText(source, FormatFile);
            // The target's write time is set a minute back, so the source is the newer file.
            File.SetLastWriteTime(target, DateTime.Now.AddMinutes(-1));

            ImportExport.ImportExport.MergeFormats(source, target);

            var merged = new ImportExport.ImportExport(target);
            // The target's own "Csv" format stays, with its ".old" extension, and only "Fixed" is
            // appended from the source.
            Assert.Equal(new[] { "Csv", "Fixed" }, merged.Formats.ConvertAll(f => f.Name));
            Assert.Equal(".old", merged.GetFormat("Csv").Extension);
            Assert.Equal(ImportExport.eImportExportFormatType.ImportExportFixedWidth, merged.GetFormat("Fixed").FormatType);
        }
    }
}
