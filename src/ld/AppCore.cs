/*
 * Holds the application's shared static state: configuration, the audio library's plugin, device
 * and WASAPI lists, and the file filters built from them. It also provides the helpers around that
 * state. InitAudio checks the library versions, loads plugins, builds the filter strings and
 * extension map, applies global audio settings, initializes the default output and sorts the
 * WASAPI devices. FreeAudio releases the same plugins and devices. The driver-hint methods read
 * those device arrays to find a device again after startup. The remaining helpers resolve
 * startup-relative and relative paths, scan and copy folders, and expand text macros from the
 * clock, the environment, a media entry, tag data or a regex match.
 */
namespace ld {
    /// <summary>
    /// Every member is static, so the whole process shares one set of values. The static
    /// constructor runs before the first access to any member, so the first touch of AppCore also
    /// reads the configuration file.
    /// </summary>
    internal class AppCore {
        /// <summary>
        /// Config and MainConfig are assigned the same instance by the static constructor, so a
        /// change made through either field is visible through the other until one of them is
        /// reassigned.
        /// </summary>
        public static VelriFen.PFConfig Config = null;
        public static VelriFen.PFConfig MainConfig = null;
        public static VelriFen.PFConfigMixing MixingConfig = null;

        /// <summary>
        /// Maps each plugin handle to the file it was loaded from. It is null until InitAudio runs,
        /// and null again after FreeAudio or when no plugin loaded. Every reader here checks for
        /// null first.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, string> LoadedPlugins = null;
        /// <summary>
        /// Filled in the same key order as LoadedPlugins, one entry per handle, and cleared and set
        /// to null by FreeAudio.
        /// </summary>
        public static System.Collections.Generic.List<Un4seen.Bass.BASS_PLUGININFO> PluginInfos = null;
        /// <summary>
        /// Both device arrays are indexed by the audio library's own device numbers. GetDriverHint,
        /// GetDeviceIndex and UpdateDeviceFromDriverHint use those indexes directly, so the arrays
        /// must be filled by InitAudio before those methods are called.
        /// </summary>
        public static Un4seen.Bass.BASS_DEVICEINFO[] DeviceInfos;
        public static Un4seen.BassWasapi.BASS_WASAPI_DEVICEINFO[] WasapiDeviceInfos;
        /// <summary>
        /// Enabled WASAPI devices are split between these two lists by InitAudio, and each entry
        /// keeps its index in WasapiDeviceInfos. FreeAudio does not clear them.
        /// </summary>
        public static System.Collections.Generic.List<VelriFen.WASAPI_DEVICE> WasapiOutputDevices = new System.Collections.Generic.List<VelriFen.WASAPI_DEVICE>();
        public static System.Collections.Generic.List<VelriFen.WASAPI_DEVICE> WasapiInputDevices = new System.Collections.Generic.List<VelriFen.WASAPI_DEVICE>();
        /// <summary>
        /// Both filters stay empty until InitAudio builds them from the loaded plugins.
        /// </summary>
        public static string PluginFileFilter = string.Empty;
        public static string AudioFileFilter = string.Empty;

        /// <summary>
        /// Only the main configuration is loaded here. The mixing configuration object is created
        /// with a path derived from the same file name but with a different extension, and
        /// LoadConfig is not called on it in this constructor.
        /// </summary>
        static AppCore() {
            AppCore.Config = AppCore.MainConfig = new VelriFen.PFConfig(VelriFen.MainForm.AppConfigFileNameAndPath);
            AppCore.Config.LoadConfig();
            AppCore.MixingConfig = new VelriFen.PFConfigMixing(System.IO.Path.ChangeExtension(VelriFen.MainForm.AppConfigFileNameAndPath, SI.dF.GXz(38932)));
        }

        /// <summary>
        /// Returns the error code the audio library reports for its most recent call.
        /// GetLastErrorText only converts this enum value to its name.
        /// </summary>
        public static Un4seen.Bass.BASSError GetLastError() {
            return Un4seen.Bass.Bass.BASS_ErrorGetCode();
        }

        public static string GetLastErrorText() {
            return GetLastError().ToString();
        }

        public static VelriFen.MainForm MainWindow = null;
        public static object SyncRoot = new object();
        private static System.Random RandomGenerator = new System.Random();
        internal static bool OptionA = true;
        internal static bool OptionB = true;
        internal static bool OptionC = true;
        internal static bool OptionD = true;
        /// <summary>
        /// Defaults to 1, which leaves sizes unchanged until SetScaleFactor stores another value.
        /// No range is enforced on the stored value.
        /// </summary>
        private static float ScaleFactorValue = 1f;
        /// <summary>
        /// Marked volatile so that a stop request written by one thread is seen by the loop in
        /// GetFileInfos running on another thread. GetFileInfos resets it to false when it starts
        /// and again when it finishes.
        /// </summary>
        internal static volatile bool StopFileSearch = false;
        public static float GetScaleFactor() {
            return ScaleFactorValue;
        }
        public static void SetScaleFactor(float scaleFactor) {
            ScaleFactorValue = scaleFactor;
        }
        /// <summary>
        /// Brings up the audio stack in a fixed order and returns whether BASS_Init succeeded.
        /// MainWindow must already be set, because its window handle is passed to BASS_Init. A
        /// failed version check shows a message box and returns false before any later step runs.
        /// Device enumeration still runs when BASS_Init itself fails.
        /// </summary>
        public static bool InitAudio() {
            // The high word of each library's version number must equal 516. The core library,
            // WASAPI, FX and mixer add-ons are checked here, before any plugin is loaded.
            if (Un4seen.Bass.Utils.HighWord(Un4seen.Bass.Bass.BASS_GetVersion()) != 516) {
                DevExpress.XtraEditors.XtraMessageBox.Show(SI.dF.GXz(38950), SI.dF.GXz(38996));
                return false;
            }
            if (Un4seen.Bass.Utils.HighWord(Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_GetVersion()) != 516) {
                DevExpress.XtraEditors.XtraMessageBox.Show(SI.dF.GXz(39030), SI.dF.GXz(38996));
                return false;
            }
            if (Un4seen.Bass.Utils.HighWord(Un4seen.Bass.AddOn.Fx.BassFx.BASS_FX_GetVersion()) != 516) {
                DevExpress.XtraEditors.XtraMessageBox.Show(SI.dF.GXz(39088), SI.dF.GXz(38996));
                return false;
            }
            if (Un4seen.Bass.Utils.HighWord(Un4seen.Bass.AddOn.Mix.BassMix.BASS_Mixer_GetVersion()) != 516) {
                DevExpress.XtraEditors.XtraMessageBox.Show(SI.dF.GXz(39140), SI.dF.GXz(38996));
                return false;
            }
            // One plugin is loaded by an explicit path under the startup folder, and a directory
            // scan then loads the rest. The two results are merged into LoadedPlugins.
            string pluginPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, SI.dF.GXz(39192));
            int pluginHandle = Un4seen.Bass.Bass.BASS_PluginLoad(pluginPath);
            // The single plugin loaded by path is added to LoadedPlugins when its load succeeded,
            // so FreeAudio releases it too. A null dictionary from the directory scan stays null
            // only when that load failed.
            AppCore.LoadedPlugins = Un4seen.Bass.Bass.BASS_PluginLoadDirectory(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, SI.dF.GXz(39218)), new System.Collections.Generic.List<string>{ SI.dF.GXz(39234) });
            if (AppCore.LoadedPlugins == null && pluginHandle != 0) {
                AppCore.LoadedPlugins = new System.Collections.Generic.Dictionary<int, string>();
            }
            if (AppCore.LoadedPlugins != null) {
                if (pluginHandle != 0) {
                    AppCore.LoadedPlugins.Add(pluginHandle, pluginPath);
                }
                // The list is sized to the plugin count, and one info record is added per handle
                // in dictionary key order.
                AppCore.PluginInfos = new System.Collections.Generic.List<Un4seen.Bass.BASS_PLUGININFO>(AppCore.LoadedPlugins.Count);
                AppCore.PluginFileFilter = Un4seen.Bass.Utils.BASSAddOnGetSupportedFileFilter(AppCore.LoadedPlugins, SI.dF.GXz(39252), true);
                foreach (int handle in AppCore.LoadedPlugins.Keys) {
                    AppCore.PluginInfos.Add(Un4seen.Bass.Bass.BASS_PluginGetInfo(handle));
                }
            }
            // This extra name-to-pattern pair is handed to the filter builder along with the
            // plugins, so the audio filter gains one entry that the plugin filter lacks.
            System.Collections.Generic.Dictionary<string, string> additionalFilters = new System.Collections.Generic.Dictionary<string, string>();
            additionalFilters.Add(SI.dF.GXz(15970), SI.dF.GXz(39306));
            // The audio filter is built from the same plugin set plus one extra entry. A null
            // LoadedPlugins is passed through when no plugin was loaded.
            AppCore.AudioFileFilter = Un4seen.Bass.Utils.BASSAddOnGetSupportedFileFilter(AppCore.LoadedPlugins, SI.dF.GXz(39252), true, additionalFilters);
            // Runs after LoadedPlugins is final, because the extension map is built from each
            // loaded plugin file as well as the built-in formats.
            AppCore.RegisterAudioExtensions();
            // This version check comes after plugins are loaded and the filters are built. A
            // failure here returns false with the plugins still loaded, and only FreeAudio
            // releases them.
            if (Un4seen.Bass.Utils.HighWord(Un4seen.Bass.AddOn.Nfx.BassNfx.BASS_NFX_GetVersion()) != 516) {
                DevExpress.XtraEditors.XtraMessageBox.Show(SI.dF.GXz(39358), SI.dF.GXz(38996));
                return false;
            }
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_DEV_DEFAULT, true);
            // The buffer length from the configuration also sets the device buffer further down.
            // The split buffer is four times the buffer length, capped at 2000. For example, 300
            // gives 1200, while 600 would give 2400 and is capped to 2000.
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_BUFFER, AppCore.Config.AUDIO_BufferLength);
            if (AppCore.Config.AUDIO_BufferLength * 4 < 2000) {
                Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_SPLIT_BUFFER, AppCore.Config.AUDIO_BufferLength * 4);
            } else {
                Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_SPLIT_BUFFER, 2000);
            }
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_UPDATEPERIOD, AppCore.Config.AUDIO_UpdatePeriod);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_FLOATDSP, true);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_PLAYLIST, 1);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_VISTA_TRUEPOS, true);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_CURVE_VOL, false);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_CURVE_PAN, false);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_SRC, 2);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_PREBUF_WAIT, true);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_BUFFER, AppCore.Config.AUDIO_NetworkBufferLength);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_PREBUF, AppCore.Config.AUDIO_NetworkPreBuffer);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_TIMEOUT, 10000);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_READTIMEOUT, 60000);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_PREBUF, 75);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_NET_PASSIVE, true);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_ASYNCFILE_BUFFER, 131072);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_SRC_SAMPLE, 1);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_VERIFY, AppCore.Config.AUDIO_ConfigFormatVerify);
            Un4seen.Bass.Bass.BASS_SetConfig(Un4seen.Bass.BASSConfig.BASS_CONFIG_DEV_BUFFER, AppCore.Config.AUDIO_BufferLength);
            // Device -1 selects the default output, at 44100 Hz. The result is kept and returned
            // only after device enumeration has run.
            bool initialized = Un4seen.Bass.Bass.BASS_Init(-1, 44100, Un4seen.Bass.BASSInit.BASS_DEVICE_DEFAULT, AppCore.MainWindow.Handle);
            AppCore.DeviceInfos = Un4seen.Bass.Bass.BASS_GetDeviceInfos();
            AppCore.WasapiDeviceInfos = Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_GetDeviceInfos();
            // Each WASAPI entry is handled inside its own try block, so one failing entry does not
            // stop the loop. A disabled device gets a name prefix and goes into neither list. An
            // enabled device that can record goes to the input list, and any other enabled device
            // goes to the output list, keeping its index i.
            int wasapiDeviceCount = AppCore.WasapiDeviceInfos.Length;
            for (int i = 0; i < wasapiDeviceCount; i++) {
                try {
                    if (!AppCore.WasapiDeviceInfos[i].IsEnabled) {
                        AppCore.WasapiDeviceInfos[i].name = SI.dF.GXz(39412) + AppCore.WasapiDeviceInfos[i].name;
                    } else if (AppCore.WasapiDeviceInfos[i].SupportsRecording) {
                        AppCore.WasapiInputDevices.Add(new VelriFen.WASAPI_DEVICE(AppCore.WasapiDeviceInfos[i], i));
                    } else {
                        AppCore.WasapiOutputDevices.Add(new VelriFen.WASAPI_DEVICE(AppCore.WasapiDeviceInfos[i], i));
                    }
                } catch {
                }
            }
            // The ProfileConfig object is created for a file under the user root directory and not
            // stored. Any effect comes from its constructor.
            new VelriFen.ProfileConfig(System.IO.Path.Combine(VelriFen.MainForm.AppUserRootDirectory, SI.dF.GXz(39438)));
            return initialized;
        }
        /// <summary>
        /// Builds a map from lowercase extension keys to filter entries. It collects the built-in
        /// formats, one named add-on and every loaded plugin file into a single separator-joined
        /// string. The string is then split on ';' and each non-empty entry is registered once.
        /// </summary>
        private static void RegisterAudioExtensions() {
            System.Text.StringBuilder extensions = new System.Text.StringBuilder();
            extensions.Append(Un4seen.Bass.Utils.BASSAddOnGetSupportedFileExtensions((string)null));
            extensions.Append(SI.dF.GXz(8432));
            extensions.Append(Un4seen.Bass.Utils.BASSAddOnGetSupportedFileExtensions(SI.dF.GXz(39468)));
            extensions.Append(SI.dF.GXz(8432));
            if (AppCore.LoadedPlugins != null) {
                foreach (string pluginFile in AppCore.LoadedPlugins.Values) {
                    string pluginExtensions = Un4seen.Bass.Utils.BASSAddOnGetSupportedFileExtensions(pluginFile);
                    if (!string.IsNullOrEmpty(pluginExtensions)) {
                        extensions.Append(pluginExtensions);
                        extensions.Append(SI.dF.GXz(8432));
                    }
                }
            }
            // Only one trailing ';' is removed. Any empty entries left after the split are skipped
            // by the null-or-empty check below.
            if (extensions.Length > 0 && extensions[extensions.Length - 1] == ';') {
                extensions.Remove(extensions.Length - 1, 1);
            }
            string[] entries = extensions.ToString().Split(new char[]{ ';' });
            if (entries != null) {
                foreach (string entry in entries) {
                    if (!string.IsNullOrEmpty(entry)) {
                        // The entry is trimmed and lowercased, and its first character is dropped
                        // to form the key. For example, " *.MP3" becomes "*.mp3" and then the key
                        // ".mp3". The value stored is the untrimmed original entry.
                        string extension = entry.Trim().ToLower().Substring(1);
                        // When two sources give the same key, the first one registered wins.
                        // Built-in formats therefore take precedence over plugins.
                        if (!VelriFen.MediaEntry._audioExts.ContainsKey(extension)) {
                            VelriFen.MediaEntry._audioExts.Add(extension, entry);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Re-selects the configured output device when the stored driver hint no longer matches
        /// the current one. It returns true only when config.Device was actually changed. Matching
        /// is a prefix test: the stored hint must start with the hint built for a candidate device.
        /// The first matching device stops the search, even if that device is already the selected
        /// one.
        /// </summary>
        internal static bool UpdateDeviceFromDriverHint(VelriFen.OutputDeviceConfig config) {
            bool result = false;
            // Nothing happens when the stored hint is empty or already equals the current hint.
            if (config.DriverHintConfig != config.DriverHint && !string.IsNullOrEmpty(config.DriverHintConfig)) {
                // WDM lookup only runs for a device index above 0, and the scan starts at index 1,
                // so index 0 is never chosen.
                if (config.DriverModel == VelriFen.DriverModelType.WDM && config.Device > 0) {
                    for (int i = 1; i < AppCore.DeviceInfos.Length; i++) {
                        string hint = AppCore.GetDriverHint(config.DriverModel, i);
                        // Candidates whose name starts with the same prefix that InitAudio puts on
                        // disabled WASAPI devices are skipped. So are devices whose hint comes
                        // back empty.
                        if (!string.IsNullOrEmpty(hint) && config.DriverHintConfig.StartsWith(hint) && !AppCore.DeviceInfos[i].name.StartsWith(SI.dF.GXz(39412))) {
                            if (config.Device != i) {
                                config.Device = i;
                                result = true;
                            }
                            break;
                        }
                    }
                } else if (config.DriverModel == VelriFen.DriverModelType.WASAPI) {
                    // Only enabled WASAPI output devices are candidates. Each one's stored index
                    // is used to build its hint from WasapiDeviceInfos.
                    foreach (VelriFen.WASAPI_DEVICE wasapiDevice in AppCore.WasapiOutputDevices) {
                        string hint = AppCore.GetDriverHint(config.DriverModel, wasapiDevice.Device);
                        if (!string.IsNullOrEmpty(hint) && config.DriverHintConfig.StartsWith(hint) && !wasapiDevice.WasapiDeviceInfo.name.StartsWith(SI.dF.GXz(39412))) {
                            if (config.Device != wasapiDevice.Device) {
                                config.Device = wasapiDevice.Device;
                                result = true;
                            }
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds an identifying string for a device: driver plus name for WDM, id plus name for
        /// WASAPI, and a fixed string for NONE. Missing parts are left out. Any exception, such as
        /// an out-of-range index or an array not yet filled, is swallowed, and whatever was built
        /// so far is returned, possibly empty.
        /// </summary>
        internal static string GetDriverHint(VelriFen.DriverModelType driverModel, int device) {
            string hint = string.Empty;
            try {
                if (driverModel == VelriFen.DriverModelType.WDM) {
                    if (!string.IsNullOrEmpty(AppCore.DeviceInfos[device].driver)) {
                        hint += AppCore.DeviceInfos[device].driver;
                    }
                    if (!string.IsNullOrEmpty(AppCore.DeviceInfos[device].name)) {
                        hint += AppCore.DeviceInfos[device].name;
                    }
                } else if (driverModel == VelriFen.DriverModelType.WASAPI) {
                    if (!string.IsNullOrEmpty(AppCore.WasapiDeviceInfos[device].id)) {
                        hint += AppCore.WasapiDeviceInfos[device].id;
                    }
                    if (!string.IsNullOrEmpty(AppCore.WasapiDeviceInfos[device].name)) {
                        hint += AppCore.WasapiDeviceInfos[device].name;
                    }
                } else if (driverModel == VelriFen.DriverModelType.NONE) {
                    hint = SI.dF.GXz(37896);
                }
            } catch {
            }
            return hint;
        }
        /// <summary>
        /// Releases every loaded plugin, then frees each audio device and each WASAPI device. The
        /// plugin dictionary and info list are set to null, but the device arrays and the WASAPI
        /// input and output lists keep their contents. Device loops only run when InitAudio has
        /// filled the matching info array.
        /// </summary>
        public static void FreeAudio() {
            if (AppCore.LoadedPlugins != null) {
                foreach (int handle in AppCore.LoadedPlugins.Keys) {
                    Un4seen.Bass.Bass.BASS_PluginFree(handle);
                }
                AppCore.LoadedPlugins.Clear();
                AppCore.LoadedPlugins = null;
            }
            if (AppCore.PluginInfos != null) {
                AppCore.PluginInfos.Clear();
                AppCore.PluginInfos = null;
            }
            int deviceCount = 0;
            if (AppCore.DeviceInfos != null) {
                deviceCount = Un4seen.Bass.Bass.BASS_GetDeviceCount();
                // The device count is read again from the library rather than taken from
                // DeviceInfos. Each device is selected in turn before BASS_Free, so every
                // initialized device is released.
                for (int i = 0; i < deviceCount; i++) {
                    Un4seen.Bass.Bass.BASS_SetDevice(i);
                    Un4seen.Bass.Bass.BASS_Free();
                }
            }
            if (AppCore.WasapiDeviceInfos != null) {
                deviceCount = Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_GetDeviceCount();
                for (int j = 0; j < deviceCount; j++) {
                    // Each WASAPI device is stopped before it is freed. Errors on one device are
                    // swallowed so the rest are still released.
                    try {
                        Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_SetDevice(j);
                        Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_Stop(true);
                        Un4seen.BassWasapi.BassWasapi.BASS_WASAPI_Free();
                    } catch {
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first device whose name equals deviceName exactly, a case-sensitive ordinal
        /// comparison. When no name matches, it returns 1 rather than an error value, so callers
        /// cannot tell a match at 1 from no match.
        /// </summary>
        public static int GetDeviceIndex(string deviceName) {
            int result = 1;
            for (int i = 0; i < AppCore.DeviceInfos.Length; i++) {
                if (AppCore.DeviceInfos[i].name.Equals(deviceName)) {
                    result = i;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Keyed by the exact path string, so differently written paths to the same file get
        /// separate entries. Only successful lookups are stored, and ClearVstInfoCache empties it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, Un4seen.Bass.AddOn.Vst.BASS_VST_INFO> VstInfoCache = new System.Collections.Generic.Dictionary<string, Un4seen.Bass.AddOn.Vst.BASS_VST_INFO>();
        /// <summary>
        /// Returns cached plugin info, or loads the plugin briefly to read it. The DLL is attached
        /// as a DSP to channel 0, its info is read, and then the DSP is removed and freed again. A
        /// failure, including any exception, returns null and caches nothing, so the next call
        /// tries again.
        /// </summary>
        public static Un4seen.Bass.AddOn.Vst.BASS_VST_INFO GetVstInfo(string dllPath) {
            Un4seen.Bass.AddOn.Vst.BASS_VST_INFO vstInfo = null;
            try {
                if (AppCore.VstInfoCache.ContainsKey(dllPath)) {
                    return AppCore.VstInfoCache[dllPath];
                }
                vstInfo = new Un4seen.Bass.AddOn.Vst.BASS_VST_INFO();
                int channel = Un4seen.Bass.AddOn.Vst.BassVst.BASS_VST_ChannelSetDSP(0, dllPath, Un4seen.Bass.AddOn.Vst.BASSVSTDsp.BASS_VST_DEFAULT, 0);
                if (channel != 0 && Un4seen.Bass.AddOn.Vst.BassVst.BASS_VST_GetInfo(channel, vstInfo)) {
                    AppCore.VstInfoCache.Add(dllPath, vstInfo);
                } else {
                    vstInfo = null;
                }
                Un4seen.Bass.AddOn.Vst.BassVst.BASS_VST_ChannelRemoveDSP(0, channel);
                Un4seen.Bass.AddOn.Vst.BassVst.BASS_VST_ChannelFree(channel);
            } catch {
                vstInfo = null;
            }
            return vstInfo;
        }
        public static void ClearVstInfoCache() {
            AppCore.VstInfoCache.Clear();
        }
        /// <summary>
        /// Turns a stored path into an absolute path or URI, with paths resolved against the
        /// startup folder. Null gives an empty string. Trailing slashes are removed first. Any
        /// failing step is swallowed and leaves the trimmed input as the result.
        /// </summary>
        public static string GetFullPath(string path) {
            if (path == null) {
                return string.Empty;
            }
            string startupPath = System.Windows.Forms.Application.StartupPath.TrimEnd(new char[]{
                '\\',
                '/'
            });
            // The first two characters of the startup path, such as "D:", are prefixed to inputs
            // that start with a directory separator.
            string startupDrive = System.Windows.Forms.Application.StartupPath.Substring(0, 2);
            string result = path.TrimEnd(new char[] {
                '\\',
                '/'
            });
            if (VelriFen.ShareCollection.IsValidFilePath(result)) {
                result = System.IO.Path.GetFullPath(result);
            } else if (result.IndexOf(System.IO.Path.VolumeSeparatorChar) > 1) {
                // A volume separator beyond index 1 marks a URI-like string rather than a drive
                // path. A well-formed URI with the one recognized scheme is reduced to its local
                // path, starting one character before its first later colon. For example,
                // "/C:/music" becomes "C:/music". Any other scheme keeps the absolute URI. If
                // parsing throws, the input is resolved relative to the startup folder.
                if (System.Uri.IsWellFormedUriString(result, System.UriKind.RelativeOrAbsolute)) {
                    try {
                        System.Uri uri = new System.Uri(result);
                        if (uri.Scheme.Equals(SI.dF.GXz(39482))) {
                            result = uri.LocalPath;
                            int volumeIndex = result.IndexOf(System.IO.Path.VolumeSeparatorChar);
                            if (volumeIndex > 1) {
                                result = result.Substring(volumeIndex - 1);
                            }
                        } else {
                            result = uri.AbsoluteUri;
                        }
                    } catch {
                        try {
                            System.Uri relativeUri = new System.Uri(new System.Uri(startupPath), path);
                            result = relativeUri.LocalPath;
                        } catch {
                        }
                    }
                } else {
                    try {
                        // Handles strings that are not well-formed URIs. A leading separator gets
                        // the startup drive prepended. A string with the matching prefix is parsed
                        // as a URI, and when its local path starts with a second prefix, the first
                        // 12 characters of that path are dropped.
                        if (result[0] == System.IO.Path.DirectorySeparatorChar) {
                            result = System.IO.Path.GetFullPath(startupDrive + result);
                        } else if (result.IndexOf(System.IO.Path.VolumeSeparatorChar) < 0) {
                            result = System.IO.Path.GetFullPath(System.IO.Path.Combine(startupPath, result));
                        } else if (result.StartsWith(SI.dF.GXz(39494))) {
                            System.Uri fileUri = new System.Uri(result);
                            result = fileUri.LocalPath;
                            if (result.StartsWith(SI.dF.GXz(39508))) {
                                result = result.Substring(12);
                            }
                        }
                    } catch {
                    }
                }
            } else if (!result.StartsWith(SI.dF.GXz(15950))) {
                // Reached for drive-style or plain relative paths that IsValidFilePath rejected
                // and that do not start with the excluded prefix. With StartupPath "D:\App",
                // "\Music" becomes "D:\Music" and "sub\a.mp3" becomes "D:\App\sub\a.mp3". An empty
                // string stays empty.
                if (result.Length > 0) {
                    try {
                        if (result[0] == System.IO.Path.DirectorySeparatorChar) {
                            result = System.IO.Path.GetFullPath(startupDrive + result);
                        } else {
                            result = System.IO.Path.GetFullPath(System.IO.Path.Combine(startupPath, result));
                        }
                    } catch {
                    }
                } else {
                    result = string.Empty;
                }
            }
            return result;
        }
        /// <summary>
        /// Shortens a path against the startup folder for storage. It works only on paths with no
        /// volume separator beyond index 1 and without the excluded prefix. With startup "D:\App\",
        /// "D:\App\sub\a.mp3" becomes "sub\a.mp3". "D:\Music\b.mp3" loses only its drive and
        /// becomes "\Music\b.mp3", which GetFullPath's leading-separator branch turns back into a
        /// path on the startup drive.
        /// </summary>
        public static string GetStartupRelativePath(string path) {
            if (path == null) {
                return string.Empty;
            }
            string startupPath = System.Windows.Forms.Application.StartupPath;
            // A separator is appended so the prefix test only matches whole folder names. With it,
            // "D:\App2\x" is not treated as lying inside "D:\App".
            if (!startupPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) {
                startupPath += System.IO.Path.DirectorySeparatorChar.ToString();
            }
            string result = path;
            if (result.IndexOf(System.IO.Path.VolumeSeparatorChar) <= 1 && !result.StartsWith(SI.dF.GXz(15950))) {
                if (result.StartsWith(startupPath)) {
                    result = result.Substring(startupPath.Length);
                } else if (result.StartsWith(startupPath.Substring(0, 2))) {
                    result = result.Substring(2);
                }
            }
            return result;
        }
        public static VelriFen.MediaLibrary GetMediaLibrary(VelriFen.MediaLibraryLink mediaLibraryLink) {
            if (mediaLibraryLink != null && mediaLibraryLink.IsMediaLibrary) {
                return AppCore.LoadMediaLibrary(mediaLibraryLink.Filename);
            }
            return null;
        }
        public static VelriFen.MediaLibrary LoadMediaLibrary(string filename) {
            return null;
        }
        public static bool CheckMediaLibrary(VelriFen.MediaLibrary mediaLibrary, bool availabilityCheck, bool download, bool timeRestrictionCheck) {
            return true;
        }
        public static bool VerifyMediaLibrary(VelriFen.MediaLibrary mediaLibrary, bool availabilityCheck, bool download, bool timeRestrictionCheck) {
            return true;
        }
        /// <summary>
        /// All three overloads lock the one shared Random instance, because System.Random must not
        /// be used from several threads at once. The bounds behave as in Random.Next: the maximum
        /// is exclusive.
        /// </summary>
        public static int NextRandom() {
            lock (AppCore.RandomGenerator) {
                return AppCore.RandomGenerator.Next();
            }
        }
        public static int NextRandom(int maxValue) {
            lock (AppCore.RandomGenerator) {
                return AppCore.RandomGenerator.Next(maxValue);
            }
        }
        public static int NextRandom(int minValue, int maxValue) {
            lock (AppCore.RandomGenerator) {
                return AppCore.RandomGenerator.Next(minValue, maxValue);
            }
        }
        /// <summary>
        /// Replaces characters that Windows does not allow in file names with look-alikes. An empty
        /// or null name gets a fixed default. The extension is appended unless the name already
        /// ends with it, ignoring case. With removeMismatchChars, dots are also replaced, and this
        /// happens before the extension test, so "a.mp3" with ".mp3" becomes "a_mp3.mp3".
        /// </summary>
        public static string GetValidFilename(string filename, bool removeMismatchChars = false, string extension = null) {
            if (string.IsNullOrEmpty(filename)) {
                filename = SI.dF.GXz(39536);
            } else if (removeMismatchChars) {
                filename = filename.Replace('?', '_').Replace('*', '_').Replace('|', '_').Replace('\\', '-').Replace('/', '-').Replace(':', '-').Replace('"', '\'').Replace('<', '(').Replace('>', ')').Replace('.', '_');
            } else {
                filename = filename.Replace('?', '_').Replace('*', '_').Replace('|', '_').Replace('\\', '-').Replace('/', '-').Replace(':', '-').Replace('"', '\'').Replace('<', '(').Replace('>', ')');
            }
            if (!string.IsNullOrEmpty(extension) && !filename.ToLower().EndsWith(extension.ToLower())) {
                filename += extension;
            }
            return filename;
        }
        /// <summary>
        /// Starts a process with the formatted directory argument. A null directory becomes empty,
        /// double quotes are removed first, and any start failure is ignored.
        /// </summary>
        public static void OpenInExplorer(string directory) {
            try {
                string arguments = string.Format(SI.dF.GXz(39546), (directory ?? string.Empty).Replace("\"", string.Empty));
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo {
                    FileName = SI.dF.GXz(39586),
                    Arguments = arguments
                });
            } catch {
            }
        }
        /// <summary>
        /// The path is combined with a fixed base and normalized by GetFullPath, and then its root
        /// is cut off. A rooted input replaces the base, so "C:\a\..\b" normalizes to "C:\b" and
        /// returns "b".
        /// </summary>
        public static string GetRootlessPath(string path) {
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(SI.dF.GXz(39606), path));
            return fullPath.Substring(System.IO.Path.GetPathRoot(fullPath).Length);
        }
        /// <summary>
        /// Builds a path to path relative to the folder mainPath. The original target is returned
        /// whenever the paths cannot be related: a length outside 4 to 512, a different first
        /// character, unrelated folders when allowSimilarPaths is set, or more parent steps than
        /// maximumUpPaths when that limit is positive. Both slash kinds are normalized to the
        /// platform separator first.
        /// </summary>
        public static string GetRelativePath(string mainPath, string path, bool allowSimilarPaths, int maximumUpPaths) {
            int maxLength = 512;
            // The comparison normally starts at index 3, past a drive root such as "C:\". For
            // paths with the special prefix it moves to just after the first separator that
            // follows it.
            int startIndex = 3;
            char separator = System.IO.Path.DirectorySeparatorChar;
            // Separators are trimmed from both ends, and one is appended to the base, so
            // "C:\music" and "C:\music\" both become "C:\music\".
            string basePath = mainPath.Replace(System.IO.Path.AltDirectorySeparatorChar, separator).Trim(new char[]{
                separator
            }) + separator.ToString();
            string targetPath = path.Replace(System.IO.Path.AltDirectorySeparatorChar, separator).Trim(new char[]{
                separator
            });
            string relativePath = string.Empty;
            int baseLength = basePath.Length;
            int targetLength = targetPath.Length;
            if (baseLength > maxLength || baseLength < startIndex + 1 || targetLength > maxLength || targetLength < startIndex + 1) {
                return targetPath;
            }
            if (allowSimilarPaths) {
                string baseDirectory = System.IO.Path.GetDirectoryName(basePath);
                string targetDirectory = System.IO.Path.GetDirectoryName(targetPath);
                if (!baseDirectory.StartsWith(targetDirectory) && !targetDirectory.StartsWith(baseDirectory)) {
                    return targetPath;
                }
            }
            // A differing first character means a different drive or root, and the comparison is
            // case-sensitive.
            if (basePath[0] != targetPath[0]) {
                return targetPath;
            }
            if (targetPath.StartsWith(SI.dF.GXz(15950))) {
                if (!basePath.StartsWith(SI.dF.GXz(15950))) {
                    return targetPath;
                }
                startIndex = 2;
                int shareEnd = basePath.IndexOf(separator, startIndex);
                if (shareEnd > 0) {
                    startIndex = shareEnd + 1;
                    if (targetPath.Substring(0, startIndex) != basePath.Substring(0, startIndex)) {
                        return targetPath;
                    }
                }
            }
            // index ends at the first differing character, or at the end of the shorter string.
            int index = startIndex;
            while (index < targetLength && index < baseLength && basePath[index] == targetPath[index]) {
                index++;
            }
            // When the whole base matched, an identical target returns a fixed result. A longer
            // target that continues after a separator returns the remainder. For example, base
            // "C:\music" and target "C:\music\rock\a.mp3" give "rock\a.mp3".
            if (index == baseLength || (index == baseLength - 1 && basePath[baseLength - 1] == separator)) {
                if (index == targetLength) {
                    return SI.dF.GXz(37050);
                }
                if (targetLength > baseLength && targetPath[index - 1] == separator) {
                    return targetPath.Substring(index);
                }
            }
            // upCount starts at 1 for the folder where the paths diverge, and the loop below adds
            // one for each further separator in the base that has characters after it. With base
            // "C:\music\pop\old" and target "C:\music\rock\a.mp3", the paths diverge at index 9
            // and upCount becomes 2.
            int commonLength = index;
            int upCount = 1;
            if (index + 1 < baseLength && basePath[index] == separator && index < targetLength && targetPath[index] != separator) {
                upCount++;
            }
            while (index < baseLength) {
                index++;
                if (index < baseLength && basePath[index] == separator) {
                    index++;
                    if (index < baseLength) {
                        upCount++;
                    }
                }
            }
            if (maximumUpPaths > 0 && upCount > maximumUpPaths) {
                return targetPath;
            }
            // commonLength is moved back to just after the last separator in the shared part, so a
            // partly matching folder name such as "pop" against "pops" is not kept as common.
            if (commonLength < targetLength || (commonLength < baseLength && basePath[commonLength] != separator)) {
                while (commonLength > 0 && targetPath[commonLength - 1] != separator) {
                    commonLength--;
                }
            }
            // Each parent step is counted as three characters, and the result must still fit the
            // 512 limit.
            if (upCount * 3 + targetLength - commonLength > maxLength) {
                return targetPath;
            }
            // One parent marker and separator is added per counted level. For base "C:\music\pop"
            // and target "C:\music\rock\a.mp3", this gives one marker followed by "rock\a.mp3".
            for (int i = 0; i < upCount; i++) {
                relativePath += SI.dF.GXz(39616) + separator.ToString();
            }
            // When the target is an ancestor of the base, only the markers remain, and their
            // trailing separator is trimmed. Base "C:\music\pop" with target "C:\music" gives a
            // single marker.
            if (commonLength < targetLength || (commonLength < baseLength && basePath[commonLength] != separator)) {
                relativePath += targetPath.Substring(commonLength);
            } else {
                relativePath = relativePath.Trim(new char[]{
                    separator
                });
            }
            return relativePath;
        }
        /// <summary>
        /// Both wrappers map GetFileInfos results to full names. Any exception yields an empty
        /// sequence. GetFileInfos builds its list eagerly, so the scan has finished before the
        /// names are projected.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> GetFiles(string source, bool searchSubdirectories, bool fastSearch, System.Collections.Generic.IEnumerable<string> extensions) {
            System.Collections.Generic.IEnumerable<string> result;
            try {
                result = System.Linq.Enumerable.Select<System.IO.FileInfo, string>(AppCore.GetFileInfos(source, SI.dF.GXz(7022), searchSubdirectories, fastSearch, extensions), (System.IO.FileInfo fi) => fi.FullName);
            } catch {
                result = System.Linq.Enumerable.Empty<string>();
            }
            return result;
        }
        public static System.Collections.Generic.IEnumerable<string> GetFilesByPattern(string source, string pRule, bool searchSubdirectories, bool fastSearch, System.Collections.Generic.IEnumerable<string> extensions) {
            System.Collections.Generic.IEnumerable<string> result;
            try {
                result = System.Linq.Enumerable.Select<System.IO.FileInfo, string>(AppCore.GetFileInfos(source, pRule, searchSubdirectories, fastSearch, extensions), (System.IO.FileInfo fi) => fi.FullName);
            } catch {
                result = System.Linq.Enumerable.Empty<string>();
            }
            return result;
        }
        /// <summary>
        /// Walks a folder tree depth-first using an explicit stack rather than recursion. Within
        /// each folder, files are collected before its subfolders are pushed. Because the stack
        /// pops the last pushed folder first, subfolders are visited in reverse enumeration order.
        /// A folder that cannot be read is skipped and the walk continues. An unusable source
        /// returns an empty list.
        /// </summary>
        public static System.Collections.Generic.List<System.IO.FileInfo> GetFileInfos(string source, string pRule, bool searchSubdirectories, bool fastSearch, System.Collections.Generic.IEnumerable<string> extensions) {
            if (string.IsNullOrEmpty(pRule)) {
                pRule = SI.dF.GXz(7022);
            }
            // Extensions are matched against the file's extension after lowercasing, so the set
            // must hold lowercase entries with a leading dot, such as ".mp3". A null or empty
            // sequence disables extension filtering.
            System.Collections.Generic.HashSet<string> extensionSet = null;
            if (extensions != null) {
                extensionSet = new System.Collections.Generic.HashSet<string>(extensions);
            }
            System.Collections.Generic.List<System.IO.FileInfo> list = new System.Collections.Generic.List<System.IO.FileInfo>();
            System.Collections.Generic.Stack<System.IO.DirectoryInfo> stack = new System.Collections.Generic.Stack<System.IO.DirectoryInfo>();
            // Resetting here discards any stop request made before the call. Setting
            // StopFileSearch during the walk ends it at the next check and returns the files found
            // so far.
            AppCore.StopFileSearch = false;
            try {
                stack.Push(new System.IO.DirectoryInfo(source));
            } catch {
                return list;
            }
            while (stack.Count > 0) {
                if (AppCore.StopFileSearch) {
                    break;
                }
                System.IO.DirectoryInfo directoryInfo = stack.Pop();
                try {
                    if (AppCore.StopFileSearch) {
                        break;
                    }
                    try {
                        if (extensions == null || !System.Linq.Enumerable.Any<string>(extensions)) {
                            // fastSearch leaves out hidden files here and hidden folders when
                            // descending.
                            if (fastSearch) {
                                list.AddRange(System.Linq.Enumerable.Where<System.IO.FileInfo>(directoryInfo.EnumerateFiles(pRule, System.IO.SearchOption.TopDirectoryOnly), (System.IO.FileInfo f) => !f.Attributes.HasFlag(System.IO.FileAttributes.Hidden)));
                            } else {
                                list.AddRange(directoryInfo.EnumerateFiles(pRule, System.IO.SearchOption.TopDirectoryOnly));
                            }
                        } else if (fastSearch) {
                            list.AddRange(System.Linq.Enumerable.Where<System.IO.FileInfo>(directoryInfo.EnumerateFiles(pRule, System.IO.SearchOption.TopDirectoryOnly), (System.IO.FileInfo f) => extensionSet.Contains(f.Extension.ToLower()) && !f.Attributes.HasFlag(System.IO.FileAttributes.Hidden)));
                        } else {
                            list.AddRange(System.Linq.Enumerable.Where<System.IO.FileInfo>(directoryInfo.EnumerateFiles(pRule, System.IO.SearchOption.TopDirectoryOnly), (System.IO.FileInfo f) => extensionSet.Contains(f.Extension.ToLower())));
                        }
                    } catch {
                    }
                    if (searchSubdirectories && !AppCore.StopFileSearch) {
                        try {
                            if (fastSearch) {
                                foreach (System.IO.DirectoryInfo subDirectory in System.Linq.Enumerable.Where<System.IO.DirectoryInfo>(directoryInfo.EnumerateDirectories(), (System.IO.DirectoryInfo d) => !d.Attributes.HasFlag(System.IO.FileAttributes.Hidden))) {
                                    stack.Push(subDirectory);
                                }
                            } else {
                                foreach (System.IO.DirectoryInfo subDirectory in directoryInfo.EnumerateDirectories()) {
                                    stack.Push(subDirectory);
                                }
                            }
                        } catch {
                        }
                    }
                } catch {
                }
            }
            AppCore.StopFileSearch = false;
            return list;
        }
        /// <summary>
        /// Copies source into target, creating target if needed. Files whose lowercase name ends
        /// with any listed extension are skipped. Subfolders whose name is in excludeDirectories,
        /// ignoring case, are skipped. Each file, folder and step has its own catch, so failures
        /// are skipped silently and the copy may end up partial with no report.
        /// </summary>
        public static void CopyDirectory(string source, string target, bool overwrite, bool recursive, System.Collections.Generic.List<string> excludeExtensions = null, System.Collections.Generic.List<string> excludeDirectories = null) {
            try {
                if (!System.IO.Directory.Exists(target)) {
                    System.IO.Directory.CreateDirectory(target);
                }
            } catch {
            }
            try {
                System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(source);
                try {
                    foreach (System.IO.FileInfo fileInfo in directoryInfo.EnumerateFiles()) {
                        try {
                            if (excludeExtensions != null && excludeExtensions.Count > 0) {
                                bool excluded = false;
                                foreach (string excludeExtension in excludeExtensions) {
                                    if (fileInfo.Name.ToLower().EndsWith(excludeExtension.ToLower())) {
                                        excluded = true;
                                        break;
                                    }
                                }
                                if (excluded) {
                                    continue;
                                }
                            }
                            // A file that already exists in target is replaced only when overwrite
                            // is true. Otherwise CopyTo throws, and that file is skipped by the
                            // surrounding catch.
                            fileInfo.CopyTo(System.IO.Path.Combine(target, fileInfo.Name), overwrite);
                        } catch {
                        }
                    }
                } catch {
                }
                if (recursive) {
                    try {
                        foreach (System.IO.DirectoryInfo subDirectory in directoryInfo.EnumerateDirectories()) {
                            try {
                                if (excludeDirectories == null || excludeDirectories.Count <= 0 || !System.Linq.Enumerable.Contains<string>(excludeDirectories, subDirectory.Name, System.StringComparer.OrdinalIgnoreCase)) {
                                    // The same exclusion lists and flags are passed down, so they
                                    // apply at every depth.
                                    AppCore.CopyDirectory(subDirectory.FullName, System.IO.Path.Combine(target, subDirectory.Name), overwrite, recursive, excludeExtensions, excludeDirectories);
                                }
                            } catch {
                            }
                        }
                    } catch {
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// Only tests for a fixed marker substring, and input must not be null.
        /// </summary>
        public static bool ContainsMacros(string input) {
            return input.IndexOf(SI.dF.GXz(39624)) >= 0;
        }
        /// <summary>
        /// Expands environment variables first, so %NAME% forms are resolved before macro matching.
        /// Text without the marker is returned as it is. Each regex match is replaced with
        /// EvaluateMacro's result, and unknown macros become empty text unless the fallback in
        /// EvaluateMacro handles them.
        /// </summary>
        public static string ReplaceMacros(string input, object data, bool maskHidden = false) {
            input = System.Environment.ExpandEnvironmentVariables(input);
            if (!AppCore.ContainsMacros(input)) {
                return input;
            }
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(input);
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(input, SI.dF.GXz(39632));
            if (matches != null) {
                // Matches are replaced from last to first, so each earlier match's Index still
                // points at the same text in the builder after later matches change length.
                for (int i = matches.Count - 1; i >= 0; i--) {
                    System.Text.RegularExpressions.Match match = matches[i];
                    if (match.Success) {
                        stringBuilder.Remove(match.Index, match.Length);
                        // DateTime.Now is read separately for every match. Two date macros in one
                        // string can therefore see different times, for example on either side of
                        // midnight.
                        stringBuilder.Insert(match.Index, AppCore.EvaluateMacro(input.Substring(match.Index, match.Length), System.DateTime.Now, data, maskHidden));
                    }
                }
                input = stringBuilder.ToString();
            }
            return input;
        }
        /// <summary>
        /// Dispatches on the macro's length first and then compares exact strings within that
        /// length. A value that fits no case falls through to handled = false. Date and time macros
        /// format now, or now plus one day. Data macros return empty text when data is not of the
        /// type their selector expects. When maskHidden is set, the result is escaped with
        /// EscapeMacroValue.
        /// </summary>
        private static string EvaluateMacro(string macro, System.DateTime now, object data, bool maskHidden = false) {
            string result = string.Empty;
            bool handled = false;
            if (macro != null) {
                handled = true;
                switch (macro.Length) {
                    case 5:
                        if (macro == SI.dF.GXz(39862)) {
                            result = now.ToString(SI.dF.GXz(7378));
                        } else if (macro == SI.dF.GXz(39876)) {
                            result = now.ToString(SI.dF.GXz(43098));
                        } else if (macro == SI.dF.GXz(39890)) {
                            result = now.ToString(SI.dF.GXz(43116));
                        } else if (macro == SI.dF.GXz(39904)) {
                            result = now.ToString(SI.dF.GXz(43124));
                        } else if (macro == SI.dF.GXz(39918)) {
                            result = now.ToString(SI.dF.GXz(43132));
                        } else if (macro == SI.dF.GXz(39932)) {
                            result = now.ToString(SI.dF.GXz(43140));
                        } else if (macro == SI.dF.GXz(39946)) {
                            result = SI.dF.GXz(43148);
                        } else if (macro == SI.dF.GXz(39960)) {
                            result = SI.dF.GXz(12560);
                        } else {
                            handled = false;
                        }
                        break;
                    case 6:
                        if (macro == SI.dF.GXz(39654)) {
                            result = now.ToString(SI.dF.GXz(43056));
                        } else if (macro == SI.dF.GXz(39670)) {
                            result = now.ToString(SI.dF.GXz(43106));
                        } else if (macro == SI.dF.GXz(39686)) {
                            result = SI.dF.GXz(7204);
                        } else if (macro == SI.dF.GXz(39702)) {
                            result = AppCore.FromMediaOrTag(data, m => m.BPM.ToString(SI.dF.GXz(8838), System.Globalization.CultureInfo.InvariantCulture), t => t.bpm);
                        } else {
                            handled = false;
                        }
                        break;
                    case 7:
                        if (macro == SI.dF.GXz(39718)) {
                            result = now.ToString(SI.dF.GXz(7366));
                        } else if (macro == SI.dF.GXz(38320)) {
                            result = SI.dF.GXz(7210);
                        } else if (macro == SI.dF.GXz(39736)) {
                            result = System.Environment.NewLine;
                        } else if (macro == SI.dF.GXz(39754)) {
                            result = AppCore.FromMedia(data, m => m.GUID.ToString(SI.dF.GXz(12432)));
                        } else if (macro == SI.dF.GXz(39772)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Year, t => t.year);
                        } else if (macro == SI.dF.GXz(39790)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Mood, t => t.mood);
                        } else if (macro == SI.dF.GXz(39808)) {
                            result = AppCore.FromMediaOrTag(data, m => m.ISRC, t => t.isrc);
                        } else if (macro == SI.dF.GXz(39826)) {
                            // Ramp, CueIn, Ramp2 and FullLevel count as unset at -1. Next, Outro,
                            // CueOut and FadeOut count as unset at double.MaxValue. An unset
                            // position gives empty text.
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(39844)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.Next, double.MaxValue));
                        } else {
                            handled = false;
                        }
                        break;
                    case 8:
                        if (macro == SI.dF.GXz(42202)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Title, t => t.title);
                        } else if (macro == SI.dF.GXz(42222)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Album, t => t.album);
                        } else if (macro == SI.dF.GXz(42242)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Genre, t => t.genre);
                        } else if (macro == SI.dF.GXz(42262)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(42282)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(42302)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42322)) {
                            result = AppCore.FromTags(data, t => t.style);
                        } else {
                            handled = false;
                        }
                        break;
                    case 9:
                        if (macro == SI.dF.GXz(42342)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Artist, t => t.artist);
                        } else if (macro == SI.dF.GXz(42364)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Rating, t => t.rating);
                        } else if (macro == SI.dF.GXz(42386)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(42408)) {
                            result = AppCore.FromMediaOrTag(data, m => VelriFen.PlayerHelper.Duration2String(m.Duration), t => VelriFen.PlayerHelper.Duration2String(t.duration));
                        } else if (macro == SI.dF.GXz(42430)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.Next, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42452)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.CueOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42474)) {
                            result = AppCore.FromTags(data, t => t.energy);
                        } else if (macro == SI.dF.GXz(42496)) {
                            result = AppCore.FromTags(data, t => t.gender);
                        } else if (macro == SI.dF.GXz(42518)) {
                            result = AppCore.FromTags(data, t => t.channelinfo.ToString());
                        } else {
                            handled = false;
                        }
                        break;
                    case 10:
                        if (macro == SI.dF.GXz(42540)) {
                            result = AppCore.FromMedia(data, m => m.Options.ToString());
                        } else if (macro == SI.dF.GXz(42564)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42588)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42612)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(42636)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(42660)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.Next, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42684)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(42708)) {
                            result = AppCore.FromTags(data, t => t.remixer);
                        } else if (macro == SI.dF.GXz(42732)) {
                            result = AppCore.FromTags(data, t => t.country);
                        } else if (macro == SI.dF.GXz(42756)) {
                            result = AppCore.FromTags(data, t => t.bitrate.ToString());
                        } else if (macro == SI.dF.GXz(42780)) {
                            result = AppCore.FromTags(data, t => t.comment);
                        } else {
                            handled = false;
                        }
                        break;
                    case 11:
                        if (macro == SI.dF.GXz(39974)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43056));
                        } else if (macro == SI.dF.GXz(40000)) {
                            result = System.Environment.UserName;
                        } else if (macro == SI.dF.GXz(40026)) {
                            result = AppCore.FromMediaOrTag(data, m => System.IO.Path.GetFileName(m.Filename), t => System.IO.Path.GetFileName(t.filename));
                        } else if (macro == SI.dF.GXz(40052)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Grouping, t => t.grouping);
                        } else if (macro == SI.dF.GXz(40078)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatMilliseconds(m.Duration.TotalMilliseconds), t => AppCore.FormatMilliseconds(t.duration * 1000d));
                        } else if (macro == SI.dF.GXz(40104)) {
                            result = AppCore.FromTags(data, t => t.lyricist);
                        } else if (macro == SI.dF.GXz(40130)) {
                            result = AppCore.FromMediaOrTag(data, m => m.DurationAsString, t => VelriFen.PlayerHelper.Duration2String(t.duration));
                        } else if (macro == SI.dF.GXz(40156)) {
                            result = AppCore.FromMediaOrTag(data, m => m.PlaytimeAsString, t => VelriFen.PlayerHelper.Duration2String(t.duration));
                        } else if (macro == SI.dF.GXz(40182)) {
                            result = AppCore.FromTags(data, t => t.producer);
                        } else if (macro == SI.dF.GXz(40208)) {
                            result = AppCore.FromMedia(data, m => m.RamptimeAsString);
                        } else if (macro == SI.dF.GXz(40234)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(40260)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(40286)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.CueOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(40312)) {
                            result = AppCore.FromTags(data, t => t.composer);
                        } else if (macro == SI.dF.GXz(40338)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(40364)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(40390)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.Next, double.MaxValue));
                        } else {
                            handled = false;
                        }
                        break;
                    case 12:
                        if (macro == SI.dF.GXz(41810)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Trackname, t => t.ToString());
                        } else if (macro == SI.dF.GXz(41838)) {
                            result = AppCore.FromMedia(data, m => m.EntryType.ToString());
                        } else if (macro == SI.dF.GXz(41866)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatSeconds(m.Duration.TotalSeconds), t => AppCore.FormatSeconds(t.duration));
                        } else if (macro == SI.dF.GXz(41894)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.CueOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(41922)) {
                            result = AppCore.FromMedia(data, m => m.OutrotimeAsString);
                        } else if (macro == SI.dF.GXz(41950)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToText(m.FullLevel, -1d));
                        } else if (macro == SI.dF.GXz(41978)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42006)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42034)) {
                            result = AppCore.FromTags(data, t => t.conductor);
                        } else if (macro == SI.dF.GXz(42062)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(42090)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(42118)) {
                            result = AppCore.FromTags(data, t => t.copyright);
                        } else if (macro == SI.dF.GXz(42146)) {
                            result = AppCore.FromTags(data, t => t.encodedby);
                        } else if (macro == SI.dF.GXz(42174)) {
                            result = AppCore.FromTags(data, t => t.publisher);
                        } else {
                            handled = false;
                        }
                        break;
                    case 13:
                        if (macro == SI.dF.GXz(42804)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatMilliseconds(m.EffectiveDuration.TotalMilliseconds), t => AppCore.FormatMilliseconds(t.duration * 1000d));
                        } else if (macro == SI.dF.GXz(42834)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatMilliseconds(m.EffectivePlaytime.TotalMilliseconds), t => AppCore.FormatMilliseconds(t.duration * 1000d));
                        } else if (macro == SI.dF.GXz(42864)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42894)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(42924)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.Next, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42954)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.CueOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(42984)) {
                            result = AppCore.FromTags(data, t => t.disc);
                        } else {
                            handled = false;
                        }
                        break;
                    case 14:
                        if (macro == SI.dF.GXz(40632)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(7378));
                        } else if (macro == SI.dF.GXz(40664)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43098));
                        } else if (macro == SI.dF.GXz(40696)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43116));
                        } else if (macro == SI.dF.GXz(40728)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43124));
                        } else if (macro == SI.dF.GXz(40760)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43132));
                        } else if (macro == SI.dF.GXz(40792)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43140));
                        } else if (macro == SI.dF.GXz(40824)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToMilliseconds(m.FullLevel, -1d));
                        } else if (macro == SI.dF.GXz(40856)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(40888)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(40920)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(40952)) {
                            result = System.Environment.MachineName;
                        } else if (macro == SI.dF.GXz(40984)) {
                            result = AppCore.FromMediaOrTag(data, m => System.IO.Path.GetDirectoryName(m.Filename), t => System.IO.Path.GetDirectoryName(t.filename));
                        } else if (macro == SI.dF.GXz(41016)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(41048)) {
                            result = AppCore.FromTags(data, t => t.albumartist);
                        } else if (macro == SI.dF.GXz(41080)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatSeconds(m.EffectiveDuration.TotalSeconds), t => AppCore.FormatSeconds(t.duration));
                        } else if (macro == SI.dF.GXz(41112)) {
                            result = AppCore.FromMediaOrTag(data, m => AppCore.FormatSeconds(m.EffectivePlaytime.TotalSeconds), t => AppCore.FormatSeconds(t.duration));
                        } else if (macro == SI.dF.GXz(41144)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.Ramp, -1d));
                        } else if (macro == SI.dF.GXz(41176)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.Next, double.MaxValue));
                        } else if (macro == SI.dF.GXz(41208)) {
                            result = AppCore.FromTags(data, t => t.track);
                        } else {
                            handled = false;
                        }
                        break;
                    case 15:
                        if (macro == SI.dF.GXz(41240)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(43106));
                        } else if (macro == SI.dF.GXz(41274)) {
                            result = AppCore.FromMedia(data, m => AppCore.PositionToSeconds(m.FullLevel, -1d));
                        } else if (macro == SI.dF.GXz(41308)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.CueIn, -1d));
                        } else if (macro == SI.dF.GXz(41342)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.Ramp2, -1d));
                        } else if (macro == SI.dF.GXz(41376)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.Outro, double.MaxValue));
                        } else if (macro == SI.dF.GXz(41410)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.CueOut, double.MaxValue));
                        } else {
                            handled = false;
                        }
                        break;
                    case 16:
                        if (macro == SI.dF.GXz(40416)) {
                            result = now.AddDays(1.0).ToString(SI.dF.GXz(7366));
                        } else if (macro == SI.dF.GXz(40452)) {
                            result = AppCore.FromMediaOrTag(data, m => System.IO.Path.GetDirectoryName(m.Filename), t => System.IO.Path.GetDirectoryName(t.filename));
                        } else if (macro == SI.dF.GXz(40488)) {
                            result = AppCore.FromMedia(data, m => m.ModeratorText);
                        } else if (macro == SI.dF.GXz(40524)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToText(cp.FullLevel, -1d));
                        } else if (macro == SI.dF.GXz(40560)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(40596)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.CueOut, double.MaxValue));
                        } else {
                            handled = false;
                        }
                        break;
                    case 17:
                        if (macro == SI.dF.GXz(41444)) {
                            result = System.Environment.UserDomainName;
                        } else if (macro == SI.dF.GXz(41482)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.FadeOut, double.MaxValue));
                        } else if (macro == SI.dF.GXz(41520)) {
                            result = AppCore.FromTags(data, t => t.replaygain_track_gain.ToString(SI.dF.GXz(43162), System.Globalization.CultureInfo.InvariantCulture));
                        } else if (macro == SI.dF.GXz(41558)) {
                            result = AppCore.FromTags(data, t => t.replaygain_track_peak.ToString(SI.dF.GXz(43162), System.Globalization.CultureInfo.InvariantCulture));
                        } else {
                            handled = false;
                        }
                        break;
                    case 18:
                        if (macro == SI.dF.GXz(41596)) {
                            result = AppCore.FromMediaOrTag(data, m => m.Filename, t => t.filename);
                        } else if (macro == SI.dF.GXz(41636)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToMilliseconds(cp.FullLevel, -1d));
                        } else {
                            handled = false;
                        }
                        break;
                    case 19:
                        if (macro == SI.dF.GXz(43014)) {
                            result = AppCore.FromCuePoint(data, cp => AppCore.PositionToSeconds(cp.FullLevel, -1d));
                        } else {
                            handled = false;
                        }
                        break;
                    case 20:
                        if (macro == SI.dF.GXz(41722)) {
                            result = AppCore.FromMediaOrTag(data, m => System.IO.Path.GetPathRoot(m.Filename), t => System.IO.Path.GetPathRoot(t.filename));
                        } else if (macro == SI.dF.GXz(41766)) {
                            result = AppCore.FromMedia(data, m => m.TrackEndIndicator.ToString());
                        } else {
                            handled = false;
                        }
                        break;
                    case 21:
                        if (macro == SI.dF.GXz(41676)) {
                            result = AppCore.FromMediaOrTag(data, m => System.IO.Path.GetFileNameWithoutExtension(m.Filename), t => System.IO.Path.GetFileNameWithoutExtension(t.filename));
                        } else {
                            handled = false;
                        }
                        break;
                    default:
                        handled = false;
                        break;
                }
            }
            if (!handled) {
                // An unmatched macro with the hex prefix is read as two hex digits at positions 4
                // and 5 and turned into that one character. For example, "41" parses to 65 and
                // gives "A". Digits that do not parse leave the result empty.
                if (macro.StartsWith(SI.dF.GXz(43170))) {
                    byte code;
                    if (byte.TryParse(macro.Substring(4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out code)) {
                        result = ((char)code).ToString();
                    }
                } else if (data is System.Text.RegularExpressions.Match) {
                    // With a regex Match as data, the macro text itself is used as a template, and
                    // its placeholders are filled from the match's groups.
                    result = macro;
                    AppCore.ApplyMatchGroups(ref result, (System.Text.RegularExpressions.Match)data);
                }
            }
            if (maskHidden) {
                result = AppCore.EscapeMacroValue(result);
            }
            return result;
        }
        /// <summary>
        /// Applies the selector only when data is a MediaEntry. A TAG_INFO or any other object
        /// gives empty text.
        /// </summary>
        private static string FromMedia(object data, System.Func<VelriFen.MediaEntry, string> fromMedia) {
            if (data is VelriFen.MediaEntry) {
                return fromMedia((VelriFen.MediaEntry)data);
            }
            return string.Empty;
        }
        /// <summary>
        /// A MediaEntry is preferred. When data is a TAG_INFO, the tag selector is used instead,
        /// and any other object gives empty text.
        /// </summary>
        private static string FromMediaOrTag(object data, System.Func<VelriFen.MediaEntry, string> fromMedia, System.Func<Un4seen.Bass.AddOn.Tags.TAG_INFO, string> fromTag) {
            if (data is VelriFen.MediaEntry) {
                return fromMedia((VelriFen.MediaEntry)data);
            }
            if (data is Un4seen.Bass.AddOn.Tags.TAG_INFO) {
                return fromTag((Un4seen.Bass.AddOn.Tags.TAG_INFO)data);
            }
            return string.Empty;
        }
        /// <summary>
        /// A MediaEntry with tag data is read through its TAGs. If its TAGs is null, or data is
        /// some other type, a bare TAG_INFO is used when data is one, and otherwise the result is
        /// empty.
        /// </summary>
        private static string FromTags(object data, System.Func<Un4seen.Bass.AddOn.Tags.TAG_INFO, string> selector) {
            VelriFen.MediaEntry mediaEntry = data as VelriFen.MediaEntry;
            if (mediaEntry != null && mediaEntry.TAGs != null) {
                return selector(mediaEntry.TAGs);
            }
            if (data is Un4seen.Bass.AddOn.Tags.TAG_INFO) {
                return selector((Un4seen.Bass.AddOn.Tags.TAG_INFO)data);
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads one named cue point from a MediaEntry. Empty text is returned when data is not a
        /// MediaEntry or when the entry has no cue point by that name.
        /// </summary>
        private static string FromCuePoint(object data, System.Func<VelriFen.CuePoint, string> selector) {
            if (!(data is VelriFen.MediaEntry)) {
                return string.Empty;
            }
            VelriFen.CuePoint cuePoint = ((VelriFen.MediaEntry)data).GetCuePoint(SI.dF.GXz(7604));
            if (cuePoint == null) {
                return string.Empty;
            }
            return selector(cuePoint);
        }
        private static string PositionToText(double value, double unset) {
            if (value == unset) {
                return string.Empty;
            }
            return VelriFen.PlayerHelper.Duration2String(value);
        }
        private static string PositionToSeconds(double value, double unset) {
            if (value == unset) {
                return string.Empty;
            }
            return AppCore.FormatSeconds(value);
        }
        /// <summary>
        /// Positions are in seconds. PositionToSeconds formats the value as it is, and this method
        /// multiplies by 1000 first, so 12.5 is formatted as 12500.
        /// </summary>
        private static string PositionToMilliseconds(double value, double unset) {
            if (value == unset) {
                return string.Empty;
            }
            return AppCore.FormatMilliseconds(value * 1000d);
        }
        private static string FormatSeconds(double seconds) {
            return seconds.ToString(SI.dF.GXz(8838), System.Globalization.CultureInfo.InvariantCulture);
        }
        private static string FormatMilliseconds(double milliseconds) {
            return milliseconds.ToString(SI.dF.GXz(43154), System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Applies 13 replacements in a fixed order. Each one works on the output of the one
        /// before, so reordering them can change the result when a later pattern occurs in text
        /// inserted by an earlier one.
        /// </summary>
        public static string EscapeMacroValue(string input) {
            return input.Replace(SI.dF.GXz(43182), SI.dF.GXz(43188)).Replace(SI.dF.GXz(28700), SI.dF.GXz(43198)).Replace(SI.dF.GXz(43208), SI.dF.GXz(43214)).Replace(SI.dF.GXz(32804), SI.dF.GXz(43224)).Replace(SI.dF.GXz(5148), SI.dF.GXz(43234)).Replace(SI.dF.GXz(43244), SI.dF.GXz(43250)).Replace(SI.dF.GXz(8432), SI.dF.GXz(43260)).Replace(SI.dF.GXz(43270), SI.dF.GXz(43276)).Replace(SI.dF.GXz(43286), SI.dF.GXz(43292)).Replace(SI.dF.GXz(43302), SI.dF.GXz(43308)).Replace(SI.dF.GXz(3950), SI.dF.GXz(43318)).Replace(SI.dF.GXz(1248), SI.dF.GXz(43328)).Replace(SI.dF.GXz(8438), SI.dF.GXz(43338));
        }
        /// <summary>
        /// Fills up to four kinds of placeholder in s from match's groups, one pattern per pass.
        /// Each pass handles the first placeholder its pattern finds. All identical copies of that
        /// placeholder text are replaced together. A bad group index, a non-positive parameter or a
        /// group value that does not parse removes the placeholder instead.
        /// </summary>
        public static void ApplyMatchGroups(ref string s, System.Text.RegularExpressions.Match match) {
            System.Text.RegularExpressions.Match macroMatch = System.Text.RegularExpressions.Regex.Match(s, SI.dF.GXz(43348));
            if (macroMatch != null && macroMatch.Success && macroMatch.Groups.Count > 2) {
                int groupIndex = -1;
                // A failed parse sets groupIndex to 0, which selects the whole match. A failed
                // divisor parse sets 0, which fails the check below, so the placeholder is
                // removed.
                int.TryParse(macroMatch.Groups[1].Value, out groupIndex);
                float divisor = -1f;
                float.TryParse(macroMatch.Groups[2].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out divisor);
                string placeholder = s.Substring(macroMatch.Groups[0].Index, macroMatch.Groups[0].Length);
                if (groupIndex < match.Groups.Count && groupIndex >= 0 && divisor > 0f) {
                    float value = -1f;
                    if (float.TryParse(match.Groups[groupIndex].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) {
                        // Divides the group's number by the divisor. For example, group text "440"
                        // with divisor 2 gives 220.
                        s = s.Replace(placeholder, (value / divisor).ToString(SI.dF.GXz(43428), System.Globalization.CultureInfo.InvariantCulture));
                    } else {
                        s = s.Replace(placeholder, string.Empty);
                    }
                } else {
                    s = s.Replace(placeholder, string.Empty);
                }
            }
            macroMatch = System.Text.RegularExpressions.Regex.Match(s, SI.dF.GXz(43436));
            if (macroMatch != null && macroMatch.Success && macroMatch.Groups.Count > 2) {
                int groupIndex = -1;
                int.TryParse(macroMatch.Groups[1].Value, out groupIndex);
                float maximum = -1f;
                float.TryParse(macroMatch.Groups[2].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out maximum);
                string placeholder = s.Substring(macroMatch.Groups[0].Index, macroMatch.Groups[0].Length);
                if (groupIndex < match.Groups.Count && groupIndex >= 0 && maximum > 0f) {
                    float value = -1f;
                    if (float.TryParse(match.Groups[groupIndex].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) {
                        // Maps the range 0 to maximum onto -1 to 1. For example, value 64 with
                        // maximum 128 gives 2 * 64 / 128 - 1 = 0.
                        s = s.Replace(placeholder, (2f * value / maximum - 1f).ToString(SI.dF.GXz(43428), System.Globalization.CultureInfo.InvariantCulture));
                    } else {
                        s = s.Replace(placeholder, string.Empty);
                    }
                } else {
                    s = s.Replace(placeholder, string.Empty);
                }
            }
            macroMatch = System.Text.RegularExpressions.Regex.Match(s, SI.dF.GXz(43516));
            if (macroMatch != null && macroMatch.Success && macroMatch.Groups.Count > 2) {
                int groupIndex = -1;
                int.TryParse(macroMatch.Groups[1].Value, out groupIndex);
                float maximum = -1f;
                float.TryParse(macroMatch.Groups[2].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out maximum);
                string placeholder = s.Substring(macroMatch.Groups[0].Index, macroMatch.Groups[0].Length);
                if (groupIndex < match.Groups.Count && groupIndex >= 0 && maximum > 0f) {
                    float value = -1f;
                    if (float.TryParse(match.Groups[groupIndex].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) {
                        // Maps the range 0 to maximum onto -15 to 15. For example, value 96 with
                        // maximum 128 gives 30 * 96 / 128 - 15 = 7.5.
                        s = s.Replace(placeholder, (30f * value / maximum - 15f).ToString(SI.dF.GXz(43428), System.Globalization.CultureInfo.InvariantCulture));
                    } else {
                        s = s.Replace(placeholder, string.Empty);
                    }
                } else {
                    s = s.Replace(placeholder, string.Empty);
                }
            }
            macroMatch = System.Text.RegularExpressions.Regex.Match(s, SI.dF.GXz(43598));
            if (macroMatch != null && macroMatch.Success && macroMatch.Groups.Count > 1) {
                int groupIndex = -1;
                int.TryParse(macroMatch.Groups[1].Value, out groupIndex);
                string placeholder = s.Substring(macroMatch.Groups[0].Index, macroMatch.Groups[0].Length);
                // This last pass inserts the group's text unchanged. An index outside the match's
                // groups removes the placeholder.
                if (groupIndex < match.Groups.Count && groupIndex >= 0) {
                    s = s.Replace(placeholder, match.Groups[groupIndex].Value);
                } else {
                    s = s.Replace(placeholder, string.Empty);
                }
            }
        }
        public static string GetDefaultName() {
            return SI.dF.GXz(43640);
        }
        public static void SaveFormSettings(System.Windows.Forms.Form form, string settingsFile = null) {
        }
        public static void RestoreFormSettings(System.Windows.Forms.Form form, string settingsFile = null) {
        }
    }
}
