// Stand-in for the Un4seen BASSWASAPI and BASSASIO add-ons (Un4seen.BassWasapi, Un4seen.BassAsio):
// one enabled, default, plugged output device and no recording device. A started WASAPI output is
// pulled by the stand-in engine every step through its WASAPIPROC with as much data as the wall
// clock has moved on, as the real device would; the data goes nowhere.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Un4seen.Bass;

namespace Un4seen.BassWasapi
{
    public delegate int WASAPIPROC(IntPtr buffer, int length, IntPtr user);

    [Flags]
    public enum BASSWASAPIInit
    {
        BASS_WASAPI_SHARED = 0,
        BASS_WASAPI_EXCLUSIVE = 1,
        BASS_WASAPI_AUTOFORMAT = 2,
        BASS_WASAPI_BUFFER = 4,
        BASS_WASAPI_EVENT = 0x10,
    }

    public enum BASSWASAPIFormat
    {
        BASS_WASAPI_FORMAT_UNKNOWN = -1,
        BASS_WASAPI_FORMAT_FLOAT = 0,
        BASS_WASAPI_FORMAT_8BIT = 1,
        BASS_WASAPI_FORMAT_16BIT = 2,
        BASS_WASAPI_FORMAT_24BIT = 3,
        BASS_WASAPI_FORMAT_32BIT = 4,
    }

    public enum BASSWASAPIDeviceType
    {
        BASS_WASAPI_TYPE_NETWORKDEVICE = 0,
        BASS_WASAPI_TYPE_SPEAKERS = 1,
        BASS_WASAPI_TYPE_LINELEVEL = 2,
        BASS_WASAPI_TYPE_HEADPHONES = 3,
        BASS_WASAPI_TYPE_MICROPHONE = 4,
        BASS_WASAPI_TYPE_HEADSET = 5,
        BASS_WASAPI_TYPE_HANDSET = 6,
        BASS_WASAPI_TYPE_DIGITAL = 7,
        BASS_WASAPI_TYPE_SPDIF = 8,
        BASS_WASAPI_TYPE_HDMI = 9,
        BASS_WASAPI_TYPE_UNKNOWN = 10,
    }

    [Flags]
    public enum BASSWASAPIDeviceInfo
    {
        BASS_DEVICE_UNKNOWN = 0,
        BASS_DEVICE_ENABLED = 1,
        BASS_DEVICE_DEFAULT = 2,
        BASS_DEVICE_INIT = 4,
        BASS_DEVICE_LOOPBACK = 8,
        BASS_DEVICE_INPUT = 16,
        BASS_DEVICE_UNPLUGGED = 32,
        BASS_DEVICE_DISABLED = 64,
    }

    [Serializable]
    public sealed class BASS_WASAPI_DEVICEINFO
    {
        public string name = string.Empty;
        public string id = string.Empty;
        public BASSWASAPIDeviceType type;
        public BASSWASAPIDeviceInfo flags;
        public float minperiod;
        public float defperiod;
        public int mixfreq;
        public int mixchans;

        public bool IsEnabled => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_ENABLED) != 0;
        public bool IsDefault => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_DEFAULT) != 0;
        public bool IsInitialized => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_INIT) != 0;
        public bool IsLoopback => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_LOOPBACK) != 0;
        public bool IsInput => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_INPUT) != 0;
        public bool IsUnplugged => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_UNPLUGGED) != 0;
        public bool IsDisabled => (flags & BASSWASAPIDeviceInfo.BASS_DEVICE_DISABLED) != 0;
        public bool SupportsRecording => IsInput || IsLoopback;

        public override string ToString() => name;
    }

    public static class BassWasapi
    {
        private sealed class Output
        {
            public int Freq, Chans;
            public WASAPIPROC Proc;
            public IntPtr User;
            public bool Started;
            public double Clock;
        }

        // the one output device: index 0
        private const int MixFreq = 48000, MixChans = 2;
        private static readonly int[] ExclusiveRates = { 44100, 48000, 96000, 192000 };
        private static readonly Dictionary<int, Output> Outputs = new Dictionary<int, Output>();
        [ThreadStatic] private static int _device;

        static BassWasapi()
        {
            Engine.Tick += Pump;
        }

        public static int BASS_WASAPI_GetVersion() => Bass.Bass.Version;

        /// <summary>
        /// Exactly one output device, index 0, is listed. BASSWASAPI would also list the system's
        /// other outputs and its input and loopback devices.
        /// </summary>
        public static int BASS_WASAPI_GetDeviceCount() => 1;

        public static BASS_WASAPI_DEVICEINFO BASS_WASAPI_GetDeviceInfo(int device)
        {
            if (device != 0) { Engine.Fail(BASSError.BASS_ERROR_DEVICE); return null; }
            Engine.Ok();
            BASSWASAPIDeviceInfo init;
            lock (Outputs) init = Outputs.ContainsKey(0) ? BASSWASAPIDeviceInfo.BASS_DEVICE_INIT : 0;
            return new BASS_WASAPI_DEVICEINFO
            {
                name = "Stand-in output",
                id = "{stand-in-output}",
                type = BASSWASAPIDeviceType.BASS_WASAPI_TYPE_SPEAKERS,
                flags = BASSWASAPIDeviceInfo.BASS_DEVICE_ENABLED | BASSWASAPIDeviceInfo.BASS_DEVICE_DEFAULT | init,
                minperiod = 0.003f,
                defperiod = 0.01f,
                mixfreq = MixFreq,
                mixchans = MixChans,
            };
        }

        public static BASS_WASAPI_DEVICEINFO[] BASS_WASAPI_GetDeviceInfos() => new[] { BASS_WASAPI_GetDeviceInfo(0) };

        /// <summary>Shared mode takes the mix format only; exclusive mode the usual rates with 1 or 2 channels.</summary>
        public static BASSWASAPIFormat BASS_WASAPI_CheckFormat(int device, int freq, int chans, BASSWASAPIInit flags)
        {
            if (device == -1) device = 0;
            if (device != 0) { Engine.Fail(BASSError.BASS_ERROR_DEVICE); return BASSWASAPIFormat.BASS_WASAPI_FORMAT_UNKNOWN; }
            bool ok = (flags & BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE) != 0
                ? Array.IndexOf(ExclusiveRates, freq) >= 0 && chans >= 1 && chans <= MixChans
                : freq == MixFreq && chans == MixChans;
            if (!ok) { Engine.Fail(BASSError.BASS_ERROR_FORMAT); return BASSWASAPIFormat.BASS_WASAPI_FORMAT_UNKNOWN; }
            Engine.Ok();
            // The format depends on no hardware: every accepted exclusive format reports 24-bit
            // and every shared one float.
            return (flags & BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE) != 0 ? BASSWASAPIFormat.BASS_WASAPI_FORMAT_24BIT : BASSWASAPIFormat.BASS_WASAPI_FORMAT_FLOAT;
        }

        public static bool BASS_WASAPI_Init(int device, int freq, int chans, BASSWASAPIInit flags, float buffer, float period, WASAPIPROC proc, IntPtr user)
        {
            if (device == -1) device = 0;
            if (device != 0) return Engine.Fail(BASSError.BASS_ERROR_DEVICE);
            if (freq == 0) freq = MixFreq;
            if (chans == 0) chans = MixChans;
            if ((int)BASS_WASAPI_CheckFormat(device, freq, chans, flags) == -1)
            {
                if ((flags & BASSWASAPIInit.BASS_WASAPI_AUTOFORMAT) == 0) return Engine.Fail(BASSError.BASS_ERROR_FORMAT);
                freq = MixFreq;
                chans = MixChans;
            }
            lock (Outputs)
            {
                if (Outputs.ContainsKey(device)) return Engine.Fail(BASSError.BASS_ERROR_ALREADY);
                Outputs[device] = new Output { Freq = freq, Chans = chans, Proc = proc, User = user };
            }
            _device = device;
            return Engine.Ok();
        }

        public static bool BASS_WASAPI_SetDevice(int device)
        {
            if (device != 0) return Engine.Fail(BASSError.BASS_ERROR_DEVICE);
            lock (Outputs) if (!Outputs.ContainsKey(device)) return Engine.Fail(BASSError.BASS_ERROR_INIT);
            _device = device;
            return Engine.Ok();
        }

        public static bool BASS_WASAPI_Start()
        {
            lock (Outputs)
            {
                Output o;
                if (!Outputs.TryGetValue(_device, out o)) return Engine.Fail(BASSError.BASS_ERROR_INIT);
                if (!o.Started) o.Clock = Engine.Now;
                o.Started = true;
            }
            return Engine.Ok();
        }

        /// <summary>
        /// The reset argument is ignored: stopping only clears Started, whereas BASSWASAPI with
        /// reset true also discards the data already buffered.
        /// </summary>
        public static bool BASS_WASAPI_Stop(bool reset)
        {
            lock (Outputs)
            {
                Output o;
                if (!Outputs.TryGetValue(_device, out o)) return Engine.Fail(BASSError.BASS_ERROR_INIT);
                o.Started = false;
            }
            return Engine.Ok();
        }

        public static bool BASS_WASAPI_IsStarted()
        {
            lock (Outputs)
            {
                Output o;
                return Outputs.TryGetValue(_device, out o) && o.Started;
            }
        }

        public static bool BASS_WASAPI_Free()
        {
            lock (Outputs)
                if (!Outputs.Remove(_device)) return Engine.Fail(BASSError.BASS_ERROR_INIT);
            return Engine.Ok();
        }

        // engine thread: hand each started output the data for the time that has passed
        private static void Pump(double now)
        {
            List<Output> started = new List<Output>();
            lock (Outputs)
                foreach (Output o in Outputs.Values)
                    if (o.Started && o.Proc != null) started.Add(o);
            foreach (Output o in started)
            {
                int frames = (int)((now - o.Clock) * o.Freq);
                if (frames <= 0) continue;
                o.Clock += frames / (double)o.Freq;
                int bytes = frames * o.Chans * 4;
                IntPtr buffer = Marshal.AllocHGlobal(bytes);
                // The proc's return value is ignored and the buffer is freed unread, while
                // BASSWASAPI would play the bytes the proc reports having written.
                try { o.Proc(buffer, bytes, o.User); }
                finally { Marshal.FreeHGlobal(buffer); }
            }
        }
    }

    /// <summary>Test signal for the output settings.</summary>
    public static class BASS_NFX
    {
        /// <summary>A decoding sine stream, to be added to an output mixer.</summary>
        public sealed class TestToneGenerator : IDisposable
        {
            public int StreamHandle { get; private set; }

            public bool Start(int sampleRate, int frequency)
            {
                Dispose();
                StreamHandle = Engine.CreateTone(sampleRate, frequency);
                return StreamHandle != 0;
            }

            public void Dispose()
            {
                if (StreamHandle != 0) Bass.Bass.BASS_StreamFree(StreamHandle);
                StreamHandle = 0;
            }
        }
    }
}

namespace Un4seen.BassAsio
{
    /// <summary>No ASIO drivers are present.</summary>
    public static class BassAsio
    {
        public static int BASS_ASIO_GetVersion() => Bass.Bass.Version;
    }
}
