/*
 * Drives the real main window through a harness and checks what it builds and plays. Each test
 * writes a layout.xml into a fresh folder and starts the window with "-c=" pointing at that
 * folder. It then reads private controls and mixers by field name. Layout, Group and Tile build a
 * TileConfig tree, and WriteLayout serializes it with XmlSerializer. Items flattens the tile
 * control's groups into one array that the tests index, and Sources snapshots a mixer's source
 * list so waits and failure messages read a fixed copy. The shared "MainWindow" collection keeps
 * xUnit from running these tests in parallel with the other classes in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraEditors;
using VelriFen.UI;
using Xunit;

namespace VelriFen.Tests
{
    [Collection("MainWindow")]
    public class MainWindowTests
    {
        [Fact]
        public void ALayoutThatDoesNotParseGivesTheFallbackTile()
        {
            string dir = MainWindowHarness.NewFolder();
            // The XML stops after the opening Groups element, so it cannot be parsed, and the
            // window is expected to show its fallback group instead of failing.
            File.WriteAllText(Path.Combine(dir, "layout.xml"), "<TileConfig><Groups>");

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                Assert.Equal(1, tiles.Groups.Count);
                Assert.Equal("Error", tiles.Groups[0].Text);
                Assert.Equal(1, tiles.Groups[0].Items.Count);
                // Each tile's Tag holds the TileItemConfig it was built from, which is how the
                // tests read back titles.
                Assert.Equal("Hallo Welt", ((TileItemConfig)tiles.Groups[0].Items[0].Tag).MainTitle);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void OpeningWithALayoutShowsItsTextsBackgroundTilesAndTheMainMixer()
        {
            string dir = MainWindowHarness.NewFolder();
            using (Bitmap image = new Bitmap(20, 10))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                image.Save(Path.Combine(dir, "back.png"), ImageFormat.Png);
            }
            // There are two groups and three tiles, one of each size, so group order, item order
            // and the type-to-size mapping can all be checked below.
            TileConfig config = Layout(Group("Jingles", Tile(1, "One", "a.wav", TileItemType.Wide), Tile(2, "Two", "b.wav", TileItemType.Medium)),
                                       Group("Streams", Tile(3, "Three", "c.wav", TileItemType.Large)));
            config.BackgroundColor = ColorTranslator.FromHtml("#336699");
            config.BackgroundImage = Path.Combine(dir, "back.png");
            WriteLayout(dir, config);

            // Another program has the layout open and lets others only read it.
            using (new FileStream(Path.Combine(dir, "layout.xml"), FileMode.Open, FileAccess.Read, FileShare.Read))
            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, form =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                Assert.Equal("Top line", MainWindowHarness.Field<LabelControl>(form, "labelTitle").Text);
                Assert.Equal("Sub line", tiles.Text);
                Assert.Equal(config.BackgroundColor.ToArgb(), form.BackColor.ToArgb());
                Bitmap background = (Bitmap)tiles.BackgroundImage;
                // The bottom-left pixel must be the picture's red and the top-right pixel the
                // layout color. The picture therefore sits in a corner of a bitmap filled with
                // BackgroundColor, because a stretched picture would make both pixels red.
                Assert.Equal(Color.Red.ToArgb(), background.GetPixel(1, background.Height - 1).ToArgb());
                Assert.Equal(config.BackgroundColor.ToArgb(), background.GetPixel(background.Width - 1, 0).ToArgb());

                Assert.Equal(new[] { "Jingles", "Streams" }, tiles.Groups.Cast<TileGroup>().Select(g => g.Text));
                TileItem[] items = Items(tiles);
                Assert.Equal(new[] { "One", "Two", "Three" }, items.Select(i => ((TileItemConfig)i.Tag).MainTitle));
                // Each TileItemType is expected to map to the TileItemSize of the same name.
                Assert.Equal(new[] { TileItemSize.Wide, TileItemSize.Medium, TileItemSize.Large }, items.Select(i => i.ItemSize).ToArray());
                Assert.All(items, i => Assert.True(i.Control != null && i.Control.Visible));

                OutputMixer main = Mixers(form)["Main"];
                Assert.Same(main, MainWindowHarness.Field<OutputMixer>(form, "_currentMixer"));
                // With no saved mixer settings, Main is expected on device 0 with WASAPI at volume
                // 0.75.
                Assert.Equal(0, main._StreamOutput.Device);
                Assert.Equal(DriverModelType.WASAPI, main._StreamOutput.DriverModel);
                Assert.Equal(0.75f, main.Volume, 3);
                AVFader fader = MainWindowHarness.Field<AVFader>(form, "AVFader1");
                Assert.True(fader.Visible);
                // The fader position is the volume scaled by Maximum; a Maximum of 1000 would give
                // 750.
                Assert.Equal(fader.Maximum * 0.75, fader.Value, 3);
                Assert.True(MainWindowHarness.Field<PeakMeter>(form, "peakMeterL").Visible);
                Assert.True(MainWindowHarness.Field<PeakMeter>(form, "peakMeterR").Visible);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void ClickingTilesPlaysFilesFoldersPlaylistsAndStreamsOneAfterAnother()
        {
            string dir = MainWindowHarness.NewFolder();
            // This two-second file ends within the wait below, so its automatic replay can be
            // seen.
            string wav = MainWindowHarness.WriteWav(Path.Combine(dir, "short.wav"), 2);
            string folder = Path.Combine(dir, "folder");
            Directory.CreateDirectory(folder);
            for (int i = 0; i < 3; i++)
                MainWindowHarness.WriteWav(Path.Combine(folder, i + ".wav"), 5);
            MainWindowHarness.WriteWav(Path.Combine(dir, "list1.wav"), 5);
            string playlist = Path.Combine(dir, "list.m3u");
            // The playlist holds an extended-M3U header and two absolute paths, one of them a file
            // inside the folder tile's folder.
            File.WriteAllLines(playlist, new[] { "#EXTM3U", Path.Combine(dir, "list1.wav"), Path.Combine(folder, "0.wav") });

            // A local HTTP endpoint feeds the Stream tile. The listener answers every request with
            // the short WAV's bytes as audio/wav until http.Stop ends the loop.
            int port = MainWindowHarness.FreePort();
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                byte[] body = File.ReadAllBytes(wav);
                Task.Run(async () =>
                {
                    while (http.IsListening)
                    {
                        HttpListenerContext context = await http.GetContextAsync();
                        context.Response.ContentType = "audio/wav";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });

                TileConfig layout = Layout(Group("Play",
                    Tile(1, "File", wav, TileItemType.Wide),
                    Tile(2, "Folder", folder, TileItemType.Medium),
                    Tile(3, "Playlist", playlist, TileItemType.Medium),
                    Tile(4, "Stream", "http://127.0.0.1:" + port + "/live", TileItemType.Medium)));
                // an empty OutputTo plays on the current mixer, Main
                layout.Groups[0].Items.ForEach(tile => tile.OutputTo = string.Empty);
                WriteLayout(dir, layout);

                MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
                {
                    OutputMixer main = Mixers(form)["Main"];
                    TileItem[] items = Items(MainWindowHarness.Field<TileControl>(form, "containerControl1"));

                    // a file: plays on Main, and again when it has ended
                    items[0].PerformItemClick();
                    // Exactly one source means the click started one playback on Main and nothing
                    // else.
                    Assert.True(await MainWindowHarness.WaitFor(() => items[0].Checked && Sources(main).Length == 1), State(items, main));
                    int first = Sources(main)[0];
                    // A source id other than the first one shows that the file ended and was
                    // started again as a new source. The 8000 ms limit leaves room for the
                    // two-second clip.
                    Assert.True(await MainWindowHarness.WaitFor(() => Sources(main).Any(s => s != first), 8000), State(items, main));
                    Assert.True(items[0].Checked);

                    // each next tile fades out what plays on Main and checks only itself
                    int previous = Sources(main).Last();
                    foreach (TileItem item in items.Skip(1))
                    {
                        item.PerformItemClick();
                        // The previous source must leave Main and exactly one new source must
                        // remain, so each click replaces playback instead of adding to it.
                        Assert.True(await MainWindowHarness.WaitFor(() => item.Checked && !main.IsMixerSource(previous) && Sources(main).Length == 1, 8000), State(items, main));
                        // Only the clicked tile may stay checked; the one before it must be
                        // unchecked.
                        Assert.Equal(new[] { item }, items.Where(i => i.Checked));
                        previous = Sources(main)[0];
                    }

                    // a checked tile: a click fades it out and unchecks it
                    items[3].PerformItemClick();
                    // The tile is unchecked at once, while its fade-out removes the source later,
                    // which is why the source count is awaited separately.
                    Assert.False(items[3].Checked);
                    Assert.True(await MainWindowHarness.WaitFor(() => Sources(main).Length == 0), State(items, main));
                }, 120000);
                // Stopping the listener ends the serving loop's while condition.
                http.Stop();
            }
        }

        [Fact]
        public void ATileWhoseContentIsMissingStaysUncheckedAndOneWhoseFileIsGoneAtItsEndIsUnchecked()
        {
            string dir = MainWindowHarness.NewFolder();
            string wav = MainWindowHarness.WriteWav(Path.Combine(dir, "short.wav"), 0.5);
            // gone.wav is never written, so the first tile has no content to play.
            WriteLayout(dir, Layout(Group("Play", Tile(1, "Missing", Path.Combine(dir, "gone.wav"), TileItemType.Wide), Tile(2, "Short", wav, TileItemType.Wide))));

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
            {
                TileItem[] items = Items(MainWindowHarness.Field<TileControl>(form, "containerControl1"));
                items[0].PerformItemClick();
                // Nothing is expected to happen here, so a fixed delay is used rather than a wait
                // for a condition.
                await Task.Delay(1000);
                Assert.False(items[0].Checked);
                Assert.Empty(Mixers(form)["Main"].MixerSources);

                // The file is gone when it ends, so the replay fails: the tile is unchecked, on the
                // window's thread, and the wait form closed.
                Thread window = Thread.CurrentThread;
                // The body runs on the window's thread, so any tile redraw from another thread
                // sets this flag.
                bool elsewhere = false;
                foreach (TileItem item in items)
                    item.Control.Invalidated += (s, e) => elsewhere |= Thread.CurrentThread != window;
                items[1].PerformItemClick();
                Assert.True(await MainWindowHarness.WaitFor(() => items[1].Checked));
                // The half-second clip is deleted while it plays, so the replay at its end finds
                // no file.
                File.Delete(wav);
                // The wait form shown during the failed replay must also be gone before the check
                // passes.
                Assert.True(await MainWindowHarness.WaitFor(() => !items[1].Checked && !Application.OpenForms.OfType<WaitForm1>().Any()), State(items, Mixers(form)["Main"]));
                Assert.False(elsewhere, "a tile was redrawn on another thread");
            });
        }

        [Fact]
        public void TheFaderSetsTheMixerVolumeAndTheMetersFollowWhatPlays()
        {
            string dir = MainWindowHarness.NewFolder();
            // Float samples can hold values past full scale, which 16-bit PCM cannot, and the
            // meter checks below need such peaks.
            string loud = MainWindowHarness.WriteWav(Path.Combine(dir, "loud.wav"), 3, 2.5, floatSamples: true);
            WriteLayout(dir, Layout(Group("Play", Tile(1, "Loud", loud, TileItemType.Wide))));

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, async form =>
            {
                OutputMixer main = Mixers(form)["Main"];
                AVFader fader = MainWindowHarness.Field<AVFader>(form, "AVFader1");
                PeakMeter meterL = MainWindowHarness.Field<PeakMeter>(form, "peakMeterL");
                PeakMeter meterR = MainWindowHarness.Field<PeakMeter>(form, "peakMeterR");
                LabelControl peakL = MainWindowHarness.Field<LabelControl>(form, "labelPeakL");

                // Setting the fader changes the mixer volume synchronously: half of Maximum gives
                // 0.5 and Maximum gives 1.
                fader.Value = fader.Maximum / 2;
                Assert.Equal(0.5f, main.Volume, 3);
                fader.Value = fader.Maximum;
                Assert.Equal(1f, main.Volume, 3);

                // over full scale: the meters go past it and the peak label turns red
                Items(MainWindowHarness.Field<TileControl>(form, "containerControl1"))[0].PerformItemClick();
                // A meter value above 32768 marks a peak past full scale, and the left peak label
                // must turn red for it.
                Assert.True(await MainWindowHarness.WaitFor(() => meterL.Value > 32768 && peakL.BackColor == Color.Red), meterL.Value + " " + peakL.BackColor);
                int full = meterL.Value;
                // Both channels are expected to read the same level.
                Assert.Equal(full, meterR.Value);

                // half the volume: the meters follow, the label clears
                fader.Value = fader.Maximum / 2;
                // The meter follows the volume linearly: a full-volume reading of 40000 must
                // settle between 19901 and 20099 at half volume. At that level the label returns
                // to transparent.
                Assert.True(await MainWindowHarness.WaitFor(() => Math.Abs(meterL.Value - full / 2) < 100 && peakL.BackColor == Color.Transparent), meterL.Value + " " + peakL.BackColor);
            });
        }

        [Fact]
        public void ClosingAsksAndOnYesSavesTheLayoutAndTheMixersAndFreesTheAudio()
        {
            string dir = MainWindowHarness.NewFolder();
            WriteLayout(dir, Layout(Group("Saved group", Tile(1, "Saved tile", "a.wav", TileItemType.Wide))));
            // The mixer settings are kept under the per-user application folder, not in the layout
            // folder.
            string mixerFile = Path.Combine(MainForm.AppUserRootDirectory, "mixersettings.config");

            MainWindowHarness.WithMainWindow(new[] { "-c=" + dir }, form =>
            {
                OutputMixer main = Mixers(form)["Main"];

                // The closing prompt is answered No, so the window must stay open, visible and
                // undisposed.
                MainWindowHarness.AnswerFlyout(DialogResult.No);
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);

                PFConfig config = MainWindowHarness.AppCore<PFConfig>("Config");
                // The three files are deleted so that the checks after a Yes prove that closing
                // wrote them again.
                File.Delete(config.LayoutFile);
                File.Delete(mixerFile);
                File.Delete(MainForm.AppConfigFileNameAndPath);
                MainWindowHarness.AnswerFlyout(DialogResult.Yes);
                form.Close();
                Assert.True(form.IsDisposed);

                Assert.Contains("Saved tile", File.ReadAllText(config.LayoutFile));
                // Main's output settings are stored under its name in the config and written to
                // the application config file.
                Assert.Equal(main._StreamOutput.ToStringConfig(), config.GetOutputConfigString("Main"));
                Assert.Contains(main._StreamOutput.ToStringConfig(), File.ReadAllText(MainForm.AppConfigFileNameAndPath));
                Assert.True(File.Exists(mixerFile));
                Assert.Empty(main.MixerSources);
                // After closing, Main holds no sources and WASAPI output is stopped.
                Assert.False(Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_IsStarted());
                // BASS_Init fails when BASS is already initialized, so success here shows that
                // closing freed it; BASS is freed again for the next test.
                Assert.True(Un4seen.Bass.Bass.BASS_Init(-1, 44100, Un4seen.Bass.BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero));
                Un4seen.Bass.Bass.BASS_Free();
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void TheInfoButtonShowsItsFlyout()
        {
            MainWindowHarness.WithMainWindow(new[] { "-c=" + MainWindowHarness.NewFolder() }, form =>
            {
                bool shown = false;
                // The callback records whether the flyout was visible when it was answered.
                MainWindowHarness.AnswerFlyout(DialogResult.OK, flyout => shown = flyout.Visible);
                MainWindowHarness.Field<SimpleButton>(form, "simpleButtonInfo").PerformClick();
                Assert.True(shown);
                return Task.CompletedTask;
            });
        }

        private static int[] Sources(OutputMixer mixer)
        {
            // The copy is made under a lock on the list, so callers get a fixed array while
            // playback adds and removes sources.
            lock (mixer.MixerSources)
                return mixer.MixerSources.ToArray();
        }

        private static string State(TileItem[] items, OutputMixer mixer)
        {
            // Builds a failure message such as "True,False,False,False sources 12" that shows each
            // tile's checked state and Main's source handles.
            return string.Join(",", items.Select(i => i.Checked)) + " sources " + string.Join(",", Sources(mixer));
        }

        private static TileConfig Layout(params TileGroupConfig[] groups)
        {
            // These texts are what the layout test expects in the title label and on the tile
            // control.
            TileConfig config = new TileConfig { TopText = "Top line", SublineText = "Sub line" };
            config.Groups.AddRange(groups);
            return config;
        }

        private static TileGroupConfig Group(string text, params TileItemConfig[] items)
        {
            TileGroupConfig group = new TileGroupConfig { GroupText = text };
            group.Items.AddRange(items);
            return group;
        }

        private static TileItemConfig Tile(int id, string title, string content, TileItemType type)
        {
            // Tiles default to the "Main" output. The SubTitle comes from the id, so tile 3 gets
            // "sub 3".
            return new TileItemConfig { ID = id, MainTitle = title, SubTitle = "sub " + id, AudioContent = content, OutputTo = "Main", ItemType = type, BackgroundColor = Color.SteelBlue };
        }

        private static void WriteLayout(string dir, TileConfig config)
        {
            // The group and item types are passed as extra types to the serializer for the
            // TileConfig tree.
            var serializer = new XmlSerializer(typeof(TileConfig), new[] { typeof(TileGroupConfig), typeof(TileItemConfig) });
            using (var stream = File.Create(Path.Combine(dir, "layout.xml")))
                serializer.Serialize(stream, config);
        }

        private static TileItem[] Items(TileControl tiles)
        {
            // Groups are walked in order and their items by index, so groups [One, Two] and
            // [Three] give [One, Two, Three].
            return tiles.Groups.Cast<TileGroup>().SelectMany(g => Enumerable.Range(0, g.Items.Count).Select(i => g.Items[i])).ToArray();
        }

        private static Dictionary<string, OutputMixer> Mixers(MainForm form)
        {
            // The private mixer dictionary is keyed by output name, such as "Main".
            return MainWindowHarness.Field<Dictionary<string, OutputMixer>>(form, "_MixerList");
        }
    }
}
