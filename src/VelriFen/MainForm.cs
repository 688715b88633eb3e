/*
 * Runs a full-screen tile board whose tiles start and stop audio on named output mixers or on a
 * remote playout host, with a fader and peak meter for the "Main" mixer. The constructor reads
 * command-line switches and builds mixers, Load reads the XML tile layout, and Shown checks for a
 * newer configuration package. Tile clicks go through ManagedTileItemPlay and
 * StartTileItemPlayback, which record the playing tile for each output in _mixerCurrentPlay so
 * that the end-of-stream callback can start it again. Design, save and package buttons write the
 * layout back, and closing saves the mixer settings and frees audio.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using VelriFen.RemoteControl;
using VelriFen.UI;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Nfx;
using Zyan.Communication;
using Zyan.Communication.Protocols.Tcp;
using Zyan.Communication.Security;

namespace VelriFen
{
    /// <summary>
    /// Most state lives in instance fields used on the UI thread. StartTileItemPlayback and the
    /// BASS end callback run on pool threads and also read _MixerList and _mixerCurrentPlay.
    /// HandleAudioPlayback reaches the controls only through Invoke.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// Shared tag-reader worker, created once per process; MainForm_FormClosing clears and
        /// disposes it.
        /// </summary>
        public static EntryTagReaderWorker TagReader2 = new EntryTagReaderWorker("TagReader2", ThreadPriority.Normal, 500);
        /// <summary>
        /// Only the major and minor parts are used: ToString(2) gives "4.0" for
        /// ApplicationNameAndVersion and for the name of the per-user data folder.
        /// </summary>
        public static readonly Version INTERNALVERSION = new Version(4, 0);
        public static string COPYRIGHTSTRING = "(C) 2000-2026 Example Audio";

        /// <summary>
        /// A tile whose OutputTo equals this value plays on the remote host through RemoteProxy.
        /// StartTileItemPlayback tests for this value before it looks for a local mixer, so a local
        /// mixer with this name would never receive tiles.
        /// </summary>
        private const string RemoteMixerOutput = "Remote";
        /// <summary>
        /// Command prefix sent to remote clients before an update check and parsed again in
        /// HandleRemoteCommand. Its Substring(5) there depends on this prefix having five
        /// characters.
        /// </summary>
        private const string UpdateCommand = "UPDT:";
        /// <summary>
        /// Effect type attached to the Main mixer stream in InitializeMixer; UpdatePLM reads the
        /// effect's parameters into _plm through the returned handle.
        /// </summary>
        private const BASSFXType PeakLevelMeterFX = (BASSFXType)132128;

        /// <summary>
        /// Holds a directory even though the initial value ends in .xml: the constructor replaces
        /// it, and the layout file is this directory combined with _configFile. It changes again
        /// when a save asks for a new folder or when a package is created.
        /// </summary>
        private string _configDirectory = "config.xml";
        /// <summary>
        /// File name of the tile layout inside _configDirectory, used both when the XML is read and
        /// when it is written.
        /// </summary>
        private string _configFile = "layout.xml";
        /// <summary>
        /// Mixers keyed by name, such as "Main". AddMixer refuses a name that already exists and a
        /// device that is not present. The FormClosing handler stores each mixer's settings under
        /// its key.
        /// </summary>
        internal Dictionary<string, OutputMixer> _MixerList = new Dictionary<string, OutputMixer>();
        /// <summary>
        /// Mixer that the fader and peak meter follow, and that receives tiles with an empty
        /// OutputTo. Only InitializeMixer sets it, so it stays null when no "Main" mixer exists.
        /// </summary>
        private OutputMixer _currentMixer = null;
        /// <summary>
        /// Handle of the peak-level effect on _currentMixer. A value of 0 means there is no meter,
        /// and UpdatePLM then returns at once.
        /// </summary>
        private int _plmHandle = 0;
        /// <summary>
        /// Parameter block filled by BASS_FXGetParameters. fPeak index 0 feeds the left meter and
        /// index 1 the right meter.
        /// </summary>
        private BASS_NFX_PLM _plm = new BASS_NFX_PLM(2);
        /// <summary>
        /// Peak shown last for each channel. It is kept between ticks so it can decay by halves
        /// while the effect reports silence.
        /// </summary>
        private float[] _peakLevel = new float[2];
        /// <summary>
        /// Meter values on the 0..32768 scale that the PeakMeter controls use as their Maximum.
        /// </summary>
        private int[] _level = new int[2];
        /// <summary>
        /// Mixer volume read on each tick so the meter shows the level after the fader.
        /// </summary>
        private float _mixerVolume = 0;
        /// <summary>
        /// Tile whose audio is playing on each output, keyed by the tile's OutputTo; the empty
        /// string stands for the current mixer. HandleAudioPlayback starts the stored tile again
        /// when its stream ends, and a null value means nothing is restarted. Pool threads write to
        /// it, so it is a concurrent dictionary.
        /// </summary>
        private ConcurrentDictionary<string, TileItemConfig> _mixerCurrentPlay = new ConcurrentDictionary<string, TileItemConfig>();
        /// <summary>
        /// Kept in a field so the delegate given to BASS_ChannelSetSync stays reachable for as long
        /// as native code may still call it.
        /// </summary>
        private SYNCPROC _soundEndSyncProcedure = null;
        /// <summary>
        /// Proxy from the "proxy" switch. An empty value leaves WebClient downloads without a
        /// custom proxy. A non-empty value is also passed to MyProxy for update downloads.
        /// </summary>
        private string _httpProxy = string.Empty;
        /// <summary>
        /// TCP port for the local remote-control server; the "remoteport" switch overwrites it.
        /// </summary>
        private int _REMOTE_TCPListenPort = 9142;
        /// <summary>
        /// Server that other instances connect to. It is null when no server exists, and its
        /// IsStarted value decides the button image in UpdateRemotePlayoutServerStatus.
        /// </summary>
        internal RemoteControlPlayoutServer RemoteControlServer = null;
        /// <summary>
        /// Client connection to a remote host. Null means disconnected, and several handlers use a
        /// null value to stop retrying.
        /// </summary>
        public static ZyanConnection Connection { get; private set; }
        /// <summary>
        /// Proxy for the remote service; PlayOnRemote and StopOnRemote report failure when it is
        /// null.
        /// </summary>
        public static IVelriFenPlayoutService RemoteProxy { get; private set; }
        /// <summary>
        /// Credentials built in TryConnectRemoteHost. NewLogonNeededRouter hands them out again
        /// whenever the connection needs a new logon.
        /// </summary>
        private static Hashtable ConnectionProperties { get; set; }
        /// <summary>
        /// Remote host URL from the "remotecontrol" switch, made to end with a slash. While it is
        /// empty, no reconnect polling is started.
        /// </summary>
        private string _REMOTE_TCPServerUrl = string.Empty;
        /// <summary>
        /// Guard so that only one TryConnectRemoteHost attempt runs at a time.
        /// </summary>
        private bool _isTryingToConnect = false;
        /// <summary>
        /// Set by the "extra" switch, and SetDesignMode may clear it after the password prompt. It
        /// allows tile dragging and shows the design, save and package buttons.
        /// </summary>
        private bool _allowDrag = false;

        private IContainer components;
        /// <summary>
        /// Tile grid. Its Tag holds the loaded TileConfig, which many methods read as the current
        /// configuration and which ClearRootGroup resets to null.
        /// </summary>
        private TileControl containerControl1;
        private LabelControl labelTitle;
        private PanelControl panelControlTop;
        private SimpleButton simpleButtonClose;
        /// <summary>
        /// Volume fader for _currentMixer; Value divided by Maximum gives the volume fraction.
        /// </summary>
        private AVFader AVFader1;
        private PeakMeter peakMeterL;
        private PeakMeter peakMeterR;
        private PeakMeter peakMeterScale;
        private LabelControl labelChannelR;
        private LabelControl labelChannelL;
        private LabelControl labelPeakR;
        private LabelControl labelPeakL;
        /// <summary>
        /// Ticks every 70 ms once InitializeMixer has enabled it, and calls UpdatePLM on each tick.
        /// </summary>
        private System.Windows.Forms.Timer timerPLM;
        private LabelControl labelVolume;
        private SimpleButton simpleButtonInfo;
        private SimpleButton simpleButtonSettings;
        private SimpleButton simpleButtonUpdateConfiguration;
        private SimpleButton simpleButtonRemoteControl;
        /// <summary>
        /// Shared icons chosen by index in code: 0 ok and 1 error in flyouts, 10 to 12 for the
        /// server states and 13 or 14 for the connection states.
        /// </summary>
        private SharedImageCollection imageCollection1;
        private SimpleButton buttonConnectRemoteHost;
        /// <summary>
        /// Fires every 13 s to retry a lost remote connection. A successful connect or
        /// DisconnectRemoteHost with reconnectFlag switches it on.
        /// </summary>
        private System.Windows.Forms.Timer _probeTimer;
        private SimpleButton simpleButtonDesign;
        private SimpleButton simpleButtonPackage;
        private SimpleButton simpleButtonSave;

        /// <summary>
        /// Program name followed by the two-part version, ending for example in " 4.0".
        /// </summary>
        public static string ApplicationNameAndVersion
        {
            get { return "VelriFen Playout " + INTERNALVERSION.ToString(2); }
        }

        /// <summary>
        /// Per-user folder under Application.UserAppDataPath, named after the program and its
        /// two-part version, so each major.minor version keeps its own settings.
        /// </summary>
        private static string AppData_Folder
        {
            get { return Path.Combine(Application.UserAppDataPath, "VelriFen Playout " + INTERNALVERSION.ToString(2)); }
        }

        /// <summary>
        /// Resolved to a full path and created on first access, so callers can write into it
        /// straight away; mixersettings.config lives here.
        /// </summary>
        public static string AppUserRootDirectory
        {
            get
            {
                string folder = Path.GetFullPath(AppData_Folder);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string AppNameWithoutExtension
        {
            get { return Path.GetFileNameWithoutExtension(Application.ExecutablePath); }
        }

        /// <summary>
        /// Config file in the user folder, named after the executable: a program Player.exe gives
        /// Player.config.
        /// </summary>
        public static string AppConfigFileNameAndPath
        {
            get { return Path.Combine(AppUserRootDirectory, AppNameWithoutExtension + ".config"); }
        }

        /// <summary>
        /// Order matters here. InitializeComponent must run before any control is touched, mixers
        /// are built only when audio has started, and ReadConfigSettings runs last to set the BASS
        /// options. The switches read are c, displayindex, remoteport, remotecontrol, proxy, device
        /// and extra.
        /// </summary>
        public MainForm(Arguments CommandLine)
        {
            // A "c" switch names the configuration directory. Without it, the directory is a
            // folder called config.xml next to the executable, so the layout is read from
            // config.xml\layout.xml there.
            if (CommandLine["c"] != null)
                _configDirectory = Path.GetFullPath(CommandLine["c"]);
            else
                _configDirectory = Path.Combine(Application.StartupPath, "config.xml");

            ld.AppCore.MainWindow = this;
            InitializeComponent();
            if (CommandLine["displayindex"] != null)
            {
                try
                {
                    // displayindex counts from 1: a value of 2 selects Screen.AllScreens[1]. An
                    // index outside the screen list throws, and the catch keeps the default
                    // location.
                    int validDisplayIndex = 1;
                    if (Int32.TryParse(CommandLine["displayindex"], out validDisplayIndex))
                    {
                        Location = Screen.AllScreens[validDisplayIndex - 1].WorkingArea.Location;
                    }
                }
                catch { }

            }

            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;

            Thread.CurrentThread.Name = "VelriFen Playout";

            // Mixers are built only when audio starts. Otherwise _MixerList stays empty and Load
            // hides the volume controls.
            if (ld.AppCore.InitAudio())
            {
                // Stored mixer settings are loaded first, because AddMixer applies them to each
                // mixer as it is created.
                ReadMixerSettings();
                AddMixers();

                // A default "Main" mixer is tried when no configured output could be opened, or,
                // outside remote-port mode, when none of the mixers is called "Main".
                // AddDefaultMixer still adds nothing if its device index is already in use.
                if ((_MixerList.Count == 0) || ((CommandLine["remoteport"] == null) && (GetMixerByName("Main") == null)))
                {
                    AddDefaultMixer();
                }
            }

            _soundEndSyncProcedure = new SYNCPROC(SoundEndCallback);

            // A port that does not parse leaves _REMOTE_TCPListenPort at 0, the value TryParse
            // writes on failure. In that case neither the server nor its button is shown.
            if ((CommandLine["remoteport"] != null) && (Int32.TryParse(CommandLine["remoteport"], out _REMOTE_TCPListenPort)))
            {
                simpleButtonRemoteControl.Visible = true;
                CreateRemoteControlServer();
            }

            // The switch shows the connect button even when its value is empty; only a non-empty
            // URL starts a connection attempt here.
            if (CommandLine["remotecontrol"] != null)
            {
                _REMOTE_TCPServerUrl = CommandLine["remotecontrol"];
                buttonConnectRemoteHost.Visible = true;
                if (!string.IsNullOrEmpty(_REMOTE_TCPServerUrl))
                {
                    // A trailing slash is added when missing, and later reconnects use the same
                    // normalised URL.
                    if (!_REMOTE_TCPServerUrl.EndsWith("/"))
                        _REMOTE_TCPServerUrl = _REMOTE_TCPServerUrl + "/";

                    TryConnectRemoteHost(_REMOTE_TCPServerUrl, ld.AppCore.Config.REMOTE_TCPServerPassword);
                }
            }

            if (CommandLine["proxy"] != null)
            {
                _httpProxy = CommandLine["proxy"];
                // A single "-" clears any BASS network proxy; any other value is given to BASS as
                // the proxy.
                if (_httpProxy == "-")
                    Un4seen.Bass.Bass.BASS_SetConfigString(BASSConfig.BASS_CONFIG_NET_PROXY, null);
                else
                    Un4seen.Bass.Bass.BASS_SetConfigString(BASSConfig.BASS_CONFIG_NET_PROXY, _httpProxy);
            }

            if (CommandLine["device"] != null)
            {
                // The device switch is given to BASS as its network agent string.
                Un4seen.Bass.Bass.BASS_SetConfigString(BASSConfig.BASS_CONFIG_NET_AGENT, CommandLine["device"]);
            }

            // Any "extra" switch, whatever its value, asks for design mode; SetDesignMode on Load
            // still requires the password.
            _allowDrag = CommandLine["extra"] != null;
            ReadConfigSettings();
        }

        /// <summary>
        /// The XML layout is read first so the background and the tiles both come from it.
        /// SetDesignMode runs before SetItems because SetItems reads _allowDrag for the drag
        /// options. The volume controls and the meter appear only when a "Main" mixer exists.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            TileConfig tileConfig = ReadConfigurationXML();
            SetBackground(tileConfig);
            SetDesignMode();
            SetItems(tileConfig);
            OutputMixer mixer = GetMixerByName("Main");
            if (mixer != null)
            {
                ShowVolumeControls(true);
                InitializeMixer(mixer);
                return;
            }

            ShowVolumeControls(false);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Focus goes to the tile grid, so the grid receives keyboard input once the window is
            // visible.
            containerControl1.Focus();

            // The check runs with initial set to true, so when no newer package arrives the tiles
            // already built by Load are kept as they are.
            if (containerControl1.Tag is TileConfig)
            {
                string updateCheckUrl = ((TileConfig)containerControl1.Tag).UpdateCheckURL;
                CheckForNewConfiguration(updateCheckUrl, true);
            }
        }

        public void SetBusy(bool busy)
        {
        }

        public void SetStatusText(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetStatusText), new object[] { text });
            }
        }

        /// <summary>
        /// Copies configuration values into BassNet and into global BASS settings. It runs from the
        /// constructor and again after the options dialog, so changed values take effect without a
        /// restart.
        /// </summary>
        private void ReadConfigSettings()
        {
            BassNet.UseBrokenLatin1Behavior = ld.AppCore.Config.UseBrokenLatin1;
            BassNet.UseRiffInfoUTF8 = ld.AppCore.Config.UseRiffInfoUTF8;
            Un4seen.Bass.Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_UPDATEPERIOD, ld.AppCore.Config.AUDIO_UpdatePeriod);
            Un4seen.Bass.Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_NET_BUFFER, ld.AppCore.Config.AUDIO_NetworkBufferLength);
            Un4seen.Bass.Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_NET_PREBUF, ld.AppCore.Config.AUDIO_NetworkPreBuffer);
            Un4seen.Bass.Bass.BASS_SetConfig(BASSConfig.BASS_CONFIG_VERIFY, ld.AppCore.Config.AUDIO_ConfigFormatVerify);
        }

        /// <summary>
        /// The close is cancelled unless the user picks Yes. When it goes ahead, each teardown step
        /// has its own try, so a failure in one step still lets the rest run: tag reader, tile
        /// layout, tiles and playback, mixer settings, audio and the VST cache.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FlyoutAction flyoutAction = new FlyoutAction();
            flyoutAction.Caption = "Close Application";
            flyoutAction.Description = "Do you really want to close the application?";
            // CanCloseFlyout is the predicate given to FlyoutDialog.Show; it answers false only
            // for a Cancel result.
            Predicate<System.Windows.Forms.DialogResult> predicate = new Predicate<System.Windows.Forms.DialogResult>(CanCloseFlyout);
            FlyoutCommand flyoutCommand = new FlyoutCommand();
            flyoutCommand.Text = "Yes";
            flyoutCommand.Result = System.Windows.Forms.DialogResult.Yes;
            FlyoutCommand flyoutCommand1 = new FlyoutCommand();
            flyoutCommand1.Text = "No";
            flyoutCommand1.Result = System.Windows.Forms.DialogResult.No;
            flyoutAction.Commands.Add(flyoutCommand);
            flyoutAction.Commands.Add(flyoutCommand1);
            flyoutAction.Image = imageCollection1.ImageSource.Images[5];
            FlyoutProperties flyoutProperty = new FlyoutProperties();
            flyoutProperty.ButtonSize = new Size(100, 40);
            flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
            flyoutProperty.Style = FlyoutStyle.Popup;
            // Any result other than Yes cancels the close.
            if (FlyoutDialog.Show(this, flyoutAction, flyoutProperty, predicate) == System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

            if (!e.Cancel)
            {
                try
                {
                    // The shared tag reader is cleared before it is disposed.
                    TagReader2.Clear();
                    TagReader2.Dispose();
                }
                catch { }

                try
                {
                    // The tile control's own layout goes to the LayoutFile from the configuration,
                    // which is separate from the XML tile configuration in _configDirectory.
                    containerControl1.SaveLayoutToXml(ld.AppCore.Config.LayoutFile);
                }
                catch { }

                // Fades out every playing source and removes all tiles while the mixers still run.
                ClearRootGroup();

                try
                {
                    foreach (KeyValuePair<string, OutputMixer> mixer in _MixerList)
                    {
                        OutputMixer m = mixer.Value;

                        try
                        {
                            // MixerSettingGet receives the settings entry stored under the mixer's
                            // name; this is the counterpart of the MixerSettingSet call in
                            // AddMixer. All entries are saved together further down.
                            m.MixerSettingGet(MixerSettings.GetSetting(mixer.Key));
                        }
                        catch { }

                        try
                        {
                            // The mixer's _StreamOutput is handed to SetOutputConfigString; at
                            // start-up AddMixers builds mixers from the OutputConfigs entries.
                            ld.AppCore.Config.SetOutputConfigString(mixer.Value._StreamOutput);
                        }
                        catch { }

                        try
                        {
                            // Each mixer is stopped after its settings have been taken, so what is
                            // saved reflects the running mixer.
                            m.MixerStop();
                        }
                        catch { }
                    }

                    // Written to the same mixersettings.config file that ReadMixerSettings loads
                    // at start-up.
                    MixerSettings.Save(new ProfileConfig(Path.Combine(AppUserRootDirectory, "mixersettings.config")));
                }
                catch { }

                try
                {
                    // Audio is freed only after every mixer has been stopped in the loop above.
                    ld.AppCore.FreeAudio();
                }
                catch { }

                try
                {
                    ld.AppCore.ClearVstInfoCache();
                }
                catch { }
            }
        }

        /// <summary>
        /// A null configuration means no readable XML. In that case the built-in background
        /// resource is drawn over the form's current back colour.
        /// </summary>
        private void SetBackground(TileConfig configuration)
        {
            if (configuration != null)
            {
                Image image = null;
                try
                {
                    // A missing or unreadable image leaves image null, so only the colour fill is
                    // used.
                    image = Un4seen.Bass.Utils.GetImageFromFile(configuration.BackgroundImage);
                }
                catch { }
                // The source image is drawn into a new bitmap, so it can be disposed right after.
                ApplyBackground(CreateBackgroundImage(image, configuration.BackgroundColor), configuration.BackgroundColor);
                if (image != null)
                    image.Dispose();
                return;
            }

            ApplyBackground(CreateBackgroundImage(VelriFen.Properties.Resources.Background, BackColor), BackColor);
        }

        /// <summary>
        /// Color.Empty keeps the current colours and changes only the image. Otherwise the form,
        /// the grid, the fader, the meters and their labels all take the colour, so the meter area
        /// blends with the background.
        /// </summary>
        private void ApplyBackground(Image image, Color color)
        {
            if (color != Color.Empty)
            {
                BackColor = color;
                containerControl1.BackColor = color;
                AVFader1.BackColor = color;
                labelVolume.BackColor = color;
                labelPeakL.BackColor = color;
                labelPeakR.BackColor = color;
                labelChannelL.BackColor = color;
                labelChannelR.BackColor = color;
                peakMeterScale.BackColor = color;
                peakMeterScale.ColorDim = color;
                peakMeterL.BackColor = color;
                peakMeterR.BackColor = color;
            }
            // The new image is set first and the old one disposed afterwards, so the control never
            // holds a disposed image.
            Image previous = containerControl1.BackgroundImage;
            containerControl1.BackgroundImage = image;
            if (previous != null)
                previous.Dispose();
        }

        /// <summary>
        /// Builds an image the size of the tile area: the colour fills it and the picture is placed
        /// at the bottom-left corner. Example: a 604-pixel-high area and a 200-pixel-high picture
        /// put the picture at y = 404. A taller picture starts above the top and is clipped.
        /// </summary>
        private Image CreateBackgroundImage(Image image, Color color)
        {
            Rectangle clientRectangle = containerControl1.ClientRectangle;
            Bitmap bitmap = new Bitmap(clientRectangle.Width, clientRectangle.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, new Rectangle(Point.Empty, bitmap.Size));
                }
                if (image != null)
                    graphics.DrawImage(image, 0, clientRectangle.Bottom - image.Height);
            }
            return bitmap;
        }

        /// <summary>
        /// A missing or unreadable settings file is ignored, and mixers then start without stored
        /// settings.
        /// </summary>
        private void ReadMixerSettings()
        {
            try
            {
                string settingsFile = Path.Combine(AppUserRootDirectory, "mixersettings.config");
                if (File.Exists(settingsFile))
                {
                    MixerSettings.Load(new ProfileConfig(settingsFile));
                }
            }
            catch { }
        }

        /// <summary>
        /// Entries with an empty name or value are skipped. An entry whose string cannot be parsed,
        /// or whose device cannot be opened, is skipped without stopping the loop.
        /// </summary>
        private void AddMixers()
        {
            foreach (KeyValuePair<string, string> outputConfig in ld.AppCore.Config.OutputConfigs)
            {
                try
                {
                    if (!string.IsNullOrEmpty(outputConfig.Key) && !string.IsNullOrEmpty(outputConfig.Value))
                    {
                        OutputDeviceConfig config = OutputDeviceConfig.FromStringConfig(outputConfig.Value);
                        // The dictionary key, not any name inside the stored string, becomes the
                        // mixer name.
                        config.Name = outputConfig.Key;
                        AddMixer(config);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Takes the index of the first enabled default WASAPI output, or index 0 when none is
        /// marked default, and adds "Main" on it only if no mixer already uses that device index.
        /// Example: devices [A, B(default)] give index 1; if a configured mixer already plays on
        /// device 1, nothing is added.
        /// </summary>
        private void AddDefaultMixer()
        {
            OutputDeviceConfig config = null;
            int defaultDevice = 0;
            int index = 0;
            bool deviceInUse;
            foreach (WASAPI_DEVICE device in ld.AppCore.WasapiOutputDevices)
            {
                if ((device.WasapiDeviceInfo != null) && device.WasapiDeviceInfo.IsEnabled && device.WasapiDeviceInfo.IsDefault)
                {
                    defaultDevice = index;
                    break;
                }
                index++;
            }

            deviceInUse = false;
            foreach (KeyValuePair<string, OutputMixer> mixer in _MixerList)
            {
                // Device indexes are compared, not device names, so the same position in
                // WasapiOutputDevices counts as the same device.
                if (mixer.Value._StreamOutput.Device == defaultDevice)
                {
                    deviceInUse = true;
                    break;
                }
            }

            if (!deviceInUse)
            {
                // Fixed defaults: WASAPI at 44100 Hz on the chosen device, named "Main" so Load
                // attaches the fader and meter to it.
                config = new OutputDeviceConfig("Main", DriverModelType.WASAPI, 44100, true, false, true, false, false, defaultDevice, 0, string.Empty, false);
                AddMixer(config);
            }
        }

        /// <summary>
        /// Returns null for an unknown name. A null name also ends in the catch instead of
        /// throwing.
        /// </summary>
        internal OutputMixer GetMixerByName(string name)
        {
            try
            {
                return _MixerList[name];
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Finds the mixer that currently holds the channel as a source; the first match wins, and
        /// null means no mixer holds it. The end-of-stream handler uses it to learn which output
        /// has finished.
        /// </summary>
        internal string FindMixerNameByItem(int channel)
        {
            string name = null;
            foreach (KeyValuePair<string, OutputMixer> mixer in _MixerList)
            {
                if (mixer.Value.IsMixerSource(channel))
                {
                    name = mixer.Key;
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Adds a mixer only when the name is new and the configured device index points to an
        /// enabled, plugged-in WASAPI output. The index is the position in WasapiOutputDevices. A
        /// mixer added here is initialised, started and given its stored settings before it is
        /// registered.
        /// </summary>
        internal bool AddMixer(OutputDeviceConfig config)
        {
            if ((config == null) || string.IsNullOrEmpty(config.Name))
                return false;

            if (_MixerList.ContainsKey(config.Name))
                return false;

            OutputMixer mixer = new OutputMixer();
            bool deviceAvailable = false;
            int index = 0;
            foreach (WASAPI_DEVICE device in ld.AppCore.WasapiOutputDevices)
            {
                // An index past the end of the list never matches, so the method returns false.
                if ((index == config.Device) && (device.WasapiDeviceInfo != null) && device.WasapiDeviceInfo.IsEnabled && !device.WasapiDeviceInfo.IsUnplugged)
                {
                    deviceAvailable = true;
                    break;
                }
                index++;
            }

            if (!deviceAvailable)
                return false;

            mixer.MixerInit(config);
            mixer.MixerStart();
            mixer.MixerSettingSet(MixerSettings.GetSetting(config.Name));
            _MixerList.Add(config.Name, mixer);
            return true;
        }

        /// <summary>
        /// Stops the mixer, drops it from _MixerList and removes its stored output string. A
        /// failure while stopping does not prevent the removal.
        /// </summary>
        internal bool RemoveMixer(string name)
        {
            OutputMixer mixer = GetMixerByName(name);
            if (mixer == null)
                return false;

            try
            {
                mixer.MixerStop();
            }
            catch { }
            _MixerList.Remove(name);
            ld.AppCore.Config.RemoveOutputConfigString(name);
            return true;
        }

        private void ShowVolumeControls(bool visible)
        {
            AVFader1.Visible = visible;
            labelVolume.Visible = visible;
            labelPeakL.Visible = visible;
            labelPeakR.Visible = visible;
            labelChannelL.Visible = visible;
            labelChannelR.Visible = visible;
            peakMeterScale.Visible = visible;
            peakMeterScale.Visible = visible;
            peakMeterL.Visible = visible;
            peakMeterR.Visible = visible;
        }

        /// <summary>
        /// Sets the mixer volume to 0.75 and the fader to Maximum × 0.75 so both agree. It then
        /// attaches the peak-level effect to the mixer stream and starts the meter timer.
        /// BASS_ChannelSetFX returns 0 on failure, and UpdatePLM treats 0 as no meter.
        /// </summary>
        private void InitializeMixer(OutputMixer mixer)
        {
            _currentMixer = mixer;
            if (_currentMixer != null)
            {
                mixer.Volume = 0.75f;
                AVFader1.Value = AVFader1.Maximum * _currentMixer.Volume;
                _plmHandle = Bass.BASS_ChannelSetFX(_currentMixer.MixerStream, PeakLevelMeterFX, 0);
                timerPLM.Enabled = true;
            }
        }

        /// <summary>
        /// The fader position maps linearly to volume: a Value of 50 with a Maximum of 100 gives
        /// 0.5.
        /// </summary>
        private void AVFader1_PositionChanged(object sender, AVFader.AVFaderValueEventArgs e)
        {
            if (_currentMixer != null)
                _currentMixer.Volume = (float)(AVFader1.Value / AVFader1.Maximum);
        }

        private void timerPLM_Tick(object sender, EventArgs e)
        {
            UpdatePLM();
        }

        /// <summary>
        /// Turns the latest peak readings into meter values. A non-zero reading on either channel
        /// replaces the held peaks. While both readings are zero, each held peak halves on every
        /// tick (0.8, 0.4, 0.2 ...), so the bar falls away instead of dropping at once. A failed
        /// parameter read clears both peaks.
        /// </summary>
        public void UpdatePLM()
        {
            // With no meter effect or no current mixer, the meter values are left as they are.
            if ((_plmHandle == 0) || (_currentMixer == null))
                return;

            if (Bass.BASS_FXGetParameters(_plmHandle, _plm))
            {
                if (_plm.fPeak[0] != 0 || _plm.fPeak[1] != 0)
                {
                    _peakLevel[0] = _plm.fPeak[0];
                    _peakLevel[1] = _plm.fPeak[1];
                }
                else
                {
                    if (_peakLevel[0] > 0)
                        _peakLevel[0] = _peakLevel[0] / 2f;
                    else if (_peakLevel[0] < 0.0005f)
                        _peakLevel[0] = 0;

                    if (_peakLevel[1] > 0)
                        _peakLevel[1] = _peakLevel[1] / 2f;
                    else if (_peakLevel[1] < 0.0005f)
                        _peakLevel[1] = 0;
                }
            }
            else
            {
                _peakLevel[0] = 0;
                _peakLevel[1] = 0;
            }

            // Peaks are scaled by the mixer volume, so the meter follows the fader.
            _mixerVolume = _currentMixer.Volume;

            // Example: a peak of 0.9 at volume 0.75 gives 32768 × 0.675 = 22118.4, and the cast
            // keeps 22118.
            _level[0] = (int)(32768 * _peakLevel[0] * _mixerVolume);
            _level[1] = (int)(32768 * _peakLevel[1] * _mixerVolume);

            peakMeterL.Value = _level[0];
            peakMeterR.Value = _level[1];


            // Above 32768, when peak times volume exceeds 1.0, the marker turns red. From 32022,
            // the Band3_UpperValue of the meters, it turns orange. Below that it is set to
            // transparent only when it is not transparent already. Example: peak 1.0 at volume 1.0
            // gives exactly 32768, which shows orange, not red.
            if (_level[0] > 32768)
            {
                labelPeakL.BackColor = Color.Red;
            }
            else
            {
                if (_level[0] >= 32022)
                {
                    labelPeakL.BackColor = Color.Orange;
                }
                else if (labelPeakL.BackColor != Color.Transparent)
                {
                    labelPeakL.BackColor = Color.Transparent;
                }
            }

            if (_level[1] > 32768)
            {
                labelPeakR.BackColor = Color.Red;
            }
            else
            {
                if (_level[1] >= 32022)
                {
                    labelPeakR.BackColor = Color.Orange;
                }
                else if (labelPeakR.BackColor != Color.Transparent)
                {
                    labelPeakR.BackColor = Color.Transparent;
                }
            }
        }

        private static bool CanCloseFlyout(System.Windows.Forms.DialogResult result)
        {
            return result != System.Windows.Forms.DialogResult.Cancel;
        }

        private void CloseForm(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// One-button information flyout using image 4; it returns without changing any state.
        /// </summary>
        private void simpleButtonInfo_Click(object sender, EventArgs e)
        {
            FlyoutAction flyoutAction = new FlyoutAction();
            flyoutAction.Caption = "FrexxProProxy";
            flyoutAction.Description = "Beschreibung";
            FlyoutCommand flyoutCommand = new FlyoutCommand();
            flyoutCommand.Text = "OK";
            flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
            flyoutAction.Commands.Add(flyoutCommand);
            flyoutAction.Image = imageCollection1.ImageSource.Images[4];
            FlyoutProperties flyoutProperty = new FlyoutProperties();
            flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
            flyoutProperty.ButtonSize = new Size(100, 40);
            flyoutProperty.Style = FlyoutStyle.Popup;
            FlyoutDialog.Show(this, flyoutAction, flyoutProperty);
        }

        /// <summary>
        /// Opens the options dialog only when the typed text equals MasterPassword. A wrong entry
        /// shows an error flyout, and leaving the prompt with No does nothing.
        /// </summary>
        private void simpleButtonSettings_Click(object sender, EventArgs e)
        {
            FlyoutAction flyoutAction = new FlyoutAction();
            flyoutAction.Caption = "Fernsteuerung";
            flyoutAction.Description = "Bitte Passwort eingeben";
            FlyoutCommand flyoutCommand = new FlyoutCommand();
            flyoutCommand.Text = "OK";
            flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
            FlyoutCommand flyoutCommand1 = new FlyoutCommand();
            flyoutCommand1.Text = "No";
            flyoutCommand1.Result = System.Windows.Forms.DialogResult.Cancel;
            flyoutAction.Commands.Add(flyoutCommand);
            flyoutAction.Commands.Add(flyoutCommand1);
            flyoutAction.Image = imageCollection1.ImageSource.Images[8];
            FlyoutProperties flyoutProperty = new FlyoutProperties();
            flyoutProperty.ButtonSize = new Size(100, 40);
            flyoutProperty.AppearanceCaption.TextOptions.WordWrap = WordWrap.NoWrap;
            flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
            flyoutProperty.Style = FlyoutStyle.Popup;

            // The password box exists only for this prompt and is disposed when the using block
            // ends; MaxLength keeps the entry to 128 characters.
            using (TextEdit pText = new TextEdit())
            {
                pText.Properties.MaxLength = 128;
                pText.Properties.PasswordChar = '*';
                pText.Font = containerControl1.AppearanceItem.Normal.Font;
                pText.Size = new Size(300, 36);

                if (FlyoutDialog.Show(this, pText, flyoutAction, flyoutProperty) == System.Windows.Forms.DialogResult.OK)
                {
                    if (pText.Text == ld.AppCore.Config.MasterPassword)
                    {
                        using (OptionDialog optionsDialog = new OptionDialog())
                        {
                            optionsDialog.ShowDialog(this);
                            // BASS settings are applied again after the dialog closes, so changed
                            // options take effect at once.
                            ReadConfigSettings();
                        }
                    }
                    else
                    {
                        FlyoutAction flyoutAction2 = new FlyoutAction();
                        flyoutAction2.Caption = "Passwort ungültig";
                        flyoutAction2.Description = "Please try again";
                        flyoutCommand = new FlyoutCommand();
                        flyoutCommand.Text = "OK";
                        flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
                        flyoutAction2.Commands.Add(flyoutCommand);
                        flyoutAction2.Image = imageCollection1.ImageSource.Images[9];
                        FlyoutDialog.Show(this, flyoutAction2, flyoutProperty);
                    }
                }
            }
        }

        /// <summary>
        /// Asks first, then checks the configured update URL and reports the result of
        /// CheckForNewConfiguration: 1 updated, 2 already current, anything else no update. Without
        /// a loaded TileConfig or URL the click does nothing.
        /// </summary>
        private async void simpleButtonUpdateConfiguration_Click(object sender, EventArgs e)
        {
            if (!(containerControl1.Tag is TileConfig))
                return;

            string updateCheckUrl = ((TileConfig)containerControl1.Tag).UpdateCheckURL;
            if (string.IsNullOrEmpty(updateCheckUrl))
                return;

            FlyoutAction flyoutAction = new FlyoutAction();
            flyoutAction.Caption = "Update";
            flyoutAction.Description = "Soll nach einer neuen Konfiguration gesucht werden?";
            FlyoutCommand flyoutCommand = new FlyoutCommand();
            flyoutCommand.Text = "Ja";
            flyoutCommand.Result = System.Windows.Forms.DialogResult.Yes;
            FlyoutCommand flyoutCommand1 = new FlyoutCommand();
            flyoutCommand1.Text = "Nein";
            flyoutCommand1.Result = System.Windows.Forms.DialogResult.No;
            flyoutAction.Commands.Add(flyoutCommand);
            flyoutAction.Commands.Add(flyoutCommand1);
            flyoutAction.Image = imageCollection1.ImageSource.Images[7];
            FlyoutProperties flyoutProperty = new FlyoutProperties();
            flyoutProperty.ButtonSize = new Size(100, 40);
            flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
            flyoutProperty.Style = FlyoutStyle.Popup;
            if (FlyoutDialog.Show(this, flyoutAction, flyoutProperty) != System.Windows.Forms.DialogResult.Yes)
                return;

            // Runs with initial set to false, so even when no newer version exists the tiles are
            // reloaded from disk.
            int result = await CheckForNewConfiguration(updateCheckUrl, false);

            FlyoutAction resultAction = new FlyoutAction();
            resultAction.Caption = "Update";
            if (result == 1)
            {
                resultAction.Description = "FrexxProxy wurde erfolgreich aktualisiert.";
                resultAction.Image = imageCollection1.ImageSource.Images[0];
            }
            else if (result == 2)
            {
                resultAction.Description = "sie haben bereits die neueste Version des FrexxProxy.";
                resultAction.Image = imageCollection1.ImageSource.Images[0];
            }
            else
            {
                resultAction.Description = "kein Update vorhanden";
                resultAction.Image = imageCollection1.ImageSource.Images[1];
            }
            FlyoutCommand okCommand = new FlyoutCommand();
            okCommand.Text = "OK";
            okCommand.Result = System.Windows.Forms.DialogResult.OK;
            resultAction.Commands.Add(okCommand);

            FlyoutDialog.Show(this, resultAction, flyoutProperty);
        }

        /// <summary>
        /// When a server exists, answering Yes stops and releases it, and the next click creates a
        /// new one. Without a server, a click creates and starts one on _REMOTE_TCPListenPort.
        /// </summary>
        private void simpleButtonRemoteControl_Click(object sender, EventArgs e)
        {
            if (RemoteControlServer != null)
            {
                FlyoutAction flyoutAction = new FlyoutAction();
                flyoutAction.Caption = "Neustart";
                flyoutAction.Description = "Läuft bereits ein FrexxProxy Servermodul, soll es neugestartet werden?";
                FlyoutCommand flyoutCommand = new FlyoutCommand();
                flyoutCommand.Text = "Ja";
                flyoutCommand.Result = System.Windows.Forms.DialogResult.Yes;

                FlyoutCommand flyoutCommand1 = new FlyoutCommand();
                flyoutCommand1.Text = "Nein";
                flyoutCommand1.Result = System.Windows.Forms.DialogResult.No;

                flyoutAction.Commands.Add(flyoutCommand);
                flyoutAction.Commands.Add(flyoutCommand1);
                flyoutAction.Image = imageCollection1.ImageSource.Images[10];

                FlyoutProperties flyoutProperty = new FlyoutProperties();
                flyoutProperty.ButtonSize = new Size(100, 40);
                flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
                flyoutProperty.Style = FlyoutStyle.Popup;

                if (FlyoutDialog.Show(this, flyoutAction, flyoutProperty) == System.Windows.Forms.DialogResult.Yes)
                {
                    CleanupRemoteControlServer();
                }
            }
            else
            {
                CreateRemoteControlServer();
            }
        }

        /// <summary>
        /// Manual reconnect. It is ignored while a connection exists or when no URL was given.
        /// </summary>
        private void buttonConnectRemoteHost_Click(object sender, EventArgs e)
        {
            if ((Connection == null) && !string.IsNullOrEmpty(_REMOTE_TCPServerUrl))
            {
                TryConnectRemoteHost(_REMOTE_TCPServerUrl, ld.AppCore.Config.REMOTE_TCPServerPassword);
            }
        }

        /// <summary>
        /// Deserialises the layout from _configDirectory/_configFile, with TileGroupConfig and
        /// TileItemConfig registered as extra types. Any failure, including a missing file, returns
        /// null. _FileName records where the layout came from, so Save does not ask for a folder
        /// again.
        /// </summary>
        private TileConfig ReadConfigurationXML()
        {
            TileConfig configuration = null;
            try
            {
                Type[] types = new Type[] { typeof(TileGroupConfig), typeof(TileItemConfig) };
                XmlSerializer XMLSerializer = new XmlSerializer(typeof(TileConfig), types);
                string currentConfigPath = Path.Combine(_configDirectory, _configFile);
                using (FileStream FStream = new FileStream(currentConfigPath, FileMode.Open, FileAccess.Read))
                {
                    configuration = (TileConfig)XMLSerializer.Deserialize(FStream);
                    configuration._FileName = currentConfigPath;
                }
            }
            catch { }
            finally
            {
                // The current directory moves to the configuration folder whether or not reading
                // succeeded, so relative image and audio paths in the configuration resolve
                // against that folder.
                try
                { Directory.SetCurrentDirectory(_configDirectory); }
                catch { }
            }
            return configuration;
        }

        /// <summary>
        /// Rebuilds the grid from the given configuration, or from the previous one when null is
        /// passed; when both are missing a single fallback tile is shown. The previous Tag is read
        /// before ClearRootGroup because that method sets Tag to null.
        /// </summary>
        private void SetItems(TileConfig configuration)
        {
            containerControl1.SuspendAnimation();
            TileConfig currentConfig = containerControl1.Tag as TileConfig;
            ClearRootGroup();

            if (configuration == null)
                configuration = currentConfig;

            // Tag is set before the tiles are built, so methods that read the current
            // configuration see the new one.
            containerControl1.Tag = configuration;

            if (configuration == null)
            {
                SetInitialFallbackSetup();
                containerControl1.ResumeAnimation();
                return;
            }

            labelTitle.Text = configuration.TopText;
            containerControl1.BeginUpdate();
            containerControl1.Text = configuration.SublineText;

            // Dragging is allowed when design mode is on or when the configuration asks for it.
            containerControl1.AllowDragTilesBetweenGroups = _allowDrag || configuration.AllowDragBetweenGroups;
            containerControl1.AllowDrag = _allowDrag || configuration.AllowDragBetweenGroups;
            // The update button appears only for configurations that allow updates.
            simpleButtonUpdateConfiguration.Visible = configuration.AllowUpdate;

            try
            {
                // A failure in any group or tile stops the rest of the build, but EndUpdate and
                // ResumeAnimation below still run.
                foreach (TileGroupConfig groupconfig in configuration.Groups)
                {
                    TileGroup tileGroup = TileHelper.CreateTileGroup(containerControl1, groupconfig.GroupText);
                    if (tileGroup != null)
                    {
                        foreach (TileItemConfig itemConfig in groupconfig.Items)
                        {
                            TileHelper.CreateTileItem(containerControl1, tileGroup, itemConfig);
                        }
                    }
                }
            }
            catch { }

            containerControl1.EndUpdate();
            containerControl1.ResumeAnimation();
        }

        /// <summary>
        /// Stops playback with half the manual fade length, then removes every tile and group and
        /// resets the title, caption and Tag. Callers that want to keep the configuration must
        /// restore Tag themselves, as CheckForNewConfiguration does.
        /// </summary>
        private void ClearRootGroup()
        {
            containerControl1.BeginUpdate();
            try
            {
                // A null item fades every source on every mixer and stops every remote tile.
                SetMixInStop(ld.AppCore.Config.MIXING_ManualFadeOutLength / 2, null);

                foreach (TileGroup tileGroup in containerControl1.Groups)
                {
                    // Tiles are unchecked before they are disposed, so no tile stays marked as
                    // playing.
                    uncheckAllTilesInGroup(tileGroup, null);

                    // remove the tile images / handlers
                    foreach (TileItem tileItem in tileGroup.Items)
                    {
                        // Elements and frames are cleared before each tile is disposed; after the
                        // loop the group's item collection is cleared and disposed as well.
                        tileItem.Elements.Clear();
                        tileItem.Frames.Clear();
                        tileItem.Dispose();
                    }

                    // remove the tiles
                    tileGroup.Items.Clear();
                    tileGroup.Items.Dispose();

                    // remove the group titles
                    tileGroup.Text = string.Empty;
                }

                // Remove the Groups
                containerControl1.Groups.Clear();

                containerControl1.Text = string.Empty;
                containerControl1.Tag = null;
                labelTitle.Text = "VelriFen Playout";
            }
            catch { }
            containerControl1.EndUpdate();
        }

        /// <summary>
        /// Used when no configuration could be loaded: one wide animated tile with audio content
        /// "[TONE]" in a group titled "Error".
        /// </summary>
        private void SetInitialFallbackSetup()
        {
            TileItemConfig tileItemConfig = new TileItemConfig();
            tileItemConfig.ID = 0;
            tileItemConfig.ItemType = TileItemType.WideAnimated;
            tileItemConfig.AudioContent = @"[TONE]";
            tileItemConfig.MainTitle = "Hallo Welt";
            tileItemConfig.SubTitle = "Fallback";
            tileItemConfig.IconImage = "";
            tileItemConfig.SecondPageTitle = "Die Konfiguration";
            tileItemConfig.SecondPageImage = "";
            TileGroup emergencyTileGroup = TileHelper.CreateTileGroup(containerControl1, "Error");

            TileHelper.CreateTileItem(containerControl1, emergencyTileGroup, tileItemConfig);
        }

        /// <summary>
        /// A tile that is already checked when clicked is stopped. An unchecked tile with a
        /// configuration starts playback, and the result of ManagedTileItemPlay is not used here.
        /// </summary>
        private async void containerControl1_ItemClick(object sender, TileItemEventArgs e)
        {
            var item = e.Item;
            if (item == null)
                return;

            TileItemConfig itemConfig = item.Tag as TileItemConfig;
            if (item.Checked)
            {
                SetMixInIntro(itemConfig);
                return;
            }

            if (itemConfig != null)
            {
                await ManagedTileItemPlay(item);
            }
        }

        /// <summary>
        /// Unchecks every tile on the same output, shows the wait form, waits for playback to start
        /// and leaves the tile checked only if it began. A tile without a configuration keeps its
        /// state, and that state is returned.
        /// </summary>
        internal async Task<bool> ManagedTileItemPlay(TileItem item)
        {
            if (item == null)
                return false;

            TileItemConfig itemConfig = item.Tag as TileItemConfig;
            if (itemConfig == null)
                return item.Checked;

            foreach (TileGroup tileGroup in containerControl1.Groups)
            {
                uncheckAllTilesInGroup(tileGroup, itemConfig);
            }

            try
            {
                // The wait form is optional: failing to show or close it does not stop playback.
                SplashScreenManager.ShowForm(typeof(WaitForm1));
            }
            catch { }

            item.Checked = await StartTileItemPlayback(itemConfig);

            try
            {
                SplashScreenManager.CloseForm(false);
            }
            catch { }

            return item.Checked;
        }

        /// <summary>
        /// Fades out whatever is playing on the tile's output over the full manual fade length, and
        /// unchecks every tile routed to that output.
        /// </summary>
        internal void SetMixInIntro(TileItemConfig itemConfig)
        {
            SetMixInStop(ld.AppCore.Config.MIXING_ManualFadeOutLength, itemConfig);
            foreach (TileGroup tileGroup in containerControl1.Groups)
            {
                uncheckAllTilesInGroup(tileGroup, itemConfig);
            }
        }

        /// <summary>
        /// A tile is unchecked when it has no configuration, when no reference tile is given, or
        /// when it shares the reference tile's OutputTo. Example: a reference tile on "Main" leaves
        /// a checked tile on "Studio" as it is.
        /// </summary>
        private void uncheckAllTilesInGroup(TileGroup tileGroup, TileItemConfig itemConfig)
        {
            foreach (DevExpress.XtraEditors.ITileItem item in tileGroup.Items)
            {
                TileItemConfig memberConfig = item.Tag as TileItemConfig;
                if ((memberConfig == null) || (itemConfig == null) || (memberConfig.OutputTo == itemConfig.OutputTo))
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Returns the tile whose configuration carries this ID, or null when no tile matches.
        /// </summary>
        internal TileItem GetTileItemByID(int id)
        {
            TileItem found = null;
            foreach (TileGroup tileGroup in containerControl1.Groups)
            {
                foreach (DevExpress.XtraEditors.ITileItem item in tileGroup.Items)
                {
                    TileItemConfig memberConfig = item.Tag as TileItemConfig;
                    if ((memberConfig != null) && (memberConfig.ID == id))
                    {
                        found = (TileItem)item;
                        break;
                    }
                }
            }
            return found;
        }

        internal TileItem GetCurrentTileItem()
        {
            return containerControl1.SelectedItem;
        }

        /// <summary>
        /// Returns null when nothing is selected or no TileConfig is loaded, even if the selected
        /// tile has a configuration of its own.
        /// </summary>
        internal TileItemConfig GetCurrentTileItemConfig()
        {
            if ((containerControl1.SelectedItem != null) &&
                (containerControl1.Tag is TileConfig))
            {
                return containerControl1.SelectedItem.Tag as TileItemConfig;
            }
            return null;
        }

        internal TileConfig GetCurrentConfig()
        {
            if (containerControl1.Tag is TileConfig)
            {
                return (TileConfig)containerControl1.Tag;
            }

            return null;
        }

        /// <summary>
        /// Runs on a pool thread and reports whether a new source was added. For a local tile it
        /// clears the output's entry in _mixerCurrentPlay, builds the new stream and fades out the
        /// output. Only then does it record the tile and add the stream, delayed by the mix delay
        /// when something was faded. An end callback for the old stream arriving in between finds
        /// the null entry and restarts nothing.
        /// </summary>
        private Task<bool> StartTileItemPlayback(TileItemConfig itemConfig)
        {
            return Task.Run(() =>
            {
                // A tile with a null OutputTo never plays; an empty OutputTo means the current
                // mixer.
                if ((itemConfig == null) || (itemConfig.OutputTo == null))
                    return false;

                if (itemConfig.OutputTo == RemoteMixerOutput)
                {
                    try
                    {
                        // A remote tile first gets a stop command and then a play command on the
                        // remote host.
                        SetMixInStop(ld.AppCore.Config.MIXING_ManualFadeOutLength, itemConfig);
                    }
                    catch { }

                    return PlayOnRemote(itemConfig);
                }

                // An unknown output name gives a null mixer, and the method returns false.
                OutputMixer mixer = string.IsNullOrEmpty(itemConfig.OutputTo) ? _currentMixer : GetMixerByName(itemConfig.OutputTo);
                if (mixer == null)
                    return false;

                // erase current play info for that mixer
                _mixerCurrentPlay[itemConfig.OutputTo] = null;
                MediaEntry playFileEntry = null;
                int playStream = 0;
                try
                {
                    // MediaEntry classifies the content string. A URL becomes a network stream
                    // with 44100 passed as the rate. An existing audio or embedded file becomes a
                    // one-entry playlist stream at the mixer's output frequency. An existing
                    // folder becomes a playlist in random order.
                    playFileEntry = new MediaEntry(itemConfig.AudioContent, itemConfig.MainTitle, TimeSpan.FromSeconds(-1));
                    if (playFileEntry.IsURL)
                    {
                        playStream = PlayerHelper.CreateSourceStream(playFileEntry.Filename, false, 44100);
                    }
                    else if (File.Exists(playFileEntry.Filename) && ((playFileEntry.IsAudioFile) || (playFileEntry.IsEmbeddedType)))
                    {
                        // The ref arguments receive values that this method does not use.
                        long dummy = 0;
                        int dummy2 = 0;
                        long dummy3 = 0;

                        playStream = PlayerHelper.CreateEmbeddedPlaylistStream(new List<MediaEntry> { playFileEntry }, mixer._StreamOutput.OutputFrequency, false, true, true, false, ref dummy, ref dummy2, ref dummy3);
                    }
                    else if (Directory.Exists(itemConfig.AudioContent))
                    {
                        // scan the path
                        List<FileInfo> filesList = ld.AppCore.GetFileInfos(itemConfig.AudioContent, "*.*", true, ld.AppCore.Config.ExcludeHiddenFiles, MediaEntry._audioExts.Keys);
                        // Picks audio files in random order without repeats. Each pass takes a
                        // random index into the remaining list and removes that file, counting
                        // only audio files. The loop runs while the count is below both
                        // MaxFolderFiles and the number of files still left. Example:
                        // MaxFolderFiles 3 and five files where the second pick is not audio ends
                        // with two entries, because 2 is not below the three files left minus one.
                        int count = filesList.Count;
                        int filesCount = Math.Min(ld.AppCore.Config.MaxFolderFiles, count);

                        List<MediaEntry> entries = new List<MediaEntry>(ld.AppCore.Config.MaxFolderFiles);

                        int m = 0;
                        while (m < filesCount)
                        {
                            // A failing pick still increases m, so a file that throws cannot keep
                            // the loop running forever.
                            try
                            {
                                int index = ld.AppCore.NextRandom(count);
                                FileInfo f = filesList[index];
                                MediaEntry e = new MediaEntry(f.FullName, PlayerHelper.GetFileNameWithoutExtension(f.Name), TimeSpan.FromSeconds(-1));
                                if (e.IsAudioFile)
                                {
                                    entries.Add(e);
                                    m++;
                                }
                                // count and filesCount shrink with every pick, whether or not the
                                // file was audio.
                                count--;
                                filesCount = Math.Min(ld.AppCore.Config.MaxFolderFiles, count);
                                filesList.RemoveAt(index);
                            }
                            catch { m++; }
                        }
                        // An empty folder, or one without audio, leaves playStream at 0, and the
                        // method returns false.
                        if (entries.Count > 0)
                        {
                            long dummy = 0;
                            int dummy2 = 0;
                            long dummy3 = 0;
                            playStream = PlayerHelper.CreateEmbeddedPlaylistStream(entries, mixer._StreamOutput.OutputFrequency, false, true, true, false, ref dummy, ref dummy2, ref dummy3);
                        }
                    }
                }
                catch { }

                // The output's current sources fade out whether or not a new stream was created;
                // fadeOut records whether anything was faded or stopped.
                bool fadeOut = false;
                try
                {
                    fadeOut = SetMixInStop(ld.AppCore.Config.MIXING_ManualFadeOutLength, itemConfig);
                }
                catch { }

                try
                {
                    if (playStream != 0)
                    {
                        // The tile is recorded before the source is added, so the end callback can
                        // find it. The sync passes BASS_SYNC_END as its user value, which
                        // SoundEndCallback reads back. When something was faded, the new source
                        // starts after MIXING_ManualMixDelayTime; otherwise it starts at once.
                        _mixerCurrentPlay[itemConfig.OutputTo] = itemConfig;
                        Bass.BASS_ChannelSetSync(playStream, BASSSync.BASS_SYNC_END, 0, _soundEndSyncProcedure, new IntPtr((int)BASSSync.BASS_SYNC_END));
                        mixer.AddMixerSource(playStream, false, BASSFlag.BASS_STREAM_AUTOFREE, fadeOut ? ld.AppCore.Config.MIXING_ManualMixDelayTime : 0);
                        return true;
                    }
                }
                catch { }

                return false;
            });
        }

        /// <summary>
        /// Succeeds only when the remote service answers exactly "Ok" to "PLAY:" followed by the
        /// tile's audio content; without a proxy it fails.
        /// </summary>
        private bool PlayOnRemote(TileItemConfig itemConfig)
        {
            if (itemConfig == null)
                return false;

            return (RemoteProxy != null) && (RemoteProxy.ExecuteCommand(string.Format("PLAY:{0}", itemConfig.AudioContent)) == "Ok");
        }

        /// <summary>
        /// Sends "SEND:" followed by the tile's audio content, and reports whether the reply was
        /// exactly "Ok".
        /// </summary>
        private bool StopOnRemote(TileItemConfig itemConfig)
        {
            if (itemConfig == null)
                return false;

            return (RemoteProxy != null) && (RemoteProxy.ExecuteCommand(string.Format("SEND:{0}", itemConfig.AudioContent)) == "Ok");
        }

        /// <summary>
        /// With a null item, every remote tile gets a stop command, every source on every mixer
        /// fades out over duration, and the play map is emptied so nothing restarts. With an item,
        /// only its output is stopped and its map entry cleared. Returns true when at least one
        /// source was faded or a remote stop was sent; StartTileItemPlayback uses this to delay the
        /// new source.
        /// </summary>
        private bool SetMixInStop(int duration, TileItemConfig item)
        {
            bool returnValue = false;

            if (item == null)
            {
                foreach (TileGroup group in containerControl1.Groups)
                {
                    foreach (DevExpress.XtraEditors.ITileItem tile in group.Items)
                    {
                        TileItemConfig itemConfig = tile.Tag as TileItemConfig;
                        if ((itemConfig != null) && (itemConfig.OutputTo == RemoteMixerOutput))
                        {
                            StopOnRemote(itemConfig);
                            returnValue = true;
                        }
                    }
                }

                // The keys are copied into a list first, so a change to _MixerList during the loop
                // cannot break the enumeration.
                List<string> listOfMixers = _MixerList.Keys.ToList();
                foreach (string mixerSetting in listOfMixers)
                {
                    OutputMixer m = _MixerList[mixerSetting];
                    for (int i = m.MixerSources.Count - 1; i >= 0; i--)
                    {
                        m.FadeOutMixerSource(m.MixerSources[i], duration);
                        returnValue = true;
                    }
                }

                // Emptying the map means no stream that ends during the fade starts its tile
                // again.
                _mixerCurrentPlay.Clear();
            }
            else
            {
                if (item.OutputTo == RemoteMixerOutput)
                {
                    // For a remote tile the result is just whether the stop command was answered
                    // "Ok".
                    return StopOnRemote(item);
                }
                else
                {
                    // An empty OutputTo targets the current mixer, the same rule
                    // StartTileItemPlayback uses.
                    OutputMixer m = string.IsNullOrEmpty(item.OutputTo) ? _currentMixer : GetMixerByName(item.OutputTo);
                    if (m != null)
                    {

                        for (int i = m.MixerSources.Count - 1; i >= 0; i--)
                        {
                            m.FadeOutMixerSource(m.MixerSources[i], duration);
                            returnValue = true;
                        }
                    }

                    // The map entry is cleared even when no mixer matched.
                    _mixerCurrentPlay[item.OutputTo] = null;
                }

            }

            return returnValue;
        }

        /// <summary>
        /// BASS calls this when a stream reaches its end. The work is handed to a pool task so the
        /// callback returns at once, and any exception in that task is swallowed.
        /// </summary>
        private void SoundEndCallback(int syncHandle, int channel, int data, IntPtr user)
        {
            BASSSync sync = (BASSSync)user.ToInt32();
            Task.Run(async () =>
            {
                try
                {
                    await HandleAudioPlayback(syncHandle, channel, data, sync);
                }
                catch { }
            });
        }

        /// <summary>
        /// Loops a tile. It finds the mixer that held the finished channel, takes the tile recorded
        /// for that mixer (or, for the current mixer, the one under the empty key) and starts it
        /// again. If that fails, a URL is retried after 1.5 s in a new task; anything else is
        /// stopped and its tiles are unchecked. UI work goes through Invoke because this runs on a
        /// pool thread.
        /// </summary>
        private async Task HandleAudioPlayback(int syncHandle, int channel, int data, BASSSync sync)
        {
            // a playing stream has stopped
            string mixerName = FindMixerNameByItem(channel);
            if (mixerName == null)
                return;

            // Only end syncs restart playback.
            if ((sync != BASSSync.BASS_SYNC_END) || (_mixerCurrentPlay == null))
                return;

            TileItemConfig config;
            // A tile with an empty OutputTo plays on the current mixer and is kept under "".
            if ((!_mixerCurrentPlay.TryGetValue(mixerName, out config) || (config == null)) && ((GetMixerByName(mixerName) != _currentMixer) || !_mixerCurrentPlay.TryGetValue(string.Empty, out config) || (config == null)))
                return;

            Invoke(new MethodInvoker(() =>
            {
                try
                {
                    SplashScreenManager.ShowForm(typeof(WaitForm1));
                }
                catch { }
            }));

            // The same tile configuration is played again, so a tile keeps repeating until it is
            // stopped or fails to start.
            if (!await StartTileItemPlayback(config))
            {
                if (new MediaEntry(config.AudioContent, config.MainTitle, TimeSpan.FromSeconds(-1)).IsURL)
                {
                    // Blocks this pool thread for 1.5 s, then runs this handler again in a new
                    // task with the same arguments.
                    Thread.Sleep(1500);
                    Task.Run(async () =>
                    {
                        try
                        {
                            await HandleAudioPlayback(syncHandle, channel, data, sync);
                        }
                        catch { }
                    });
                }
                else
                {
                    // For files and folders, a failed restart fades out the output and unchecks
                    // its tiles, so the board shows nothing playing there.
                    Invoke(new MethodInvoker(() =>
                    {
                        SetMixInStop(ld.AppCore.Config.MIXING_ManualFadeOutLength, config);
                        foreach (TileGroup tileGroup in containerControl1.Groups)
                        {
                            uncheckAllTilesInGroup(tileGroup, config);
                        }
                    }));
                }
            }

            Invoke(new MethodInvoker(() =>
            {
                try
                {
                    SplashScreenManager.CloseForm(false);
                }
                catch { }
            }));
        }

        /// <summary>
        /// Returns 1 when a newer package was installed, 2 when the published version is not newer,
        /// and 0 otherwise. It reads the version and package path from the update XML and downloads
        /// the package when its version beats the loaded CurrentVersion. It then clears the board,
        /// extracts the zip into _configDirectory and reloads the tiles. Example: loaded version 3
        /// with 4 published downloads; with 3 published it returns 2.
        /// </summary>
        private async Task<int> CheckForNewConfiguration(string updateCheckUrl, bool initial)
        {
            if (string.IsNullOrEmpty(updateCheckUrl))
                return 0;

            // Connected clients receive the bare "UPDT:" command, which HandleRemoteCommand
            // answers by checking their own configured URL.
            if (RemoteControlServer != null && RemoteControlServer.IsStarted)
            {
                RemoteControlServer.DispatchCommand(UpdateCommand);
            }

            bool done = false;

            try
            {
                SplashScreenManager.ShowForm(typeof(WaitForm1));
                SplashScreenManager.Default.SetWaitFormCaption("Updateprozess");
                SplashScreenManager.Default.SetWaitFormDescription("FrexxProxy Abgleich");
            }
            catch { }

            int newVersion = 0;
            int currentVersion = 0;
            string packagePath = string.Empty;

            if (containerControl1.Tag is TileConfig)
            {
                // Without a loaded configuration the current version counts as 0, so any published
                // version above 0 is newer.
                currentVersion = ((TileConfig)containerControl1.Tag).CurrentVersion;
            }

            // Reading the XML and downloading run on a pool thread, which also writes packagePath
            // and newVersion. The result is the local zip path, an empty string when nothing is
            // newer or the download failed, or null when an exception escaped.
            string filename = await Task.Run(async () =>
            {
                string localFile = string.Empty;
                try
                {
                    packagePath = GetRemoteConfigurationPath(updateCheckUrl, ref newVersion);
                    if (newVersion > currentVersion)
                    {
                        localFile = await GetRemoteConfigurationZipToLocal(packagePath, newVersion);
                    }
                }
                catch
                {
                    return null;
                }
                return localFile;
            });

            // Only an existing zip file starts the install. The board is cleared, but Tag is put
            // back so the version and URL stay known during extraction.
            if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                SplashScreenManager.Default.SetWaitFormCaption("Update wird verarbeitet ..");
                // get current Configuration file and close view
                TileConfig currentConfig = containerControl1.Tag as TileConfig;

                // destroy current GUI elements
                ClearRootGroup();
                containerControl1.Tag = currentConfig;

                // extract Zip File, setup all attached media items etc...
                done = await Task.Run(() =>
                {
                    // Waits the full manual fade length first, so the fades that ClearRootGroup
                    // started at half this length have ended before files are overwritten.
                    Thread.Sleep(ld.AppCore.Config.MIXING_ManualFadeOutLength);
                    try
                    {
                        using (ZipArchive zip = ZipFile.OpenRead(filename))
                        {
                            // Every entry is resolved to a full path and must lie under the
                            // configuration directory; others are skipped. The trailing separator
                            // keeps a sibling folder such as config.xml2 from passing the prefix
                            // test.
                            string baseDirectory = Path.GetFullPath(_configDirectory);
                            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                baseDirectory += Path.DirectorySeparatorChar;

                            foreach (ZipArchiveEntry entry in zip.Entries)
                            {
                                string completeFileName = Path.GetFullPath(Path.Combine(_configDirectory, entry.FullName));
                                if (!completeFileName.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                                    continue;

                                // An entry with an empty Name is a folder: the folder is deleted
                                // with its contents and created again, so files left there from an
                                // earlier configuration disappear.
                                if (string.IsNullOrEmpty(entry.Name))
                                {
                                    string folder = Path.GetDirectoryName(completeFileName);
                                    if (!MainForm.DeleteAndCreateFolder(folder))
                                    {
                                        Directory.CreateDirectory(folder);
                                    }
                                }
                                else
                                {
                                    // Files overwrite existing ones, and a single failed file
                                    // makes the whole update count as failed.
                                    try
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(completeFileName));
                                        entry.ExtractToFile(completeFileName, true);
                                    }
                                    catch { return false; }
                                }
                            }
                        }
                        // Reached only when every file entry was written or skipped as outside the
                        // directory.
                        return true;
                    }
                    catch { return false; }
                    finally
                    {
                        // only the downloaded copy; a package on a local or network share stays
                        if (filename != packagePath)
                        {
                            try { File.Delete(filename); }
                            catch { }
                        }
                    }
                });
            }

            // A manual check that finds no newer version also reloads the tiles from disk, while
            // the start-up check does not. A null filename from a failed read counts as empty
            // here.
            if ((done) || (!string.IsNullOrEmpty(filename)) || ((newVersion <= currentVersion) && (!initial)))
            {
                SplashScreenManager.Default.SetWaitFormCaption("Update wird bearbeitet ..");
                // setup GUI elements (again after a failed update, whose start cleared them)
                try
                {
                    TileConfig configuration = ReadConfigurationXML();
                    SetBackground(configuration);
                    SetItems(configuration);
                }
                catch { done = false; }
            }

            // close splash wait screen
            try
            {
                SplashScreenManager.CloseForm(false);
            }
            catch { }

            // Result 2 needs a parsed version above 0, so an unreachable update source ends in 0,
            // not 2.
            if ((newVersion > 0) && (newVersion <= currentVersion))
            {
                return 2;
            }

            return done ? 1 : 0;
        }

        /// <summary>
        /// Reads the update descriptor from a UNC or drive path, or downloads it over HTTP
        /// otherwise. It returns the text of its path element and stores the number in its version
        /// element in version. The root element must be configurationfile, or nothing is read.
        /// Example: version 5 and path pkg.zip return "pkg.zip" with version 5. Any failure returns
        /// an empty string.
        /// </summary>
        private string GetRemoteConfigurationPath(string updateCheckUrl, ref int version)
        {
            string value = string.Empty;

            try
            {
                string xml = string.Empty;
                // A path counts as local when it starts with two backslashes or has a colon as its
                // second character, as in a drive-letter path.
                if ((updateCheckUrl != null) && (updateCheckUrl.Length > 2) && (updateCheckUrl.StartsWith(@"\\")) ||
                    updateCheckUrl[1] == ':')
                {
                    // local or UNC Path
                    xml = File.ReadAllText(updateCheckUrl, System.Text.Encoding.UTF8);
                }
                else
                {
                    // from an URI
                    using (WebClient client = new WebClient())
                    {
                        if (!string.IsNullOrEmpty(_httpProxy))
                        {
                            client.Proxy = new MyProxy(_httpProxy).TheProxy;
                        }
                        xml = client.DownloadString(updateCheckUrl);
                    }
                }

                if (!string.IsNullOrEmpty(xml))
                {
                    using (TextReader sr = new StringReader(xml))
                    {
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // Whitespace and comments are skipped. Each text node is assigned to the
                        // last element name seen, so element nesting makes no difference to the
                        // result.
                        settings.ConformanceLevel = ConformanceLevel.Auto;
                        settings.IgnoreWhitespace = true;
                        settings.IgnoreComments = true;
                        settings.CheckCharacters = false;

                        using (XmlReader reader = XmlReader.Create(sr, settings))
                        {
                            reader.MoveToContent();
                            string elementName = string.Empty;
                            if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "configurationfile"))
                            {
                                while (reader.Read())
                                {
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        elementName = reader.Name;
                                    }
                                    else if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                                    {
                                        if (elementName == "version")
                                        {
                                            // A version that does not parse sets version to 0,
                                            // which CheckForNewConfiguration never treats as
                                            // newer.
                                            int.TryParse(reader.Value, out version);
                                        }
                                        else if (elementName == "path")
                                        {
                                            value = reader.Value;
                                        }
                                    }
                                }
                            }
                            reader.Close();
                        }
                        sr.Close();
                    }
                }
            }
            catch
            {
            }

            return value;
        }

        /// <summary>
        /// Local and UNC package paths are returned unchanged; CheckForNewConfiguration then
        /// extracts them in place and does not delete them. Other paths are downloaded into
        /// _configDirectory as TempConfiguration_V{version}.zip, for example
        /// TempConfiguration_V7.zip for version 7. A failed download deletes the partial file and
        /// returns an empty string.
        /// </summary>
        internal async Task<string> GetRemoteConfigurationZipToLocal(string url, int version)
        {
            if ((url != null) && (url.Length > 2) && (url.StartsWith(@"\\")) || url[1] == ':')
                return url;

            string filename = string.Empty;
            try
            {
                filename = Path.Combine(_configDirectory, string.Format("TempConfiguration_V{0}.zip", version));

                using (WebClient remotePackage = new WebClient())
                {
                    if (!string.IsNullOrEmpty(_httpProxy))
                    {
                        remotePackage.Proxy = new MyProxy(_httpProxy).TheProxy;
                    }
                    // Progress events update the wait-form caption while the download is awaited.
                    remotePackage.DownloadProgressChanged += new DownloadProgressChangedEventHandler(InformProgress);
                    await remotePackage.DownloadFileTaskAsync(new Uri(url), filename);
                    remotePackage.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(InformProgress);
                }
            }
            catch
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
                filename = string.Empty;
            }

            return filename;
        }

        /// <summary>
        /// Shows progress such as "Download 42%" in the wait form, moving the call to the UI thread
        /// when needed. Errors raised after the form has closed are ignored.
        /// </summary>
        private void InformProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            SplashScreenManager.Default.SetWaitFormCaption(string.Format("Download {0}%", e.ProgressPercentage));
                        }
                        catch { }
                    }));
                }
                else
                {
                    SplashScreenManager.Default.SetWaitFormCaption(string.Format("Download {0}%", e.ProgressPercentage));
                }
            }
            catch { }
        }

        /// <summary>
        /// Empties a folder. It renames the folder with a trailing underscore and deletes the
        /// renamed copy; failing that it deletes in place, and as a last resort it deletes each
        /// child and then the folder. The folder is then created empty. Returns false when the last
        /// fallback or the final create still throws.
        /// </summary>
        public static bool DeleteAndCreateFolder(string baseDirectory)
        {
            bool success = false;
            try
            {
                if (Directory.Exists(baseDirectory))
                {
                    string tDir = baseDirectory;
                    try
                    {
                        // Renaming first moves the old contents away from the name that is created
                        // again below.
                        Directory.Move(tDir, tDir + "_");
                        tDir += "_";
                        Directory.Delete(tDir, true);
                    }
                    catch
                    {
                        try
                        {
                            Directory.Delete(tDir, true);
                        }
                        catch
                        {
                            DirectoryInfo taskDirectory = new DirectoryInfo(tDir);
                            FileSystemInfo[] fileSystemInfos = taskDirectory.GetFileSystemInfos();
                            if (fileSystemInfos != null)
                            {
                                foreach (FileSystemInfo fsinfo in fileSystemInfos)
                                {
                                    if (fsinfo is DirectoryInfo)
                                    {
                                        ((DirectoryInfo)fsinfo).Delete(true);
                                    }
                                    else if (fsinfo is FileInfo)
                                    {
                                        ((FileInfo)fsinfo).Delete();
                                    }
                                }
                            }
                            taskDirectory.Delete(true);
                        }
                    }
                }
                // Runs whether or not the folder existed, so an absent folder is simply created.
                Directory.CreateDirectory(baseDirectory);
                success = true;
            }
            catch { }
            return success;
        }

        /// <summary>
        /// Any existing server is stopped first. A server that fails to start is released at once,
        /// so once StartServer returns, RemoteControlServer is either null or started; the button
        /// image is then refreshed.
        /// </summary>
        internal void CreateRemoteControlServer()
        {
            if (RemoteControlServer != null)
                CleanupRemoteControlServer();

            RemoteControlServer = new RemoteControlPlayoutServer(_REMOTE_TCPListenPort);
            RemoteControlServer.StartServer();

            if (!RemoteControlServer.IsStarted)
            {
                CleanupRemoteControlServer();
            }
            UpdateRemotePlayoutServerStatus();
        }

        /// <summary>
        /// Stops and disposes the server, clears the field and refreshes the button; a null server
        /// is ignored.
        /// </summary>
        internal void CleanupRemoteControlServer()
        {
            if (RemoteControlServer != null)
            {
                RemoteControlServer.StopServer();
                try { RemoteControlServer.Dispose(); }
                catch { }
                RemoteControlServer = null;
                UpdateRemotePlayoutServerStatus();
            }
        }

        /// <summary>
        /// Can be called from any thread because it re-posts itself to the UI thread. Image 11
        /// means started, 12 means created but not running, and 10 means no server.
        /// </summary>
        public void UpdateRemotePlayoutServerStatus()
        {
            if (this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateRemotePlayoutServerStatus));
                return;
            }

            if (RemoteControlServer != null && RemoteControlServer.IsStarted)
            {
                simpleButtonRemoteControl.ImageIndex = 11;
            }
            else if (RemoteControlServer != null)
            {
                simpleButtonRemoteControl.ImageIndex = 12;
            }
            else
            {
                simpleButtonRemoteControl.ImageIndex = 10;
            }
        }

        /// <summary>
        /// Probe-timer tick. Image 14 is the connected icon, so the tick stops there. Otherwise the
        /// timer is switched off and a new attempt starts; a successful connect switches it on
        /// again, and a failed one does so through DisconnectRemoteHost.
        /// </summary>
        private void BackgroundConnectionCheck(object sender, EventArgs e)
        {
            if (buttonConnectRemoteHost.ImageIndex == 14)
                return;

            if (Connection == null)
            {
                _probeTimer.Enabled = false;
                if (!string.IsNullOrEmpty(_REMOTE_TCPServerUrl))
                {
                    TryConnectRemoteHost(_REMOTE_TCPServerUrl, ld.AppCore.Config.REMOTE_TCPServerPassword);
                }
            }
        }

        /// <summary>
        /// Drops any old connection, then builds the credentials, the duplex TCP connection and the
        /// service proxy on a pool thread. On failure the error text goes into the button tooltip,
        /// and DisconnectRemoteHost starts the probe timer for later retries. Afterwards the button
        /// shows image 14 when connected and 13 when not.
        /// </summary>
        private async void TryConnectRemoteHost(string serverUrl, string password)
        {
            // The flag is checked and set on the UI thread, where this handler resumes after its
            // await, so overlapping clicks and timer ticks are ignored.
            if ((_isTryingToConnect) || (string.IsNullOrEmpty(serverUrl)))
                return;

            _isTryingToConnect = true;

            DisconnectRemoteHost(false, false);

            await Task.Run(() =>
            {
                try
                {
                    // The table, holding the machine name and the password, is cast to
                    // AuthCredentials for the connection and kept for NewLogonNeededRouter.
                    ConnectionProperties = new Hashtable();
                    ConnectionProperties.Add("remotecontrol", Environment.MachineName);
                    ConnectionProperties.Add("Password", password);

                    // Create TCP Protocol with bidirectional communication channel
                    TcpDuplexClientProtocolSetup protocol = new TcpDuplexClientProtocolSetup(true);

                    // Create a connection to the service
                    Connection = new ZyanConnection(serverUrl, protocol, (AuthCredentials)ConnectionProperties, false, true);
                    // Each handler registered here is removed again in DisconnectRemoteHost before
                    // the connection is disposed.
                    Connection.Disconnected += new EventHandler<DisconnectedEventArgs>(SaveRemoveZyanConnection);
                    Connection.Reconnected += new EventHandler(NoOp);
                    Connection.NewLogonNeeded += new EventHandler<NewLogonNeededEventArgs>(NewLogonNeededRouter);
                    Connection.Error += new EventHandler<ZyanErrorEventArgs>(SaveRemoteZyanErrorHandler);
                    Connection.PollingInterval = TimeSpan.FromSeconds(15);
                    Connection.PollingEnabled = true;

                    SetupRemoteProxy();
                }
                catch (Exception ex)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            buttonConnectRemoteHost.ToolTip = ex.Message;
                            buttonConnectRemoteHost.ImageIndex = 13;
                            DisconnectRemoteHost(true, true);
                        }
                        catch { }
                    }));
                }
            });

            try
            {
                // After a failure the catch above has already disconnected, so Connection is null
                // and the disconnected image 13 shows.
                buttonConnectRemoteHost.ImageIndex = Connection != null ? 14 : 13;
                if (Connection != null)
                {
                    buttonConnectRemoteHost.ToolTip = string.Empty;
                    _probeTimer.Enabled = true;
                }
            }
            catch { }

            _isTryingToConnect = false;
        }

        private void NoOp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Answers commands pushed by the remote host. "UPDT:" followed by a URL checks that URL,
        /// and an empty remainder uses this board's own configured URL; the check is queued on the
        /// UI thread and "OK" is returned at once. Any other command gets "ERROR". Example: "UPDT:"
        /// gives Substring(5) = "" and therefore the configured URL.
        /// </summary>
        private string HandleRemoteCommand(string command)
        {
            if ((command != null) && command.StartsWith(UpdateCommand))
            {
                string updateCheckUrl = command.Substring(5);
                if (string.IsNullOrEmpty(updateCheckUrl) && (containerControl1.Tag is TileConfig))
                {
                    updateCheckUrl = ((TileConfig)containerControl1.Tag).UpdateCheckURL;
                }
                // The returned task is not awaited, so the update runs after this call has already
                // answered.
                BeginInvoke(new MethodInvoker(() => CheckForNewConfiguration(updateCheckUrl, false)));
                return "OK";
            }
            return "ERROR";
        }

        /// <summary>
        /// Releases any earlier proxy first, so only one CommandReceived subscription stays active,
        /// then creates the proxy for the current Connection.
        /// </summary>
        private void SetupRemoteProxy()
        {
            ReleaseRemoteProxy();
            RemoteProxy = Connection.CreateProxy<IVelriFenPlayoutService>();
            RemoteProxy.CommandReceived += new Func<string, string>(HandleRemoteCommand);
        }

        /// <summary>
        /// Unsubscribing with a new delegate instance works because delegates compare equal by
        /// target and method.
        /// </summary>
        private void ReleaseRemoteProxy()
        {
            if (RemoteProxy != null)
            {
                try
                {
                    RemoteProxy.CommandReceived -= new Func<string, string>(HandleRemoteCommand);
                }
                catch { }
                RemoteProxy = null;
            }
        }

        /// <summary>
        /// Releases the proxy and connection when they exist. On the UI thread it then updates the
        /// connect image if asked and, with reconnectFlag and a known URL, starts the probe timer.
        /// When called from a background thread, Invoke waits until the UI thread has done this.
        /// </summary>
        private void DisconnectRemoteHost(bool showState, bool reconnectFlag = false)
        {
            if (Connection != null)
            {
                _probeTimer.Enabled = false;
                ReleaseRemoteProxy();
                try
                {
                    // The handlers are removed before Dispose, and a failure while removing them
                    // does not stop the disposal.
                    Connection.Disconnected -= new EventHandler<DisconnectedEventArgs>(SaveRemoveZyanConnection);
                    Connection.Reconnected -= new EventHandler(NoOp);
                    Connection.NewLogonNeeded -= new EventHandler<NewLogonNeededEventArgs>(NewLogonNeededRouter);
                    Connection.Error -= new EventHandler<ZyanErrorEventArgs>(SaveRemoteZyanErrorHandler);
                }
                catch { }
                Connection.Dispose();
                Connection = null;
            }

            try
            {
                Invoke(new MethodInvoker(() =>
                {
                    if (showState)
                    {
                        buttonConnectRemoteHost.ImageIndex = Connection != null ? 14 : 13;
                    }

                    if (reconnectFlag && (Connection == null) && (!string.IsNullOrEmpty(_REMOTE_TCPServerUrl)))
                    {
                        // Start polling the connection status
                        _probeTimer.Enabled = true;
                    }
                }));
            }
            catch { }
        }

        /// <summary>
        /// Network, session and remoting errors lead to up to 10 reconnect attempts, 5 s apart,
        /// about 50 s at most, blocking the thread that raised the error. A reconnect rebuilds the
        /// proxy and retries the call. If the connection was cleared meanwhile, or all attempts
        /// fail, the error is ignored; all attempts failing also drops the connection and starts
        /// polling. Other errors disconnect at once, and the message goes into the button tooltip.
        /// </summary>
        private void SaveRemoteZyanErrorHandler(object sender, ZyanErrorEventArgs e)
        {
            // connection lost => try reconnect
            if ((e.Exception is SocketException) ||
                (e.Exception is InvalidSessionException) ||
                (e.Exception is RemotingException))
            {
                int maxRetry = 0;
                bool done = false;
                while ((!done) && (maxRetry < 10))
                {
                    // Another path may clear Connection during the waits, which ends the retries.
                    if (Connection == null)
                        break;

                    Thread.Sleep(5000);
                    done = Connection.Reconnect();
                    maxRetry++;
                }

                if (Connection == null)
                {
                    e.Action = ZyanErrorAction.Ignore;
                }
                else if (done)
                {
                    SetupRemoteProxy();
                    e.Action = ZyanErrorAction.Retry;
                }
                else
                {
                    e.Action = ZyanErrorAction.Ignore;
                    DisconnectRemoteHost(true, true);
                }
            }
            else
            {
                DisconnectRemoteHost(true, true);
            }

            try
            {
                Invoke(new MethodInvoker(() =>
                    {
                        if (e.Exception != null)
                        {
                            buttonConnectRemoteHost.ToolTip = string.Format("\n{0}", e.Exception.Message);
                        }
                        else
                        {
                            buttonConnectRemoteHost.ToolTip = "";
                        }
                    }));
            }
            catch { }
        }

        /// <summary>
        /// Reuses the stored credentials, and cancels a logon that is requested after Connection
        /// was cleared.
        /// </summary>
        private void NewLogonNeededRouter(object sender, NewLogonNeededEventArgs e)
        {
            e.Credentials = (AuthCredentials)ConnectionProperties;
            if (Connection == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Called by a background thread when the connection to the remote service has been lost
        /// </summary>
        private void SaveRemoveZyanConnection(object sender, DisconnectedEventArgs e)
        {
            // The connection has been lost => we do not want to retry
            e.Retry = false;

            try
            {
                // BeginInvoke queues the cleanup on the UI thread without waiting. If the form's
                // handle is gone it throws, and that is ignored.
                BeginInvoke(new MethodInvoker(CleanProConnection));
            }
            catch { }
        }

        /// <summary>
        /// Runs on Load. With the "extra" switch it asks for the master password: a matching entry
        /// keeps design mode, and a wrong one turns it off and shows an error. In design mode the
        /// tile edit context button (index 0) and the design, save and package buttons are shown;
        /// otherwise they are all hidden.
        /// </summary>
        private void SetDesignMode()
        {
            if (_allowDrag)
            {
                FlyoutAction flyoutAction = new FlyoutAction();
                flyoutAction.Caption = "Designmodus";
                flyoutAction.Description = "Bitte Passwort eingeben";
                FlyoutCommand flyoutCommand = new FlyoutCommand();
                flyoutCommand.Text = "OK";
                flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
                FlyoutCommand flyoutCommand1 = new FlyoutCommand();
                flyoutCommand1.Text = "No";
                flyoutCommand1.Result = System.Windows.Forms.DialogResult.Cancel;
                flyoutAction.Commands.Add(flyoutCommand);
                flyoutAction.Commands.Add(flyoutCommand1);
                flyoutAction.Image = imageCollection1.ImageSource.Images[8];
                FlyoutProperties flyoutProperty = new FlyoutProperties();
                flyoutProperty.ButtonSize = new Size(100, 40);
                flyoutProperty.AppearanceCaption.TextOptions.WordWrap = WordWrap.NoWrap;
                flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
                flyoutProperty.Style = FlyoutStyle.Popup;

                using (TextEdit pText = new TextEdit())
                {
                    pText.Properties.MaxLength = 128;
                    pText.Properties.PasswordChar = '*';
                    pText.Font = containerControl1.AppearanceItem.Normal.Font;
                    pText.Size = new Size(300, 36);

                    if (FlyoutDialog.Show(this, pText, flyoutAction, flyoutProperty) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (pText.Text == ld.AppCore.Config.MasterPassword)
                        {
                            _allowDrag = true;
                        }
                        else
                        {
                            _allowDrag = false;
                            FlyoutAction flyoutAction2 = new FlyoutAction();
                            flyoutAction2.Caption = "Passwort ungültig";
                            flyoutAction2.Description = "Bitte erneut versuchen";
                            flyoutCommand = new FlyoutCommand();
                            flyoutCommand.Text = "OK";
                            flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
                            flyoutAction2.Commands.Add(flyoutCommand);
                            flyoutAction2.Image = imageCollection1.ImageSource.Images[9];
                            FlyoutDialog.Show(this, flyoutAction2, flyoutProperty);
                        }
                    }
                }
            }

            if (_allowDrag)
            {
                containerControl1.ContextButtons[0].Visibility = ContextItemVisibility.Visible;
                simpleButtonDesign.Visible = true;
                simpleButtonSave.Visible = true;
                simpleButtonPackage.Visible = true;
                return;
            }

            containerControl1.ContextButtons[0].Visibility = ContextItemVisibility.Hidden;
            simpleButtonDesign.Visible = false;
            simpleButtonSave.Visible = false;
            simpleButtonPackage.Visible = false;
        }

        /// <summary>
        /// Rebuilds config.Groups from what the grid shows now, so tiles moved by dragging are
        /// saved in their new group and order. The tile configuration objects are added by
        /// reference, and tiles without one are left out.
        /// </summary>
        private void CopyTilesToConfig(TileConfig config)
        {
            if (config == null)
                return;

            config.Groups.Clear();
            foreach (TileGroup tileGroup in containerControl1.Groups)
            {
                TileGroupConfig tileGroupConfig = new TileGroupConfig() { GroupText = tileGroup.Text };
                config.Groups.Add(tileGroupConfig);

                foreach (DevExpress.XtraEditors.ITileItem item in tileGroup.Items)
                {
                    TileItemConfig itemConfig = item.Tag as TileItemConfig;
                    if (itemConfig != null)
                    {
                        tileGroupConfig.Items.Add(itemConfig);
                    }
                }
            }
        }

        /// <summary>
        /// Edit button on a tile. The current grid is written into the configuration, the designer
        /// opens on that tile, and afterwards the board is rebuilt from the configuration the
        /// designer worked on.
        /// </summary>
        private void containerControl1_ContextButtonClick(object sender, ContextItemClickEventArgs e)
        {
            TileItem currentTile = e.DataItem as TileItem;
            if (currentTile != null)
            {
                TileConfig tileConfig = containerControl1.Tag as TileConfig;
                TileItemConfig tileItemConfig = currentTile.Tag as TileItemConfig;
                CopyTilesToConfig(tileConfig);

                using (TileDesigner tileDesigner = new TileDesigner(tileConfig, tileItemConfig))
                {
                    tileDesigner.ShowDialog(this);

                    try
                    {
                        ClearRootGroup();
                        SetBackground(tileConfig);
                        SetItems(tileConfig);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Without a loaded configuration, a new one starts with a placeholder title, caption and
        /// version 1. It is stored in Tag so later saves and packages find it.
        /// </summary>
        private void simpleButtonDesign_Click(object sender, EventArgs e)
        {
            TileConfig tileConfig = containerControl1.Tag as TileConfig;

            if (tileConfig == null)
            {
                tileConfig = new TileConfig();
                tileConfig.TopText = "Hier Titel eintragen";
                tileConfig.SublineText = "...";
                tileConfig.CurrentVersion = 1;
                containerControl1.Tag = tileConfig;
            }

            CopyTilesToConfig(tileConfig);

            using (TileDesigner tileDesigner = new TileDesigner(tileConfig, null))
            {
                tileDesigner.ShowDialog(this);
                try
                {
                    ClearRootGroup();
                    SetBackground(tileConfig);
                    SetItems(tileConfig);
                }
                catch { }
            }
        }

        /// <summary>
        /// A configuration that has never been saved asks for a folder, which also becomes
        /// _configDirectory. Cancelling leaves _FileName empty, and nothing is written.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            TileConfig tileConfig = containerControl1.Tag as TileConfig;
            if (tileConfig == null)
                return;

            if (string.IsNullOrEmpty(tileConfig._FileName))
            {
                using (VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog())
                {
                    folderBrowserDialog.SelectedPath = Directory.GetCurrentDirectory();
                    folderBrowserDialog.Description = "Bitte neuen Ordner zum Speichern der Einstellungen in \"" + _configFile + "\" wählen.";
                    folderBrowserDialog.ShowNewFolderButton = true;
                    if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog.ShowDialog(this))
                    {
                        _configDirectory = folderBrowserDialog.SelectedPath;
                        tileConfig._FileName = Path.Combine(_configDirectory, _configFile);
                    }
                }
            }

            // save
            if (!string.IsNullOrEmpty(tileConfig._FileName))
            {
                // The grid is written into the configuration just before saving, so dragged tiles
                // are stored.
                CopyTilesToConfig(tileConfig);
                WriteXMLConfigFile(tileConfig);
            }
        }

        /// <summary>
        /// Writes to _configDirectory/_configFile, replacing any existing file, and shows success
        /// or the error text in a flyout. Afterwards the current directory follows
        /// _configDirectory, as it does after reading.
        /// </summary>
        private void WriteXMLConfigFile(TileConfig tileConfig)
        {
            try
            {
                Type[] types = new Type[] { typeof(TileGroupConfig), typeof(TileItemConfig) };
                XmlSerializer XMLSerializer = new XmlSerializer(typeof(TileConfig), types);
                using (FileStream FStream = new FileStream(Path.Combine(_configDirectory, _configFile), FileMode.Create))
                {
                    XMLSerializer.Serialize(FStream, tileConfig);
                }

                FlyoutAction flyoutAction = new FlyoutAction();
                flyoutAction.Caption = "Einstellungen Speichern";
                flyoutAction.Description = "Die Einstellungen wurden gespeichert: " + tileConfig._FileName + ".";
                FlyoutCommand flyoutCommand = new FlyoutCommand();
                flyoutCommand.Text = "OK";
                flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
                flyoutAction.Commands.Add(flyoutCommand);
                flyoutAction.Image = imageCollection1.ImageSource.Images[0];
                FlyoutProperties flyoutProperty = new FlyoutProperties();
                flyoutProperty.ButtonSize = new Size(100, 40);
                flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
                flyoutProperty.Style = FlyoutStyle.Popup;
                FlyoutDialog.Show(this, flyoutAction, flyoutProperty);
            }
            catch (Exception exception)
            {
                FlyoutAction flyoutAction2 = new FlyoutAction();
                flyoutAction2.Caption = "Einstellungen Fehler";
                flyoutAction2.Description = "Die Einstellungen konnten nicht gespeichert werden: " + exception.Message + ".";
                FlyoutCommand flyoutCommand1 = new FlyoutCommand();
                flyoutCommand1.Text = "OK";
                flyoutCommand1.Result = System.Windows.Forms.DialogResult.OK;
                flyoutAction2.Commands.Add(flyoutCommand1);
                flyoutAction2.Image = imageCollection1.ImageSource.Images[1];
                FlyoutProperties flyoutProperty1 = new FlyoutProperties();
                flyoutProperty1.ButtonSize = new Size(100, 40);
                flyoutProperty1.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
                flyoutProperty1.Style = FlyoutStyle.Popup;
                FlyoutDialog.Show(this, flyoutAction2, flyoutProperty1);
            }
            finally
            {
                try
                { Directory.SetCurrentDirectory(_configDirectory); }
                catch { }
            }
        }

        /// <summary>
        /// Packages the current configuration. After a folder is chosen, every image and audio
        /// source the tiles use is copied there and its reference rewritten; then the XML is
        /// written into the same folder. On failure the previous folder and file name come back and
        /// the tiles are reloaded from the old XML, because the copy step may already have changed
        /// some paths in the configuration in memory.
        /// </summary>
        private void simpleButtonPackage_Click(object sender, EventArgs e)
        {
            TileConfig tileConfig = containerControl1.Tag as TileConfig;
            if (tileConfig == null)
                return;

            string targetFolder = string.Empty;
            using (VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog())
            {
                folderBrowserDialog.SelectedPath = Directory.GetCurrentDirectory();
                folderBrowserDialog.Description = "Bitte Ordner für das Paket auswählen.";
                folderBrowserDialog.ShowNewFolderButton = true;
                if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog.ShowDialog(this))
                {
                    targetFolder = folderBrowserDialog.SelectedPath;
                }
            }

            if (!string.IsNullOrEmpty(targetFolder))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    SplashScreenManager.ShowForm(typeof(WaitForm1));
                    SplashScreenManager.Default.SetWaitFormCaption("Pakete");
                    SplashScreenManager.Default.SetWaitFormDescription("Daten kopieren und konfigurieren");
                }
                catch { }

                // The grid is written into the configuration before copying, so the package
                // matches the current tile arrangement.
                CopyTilesToConfig(tileConfig);

                string oldConfigPath = tileConfig._FileName;
                string oldConfigDirectory = _configDirectory;
                // _configDirectory points at the target first, so WriteXMLConfigFile writes the
                // package's XML there.
                _configDirectory = targetFolder;
                tileConfig._FileName = Path.Combine(_configDirectory, _configFile);

                string result = CreateConfigPackage(targetFolder, tileConfig);
                try
                {
                    Cursor = Cursors.Default;
                    SplashScreenManager.CloseForm(false);
                }
                catch { }


                if (string.IsNullOrEmpty(result))
                {
                    // write complete Package for Distribution / FTP upload ...
                    WriteXMLConfigFile(tileConfig);
                }
                else
                {
                    tileConfig._FileName = oldConfigPath;
                    _configDirectory = oldConfigDirectory;
                    SetItems(ReadConfigurationXML());

                    FlyoutAction flyoutAction = new FlyoutAction();
                    flyoutAction.Caption = "Pakete Fehler";
                    flyoutAction.Description = result;
                    FlyoutCommand flyoutCommand = new FlyoutCommand();
                    flyoutCommand.Text = "OK";
                    flyoutCommand.Result = System.Windows.Forms.DialogResult.OK;
                    flyoutAction.Commands.Add(flyoutCommand);
                    flyoutAction.Image = imageCollection1.ImageSource.Images[1];
                    FlyoutProperties flyoutProperty = new FlyoutProperties();
                    flyoutProperty.ButtonSize = new Size(100, 40);
                    flyoutProperty.AppearanceDescription.TextOptions.WordWrap = WordWrap.NoWrap;
                    flyoutProperty.Style = FlyoutStyle.Popup;
                    FlyoutDialog.Show(this, flyoutAction, flyoutProperty);
                }
            }
        }

        /// <summary>
        /// Returns an empty string on success, or the message for the first failure, at which point
        /// copying stops. Images go through CopyFileInto and audio through CopyAudioInto, and the
        /// configuration is updated in place as it goes.
        /// </summary>
        private string CreateConfigPackage(string targetFolder, TileConfig configXML)
        {
            string returnValue = string.Empty;
            try
            {
                Directory.CreateDirectory(targetFolder);
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }

            // process backgroundimage...
            if (!string.IsNullOrEmpty(configXML.BackgroundImage))
            {
                string targetpath = CopyFileInto(configXML.BackgroundImage, targetFolder);
                if (!string.IsNullOrEmpty(targetpath))
                {
                    // The stored path becomes the result of GetRelativePath for the target folder
                    // and the copied file.
                    configXML.BackgroundImage = ld.AppCore.GetRelativePath(targetFolder, targetpath, true, 99);
                }
                else
                {
                    return "could not copy Backgroundimage";
                }
            }

            foreach (TileGroupConfig group in configXML.Groups)
            {
                foreach (TileItemConfig item in group.Items)
                {
                    if (!string.IsNullOrEmpty(item.BackgroundImage))
                    {
                        string targetpath = CopyFileInto(item.BackgroundImage, targetFolder);
                        if (!string.IsNullOrEmpty(targetpath))
                        {
                            item.BackgroundImage = ld.AppCore.GetRelativePath(targetFolder, targetpath, true, 99);
                        }
                        else
                        {
                            return "could not copy Item Backgroundimage";
                        }
                    }
                    if (!string.IsNullOrEmpty(item.IconImage))
                    {
                        string targetpath = CopyFileInto(item.IconImage, targetFolder);
                        if (!string.IsNullOrEmpty(targetpath))
                        {
                            item.IconImage = ld.AppCore.GetRelativePath(targetFolder, targetpath, true, 99);
                        }
                        else
                        {
                            return "could not copy Item Iconimage";
                        }
                    }
                    if (!string.IsNullOrEmpty(item.SecondPageBackgroundImage))
                    {
                        string targetpath = CopyFileInto(item.SecondPageBackgroundImage, targetFolder);
                        if (!string.IsNullOrEmpty(targetpath))
                        {
                            item.SecondPageBackgroundImage = ld.AppCore.GetRelativePath(targetFolder, targetpath, true, 99);
                        }
                        else
                        {
                            return "could not copy Item 2ndpageBackgroundimage";
                        }
                    }
                    if (!string.IsNullOrEmpty(item.SecondPageImage))
                    {
                        string targetpath = CopyFileInto(item.SecondPageImage, targetFolder);
                        if (!string.IsNullOrEmpty(targetpath))
                        {
                            item.SecondPageImage = ld.AppCore.GetRelativePath(targetFolder, targetpath, true, 99);
                        }
                        else
                        {
                            return "could not copy Item 2ndpageimage";
                        }
                    }
                    // CopyAudioInto already returns the value to store; an empty result means
                    // failure.
                    if (!string.IsNullOrEmpty(item.AudioContent))
                    {
                        string targetpath = CopyAudioInto(item.AudioContent, targetFolder);
                        if (!string.IsNullOrEmpty(targetpath))
                        {
                            item.AudioContent = targetpath;
                        }
                        else
                        {
                            return "could not copy audioitem";
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// URLs, and content that is neither a media file nor an existing folder, are returned
        /// unchanged. A media file goes through CopyMediaFile; a folder is copied whole into a
        /// subfolder with the same name. In both cases the result then goes through
        /// GetRelativePath. Any exception yields an empty string, which CreateConfigPackage reports
        /// as a failure.
        /// </summary>
        private string CopyAudioInto(string filenameAndPath, string targetFolder)
        {
            try
            {
                MediaEntry entry = new MediaEntry(filenameAndPath, filenameAndPath, TimeSpan.FromSeconds(-1));
                if (!entry.IsURL)
                {
                    if (entry.IsAudioFile || entry.IsEmbeddedType)
                    {
                        // file copy
                        filenameAndPath = CopyMediaFile(targetFolder, filenameAndPath);
                        // relative path
                        filenameAndPath = ld.AppCore.GetRelativePath(targetFolder, filenameAndPath, true, 99);
                    }
                    else if (Directory.Exists(filenameAndPath))
                    {
                        // file copy
                        string folderNameOnly = new DirectoryInfo(filenameAndPath).Name;
                        // The copied folder keeps only its last name segment, so two source
                        // folders with the same name end up in the same target folder.
                        string targetPath = Path.Combine(targetFolder, folderNameOnly);
                        Directory.CreateDirectory(targetPath);
                        ld.AppCore.CopyDirectory(filenameAndPath, targetPath, true, true, null, null);
                        filenameAndPath = targetPath;
                        // relative path
                        filenameAndPath = ld.AppCore.GetRelativePath(targetFolder, filenameAndPath, true, 99);

                    }
                }
            }
            catch { filenameAndPath = string.Empty; }

            return filenameAndPath;
        }

        /// <summary>
        /// Copies a file into the target folder under a free name, putting a counter in front on a
        /// clash: when bg.png exists the copy becomes 1bg.png, then 2bg.png. Returns the new path,
        /// or an empty string when the copy fails.
        /// </summary>
        private string CopyFileInto(string filenameAndPath, string targetFolder)
        {
            string targetpath = Path.Combine(targetFolder, Path.GetFileName(filenameAndPath));
            try
            {
                int count = 0;
                while (File.Exists(targetpath))
                {
                    count++;
                    targetpath = Path.Combine(targetFolder, count.ToString() + Path.GetFileName(filenameAndPath));
                }
                File.Copy(filenameAndPath, targetpath);
            }
            catch { targetpath = string.Empty; }
            return targetpath;
        }

        /// <summary>
        /// Copies the file, overwriting any existing copy. If it also loads as a playlist, its
        /// tracks go into a subfolder named after the file without its extension, and the playlist
        /// is saved over the copy so it points at them. Example: Jingles with any extension puts
        /// its tracks into a folder Jingles. Errors while copying tracks are ignored, and the
        /// copy's path is returned.
        /// </summary>
        private string CopyMediaFile(string targetFolder, string filenameAndPath)
        {
            // it is a media file
            string filename = Path.GetFileNameWithoutExtension(filenameAndPath);
            string targetpath = Path.Combine(targetFolder, Path.GetFileName(filenameAndPath));
            File.Copy(filenameAndPath, targetpath, true);
            // it is actually also a playlist
            using (MediaLibrary library = MediaLibrary.Create(filenameAndPath, 0, false, true, false, false))
            {
                // When Load fails, the plain copy is kept as it is.
                if (library.Load(string.Empty, null))
                {
                    // create audio files inside a folder with same name as the embedded playlist
                    try
                    {
                        string path = Path.Combine(targetFolder, filename);
                        Directory.CreateDirectory(path);
                        CopyPlaylistFiles(path, library.Tracks);
                    }
                    catch { }
                    // create embedded playlist
                    library.SaveAs(targetpath);
                }
            }

            return targetpath;
        }

        /// <summary>
        /// For each local track, copies the file under a unique name, with its .metadata.xml
        /// sidecar and any files its events name, then points the entry and each event at the
        /// copies. Events at position -1 or double.MaxValue are skipped. Nested playlists, from
        /// playlist-insert events or embedded playlists, are copied recursively through
        /// CopyEmbeddedPlaylistAudiofiles.
        /// </summary>
        private void CopyPlaylistFiles(string targetdir, List<MediaEntry> entrylist)
        {
            if (string.IsNullOrEmpty(targetdir) || (entrylist == null))
                return;

            foreach (MediaEntry entry in entrylist)
            {
                if ((!entry.IsURL) && (!string.IsNullOrEmpty(entry.EffectiveFilename)))
                {
                    try
                    {
                        string target = Path.Combine(targetdir, Path.GetFileName(entry.EffectiveFilename));
                        // A track already at its target path is not copied onto itself and keeps
                        // its entry unchanged.
                        if (!entry.EffectiveFilename.Equals(target))
                        {
                            // A name clash gets a numbered name instead of overwriting another
                            // track's copy.
                            string targetfile = ChangeFilenameTargetIfExists(target);
                            // the audio file
                            try
                            {
                                File.Copy(Path.GetFullPath(entry.EffectiveFilename), targetfile, true);
                            }
                            catch { }
                            // maybe some events, too?
                            try
                            {
                                #region audio file metadata
                                if (entry.HasMetaDataFile)
                                {
                                    try
                                    {
                                        File.Copy(Path.GetFullPath(entry.EffectiveFilename + ".metadata.xml"), targetfile + ".metadata.xml", true);
                                    }
                                    catch { }
                                }
                                #endregion

                                #region embedded events
                                // Three event kinds carry files: track inserts (a MediaEntry or a
                                // path string), soundbeds, and playlist inserts (a path string).
                                // Each file is copied under a unique name together with its
                                // sidecar when one exists, and the event data is rewritten to
                                // point at the copy.
                                int count = entry.GetEventEntryCount();
                                if (count > 0)
                                {
                                    for (int i = 0; i < count; i++)
                                    {
                                        EventEntry eevent = entry.GetEventEntry(i);
                                        if ((eevent != null) &&
                                            (eevent.Position != -1) &&
                                            (eevent.Position != double.MaxValue))
                                        {
                                            // track insert event
                                            if ((eevent.EventType == TrackEventType.TrackInsert) &&
                                                (eevent.Data != null))
                                            {
                                                try
                                                {
                                                    string trackinserttarget;
                                                    string trackinsertfilename;
                                                    if (eevent.Data is MediaEntry)
                                                    {
                                                        trackinsertfilename = ((MediaEntry)eevent.Data).EffectiveFilename;
                                                    }
                                                    else
                                                    {
                                                        trackinsertfilename = eevent.Data as string;
                                                    }
                                                    if (!string.IsNullOrEmpty(trackinsertfilename))
                                                    {
                                                        trackinserttarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(trackinsertfilename)));
                                                        try
                                                        {
                                                            File.Copy(Path.GetFullPath(trackinsertfilename), trackinserttarget, true);
                                                        }
                                                        catch { }

                                                        if (eevent.Data is MediaEntry)
                                                            ((MediaEntry)eevent.Data).Filename = trackinserttarget;
                                                        else
                                                            eevent.Data = trackinserttarget;

                                                        if (File.Exists(trackinsertfilename + ".metadata.xml"))
                                                        {
                                                            // metafile too
                                                            try
                                                            {
                                                                File.Copy(Path.GetFullPath(trackinsertfilename + ".metadata.xml"), trackinserttarget + ".metadata.xml", true);
                                                            }
                                                            catch { }
                                                        }
                                                    }
                                                }
                                                catch { }
                                            }
                                            // soundbed event
                                            else if ((eevent.EventType == TrackEventType.SoundBed) &&
                                              (eevent.Data != null) &&
                                              (eevent.Data is EventEntrySoundbed))
                                            {
                                                try
                                                {
                                                    EventEntrySoundbed sbedeventdata = (EventEntrySoundbed)eevent.Data;
                                                    string sbedfilename = sbedeventdata.Filename;
                                                    string sbedtarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(sbedfilename)));
                                                    try
                                                    {
                                                        File.Copy(Path.GetFullPath(sbedfilename), sbedtarget, true);
                                                    }
                                                    catch { }
                                                    sbedeventdata.Filename = sbedtarget;
                                                    if (File.Exists(sbedfilename + ".metadata.xml"))
                                                    {
                                                        // metafile too
                                                        try
                                                        {
                                                            File.Copy(Path.GetFullPath(sbedfilename + ".metadata.xml"), sbedtarget + ".metadata.xml", true);
                                                        }
                                                        catch { }
                                                    }
                                                }
                                                catch { }
                                            }
                                            // playlist event
                                            else if ((eevent.EventType == TrackEventType.PlaylistInsert) &&
                                              (eevent.Data != null) &&
                                              (eevent.Data is string))
                                            {
                                                try
                                                {
                                                    string playlisteventfilename = (string)eevent.Data;
                                                    string playlisteventtarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(playlisteventfilename)));
                                                    try
                                                    {
                                                        File.Copy(Path.GetFullPath(playlisteventfilename), playlisteventtarget, true);
                                                    }
                                                    catch { }
                                                    eevent.Data = playlisteventtarget;

                                                    // A playlist named by an event has its own tracks
                                                    // copied, and it is saved over its copy.
                                                    CopyEmbeddedPlaylistAudiofiles(playlisteventfilename, playlisteventtarget, targetdir);
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch { }

                            // embedded playlist too
                            if (entry.IsEmbeddedPlaylist)
                            {
                                // An embedded playlist is read from the original Filename and
                                // saved over the copied file, with its tracks copied alongside.
                                CopyEmbeddedPlaylistAudiofiles(entry.Filename, targetfile, targetdir);
                            }

                            // The entry now points at the copy, and the caller's SaveAs writes
                            // that into the playlist.
                            entry.Filename = targetfile;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Finds a free name by adding a counter before the extension, always starting from the
        /// first name so the numbers do not stack: a.mp3 becomes a (1).mp3, then a (2).mp3. After
        /// 998 tries the last candidate is returned even if it exists, and the callers' copies then
        /// overwrite it.
        /// </summary>
        private string ChangeFilenameTargetIfExists(string targetfile)
        {
            string firstTarget = targetfile;
            for (int i = 1; (File.Exists(targetfile)) && (i < 999); i++)
            {
                targetfile = Path.Combine(Path.GetDirectoryName(firstTarget), string.Format(CultureInfo.InvariantCulture, "{0} ({1}){2}", PlayerHelper.GetFileNameWithoutExtension(firstTarget), i, Path.GetExtension(firstTarget)));
            }

            return targetfile;
        }

        /// <summary>
        /// Loads the playlist file, copies each local track and the files its events name into
        /// targetdir under unique names, points the entries at the copies and saves the playlist to
        /// targetfile. Here every track is given a free name, even one already in targetdir. A
        /// playlist that fails to load is neither rewritten nor saved.
        /// </summary>
        private void CopyEmbeddedPlaylistAudiofiles(string tdplaylistfilename, string targetfile, string targetdir)
        {
            using (MediaLibrary library = MediaLibrary.Create(tdplaylistfilename, 0, false, true, false, false))
            {
                if (library.Load(string.Empty, null))
                {
                    foreach (MediaEntry entry in library.Tracks)
                    {
                        if ((!entry.IsURL) && (!string.IsNullOrEmpty(entry.EffectiveFilename)))
                        {
                            try
                            {
                                string target = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(entry.EffectiveFilename)));
                                // the audio file
                                try
                                {
                                    File.Copy(Path.GetFullPath(entry.EffectiveFilename), target, true);
                                }
                                catch { }
                                // maybe some events, too?
                                try
                                {
                                    #region audio file metadata
                                    if (entry.HasMetaDataFile)
                                    {
                                        try
                                        {
                                            File.Copy(Path.GetFullPath(entry.EffectiveFilename + ".metadata.xml"), target + ".metadata.xml", true);
                                        }
                                        catch { }
                                    }
                                    #endregion

                                    #region embedded events
                                    int count = entry.GetEventEntryCount();
                                    if (count > 0)
                                    {
                                        for (int i = 0; i < count; i++)
                                        {
                                            EventEntry eevent = entry.GetEventEntry(i);
                                            if ((eevent != null) &&
                                                (eevent.Position != -1) &&
                                                (eevent.Position != double.MaxValue))
                                            {
                                                // track insert event
                                                if ((eevent.EventType == TrackEventType.TrackInsert) &&
                                                    (eevent.Data != null))
                                                {
                                                    try
                                                    {
                                                        string trackinserttarget;
                                                        string trackinsertfilename;
                                                        if (eevent.Data is MediaEntry)
                                                        {
                                                            trackinsertfilename = ((MediaEntry)eevent.Data).EffectiveFilename;
                                                        }
                                                        else
                                                        {
                                                            trackinsertfilename = eevent.Data as string;
                                                        }
                                                        if (!string.IsNullOrEmpty(trackinsertfilename))
                                                        {
                                                            trackinserttarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(trackinsertfilename)));
                                                            try
                                                            {
                                                                File.Copy(Path.GetFullPath(trackinsertfilename), trackinserttarget, true);
                                                            }
                                                            catch { }

                                                            if (eevent.Data is MediaEntry)
                                                                ((MediaEntry)eevent.Data).Filename = trackinserttarget;
                                                            else
                                                                eevent.Data = trackinserttarget;

                                                            if (File.Exists(trackinsertfilename + ".metadata.xml"))
                                                            {
                                                                // metafile too
                                                                try
                                                                {
                                                                    File.Copy(Path.GetFullPath(trackinsertfilename + ".metadata.xml"), trackinserttarget + ".metadata.xml", true);
                                                                }
                                                                catch { }
                                                            }
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                // soundbed event
                                                else if ((eevent.EventType == TrackEventType.SoundBed) &&
                                                  (eevent.Data != null) &&
                                                  (eevent.Data is EventEntrySoundbed))
                                                {
                                                    try
                                                    {
                                                        EventEntrySoundbed sbedeventdata = (EventEntrySoundbed)eevent.Data;
                                                        string sbedfilename = sbedeventdata.Filename;
                                                        string sbedtarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(sbedfilename)));
                                                        try
                                                        {
                                                            File.Copy(Path.GetFullPath(sbedfilename), sbedtarget, true);
                                                        }
                                                        catch { }
                                                        sbedeventdata.Filename = sbedtarget;
                                                        if (File.Exists(sbedfilename + ".metadata.xml"))
                                                        {
                                                            // metafile too
                                                            try
                                                            {
                                                                File.Copy(Path.GetFullPath(sbedfilename + ".metadata.xml"), sbedtarget + ".metadata.xml", true);
                                                            }
                                                            catch { }
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                // playlist event
                                                else if ((eevent.EventType == TrackEventType.PlaylistInsert) &&
                                                  (eevent.Data != null) &&
                                                  (eevent.Data is string))
                                                {
                                                    try
                                                    {
                                                        string playlisteventfilename = (string)eevent.Data;
                                                        string playlisteventtarget = ChangeFilenameTargetIfExists(Path.Combine(targetdir, Path.GetFileName(playlisteventfilename)));
                                                        try
                                                        {
                                                            File.Copy(Path.GetFullPath(playlisteventfilename), playlisteventtarget, true);
                                                        }
                                                        catch { }
                                                        eevent.Data = playlisteventtarget;

                                                        CopyEmbeddedPlaylistAudiofiles(playlisteventfilename, playlisteventtarget, targetdir);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                catch { }

                                // embedded playlist too
                                if (entry.IsEmbeddedPlaylist)
                                {
                                    // A nested embedded playlist recurses and is saved over its
                                    // own copy.
                                    CopyEmbeddedPlaylistAudiofiles(entry.Filename, target, targetdir);
                                }

                                entry.Filename = target;

                            }
                            catch { }
                        }
                    }

                    // Saved only after every entry has been pointed at its copy, so the written
                    // playlist refers to the copied files.
                    library.SaveAs(targetfile);
                }
            }
        }

        /// <summary>
        /// Disposing the component container also disposes the two timers and the image collection
        /// created on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The peak meters share a linear 0..32768 scale, and their
        /// LevelText labels put the dB marks at 32768 × 10^(dB/20): -6 dB at 16423, -20 dB at 3277.
        /// The orange band ends at 32022, the same threshold UpdatePLM uses. timerPLM ticks every
        /// 70 ms and _probeTimer every 13000 ms. The image keys match the indexes used in code,
        /// such as 13 disconnected and 14 connected.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ContextButton contextButton1 = new ContextButton();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            SuperToolTip superToolTip5 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem5 = new ToolTipTitleItem();
            ToolTipItem toolTipItem5 = new ToolTipItem();
            SuperToolTip superToolTip6 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem6 = new ToolTipTitleItem();
            ToolTipItem toolTipItem6 = new ToolTipItem();
            SuperToolTip superToolTip7 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem7 = new ToolTipTitleItem();
            ToolTipItem toolTipItem7 = new ToolTipItem();
            LevelTextEntry levelTextEntry1 = new LevelTextEntry();
            LevelTextEntry levelTextEntry2 = new LevelTextEntry();
            LevelTextEntry levelTextEntry3 = new LevelTextEntry();
            LevelTextEntry levelTextEntry4 = new LevelTextEntry();
            LevelTextEntry levelTextEntry5 = new LevelTextEntry();
            LevelTextEntry levelTextEntry6 = new LevelTextEntry();
            LevelTextEntry levelTextEntry7 = new LevelTextEntry();
            LevelTextEntry levelTextEntry8 = new LevelTextEntry();
            LevelTextEntry levelTextEntry9 = new LevelTextEntry();
            LevelTextEntry levelTextEntry10 = new LevelTextEntry();
            LevelTextEntry levelTextEntry11 = new LevelTextEntry();
            LevelTextEntry levelTextEntry12 = new LevelTextEntry();
            LevelTextEntry levelTextEntry13 = new LevelTextEntry();
            LevelTextEntry levelTextEntry14 = new LevelTextEntry();
            LevelTextEntry levelTextEntry15 = new LevelTextEntry();
            LevelTextEntry levelTextEntry16 = new LevelTextEntry();
            LevelTextEntry levelTextEntry17 = new LevelTextEntry();
            LevelTextEntry levelTextEntry18 = new LevelTextEntry();
            LevelTextEntry levelTextEntry19 = new LevelTextEntry();
            LevelTextEntry levelTextEntry20 = new LevelTextEntry();
            LevelTextEntry levelTextEntry21 = new LevelTextEntry();
            LevelTextEntry levelTextEntry22 = new LevelTextEntry();
            LevelTextEntry levelTextEntry23 = new LevelTextEntry();
            LevelTextEntry levelTextEntry24 = new LevelTextEntry();
            LevelTextEntry levelTextEntry25 = new LevelTextEntry();
            LevelTextEntry levelTextEntry26 = new LevelTextEntry();
            LevelTextEntry levelTextEntry27 = new LevelTextEntry();
            LevelTextEntry levelTextEntry28 = new LevelTextEntry();
            LevelTextEntry levelTextEntry29 = new LevelTextEntry();
            LevelTextEntry levelTextEntry30 = new LevelTextEntry();
            LevelTextEntry levelTextEntry31 = new LevelTextEntry();
            LevelTextEntry levelTextEntry32 = new LevelTextEntry();
            LevelTextEntry levelTextEntry33 = new LevelTextEntry();
            LevelTextEntry levelTextEntry34 = new LevelTextEntry();
            LevelTextEntry levelTextEntry35 = new LevelTextEntry();
            LevelTextEntry levelTextEntry36 = new LevelTextEntry();
            LevelTextEntry levelTextEntry37 = new LevelTextEntry();
            LevelTextEntry levelTextEntry38 = new LevelTextEntry();
            LevelTextEntry levelTextEntry39 = new LevelTextEntry();
            LevelTextEntry levelTextEntry40 = new LevelTextEntry();
            LevelTextEntry levelTextEntry41 = new LevelTextEntry();
            LevelTextEntry levelTextEntry42 = new LevelTextEntry();
            LevelTextEntry levelTextEntry43 = new LevelTextEntry();
            LevelTextEntry levelTextEntry44 = new LevelTextEntry();
            LevelTextEntry levelTextEntry45 = new LevelTextEntry();
            LevelTextEntry levelTextEntry46 = new LevelTextEntry();
            LevelTextEntry levelTextEntry47 = new LevelTextEntry();
            LevelTextEntry levelTextEntry48 = new LevelTextEntry();
            LevelTextEntry levelTextEntry49 = new LevelTextEntry();
            SuperToolTip superToolTip8 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem8 = new ToolTipTitleItem();
            ToolTipItem toolTipItem8 = new ToolTipItem();
            SuperToolTip superToolTip9 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem9 = new ToolTipTitleItem();
            ToolTipItem toolTipItem9 = new ToolTipItem();
            SuperToolTip superToolTip10 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem10 = new ToolTipTitleItem();
            ToolTipItem toolTipItem10 = new ToolTipItem();
            SuperToolTip superToolTip11 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem11 = new ToolTipTitleItem();
            ToolTipItem toolTipItem11 = new ToolTipItem();
            SuperToolTip superToolTip12 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem12 = new ToolTipTitleItem();
            ToolTipItem toolTipItem12 = new ToolTipItem();
            SuperToolTip superToolTip13 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem13 = new ToolTipTitleItem();
            ToolTipItem toolTipItem13 = new ToolTipItem();
            containerControl1 = new TileControl();
            labelTitle = new LabelControl();
            panelControlTop = new PanelControl();
            buttonConnectRemoteHost = new SimpleButton();
            imageCollection1 = new SharedImageCollection(components);
            simpleButtonRemoteControl = new SimpleButton();
            simpleButtonUpdateConfiguration = new SimpleButton();
            simpleButtonSettings = new SimpleButton();
            simpleButtonInfo = new SimpleButton();
            simpleButtonClose = new SimpleButton();
            AVFader1 = new AVFader();
            peakMeterL = new PeakMeter();
            peakMeterR = new PeakMeter();
            peakMeterScale = new PeakMeter();
            labelChannelR = new LabelControl();
            labelChannelL = new LabelControl();
            labelPeakR = new LabelControl();
            labelPeakL = new LabelControl();
            timerPLM = new System.Windows.Forms.Timer(components);
            labelVolume = new LabelControl();
            _probeTimer = new System.Windows.Forms.Timer(components);
            simpleButtonDesign = new SimpleButton();
            simpleButtonPackage = new SimpleButton();
            simpleButtonSave = new SimpleButton();
            ((ISupportInitialize)panelControlTop).BeginInit();
            panelControlTop.SuspendLayout();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)imageCollection1.ImageSource).BeginInit();
            SuspendLayout();
            // 
            // containerControl1
            // 
            containerControl1.AllowHtmlText = DefaultBoolean.True;
            containerControl1.AllowItemHover = true;
            containerControl1.AllowSelectedItem = true;
            containerControl1.AppearanceGroupText.Font = new Font("Segoe UI Light", 23F, FontStyle.Regular, GraphicsUnit.Point, 0);
            containerControl1.AppearanceGroupText.Options.UseFont = true;
            containerControl1.AppearanceItem.Normal.Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Point, 0);
            containerControl1.AppearanceItem.Normal.Options.UseFont = true;
            containerControl1.AppearanceText.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            containerControl1.AppearanceText.Options.UseFont = true;
            contextButton1.Alignment = ContextItemAlignment.BottomNear;
            contextButton1.Glyph = (Image)resources.GetObject("contextButton1.Glyph");
            contextButton1.Id = new Guid("3f2b8c1e-6d4a-4f0b-9c7e-2a5d1e8b4c60");
            contextButton1.Name = "contextButton1";
            contextButton1.ToolTip = "Kachel bearbeiten";
            contextButton1.Visibility = ContextItemVisibility.Hidden;
            containerControl1.ContextButtons.Add(contextButton1);
            containerControl1.Dock = DockStyle.Fill;
            containerControl1.DragSize = new Size(0, 0);
            containerControl1.ItemSize = 160;
            containerControl1.Location = new Point(0, 88);
            containerControl1.MaxId = 15;
            containerControl1.Name = "containerControl1";
            containerControl1.Padding = new System.Windows.Forms.Padding(42, 18, 42, 18);
            containerControl1.ShowGroupText = true;
            containerControl1.ShowText = true;
            containerControl1.Size = new Size(1024, 604);
            containerControl1.TabIndex = 1;
            containerControl1.Text = "...";
            containerControl1.ItemClick += new TileItemClickEventHandler(containerControl1_ItemClick);
            containerControl1.ContextButtonClick += new ContextItemClickEventHandler(containerControl1_ContextButtonClick);
            // 
            // labelTitle
            // 
            labelTitle.AllowHtmlString = true;
            labelTitle.Appearance.Font = new Font("Segoe UI Light", 35.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTitle.Appearance.ForeColor = Color.White;
            labelTitle.Location = new Point(12, 12);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(380, 62);
            toolTipTitleItem1.Text = "VelriFen Playout";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Titel der aktuellen Konfiguration";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            labelTitle.SuperTip = superToolTip1;
            labelTitle.TabIndex = 3;
            labelTitle.Text = "VelriFen Playout";
            labelTitle.UseMnemonic = false;
            // 
            // panelControlTop
            // 
            panelControlTop.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            panelControlTop.Appearance.Options.UseBackColor = true;
            panelControlTop.Controls.Add(buttonConnectRemoteHost);
            panelControlTop.Controls.Add(simpleButtonRemoteControl);
            panelControlTop.Controls.Add(simpleButtonUpdateConfiguration);
            panelControlTop.Controls.Add(simpleButtonSettings);
            panelControlTop.Controls.Add(simpleButtonInfo);
            panelControlTop.Controls.Add(simpleButtonClose);
            panelControlTop.Controls.Add(labelTitle);
            panelControlTop.Dock = DockStyle.Top;
            panelControlTop.Location = new Point(0, 0);
            panelControlTop.Name = "panelControlTop";
            panelControlTop.Size = new Size(1024, 88);
            panelControlTop.TabIndex = 4;
            // 
            // buttonConnectRemoteHost
            // 
            buttonConnectRemoteHost.AllowFocus = false;
            buttonConnectRemoteHost.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonConnectRemoteHost.Appearance.BackColor = Color.Transparent;
            buttonConnectRemoteHost.Appearance.Options.UseBackColor = true;
            buttonConnectRemoteHost.ButtonStyle = BorderStyles.UltraFlat;
            buttonConnectRemoteHost.ImageIndex = 13;
            buttonConnectRemoteHost.ImageList = imageCollection1;
            buttonConnectRemoteHost.ImageLocation = ImageLocation.MiddleLeft;
            buttonConnectRemoteHost.Location = new Point(634, 12);
            buttonConnectRemoteHost.Name = "buttonConnectRemoteHost";
            buttonConnectRemoteHost.ShowFocusRectangle = DefaultBoolean.False;
            buttonConnectRemoteHost.Size = new Size(62, 62);
            toolTipTitleItem2.Text = "Fernsteuerung verbinden";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Verbindung zum entfernten Playout herstellen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            buttonConnectRemoteHost.SuperTip = superToolTip2;
            buttonConnectRemoteHost.TabIndex = 7;
            buttonConnectRemoteHost.Visible = false;
            buttonConnectRemoteHost.Click += new EventHandler(buttonConnectRemoteHost_Click);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageSource.ImageSize = new Size(64, 64);
            imageCollection1.ImageSource.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageSource.ImageStream");
            imageCollection1.ImageSource.Images.SetKeyName(0, "ok.png");
            imageCollection1.ImageSource.Images.SetKeyName(1, "error.png");
            imageCollection1.ImageSource.Images.SetKeyName(2, "play.png");
            imageCollection1.ImageSource.Images.SetKeyName(3, "settings.png");
            imageCollection1.ImageSource.Images.SetKeyName(4, "info.png");
            imageCollection1.ImageSource.Images.SetKeyName(5, "close.png");
            imageCollection1.ImageSource.Images.SetKeyName(6, "stop.png");
            imageCollection1.ImageSource.Images.SetKeyName(7, "update.png");
            imageCollection1.ImageSource.Images.SetKeyName(8, "password.png");
            imageCollection1.ImageSource.Images.SetKeyName(9, "password_wrong.png");
            imageCollection1.ImageSource.Images.SetKeyName(10, "server_off.png");
            imageCollection1.ImageSource.Images.SetKeyName(11, "server_on.png");
            imageCollection1.ImageSource.Images.SetKeyName(12, "server_error.png");
            imageCollection1.ImageSource.Images.SetKeyName(13, "disconnected.png");
            imageCollection1.ImageSource.Images.SetKeyName(14, "connected.png");
            imageCollection1.ImageSource.Images.SetKeyName(15, "design.png");
            imageCollection1.ImageSource.Images.SetKeyName(16, "save.png");
            imageCollection1.ImageSource.Images.SetKeyName(17, "package.png");
            imageCollection1.ParentControl = this;
            // 
            // simpleButtonRemoteControl
            // 
            simpleButtonRemoteControl.AllowFocus = false;
            simpleButtonRemoteControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonRemoteControl.Appearance.BackColor = Color.Transparent;
            simpleButtonRemoteControl.Appearance.Options.UseBackColor = true;
            simpleButtonRemoteControl.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonRemoteControl.ImageIndex = 10;
            simpleButtonRemoteControl.ImageList = imageCollection1;
            simpleButtonRemoteControl.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonRemoteControl.Location = new Point(566, 12);
            simpleButtonRemoteControl.Name = "simpleButtonRemoteControl";
            simpleButtonRemoteControl.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonRemoteControl.Size = new Size(62, 62);
            toolTipTitleItem3.Text = "FrexxProxy Server";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Servermodul für die Fernsteuerung starten oder neu starten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            simpleButtonRemoteControl.SuperTip = superToolTip3;
            simpleButtonRemoteControl.TabIndex = 7;
            simpleButtonRemoteControl.Visible = false;
            simpleButtonRemoteControl.Click += new EventHandler(simpleButtonRemoteControl_Click);
            // 
            // simpleButtonUpdateConfiguration
            // 
            simpleButtonUpdateConfiguration.AllowFocus = false;
            simpleButtonUpdateConfiguration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonUpdateConfiguration.Appearance.BackColor = Color.Transparent;
            simpleButtonUpdateConfiguration.Appearance.Options.UseBackColor = true;
            simpleButtonUpdateConfiguration.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonUpdateConfiguration.Image = (Image)resources.GetObject("simpleButtonUpdateConfiguration.Image");
            simpleButtonUpdateConfiguration.ImageIndex = 7;
            simpleButtonUpdateConfiguration.ImageList = imageCollection1;
            simpleButtonUpdateConfiguration.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonUpdateConfiguration.Location = new Point(710, 13);
            simpleButtonUpdateConfiguration.Name = "simpleButtonUpdateConfiguration";
            simpleButtonUpdateConfiguration.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonUpdateConfiguration.Size = new Size(62, 62);
            toolTipTitleItem4.Text = "Update";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Nach einer neuen Konfiguration suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            simpleButtonUpdateConfiguration.SuperTip = superToolTip4;
            simpleButtonUpdateConfiguration.TabIndex = 7;
            simpleButtonUpdateConfiguration.Click += new EventHandler(simpleButtonUpdateConfiguration_Click);
            // 
            // simpleButtonSettings
            // 
            simpleButtonSettings.AllowFocus = false;
            simpleButtonSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonSettings.Appearance.BackColor = Color.Transparent;
            simpleButtonSettings.Appearance.Options.UseBackColor = true;
            simpleButtonSettings.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonSettings.ImageIndex = 3;
            simpleButtonSettings.ImageList = imageCollection1;
            simpleButtonSettings.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonSettings.Location = new Point(786, 13);
            simpleButtonSettings.Name = "simpleButtonSettings";
            simpleButtonSettings.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonSettings.Size = new Size(62, 62);
            toolTipTitleItem5.Text = "Einstellungen";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Programmeinstellungen öffnen (Passwort erforderlich)";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            simpleButtonSettings.SuperTip = superToolTip5;
            simpleButtonSettings.TabIndex = 6;
            simpleButtonSettings.Click += new EventHandler(simpleButtonSettings_Click);
            // 
            // simpleButtonInfo
            // 
            simpleButtonInfo.AllowFocus = false;
            simpleButtonInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonInfo.Appearance.BackColor = Color.Transparent;
            simpleButtonInfo.Appearance.Options.UseBackColor = true;
            simpleButtonInfo.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonInfo.ImageIndex = 4;
            simpleButtonInfo.ImageList = imageCollection1;
            simpleButtonInfo.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonInfo.Location = new Point(862, 13);
            simpleButtonInfo.Name = "simpleButtonInfo";
            simpleButtonInfo.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonInfo.Size = new Size(62, 62);
            toolTipTitleItem6.Text = "FrexxProProxy";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Informationen anzeigen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            simpleButtonInfo.SuperTip = superToolTip6;
            simpleButtonInfo.TabIndex = 5;
            simpleButtonInfo.Click += new EventHandler(simpleButtonInfo_Click);
            // 
            // simpleButtonClose
            // 
            simpleButtonClose.AllowFocus = false;
            simpleButtonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonClose.Appearance.BackColor = Color.Transparent;
            simpleButtonClose.Appearance.Options.UseBackColor = true;
            simpleButtonClose.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonClose.ImageIndex = 5;
            simpleButtonClose.ImageList = imageCollection1;
            simpleButtonClose.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonClose.Location = new Point(954, 13);
            simpleButtonClose.Name = "simpleButtonClose";
            simpleButtonClose.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonClose.Size = new Size(62, 62);
            toolTipTitleItem7.Text = "Beenden";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Anwendung beenden";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            simpleButtonClose.SuperTip = superToolTip7;
            simpleButtonClose.TabIndex = 4;
            simpleButtonClose.Click += new EventHandler(CloseForm);
            // 
            // AVFader1
            // 
            AVFader1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            AVFader1.DefaultValue = 75D;
            AVFader1.FaderImageNegative = (Image)resources.GetObject("AVFader1.FaderImageNegative");
            AVFader1.FaderImagePositive = (Image)resources.GetObject("AVFader1.FaderImagePositive");
            AVFader1.FaderImageZero = (Image)resources.GetObject("AVFader1.FaderImageZero");
            AVFader1.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            levelTextEntry1.Level = 0D;
            levelTextEntry2.Level = 10D;
            levelTextEntry3.Level = 20D;
            levelTextEntry4.Level = 30D;
            levelTextEntry5.Level = 40D;
            levelTextEntry6.Level = 50D;
            levelTextEntry7.Level = 60D;
            levelTextEntry8.Level = 70D;
            levelTextEntry9.Level = 80D;
            levelTextEntry10.Level = 90D;
            AVFader1.LevelText = new LevelTextEntry[] { levelTextEntry1, levelTextEntry2, levelTextEntry3, levelTextEntry4, levelTextEntry5, levelTextEntry6, levelTextEntry7, levelTextEntry8, levelTextEntry9, levelTextEntry10 };
            AVFader1.Location = new Point(12, 181);
            AVFader1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            AVFader1.Name = "AVFader1";
            AVFader1.Size = new Size(26, 272);
            AVFader1.TabIndex = 5;
            AVFader1.Value = 75D;
            AVFader1.ZeroDBValue = 0D;
            AVFader1.PositionChanged += new AVFader.AVFaderPositionEventHandler(AVFader1_PositionChanged);
            // 
            // peakMeterL
            // 
            peakMeterL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            peakMeterL.BackColor = Color.FromArgb(36, 0, 64);
            peakMeterL.Band1_Color = Color.FromArgb(179, 201, 252);
            peakMeterL.Band1_DimColor = Color.FromArgb(127, 143, 179);
            peakMeterL.Band2_Color = Color.FromArgb(250, 203, 146);
            peakMeterL.Band2_DimColor = Color.FromArgb(177, 144, 104);
            peakMeterL.Band2_UpperValue = 23198;
            peakMeterL.Band3_Color = Color.FromArgb(255, 230, 105);
            peakMeterL.Band3_DimColor = Color.FromArgb(220, 183, 116);
            peakMeterL.Band3_UpperValue = 32022;
            peakMeterL.Band4_Color = Color.Orange;
            peakMeterL.Band4_DimColor = Color.DarkOrange;
            peakMeterL.ColorRMS = Color.Azure;
            peakMeterL.Font = new Font("Tahoma", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            peakMeterL.ForeColor = Color.DimGray;
            levelTextEntry11.Level = 1036D;
            levelTextEntry11.Text = "-30";
            levelTextEntry12.Level = 1843D;
            levelTextEntry12.Text = "-25";
            levelTextEntry13.Level = 3277D;
            levelTextEntry13.Text = "-20";
            levelTextEntry14.Level = 4125D;
            levelTextEntry14.Text = "-18";
            levelTextEntry15.Level = 5827D;
            levelTextEntry15.Text = "-15";
            levelTextEntry16.Level = 8231D;
            levelTextEntry16.Text = "-12";
            levelTextEntry17.Level = 10362D;
            levelTextEntry17.Text = "-10";
            levelTextEntry18.Level = 11627D;
            levelTextEntry18.Text = "-9";
            levelTextEntry19.Level = 16423D;
            levelTextEntry19.Text = "-6";
            levelTextEntry20.Level = 18427D;
            levelTextEntry20.Text = "-5";
            levelTextEntry21.Level = 23198D;
            levelTextEntry21.Text = "-3";
            levelTextEntry22.Level = 29204D;
            levelTextEntry22.Text = "-1";
            levelTextEntry23.Level = 32768D;
            levelTextEntry23.Text = "0";
            peakMeterL.LevelText = new LevelTextEntry[] { levelTextEntry11, levelTextEntry12, levelTextEntry13, levelTextEntry14, levelTextEntry15, levelTextEntry16, levelTextEntry17, levelTextEntry18, levelTextEntry19, levelTextEntry20, levelTextEntry21, levelTextEntry22, levelTextEntry23 };
            peakMeterL.Location = new Point(992, 181);
            peakMeterL.Maximum = 32768;
            peakMeterL.Name = "peakMeterL";
            peakMeterL.ShowMarkers = PeakMeter.ShowMarkerStyle.Both;
            peakMeterL.Size = new Size(10, 273);
            peakMeterL.SmoothMove = false;
            peakMeterL.TabIndex = 39;
            peakMeterL.ThresholdLevel = 32768;
            peakMeterL.UseDimBackColor = false;
            // 
            // peakMeterR
            // 
            peakMeterR.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            peakMeterR.BackColor = Color.FromArgb(36, 0, 64);
            peakMeterR.Band1_Color = Color.FromArgb(179, 201, 252);
            peakMeterR.Band1_DimColor = Color.FromArgb(127, 143, 179);
            peakMeterR.Band2_Color = Color.FromArgb(250, 203, 146);
            peakMeterR.Band2_DimColor = Color.FromArgb(177, 144, 104);
            peakMeterR.Band2_UpperValue = 23198;
            peakMeterR.Band3_Color = Color.FromArgb(255, 230, 105);
            peakMeterR.Band3_DimColor = Color.FromArgb(220, 183, 116);
            peakMeterR.Band3_UpperValue = 32022;
            peakMeterR.Band4_Color = Color.Orange;
            peakMeterR.Band4_DimColor = Color.DarkOrange;
            peakMeterR.ColorRMS = Color.Azure;
            peakMeterR.Font = new Font("Tahoma", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            peakMeterR.ForeColor = Color.DimGray;
            levelTextEntry24.Level = 1036D;
            levelTextEntry24.Text = "-30";
            levelTextEntry25.Level = 1843D;
            levelTextEntry25.Text = "-25";
            levelTextEntry26.Level = 3277D;
            levelTextEntry26.Text = "-20";
            levelTextEntry27.Level = 4125D;
            levelTextEntry27.Text = "-18";
            levelTextEntry28.Level = 5827D;
            levelTextEntry28.Text = "-15";
            levelTextEntry29.Level = 8231D;
            levelTextEntry29.Text = "-12";
            levelTextEntry30.Level = 10362D;
            levelTextEntry30.Text = "-10";
            levelTextEntry31.Level = 11627D;
            levelTextEntry31.Text = "-9";
            levelTextEntry32.Level = 16423D;
            levelTextEntry32.Text = "-6";
            levelTextEntry33.Level = 18427D;
            levelTextEntry33.Text = "-5";
            levelTextEntry34.Level = 23198D;
            levelTextEntry34.Text = "-3";
            levelTextEntry35.Level = 29204D;
            levelTextEntry35.Text = "-1";
            levelTextEntry36.Level = 32768D;
            levelTextEntry36.Text = "0";
            peakMeterR.LevelText = new LevelTextEntry[] { levelTextEntry24, levelTextEntry25, levelTextEntry26, levelTextEntry27, levelTextEntry28, levelTextEntry29, levelTextEntry30, levelTextEntry31, levelTextEntry32, levelTextEntry33, levelTextEntry34, levelTextEntry35, levelTextEntry36 };
            peakMeterR.Location = new Point(1002, 181);
            peakMeterR.Maximum = 32768;
            peakMeterR.Name = "peakMeterR";
            peakMeterR.ShowMarkers = PeakMeter.ShowMarkerStyle.Both;
            peakMeterR.Size = new Size(10, 273);
            peakMeterR.TabIndex = 40;
            peakMeterR.ThresholdLevel = 32768;
            peakMeterR.UseDimBackColor = false;
            // 
            // peakMeterScale
            // 
            peakMeterScale.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            peakMeterScale.BackColor = Color.FromArgb(36, 0, 64);
            peakMeterScale.Band1_Color = Color.Transparent;
            peakMeterScale.Band1_DimColor = Color.Transparent;
            peakMeterScale.Band1_UpperValue = 0;
            peakMeterScale.Band2_Color = Color.Transparent;
            peakMeterScale.Band2_DimColor = Color.Transparent;
            peakMeterScale.Band2_UpperValue = 25000;
            peakMeterScale.Band3_Color = Color.Orange;
            peakMeterScale.Band3_DimColor = Color.Orange;
            peakMeterScale.Band3_UpperValue = 27000;
            peakMeterScale.Band4_DimColor = Color.Red;
            peakMeterScale.ColorDim = Color.FromArgb(36, 0, 64);
            peakMeterScale.ColorRMS = Color.Gainsboro;
            peakMeterScale.Font = new Font("Tahoma", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            peakMeterScale.ForeColor = Color.Silver;
            levelTextEntry37.Level = 328D;
            levelTextEntry37.Text = "-40";
            levelTextEntry38.Level = 1036D;
            levelTextEntry38.Text = "-30";
            levelTextEntry39.Level = 1843D;
            levelTextEntry39.Text = "-25";
            levelTextEntry40.Level = 3277D;
            levelTextEntry40.Text = "-20";
            levelTextEntry41.Level = 5827D;
            levelTextEntry41.Text = "-15";
            levelTextEntry42.Level = 10362D;
            levelTextEntry42.Text = "-10";
            levelTextEntry43.Level = 18427D;
            levelTextEntry43.Text = "-5";
            levelTextEntry44.Level = 23198D;
            levelTextEntry44.Text = "-3";
            levelTextEntry45.Level = 28000D;
            levelTextEntry45.Text = "-1.4";
            levelTextEntry46.Level = 16423D;
            levelTextEntry46.Text = "-6";
            levelTextEntry47.Level = 11627D;
            levelTextEntry47.Text = "-9";
            levelTextEntry48.Level = 8231D;
            levelTextEntry48.Text = "-12";
            levelTextEntry49.Level = 4125D;
            levelTextEntry49.Text = "-18";
            peakMeterScale.LevelText = new LevelTextEntry[] { levelTextEntry37, levelTextEntry38, levelTextEntry39, levelTextEntry40, levelTextEntry41, levelTextEntry42, levelTextEntry43, levelTextEntry44, levelTextEntry45, levelTextEntry46, levelTextEntry47, levelTextEntry48, levelTextEntry49 };
            peakMeterScale.LevelTextAlign = ContentAlignment.MiddleRight;
            peakMeterScale.Location = new Point(976, 180);
            peakMeterScale.MarkerSize = new Size(2, 1);
            peakMeterScale.Maximum = 32768;
            peakMeterScale.Name = "peakMeterScale";
            peakMeterScale.ShowLevelText = true;
            peakMeterScale.ShowPeak = PeakMeter.PeakDisplayStyle.None;
            peakMeterScale.Size = new Size(14, 273);
            peakMeterScale.SmoothMove = false;
            peakMeterScale.TabIndex = 38;
            peakMeterScale.ThresholdLevel = 32768;
            peakMeterScale.UseAlternatingColors = false;
            peakMeterScale.UseDimBackColor = false;
            // 
            // labelChannelR
            // 
            labelChannelR.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelChannelR.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            labelChannelR.Appearance.ForeColor = Color.Gray;
            labelChannelR.AutoSizeMode = LabelAutoSizeMode.None;
            labelChannelR.Location = new Point(1004, 456);
            labelChannelR.Name = "labelChannelR";
            labelChannelR.Size = new Size(6, 11);
            toolTipTitleItem8.Text = "Pegel";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Ausgangspegel des Hauptausgangs";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            labelChannelR.SuperTip = superToolTip8;
            labelChannelR.TabIndex = 42;
            labelChannelR.Text = "R";
            // 
            // labelChannelL
            // 
            labelChannelL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelChannelL.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            labelChannelL.Appearance.ForeColor = Color.Gray;
            labelChannelL.AutoSizeMode = LabelAutoSizeMode.None;
            labelChannelL.Location = new Point(994, 456);
            labelChannelL.Name = "labelChannelL";
            labelChannelL.Size = new Size(6, 11);
            toolTipTitleItem9.Text = "Pegel";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Ausgangspegel des Hauptausgangs";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            labelChannelL.SuperTip = superToolTip9;
            labelChannelL.TabIndex = 41;
            labelChannelL.Text = "L";
            // 
            // labelPeakR
            // 
            labelPeakR.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelPeakR.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            labelPeakR.Appearance.ForeColor = Color.Gray;
            labelPeakR.AutoSizeMode = LabelAutoSizeMode.None;
            labelPeakR.BorderStyle = BorderStyles.NoBorder;
            labelPeakR.Location = new Point(1004, 173);
            labelPeakR.Name = "labelPeakR";
            labelPeakR.Size = new Size(6, 5);
            labelPeakR.TabIndex = 44;
            // 
            // labelPeakL
            // 
            labelPeakL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelPeakL.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            labelPeakL.Appearance.ForeColor = Color.Gray;
            labelPeakL.AutoSizeMode = LabelAutoSizeMode.None;
            labelPeakL.BorderStyle = BorderStyles.NoBorder;
            labelPeakL.Location = new Point(994, 173);
            labelPeakL.Name = "labelPeakL";
            labelPeakL.Size = new Size(6, 5);
            labelPeakL.TabIndex = 43;
            // 
            // timerPLM
            // 
            timerPLM.Interval = 70;
            timerPLM.Tick += new EventHandler(timerPLM_Tick);
            // 
            // labelVolume
            // 
            labelVolume.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelVolume.Appearance.BackColor = Color.FromArgb(36, 0, 64);
            labelVolume.Appearance.ForeColor = Color.Gray;
            labelVolume.Location = new Point(16, 454);
            labelVolume.Name = "labelVolume";
            labelVolume.Size = new Size(19, 13);
            toolTipTitleItem10.Text = "Lautstärke";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Lautstärke des Hauptausgangs einstellen";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            labelVolume.SuperTip = superToolTip10;
            labelVolume.TabIndex = 45;
            labelVolume.Text = "Vol";
            // 
            // _probeTimer
            // 
            _probeTimer.Interval = 13000;
            _probeTimer.Tick += new EventHandler(BackgroundConnectionCheck);
            // 
            // simpleButtonDesign
            // 
            simpleButtonDesign.AllowFocus = false;
            simpleButtonDesign.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonDesign.Appearance.BackColor = Color.Transparent;
            simpleButtonDesign.Appearance.Options.UseBackColor = true;
            simpleButtonDesign.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonDesign.ImageIndex = 15;
            simpleButtonDesign.ImageList = imageCollection1;
            simpleButtonDesign.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonDesign.Location = new Point(786, 94);
            simpleButtonDesign.Name = "simpleButtonDesign";
            simpleButtonDesign.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonDesign.Size = new Size(62, 62);
            toolTipTitleItem11.Text = "Design";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Kacheln und Gruppen bearbeiten";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            simpleButtonDesign.SuperTip = superToolTip11;
            simpleButtonDesign.TabIndex = 7;
            simpleButtonDesign.Visible = false;
            simpleButtonDesign.Click += new EventHandler(simpleButtonDesign_Click);
            // 
            // simpleButtonPackage
            // 
            simpleButtonPackage.AllowFocus = false;
            simpleButtonPackage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonPackage.Appearance.BackColor = Color.Transparent;
            simpleButtonPackage.Appearance.Options.UseBackColor = true;
            simpleButtonPackage.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonPackage.ImageIndex = 17;
            simpleButtonPackage.ImageList = imageCollection1;
            simpleButtonPackage.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonPackage.Location = new Point(954, 94);
            simpleButtonPackage.Name = "simpleButtonPackage";
            simpleButtonPackage.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonPackage.Size = new Size(62, 62);
            toolTipTitleItem12.Text = "Paket erstellen";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Konfiguration mit allen Medien in einen Ordner kopieren";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem12);
            simpleButtonPackage.SuperTip = superToolTip12;
            simpleButtonPackage.TabIndex = 7;
            simpleButtonPackage.Visible = false;
            simpleButtonPackage.Click += new EventHandler(simpleButtonPackage_Click);
            // 
            // simpleButtonSave
            // 
            simpleButtonSave.AllowFocus = false;
            simpleButtonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonSave.Appearance.BackColor = Color.Transparent;
            simpleButtonSave.Appearance.Options.UseBackColor = true;
            simpleButtonSave.ButtonStyle = BorderStyles.UltraFlat;
            simpleButtonSave.ImageIndex = 16;
            simpleButtonSave.ImageList = imageCollection1;
            simpleButtonSave.ImageLocation = ImageLocation.MiddleLeft;
            simpleButtonSave.Location = new Point(862, 94);
            simpleButtonSave.Name = "simpleButtonSave";
            simpleButtonSave.ShowFocusRectangle = DefaultBoolean.False;
            simpleButtonSave.Size = new Size(62, 62);
            toolTipTitleItem13.Text = "Einstellungen Speichern";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Aktuelle Konfiguration speichern";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem13);
            simpleButtonSave.SuperTip = superToolTip13;
            simpleButtonSave.TabIndex = 7;
            simpleButtonSave.Visible = false;
            simpleButtonSave.Click += new EventHandler(simpleButtonSave_Click);
            // 
            // MainForm
            // 
            Appearance.BackColor = Color.FromArgb(36, 0, 64);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1024, 692);
            Controls.Add(labelVolume);
            Controls.Add(simpleButtonPackage);
            Controls.Add(simpleButtonSave);
            Controls.Add(simpleButtonDesign);
            Controls.Add(peakMeterL);
            Controls.Add(peakMeterR);
            Controls.Add(peakMeterScale);
            Controls.Add(labelChannelR);
            Controls.Add(labelChannelL);
            Controls.Add(labelPeakR);
            Controls.Add(labelPeakL);
            Controls.Add(AVFader1);
            Controls.Add(containerControl1);
            Controls.Add(panelControlTop);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            LookAndFeel.SkinName = "The Bezier";
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.Manual;
            Text = "VelriFen Playout";
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            Load += new EventHandler(MainForm_Load);
            Shown += new EventHandler(MainForm_Shown);
            ((ISupportInitialize)panelControlTop).EndInit();
            panelControlTop.ResumeLayout(false);
            panelControlTop.PerformLayout();
            ((ISupportInitialize)imageCollection1.ImageSource).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Called when the connection to the remote service has been lost
        /// </summary>
        private void CleanProConnection()
        {
            // Disconnects, shows the disconnected image and starts the probe timer, so reconnect
            // polling begins when a URL is known.
            DisconnectRemoteHost(true, true);
        }
    }
}
