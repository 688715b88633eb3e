using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.BassWasapi;
using Un4seen.BassAsio;

namespace VelriFen
{
    /// <summary>
    /// Represents an Audio Output Device
    /// </summary>
    public class OutputDeviceConfig
    {
        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        /// <value>The name of the device.</value>
        public string Name = "Neues Gerät";

        /// <summary>
        /// Gets or sets the driver hint config.
        /// </summary>
        /// <value>The driver hint config.</value>
        public string DriverHintConfig = string.Empty;

        private int outputFrequency = 48000;

        /// <summary>
        /// Gets or sets the driver model.
        /// </summary>
        /// <value>The driver model.</value>
        public DriverModelType DriverModel = DriverModelType.WASAPI;
        
        /// <summary>
        /// Gets or sets a value indicating whether to use a master volume instead of individual player volume.
        /// </summary>
        /// <value><c>true</c> if [use master volume]; otherwise, <c>false</c>.</value>
        public bool UseMasterVolume = true;

        /// <summary>
        /// Gets or sets a value indicating whether to use talkover.
        /// </summary>
        /// <value><c>true</c> if [use talkover]; otherwise, <c>false</c>.</value>
        public bool UseTalkover;

        /// <summary>
        /// Gets or sets a value indicating whether to use 32 bit float mixing.
        /// </summary>
        /// <value><c>true</c> if [use32 bit]; otherwise, <c>false</c>.</value>
        public bool Use32Bit = true;

        /// <summary>
        /// Gets or sets a value indicating whether this instance uses software mixing.
        /// </summary>
        /// <value><c>true</c> if this instance uses software mixing; otherwise, <c>false</c>.</value>
        public bool UseSoftwareMixing;

        /// <summary>
        /// Gets or sets a value indicating whether to use Nonstop mode.
        /// </summary>
        /// <value><c>true</c> if [use nonstop]; otherwise, <c>false</c>.</value>
        public bool UseNonstop = true;

        /// <summary>
        /// Gets or sets a value indicating whether to mute the output when playing the external input.
        /// </summary>
        /// <value><c>true</c> if the output should be muted; otherwise, <c>false</c>.</value>
        public bool MuteExternal = false;

        /// <summary>
        /// Gets or sets a value indicating whether to mute the output.
        /// </summary>
        /// <value><c>true</c> if the output should be muted; otherwise, <c>false</c>.</value>
        public bool MuteOutput = true;

        /// <summary>
        /// Gets or sets a value indicating whether to automatically start recording.
        /// </summary>
        /// <value><c>true</c> if to automatically start recording; otherwise, <c>false</c>.</value>
        public bool AutoStartRecording;

        /// <summary>
        /// Gets or sets the name of the profile to use for autorecording.
        /// </summary>
        /// <value>The name of the profile.</value>
        public string AutoRecordingProfile = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether to watch autoplay every second and playout autoplay items.
        /// </summary>
        /// <value><c>true</c> if [watch auto play]; otherwise, <c>false</c>.</value>
        public bool WatchAutoPlay = false;

        /// <summary>
        /// Gets or sets a value indicating whether redundants lock to autoplay when autoplay is locked or not.
        /// </summary>
        public bool LockOnLock = true;

        /// <summary>
        /// Use exclusive mode if available
        /// </summary>
        public bool Exclusive;

        /// <summary>
        /// Windows KS Driver buffer size
        /// </summary>
        public int BufferSize;

        /// <summary>
        /// Windows KS Driver update period
        /// </summary>
        public int UpdatePeriod;

        /// <summary>
        /// Gets or sets the event system.
        /// </summary>
        /// <value>The event system.</value>
        public bool EventSystem;

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        public int Device = 1;

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public int Channel = 0;

        /// <summary>
        /// Gets or sets the route2 output.
        /// </summary>
        /// <value>The route2 output.</value>
        public string Route2Output = string.Empty;

        /// <summary>
        /// ASIO Mirror Channel
        /// </summary>
        public int AsioMirrorChannel = -1;

        /// <summary>
        /// Asio monitor automatic start
        /// </summary>
        public bool AsioMonitorAutoStart;

        /// <summary>
        /// Asio monitor output channel
        /// </summary>
        public int AsioMonitorChannel = -1;

        /// <summary>
        /// Output monitor gain
        /// </summary>
        public float AsioMonitorGain;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputDeviceConfig"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="driverModel">The driver model.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="useMasterVolume">if set to <c>true</c> [use master volume].</param>
        /// <param name="useTalkover">if set to <c>true</c> [use talkover].</param>
        /// <param name="use32Bit">if set to <c>true</c> [use32 bit].</param>
        /// <param name="useSoftwareMixing">if set to <c>true</c> [use software mixing].</param>
        /// <param name="useNonstop">if set to <c>true</c> [use nonstop].</param>
        /// <param name="device">The device.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="route2Output">The route2 output.</param>
        /// <param name="autoStartRecording">if set to <c>true</c> [automatic start recording].</param>
        public OutputDeviceConfig(string name, DriverModelType driverModel, int freq, bool useMasterVolume, bool useTalkover, bool use32Bit, bool useSoftwareMixing, bool useNonstop, int device, int channel, string route2Output, bool autoStartRecording)
        {
            this.Name = name;
            this.DriverModel = driverModel;
            this.outputFrequency = freq;
            this.UseMasterVolume = useMasterVolume;
            this.UseTalkover = useTalkover;
            this.Use32Bit = use32Bit;
            this.UseSoftwareMixing = useSoftwareMixing;
            // With no driver model, nonstop is always on regardless of the argument.
            if (this.DriverModel == DriverModelType.NONE)
            {
                this.UseNonstop = true;
            }
            else
            {
                this.UseNonstop = useNonstop;
            }
            this.AutoStartRecording = autoStartRecording;

            // Only WASAPI keeps the given device index; every other driver model stores 0.
            if (this.DriverModel == DriverModelType.WASAPI)
            {
                try
                {
                    // An index past the end of the WASAPI device list falls back to the first
                    // entry's device number. Any exception while reading the list, such as an
                    // empty list, leaves Device at 0.
                    if (device >= ld.AppCore.WasapiDeviceInfos.Length)
                    {
                        this.Device = ld.AppCore.WasapiOutputDevices[0].Device;
                    }
                    else
                    {
                        this.Device = device;
                    }
                }
                catch
                {
                    this.Device = 0;
                }
            }
            else
            {
                this.Device = 0;
            }

            this.Channel = channel;
            this.Route2Output = route2Output;
        }

        /// <summary>
        /// Gets the device name
        /// </summary>
        public string Description
        {
            get
            {
                string description = "--> Dummy Device <--";
                try
                {
                    if (this.DriverModel == DriverModelType.WASAPI)
                    {
                        // An exception here, such as an index outside the device list, is
                        // swallowed and the text from before stays as the description.
                        description = ld.AppCore.WasapiDeviceInfos[this.Device].name;
                        // Channel 0 adds nothing, 1 and 2 mark left and right, and 3 and 4 show as
                        // mono chan 2 and 3; other values add nothing.
                        switch (this.Channel)
                        {
                            case 0:
                                break;
                            case 1:
                                description = description + " (L)";
                                break;
                            case 2:
                                description = description + " (R)";
                                break;
                            case 3:
                            case 4:
                                // Channel 3 gives " (mono chan2)".
                                description = description + " (mono chan" + (this.Channel - 1) + ")";
                                break;
                            default:
                                break;
                        }
                    }
                    else if (this.DriverModel == DriverModelType.NONE)
                    {
                        description = "--> No Output! <--";
                    }
                }
                catch { }
                return description;
            }
        }

        /// <summary>
        /// Gets the device id
        /// </summary>
        public string DriverHint
        {
            get
            {
                string hint = string.Empty;
                try
                {
                    if (this.DriverModel == DriverModelType.WASAPI)
                    {
                        // The id and name are joined with no separator, e.g. id "X" and name "Y"
                        // give "XY"; either part is left out when null or empty.
                        if (!string.IsNullOrEmpty(ld.AppCore.WasapiDeviceInfos[this.Device].id))
                        {
                            hint = hint + ld.AppCore.WasapiDeviceInfos[this.Device].id;
                        }
                        if (!string.IsNullOrEmpty(ld.AppCore.WasapiDeviceInfos[this.Device].name))
                        {
                            hint = hint + ld.AppCore.WasapiDeviceInfos[this.Device].name;
                        }
                    }
                    else if (this.DriverModel == DriverModelType.NONE)
                    {
                        hint = "--> No Output! <--";
                    }
                }
                catch { }
                return hint;
            }
        }

        /// <summary>
        /// Gets or sets the output frequency.
        /// </summary>
        /// <value>The output frequency.</value>
        public int OutputFrequency
        {
            get { return this.outputFrequency; }
            set { this.outputFrequency = value; }
        }

        /// <summary>
        /// Occurs when [modified].
        /// </summary>
        public event EventHandler Modified;

        /// <summary>
        /// Gets a value indicating whether this instance is buffered.
        /// </summary>
        /// <value><c>true</c> if this instance is buffered; otherwise, <c>false</c>.</value>
        public bool IsBuffered
        {
            get
            {
                // Only the WASAPI driver model counts as buffered.
                return this.DriverModel == DriverModelType.WASAPI;
            }
        }

        /// <summary>
        /// Occurs when [name changed].
        /// </summary>
        public event EventHandler NameChanged;


        /// <summary>
        /// Called when [modified].
        /// </summary>
        public void OnModified()
        {
            // The handler is called with this instance as sender and empty event arguments; with
            // no subscriber nothing happens.
            if (Modified != null) Modified(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when [name changed].
        /// </summary>
        public void OnNameChanged()
        {
            if (NameChanged != null) NameChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks the WASAPI format.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="exclusive">if set to <c>true</c> [exclusive].</param>
        /// <param name="freq">The freq.</param>
        /// <param name="chans">The chans.</param>
        /// <returns>
        /// True on success
        /// </returns>
        public static bool CheckWasapiFormat(int device, bool exclusive, ref int freq, ref int chans)
        {
            BASS_WASAPI_DEVICEINFO mydev = BassWasapi.BASS_WASAPI_GetDeviceInfo(device);
            // A null device info means the device index is not known to BASSWASAPI; freq and chans
            // are left untouched.
            if (mydev == null) return false;
            // In shared mode the requested rate and channel count are replaced by the device mix
            // format before any check, so the caller's values only count in exclusive mode.
            if (!exclusive)
            {
                // shared mode, correct freq/channels according to device
                chans = mydev.mixchans;
                freq = mydev.mixfreq;
            }
            // check format
            if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, freq, chans, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) == -1)
            {
                // Only a request above stereo is retried with 2 channels at the same rate, e.g.
                // 48000 Hz with 6 channels becomes 48000 Hz stereo if that passes.
                if ((chans > 2) && ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, freq, 2, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1))
                {
                    chans = 2;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 192000, 8, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 8;
                    freq = 192000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 96000, 8, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 8;
                    freq = 96000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 48000, 8, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 8;
                    freq = 48000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 44100, 8, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 8;
                    freq = 44100;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 192000, 6, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 6;
                    freq = 192000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 96000, 6, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 6;
                    freq = 96000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 48000, 6, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 6;
                    freq = 48000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 44100, 6, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 6;
                    freq = 44100;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 192000, 2, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 2;
                    freq = 192000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 96000, 2, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 2;
                    freq = 96000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 48000, 2, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 2;
                    freq = 48000;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, 44100, 2, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = 2;
                    freq = 44100;
                }
                else if ((int)BassWasapi.BASS_WASAPI_CheckFormat(device, mydev.mixfreq, mydev.mixchans, exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) != -1)
                {
                    chans = mydev.mixchans;
                    freq = mydev.mixfreq;
                }
                else return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            if (this.DriverModel == DriverModelType.NONE)
            {
                return string.Format("{0} : {1} 'Driver: {2}–>{3}'{4}", this.Name, this.Description, "None", this.OutputFrequency, (string.IsNullOrEmpty(this.Route2Output)) ? string.Empty : string.Format(" »→ {0}", this.Route2Output));
            }
            else
            {
                // The route, when present, follows after " »→ "; an empty route adds nothing.
                return string.Format("{0} : {1} 'Driver: {2}–>{3}'{4}", this.Name, this.Description, this.DriverModel, this.OutputFrequency, (string.IsNullOrEmpty(this.Route2Output)) ? string.Empty : string.Format(" »→ {0}", this.Route2Output));
            }
        }

        /// <summary>
        /// To the string config.
        /// </summary>
        /// <returns>String for config storage</returns>
        public string ToStringConfig()
        {
            // The field order here must match the indexes read in FromStringConfig; new fields go
            // at the end so older lines with fewer fields still parse. All numbers and booleans
            // use the invariant culture so the line reads back the same on any system locale.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}|{21}|{22}|{23}|{24}|{25}",
                this.Name.Replace("|", "°"),
                Convert.ToString((int)this.DriverModel, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.OutputFrequency, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.UseMasterVolume, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.UseTalkover, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.Use32Bit, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.UseSoftwareMixing, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.UseNonstop, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.Device, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.Channel, System.Globalization.CultureInfo.InvariantCulture),
                this.Route2Output.Replace("|", "°"),
                Convert.ToString(this.AutoStartRecording, System.Globalization.CultureInfo.InvariantCulture),
                this.AutoRecordingProfile.Replace("|", "°"),
                Convert.ToString(this.WatchAutoPlay, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.Exclusive, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.BufferSize, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.UpdatePeriod, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.MuteExternal, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.MuteOutput, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.LockOnLock, System.Globalization.CultureInfo.InvariantCulture),
                this.DriverHint.Replace("|", "°"),
                Convert.ToString(this.AsioMirrorChannel, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.AsioMonitorAutoStart, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.AsioMonitorChannel, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.AsioMonitorGain, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(this.EventSystem, System.Globalization.CultureInfo.InvariantCulture)
                );
        }

        /// <summary>
        /// Froms the string config.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>New Output Device</returns>
        public static OutputDeviceConfig FromStringConfig(string input)
        {
            OutputDeviceConfig config = null;
            // The line is split on '|' only; '|' inside the name, route, profile and hint fields
            // was written as '°' and is turned back here, so a '°' typed by the user also comes
            // back as '|'.
            string[] fields = input.Split(new char[] { '|' });
            // Fewer than 11 fields means the line cannot fill the constructor, and null is
            // returned. Every field from index 11 on is optional, so shorter lines written with
            // fewer fields still load and leave the later settings at their defaults.
            if (fields.Length >= 11)
            {
                // AutoStartRecording is passed as false and only set from field 11 when that field
                // exists.
                config = new OutputDeviceConfig(
                    fields[0].Replace("°", "|"),
                    (DriverModelType)Convert.ToInt32(fields[1], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToInt32(fields[2], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToBoolean(fields[3], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToBoolean(fields[4], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToBoolean(fields[5], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToBoolean(fields[6], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToBoolean(fields[7], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToInt32(fields[8], System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToInt32(fields[9], System.Globalization.CultureInfo.InvariantCulture),
                    fields[10].Replace("°", "|"),
                    false);
                if (fields.Length >= 12) config.AutoStartRecording = Convert.ToBoolean(fields[11], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 13) config.AutoRecordingProfile = fields[12].Replace("°", "|");
                if (fields.Length >= 14) config.WatchAutoPlay = Convert.ToBoolean(fields[13], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 15) config.Exclusive = Convert.ToBoolean(fields[14], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 16) config.BufferSize = Convert.ToInt32(fields[15], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 17) config.UpdatePeriod = Convert.ToInt32(fields[16], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 18) config.MuteExternal = Convert.ToBoolean(fields[17], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 19) config.MuteOutput = Convert.ToBoolean(fields[18], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 20) config.LockOnLock = Convert.ToBoolean(fields[19], System.Globalization.CultureInfo.InvariantCulture);
                // Field 20 was written from the DriverHint property but is read into
                // DriverHintConfig, so the stored hint lives apart from the hint computed from the
                // current device list.
                if (fields.Length >= 21) config.DriverHintConfig = fields[20].Replace("°", "|");
                if (fields.Length >= 22) config.AsioMirrorChannel = Convert.ToInt32(fields[21], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 23) config.AsioMonitorAutoStart = Convert.ToBoolean(fields[22], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 24) config.AsioMonitorChannel = Convert.ToInt32(fields[23], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 25) config.AsioMonitorGain = Convert.ToSingle(fields[24], System.Globalization.CultureInfo.InvariantCulture);
                if (fields.Length >= 26) config.EventSystem = Convert.ToBoolean(fields[25], System.Globalization.CultureInfo.InvariantCulture);
                // The device lookup runs after all fields are set, so it can use the hint and the
                // other stored values.
                if (config.DriverModel != DriverModelType.NONE)
                {
                    ld.AppCore.UpdateDeviceFromDriverHint(config);
                }
            }
            return config;
        }

    }
}
