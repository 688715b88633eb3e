using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using VelriFen.RemoteControl;
using Xunit;

namespace VelriFen.Tests
{
    /// <summary>
    /// One window started with -remoteport and -remotecontrol pointing at itself: it is the
    /// remote-control server and its own client, joined over TCP on 127.0.0.1.
    /// </summary>
    [Collection("MainWindow")]
    public class RemoteControlTests
    {
        private const string Password = "remote-test";

        private static PFConfig Config => MainWindowHarness.AppCore<PFConfig>("Config");

        private static string Url(int port)
        {
            return "tcpex://127.0.0.1:" + port + "/VelriFenRemoteControlPlayoutServer";
        }

        // A layout with tile 1 playing a WAV on a local output and tile 2 sending tile 1 to the remote
        // station. No UpdateCheckURL: the client's HandleRemoteCommand then has nothing to
        // check and does not dispatch the update on to itself again.
        private static string Layout()
        {
            string dir = MainWindowHarness.NewFolder();
            var group = new TileGroupConfig { GroupText = "Remote" };
            group.Items.Add(new TileItemConfig { ID = 1, OutputTo = "Main", MainTitle = "Local", AudioContent = MainWindowHarness.WriteWav(Path.Combine(dir, "tone.wav"), 30) });
            group.Items.Add(new TileItemConfig { ID = 2, OutputTo = "Remote", MainTitle = "Remote", AudioContent = "1" });
            var config = new TileConfig();
            config.Groups.Add(group);
            using (FileStream stream = File.Create(Path.Combine(dir, "layout.xml")))
            {
                new XmlSerializer(typeof(TileConfig), new[] { typeof(TileGroupConfig), typeof(TileItemConfig) }).Serialize(stream, config);
            }
            return dir;
        }

        private static void WithSelfControlledWindow(System.Func<MainForm, int, Task> body)
        {
            string previous = Config.REMOTE_TCPServerPassword;
            Config.REMOTE_TCPServerPassword = Password;
            int port = MainWindowHarness.FreePort();
            MainForm window = null;
            try
            {
                MainWindowHarness.WithMainWindow(new[] { "-c=" + Layout(), "-remoteport=" + port, "-remotecontrol=" + Url(port) }, async form =>
                {
                    window = form;
                    SimpleButton connect = MainWindowHarness.Field<SimpleButton>(form, "buttonConnectRemoteHost");
                    Assert.True(await MainWindowHarness.WaitFor(() => connect.ImageIndex == 14 && MainForm.RemoteProxy != null && !MainWindowHarness.Field<bool>(form, "_isTryingToConnect"), 15000), "the client did not log on");
                    await body(form, port);
                });
            }
            finally
            {
                // The server outlives the closed window otherwise, as it does until the program ends.
                if (window != null)
                    MainWindowHarness.Field<RemoteControlPlayoutServer>(window, "RemoteControlServer")?.Dispose();
                Config.REMOTE_TCPServerPassword = previous;
            }
        }

        [Fact]
        public void ARemoteTilePlaysAndStopsTheServersTileAndTheUpdateDispatchReachesTheClient()
        {
            WithSelfControlledWindow(async (form, port) =>
            {
                TileControl tiles = MainWindowHarness.Field<TileControl>(form, "containerControl1");
                TileItem local = (TileItem)tiles.Groups[0].Items[0];
                TileItem remote = (TileItem)tiles.Groups[0].Items[1];
                // The station's first output, "Main" unless saved settings name others.
                KeyValuePair<string, OutputMixer> output = MainWindowHarness.Field<Dictionary<string, OutputMixer>>(form, "_MixerList").First();
                ((TileItemConfig)local.Tag).OutputTo = output.Key;
                OutputMixer main = output.Value;

                remote.PerformItemClick();
                Assert.True(await MainWindowHarness.WaitFor(() => remote.Checked && local.Checked && main.MixerSources.Count == 1, 15000), "the server's tile 1 did not play");

                remote.PerformItemClick();
                Assert.True(await MainWindowHarness.WaitFor(() => !remote.Checked && !local.Checked && main.MixerSources.Count == 0, 15000), "the server's tile 1 did not stop");

                RemoteControlPlayoutServer server = MainWindowHarness.Field<RemoteControlPlayoutServer>(form, "RemoteControlServer");
                Assert.Equal("OK", await Task.Run(() => server.DispatchCommand("UPDT:")));

                // The update command names an update file of the same version: the client reloads its
                // layout, and builds the tiles on the window's thread.
                string dir = MainWindowHarness.Field<string>(form, "_configDirectory");
                File.WriteAllText(Path.Combine(dir, "layout.xml"), File.ReadAllText(Path.Combine(dir, "layout.xml")).Replace(">Local<", ">Reloaded<"));
                File.WriteAllText(Path.Combine(dir, "update.xml"), "<configurationfile><version>0</version><path></path></configurationfile>");
                Thread window = Thread.CurrentThread;
                bool elsewhere = false;
                tiles.ControlAdded += (s, e) => elsewhere |= Thread.CurrentThread != window;
                Assert.Equal("OK", await Task.Run(() => server.DispatchCommand("UPDT:" + new System.Uri(Path.Combine(dir, "update.xml")).AbsoluteUri)));
                Assert.True(await MainWindowHarness.WaitFor(() => tiles.Groups.Count == 1 && ((TileItemConfig)tiles.Groups[0].Items[0].Tag).MainTitle == "Reloaded" && !Application.OpenForms.OfType<WaitForm1>().Any(), 15000), "the client did not reload its layout");
                Assert.False(elsewhere, "tiles were built on another thread");
            });
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheConnectButtonShowsIt()
        {
            WithSelfControlledWindow(async (form, port) =>
            {
                // Both ends share one AppCore.Config here, so the client's own connect routine is
                // handed the other password it would read on another station.
                SimpleButton connect = MainWindowHarness.Field<SimpleButton>(form, "buttonConnectRemoteHost");
                typeof(MainForm).GetMethod("TryConnectRemoteHost", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Url(port) + "/", "wrong" });

                Assert.True(await MainWindowHarness.WaitFor(() => connect.ImageIndex == 13, 15000), "the refused logon did not show");
                Assert.Equal("Invalid password", connect.ToolTip);
                Assert.Null(MainForm.Connection);
                Assert.Null(MainForm.RemoteProxy);

                // The connect button logs on again with the right password; the button is redrawn on
                // the window's thread only.
                Thread window = Thread.CurrentThread;
                bool elsewhere = false;
                connect.Invalidated += (s, e) => elsewhere |= Thread.CurrentThread != window;
                connect.PerformClick();
                Assert.True(await MainWindowHarness.WaitFor(() => connect.ImageIndex == 14 && MainForm.RemoteProxy != null && !MainWindowHarness.Field<bool>(form, "_isTryingToConnect"), 15000), "the client did not log on again");
                Assert.Equal(string.Empty, connect.ToolTip);
                Assert.False(elsewhere, "the button was redrawn on another thread");
            });
        }
    }
}
