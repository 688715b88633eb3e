/*
 * Runs the main window against layout files whose update URL leads to a newer, equal or
 * unreachable version, and checks how the tiles and files on disk change. Helpers build the
 * pieces: Layout serializes a tile configuration, Zip packs it with media and an entry that points
 * outside the target, and UpdateFile writes the version descriptor. The update source is served by
 * a local HttpListener, a folder given as a share path, or file URLs. Showing the window starts a
 * check on its own. ClickUpdate waits for that check to finish before it starts a manual one and
 * reads the result flyout.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using Xunit;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class UpdateTests
    {
        private static string Layout(int version, string updateUrl, string groupText, params string[] titles)
        {
            // AllowUpdate must be set, or the window would not look at UpdateCheckURL at all.
            var config = new TileConfig { AllowUpdate = true, UpdateCheckURL = updateUrl, CurrentVersion = version };
            var group = new TileGroupConfig { GroupText = groupText };
            int id = 1;
            // Items get IDs 1, 2, … in title order, and each points at media/<title>.wav on output
            // "Main"; titles "Alt1","Alt2" give IDs 1 and 2.
            foreach (string title in titles)
                group.Items.Add(new TileItemConfig { ID = id++, MainTitle = title, AudioContent = "media/" + title + ".wav", OutputTo = "Main" });
            config.Groups.Add(group);
            // The group and item types are passed as extra types so their lists serialize.
            var serializer = new XmlSerializer(typeof(TileConfig), new[] { typeof(TileGroupConfig), typeof(TileItemConfig) });
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(new StreamWriter(stream), config);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static byte[] Zip(string layout, bool folderEntries = true)
        {
            using (var stream = new MemoryStream())
            {
                // Without leaveOpen, the archive closes the MemoryStream on dispose; the central
                // directory is written at that point.
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("layout.xml").Open()))
                        w.Write(layout);
                    // With false, the archive has no "media/" entry, so unpacking has to create
                    // the folder from the file path alone.
                    if (folderEntries)
                        zip.CreateEntry("media/");
                    using (var w = new BinaryWriter(zip.CreateEntry("media/Neu.wav").Open()))
                        w.Write(File.ReadAllBytes(MainWindowHarness.WriteWav(Path.GetTempFileName(), 0.2)));
                    using (var w = new StreamWriter(zip.CreateEntry("../outside.txt").Open()))
                        w.Write("outside");
                }
                // MemoryStream.ToArray still works once the stream is closed, and only now does it
                // hold the complete archive.
                return stream.ToArray();
            }
        }

        private static string UpdateFile(int version, string zipPath)
        {
            return "<configurationfile><version>" + version + "</version><path>" + zipPath + "</path></configurationfile>";
        }

        // Serves the update file at /update.xml and the zip at /config.zip until disposed.
        private static HttpListener Serve(int port, string updateFile, byte[] zip)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread, so a listener left running cannot keep the test process alive.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is stopped or disposed, which ends the
                    // thread.
                    try { context = listener.GetContext(); }
                    catch { return; }
                    // Any other path gets no body and is answered with 404.
                    byte[] body = context.Request.Url.AbsolutePath == "/update.xml" ? System.Text.Encoding.UTF8.GetBytes(updateFile)
                        : context.Request.Url.AbsolutePath == "/config.zip" ? zip : null;
                    context.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null)
                    {
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static string[] Titles(TileControl tiles)
        {
            // Flattens every group's items in order and reads each title from the TileItemConfig
            // kept in the item's Tag.
            return tiles.Groups.Cast<TileGroup>().SelectMany(g => g.Items.Cast<TileItem>()).Select(i => ((TileItemConfig)i.Tag).MainTitle).ToArray();
        }

        // Once the check the shown window started is over, clicks the update button, confirms it,
        // and returns the text of the result flyout.
        private static async Task<string> ClickUpdate(MainForm form)
        {
            // The check started by showing the window also shows WaitForm1; clicking while it is
            // open would overlap two checks.
            Assert.True(await MainWindowHarness.WaitFor(() => !Application.OpenForms.OfType<WaitForm1>().Any(), 15000));
            string result = null;
            // The answer to the result flyout is registered only when the confirmation is
            // answered, so the two flyouts are answered in the order they appear.
            MainWindowHarness.AnswerFlyout(DialogResult.Yes, confirm =>
                MainWindowHarness.AnswerFlyout(DialogResult.OK, flyout => result = flyout.DescriptionLabel.Text));
            MainWindowHarness.Field<SimpleButton>(form, "simpleButtonUpdateConfiguration").PerformClick();
            Assert.True(await MainWindowHarness.WaitFor(() => result != null, 15000));
            return result;
        }

        [Fact]
        public void ANewerVersionServedOverHttpReplacesTheTilesWhenTheWindowIsShown()
        {
            string dir = MainWindowHarness.NewFolder();
            string config = Path.Combine(dir, "config");
            Directory.CreateDirectory(config);
            // Nothing listens on the free port until Serve starts, so the window sees only this
            // test's server.
            int port = MainWindowHarness.FreePort();
            string url = "http://127.0.0.1:" + port + "/update.xml";
            File.WriteAllText(Path.Combine(config, "layout.xml"), Layout(1, url, "Alt", "Alt1", "Alt2"));

            // The served layout is version 2, above the local version 1, so the check on showing
            // the window replaces the tiles without any click.
            using (Serve(port, UpdateFile(2, "http://127.0.0.1:" + port + "/config.zip"), Zip(Layout(2, url, "Neu", "Neu"))))
            {
                MainWindowHarness.WithMainWindow(new[] { "-c=" + config }, async form =>
                {
                    TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                    Assert.True(await MainWindowHarness.WaitFor(() => tiles.Groups.Count == 1 && tiles.Groups[0].Text == "Neu", 15000));
                    Assert.Equal(new[] { "Neu" }, Titles(tiles));
                    Assert.Equal(2, ((TileConfig)tiles.Tag).CurrentVersion);
                    // The downloaded package is saved under a name that contains the version and
                    // is deleted once it has been unpacked.
                    Assert.True(await MainWindowHarness.WaitFor(() => !File.Exists(Path.Combine(config, "TempConfiguration_V2.zip"))));
                    Assert.True(await MainWindowHarness.WaitFor(() => !Application.OpenForms.OfType<WaitForm1>().Any()));
                });
            }

            Assert.True(File.Exists(Path.Combine(config, "media", "Neu.wav")));
            // dir is the parent of the config folder, which is where the "../" entry would have
            // landed.
            Assert.False(File.Exists(Path.Combine(dir, "outside.txt")));
        }

        [Fact]
        public void ANewerVersionOnAShareIsUnpackedWithoutFolderEntriesAndThePackageStaysOnTheShare()
        {
            string share = MainWindowHarness.NewFolder();
            string config = MainWindowHarness.NewFolder();
            // \\server\share\... : here the share folder's own path in that form
            string sharePath = "\\" + share.Replace('/', '\\');
            string url = sharePath + "\\update.xml";
            // Packed without folder entries, so "media" must be created just from the file's path.
            File.WriteAllBytes(Path.Combine(share, "config.zip"), Zip(Layout(2, url, "Neu", "Neu"), false));
            File.WriteAllText(Path.Combine(share, "update.xml"), UpdateFile(2, sharePath + "\\config.zip"));
            File.WriteAllText(Path.Combine(config, "layout.xml"), Layout(1, url, "Alt", "Alt1", "Alt2"));

            MainWindowHarness.WithMainWindow(new[] { "-c=" + config }, async form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                Assert.True(await MainWindowHarness.WaitFor(() => tiles.Groups.Count == 1 && tiles.Groups[0].Text == "Neu", 15000));
                Assert.True(await MainWindowHarness.WaitFor(() => !Application.OpenForms.OfType<WaitForm1>().Any()));
            });

            Assert.True(File.Exists(Path.Combine(config, "media", "Neu.wav")), "media/Neu.wav was not unpacked");
            // Unlike a download, a package read straight from the share is left in place.
            Assert.True(File.Exists(Path.Combine(share, "config.zip")), "the package was deleted from the share");
        }

        [Fact]
        public void ANewerVersionWhoseLayoutCannotBeWrittenIsNoUpdateAndTheTilesStay()
        {
            string dir = MainWindowHarness.NewFolder();
            string zip = Path.Combine(dir, "config.zip");
            string update = Path.Combine(dir, "update.xml");
            // File URLs take the place of HTTP for both the descriptor and the package.
            string url = new Uri(update).AbsoluteUri;
            File.WriteAllBytes(zip, Zip(Layout(4, url, "Neu", "Neu")));
            File.WriteAllText(update, UpdateFile(4, new Uri(zip).AbsoluteUri));
            File.WriteAllText(Path.Combine(dir, "layout.xml"), Layout(3, url, "Alt", "Alt1", "Alt2"));

            // Another program has the layout open and lets others only read it.
            using (new FileStream(Path.Combine(dir, "layout.xml"), FileMode.Open, FileAccess.Read, FileShare.Read))
            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                // The locked layout makes the update fail, and the user is told there is none.
                Assert.Equal("kein Update vorhanden", await ClickUpdate(form));
                Assert.Equal(new[] { "Alt1", "Alt2" }, Titles(tiles));
            });
        }

        [Fact]
        public void TheSameVersionFromAFileUrlLeavesTilesAndFilesAsTheyWere()
        {
            string dir = MainWindowHarness.NewFolder();
            string zip = Path.Combine(dir, "config.zip");
            string update = Path.Combine(dir, "update.xml");
            string url = new Uri(update).AbsoluteUri;
            File.WriteAllBytes(zip, Zip(Layout(3, url, "Neu", "Neu")));
            File.WriteAllText(update, UpdateFile(3, new Uri(zip).AbsoluteUri));
            string layout = Layout(3, url, "Alt", "Alt1", "Alt2");
            File.WriteAllText(Path.Combine(dir, "layout.xml"), layout);

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                // Versions 3 and 3 are equal, so nothing is downloaded or unpacked.
                Assert.Equal("sie haben bereits die neueste Version des FrexxProxy.", await ClickUpdate(form));
                Assert.Equal(new[] { "Alt1", "Alt2" }, Titles(tiles));
            });

            // No temporary package and no media folder appear; the folder holds only what the test
            // wrote.
            Assert.Equal(new[] { "config.zip", "layout.xml", "update.xml" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(layout, File.ReadAllText(Path.Combine(dir, "layout.xml")));
        }

        [Fact]
        public void AnAddressWhereNothingAnswersLeavesTilesAndFilesAsTheyWere()
        {
            string dir = MainWindowHarness.NewFolder();
            // A free port that nothing is bound to makes the request fail at once.
            string layout = Layout(1, "http://127.0.0.1:" + MainWindowHarness.FreePort() + "/update.xml", "Alt", "Alt1", "Alt2");
            File.WriteAllText(Path.Combine(dir, "layout.xml"), layout);

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                Assert.Equal("kein Update vorhanden", await ClickUpdate(form));
                Assert.Equal(new[] { "Alt1", "Alt2" }, Titles(tiles));
            });

            // The failed check leaves no temporary or downloaded files behind.
            Assert.Equal(new[] { "layout.xml" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
            Assert.Equal(layout, File.ReadAllText(Path.Combine(dir, "layout.xml")));
        }
    }
}
