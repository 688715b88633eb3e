// Stand-in for the Un4seen BASS.NET audio engine (core: Un4seen.Bass): the types and members the
// program calls, working on the stand-in engine in Engine.cs. No sound is output; WAV PCM files are
// decoded for real, other formats have their length from TagLibSharp and play silence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_SAMPLE_8BITS = 1,
        BASS_SAMPLE_MONO = 2,
        BASS_SAMPLE_LOOP = 4,
        BASS_SAMPLE_FLOAT = 0x100,
        BASS_MUSIC_RAMPS = 0x400,
        BASS_MIXER_END = 0x10000,
        BASS_STREAM_PRESCAN = 0x20000,
        BASS_MUSIC_PRESCAN = 0x20000,
        BASS_MIXER_PAUSE = 0x20000,
        BASS_STREAM_AUTOFREE = 0x40000,
        BASS_STREAM_BLOCK = 0x100000,
        BASS_STREAM_DECODE = 0x200000,
        BASS_MIXER_DOWNMIX = 0x400000,
        BASS_ASYNCFILE = 0x40000000,
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_FREQ = 1,
        BASS_ATTRIB_VOL = 2,
        BASS_ATTRIB_PAN = 3,
        BASS_ATTRIB_TEMPO = 0x10000,
    }

    public enum BASSConfig
    {
        BASS_CONFIG_BUFFER = 0,
        BASS_CONFIG_UPDATEPERIOD = 1,
        BASS_CONFIG_CURVE_VOL = 7,
        BASS_CONFIG_CURVE_PAN = 8,
        BASS_CONFIG_FLOATDSP = 9,
        BASS_CONFIG_NET_TIMEOUT = 11,
        BASS_CONFIG_NET_BUFFER = 12,
        BASS_CONFIG_NET_PREBUF = 15,
        BASS_CONFIG_NET_AGENT = 16,
        BASS_CONFIG_NET_PROXY = 17,
        BASS_CONFIG_NET_PASSIVE = 18,
        BASS_CONFIG_NET_PLAYLIST = 21,
        BASS_CONFIG_VERIFY = 23,
        BASS_CONFIG_DEV_BUFFER = 27,
        BASS_CONFIG_VISTA_TRUEPOS = 30,
        BASS_CONFIG_DEV_DEFAULT = 36,
        BASS_CONFIG_NET_READTIMEOUT = 37,
        BASS_CONFIG_SRC = 43,
        BASS_CONFIG_SRC_SAMPLE = 44,
        BASS_CONFIG_ASYNCFILE_BUFFER = 45,
        BASS_CONFIG_NET_PREBUF_WAIT = 60,
        BASS_CONFIG_SPLIT_BUFFER = 0x10610,
    }

    public enum BASSError
    {
        BASS_ERROR_UNKNOWN = -1,
        BASS_OK = 0,
        BASS_ERROR_MEM = 1,
        BASS_ERROR_FILEOPEN = 2,
        BASS_ERROR_HANDLE = 5,
        BASS_ERROR_FORMAT = 6,
        BASS_ERROR_POSITION = 7,
        BASS_ERROR_INIT = 8,
        BASS_ERROR_START = 9,
        BASS_ERROR_ALREADY = 14,
        BASS_ERROR_ILLTYPE = 19,
        BASS_ERROR_ILLPARAM = 20,
        BASS_ERROR_DEVICE = 23,
        BASS_ERROR_NOPLAY = 24,
        BASS_ERROR_NOTFILE = 27,
        BASS_ERROR_NONET = 32,
        BASS_ERROR_NOFX = 34,
        BASS_ERROR_NOTAVAIL = 37,
        BASS_ERROR_DECODE = 38,
        BASS_ERROR_TIMEOUT = 40,
        BASS_ERROR_FILEFORM = 41,
        BASS_ERROR_ENDED = 45,
    }

    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0,
    }

    [Flags]
    public enum BASSSync
    {
        BASS_SYNC_POS = 0,
        BASS_SYNC_END = 2,
        BASS_SYNC_MIXTIME = 0x40000000,
        BASS_SYNC_ONETIME = unchecked((int)0x80000000),
    }

    public enum BASSActive
    {
        BASS_ACTIVE_STOPPED = 0,
        BASS_ACTIVE_PLAYING = 1,
        BASS_ACTIVE_STALLED = 2,
        BASS_ACTIVE_PAUSED = 3,
    }

    public enum BASSFXType
    {
        BASS_FX_BFX_VOLUME = 0x10003,
        BASS_FX_BFX_VOLUME_ENV = 0x10012,
    }

    public enum BASSTag
    {
        BASS_TAG_UNKNOWN = -1,
        BASS_TAG_ID3 = 0,
        BASS_TAG_ID3V2 = 1,
        BASS_TAG_OGG = 2,
        BASS_TAG_APE = 6,
        BASS_TAG_MP4 = 7,
        BASS_TAG_RIFF_INFO = 0x100,
        BASS_TAG_RIFF_BEXT = 0x101,
        BASS_TAG_RIFF_CART = 0x102,
    }

    [Flags]
    public enum BASSDeviceInfo
    {
        BASS_DEVICE_NONE = 0,
        BASS_DEVICE_ENABLED = 1,
        BASS_DEVICE_DEFAULT = 2,
        BASS_DEVICE_INIT = 4,
    }

    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);

    [Serializable]
    public sealed class BASS_DEVICEINFO
    {
        public string name = string.Empty;
        public string driver = string.Empty;
        public BASSDeviceInfo flags;

        public bool IsEnabled => (flags & BASSDeviceInfo.BASS_DEVICE_ENABLED) != 0;
        public bool IsDefault => (flags & BASSDeviceInfo.BASS_DEVICE_DEFAULT) != 0;
        public bool IsInitialized => (flags & BASSDeviceInfo.BASS_DEVICE_INIT) != 0;

        public override string ToString() => name;
    }

    [Serializable]
    public sealed class BASS_CHANNELINFO
    {
        public int freq;
        public int chans;
        public BASSFlag flags;
        public int origres;
        public int plugin;
        public string filename = string.Empty;

        public bool IsDecodingChannel => (flags & BASSFlag.BASS_STREAM_DECODE) != 0;
        public bool Is32bit => (flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0;
        public bool Is8bit => (flags & BASSFlag.BASS_SAMPLE_8BITS) != 0;
    }

    [Serializable]
    public sealed class BASS_PLUGINFORM
    {
        public string name = string.Empty;
        public string exts = string.Empty;
    }

    [Serializable]
    public sealed class BASS_PLUGININFO
    {
        public int version;
        public int formatc;
        public BASS_PLUGINFORM[] formats = new BASS_PLUGINFORM[0];
    }

    /// <summary>The BASS core calls, each working on the stand-in engine.</summary>
    public static class Bass
    {
        // 2.4.17.0 packed as BASS packs it: major and minor in the high word.
        internal const int Version = 0x02041100;

        private static bool _initialized;

        public static int BASS_GetVersion() => Version;

        public static BASSError BASS_ErrorGetCode() => Engine.LastError;

        public static bool BASS_SetConfig(BASSConfig option, int newvalue)
        {
            lock (Engine.Lock) Engine.Config[option] = newvalue;
            return Engine.Ok();
        }

        public static bool BASS_SetConfig(BASSConfig option, bool newvalue) => BASS_SetConfig(option, newvalue ? 1 : 0);

        public static bool BASS_SetConfigString(BASSConfig option, string newvalue)
        {
            lock (Engine.Lock) Engine.ConfigStrings[option] = newvalue;
            return Engine.Ok();
        }

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            // device -1 is the default device, 0 is "no sound", 1 the one output
            if (device < -1 || device > 1) return Engine.Fail(BASSError.BASS_ERROR_DEVICE);
            if (_initialized) return Engine.Fail(BASSError.BASS_ERROR_ALREADY);
            _initialized = true;
            return Engine.Ok();
        }

        public static bool BASS_Free()
        {
            if (!_initialized) return Engine.Fail(BASSError.BASS_ERROR_INIT);
            _initialized = false;
            return Engine.Ok();
        }

        public static bool BASS_SetDevice(int device)
        {
            if (device < 0 || device > 1) return Engine.Fail(BASSError.BASS_ERROR_DEVICE);
            return _initialized ? Engine.Ok() : Engine.Fail(BASSError.BASS_ERROR_INIT);
        }

        public static int BASS_GetDeviceCount() => BASS_GetDeviceInfos().Length;

        public static BASS_DEVICEINFO[] BASS_GetDeviceInfos()
        {
            BASSDeviceInfo init = _initialized ? BASSDeviceInfo.BASS_DEVICE_INIT : 0;
            return new[]
            {
                new BASS_DEVICEINFO { name = "No sound", driver = string.Empty, flags = BASSDeviceInfo.BASS_DEVICE_ENABLED },
                new BASS_DEVICEINFO { name = "Default", driver = string.Empty, flags = BASSDeviceInfo.BASS_DEVICE_ENABLED | BASSDeviceInfo.BASS_DEVICE_DEFAULT | init },
            };
        }

        // No plug-ins exist beside the stand-in.
        public static int BASS_PluginLoad(string plugin)
        {
            Engine.Fail(File.Exists(plugin) ? BASSError.BASS_ERROR_FILEFORM : BASSError.BASS_ERROR_FILEOPEN);
            return 0;
        }

        public static Dictionary<int, string> BASS_PluginLoadDirectory(string dir, List<string> exclude)
        {
            Engine.Fail(BASSError.BASS_ERROR_FILEOPEN);
            return null;
        }

        public static BASS_PLUGININFO BASS_PluginGetInfo(int handle)
        {
            Engine.Fail(BASSError.BASS_ERROR_HANDLE);
            return null;
        }

        public static bool BASS_PluginFree(int handle) => Engine.Fail(BASSError.BASS_ERROR_HANDLE);

        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
            => Engine.CreateFileStream(file, offset, length, flags);

        public static int BASS_StreamCreateFile(IntPtr memory, long offset, long length, BASSFlag flags)
        {
            if (memory == IntPtr.Zero || length <= 0) { Engine.Fail(BASSError.BASS_ERROR_ILLPARAM); return 0; }
            byte[] data = new byte[length];
            Marshal.Copy(new IntPtr(memory.ToInt64() + offset), data, 0, (int)length);
            return Engine.CreateMemoryStream(data, flags);
        }

        public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
            => Engine.CreateUrlStream(url, flags);

        // MOD music formats are not among those the stand-in reads.
        public static int BASS_MusicLoad(string file, long offset, int length, BASSFlag flags, int freq)
        {
            Engine.Fail(File.Exists(file) ? BASSError.BASS_ERROR_FILEFORM : BASSError.BASS_ERROR_FILEOPEN);
            return 0;
        }

        public static int BASS_MusicLoad(IntPtr memory, long offset, int length, BASSFlag flags, int freq)
        {
            Engine.Fail(BASSError.BASS_ERROR_FILEFORM);
            return 0;
        }

        public static bool BASS_MusicFree(int handle) => Engine.Fail(BASSError.BASS_ERROR_HANDLE);

        public static bool BASS_StreamFree(int handle) => Engine.Free(handle);

        public static bool BASS_ChannelPlay(int handle, bool restart) => Engine.Play(handle, restart);

        public static bool BASS_ChannelStop(int handle) => Engine.Stop(handle, false);

        public static bool BASS_ChannelPause(int handle) => Engine.Stop(handle, true);

        public static BASSActive BASS_ChannelIsActive(int handle) => Engine.IsActive(handle);

        public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return null;
                Engine.Ok();
                return new BASS_CHANNELINFO { freq = ch.Freq, chans = ch.Chans, flags = ch.Flags, origres = ch.OrigRes, filename = ch.FileName ?? string.Empty };
            }
        }

        public static long BASS_ChannelGetLength(int handle)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return -1;
                if (ch.Frames < 0) { Engine.Fail(BASSError.BASS_ERROR_NOTAVAIL); return -1; }
                Engine.Ok();
                return ch.Frames * ch.FrameBytes;
            }
        }

        public static long BASS_ChannelGetPosition(int handle)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return -1;
                Engine.Ok();
                return (long)Engine.CurrentFrame(ch) * ch.FrameBytes;
            }
        }

        public static bool BASS_ChannelSetPosition(int handle, long pos) => Engine.SetPosition(handle, pos);

        public static double BASS_ChannelBytes2Seconds(int handle, long pos)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return -1;
                Engine.Ok();
                return (double)pos / ch.FrameBytes / ch.Freq;
            }
        }

        public static long BASS_ChannelSeconds2Bytes(int handle, double pos)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return -1;
                Engine.Ok();
                return (long)(pos * ch.Freq) * ch.FrameBytes;
            }
        }

        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value) => Engine.SetAttribute(handle, attrib, value, 0);

        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attrib, ref float value)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return false;
                value = ch.GetAttribute(attrib, Engine.Now);
                return Engine.Ok();
            }
        }

        public static bool BASS_ChannelSlideAttribute(int handle, BASSAttribute attrib, float value, int time) => Engine.SetAttribute(handle, attrib, value, time);

        public static BASSFlag BASS_ChannelFlags(int handle, BASSFlag flags, BASSFlag mask)
        {
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(handle);
                if (ch == null) return (BASSFlag)(-1);
                ch.Flags = (ch.Flags & ~mask) | (flags & mask);
                Engine.Ok();
                return ch.Flags;
            }
        }

        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user) => Engine.SetSync(handle, type, param, proc, user);

        public static bool BASS_ChannelRemoveSync(int handle, int sync) => Engine.RemoveSync(handle, sync);

        public static int BASS_ChannelGetData(int handle, IntPtr buffer, int length) => Engine.GetData(handle, buffer, null, length);

        public static int BASS_ChannelGetData(int handle, float[] buffer, int length) => Engine.GetData(handle, IntPtr.Zero, buffer, length);

        public static int BASS_ChannelSetFX(int handle, BASSFXType type, int priority) => Engine.SetFX(handle, type);

        public static bool BASS_FXSetParameters(int handle, object par) => Engine.FXParameters(handle, par, true);

        public static bool BASS_FXGetParameters(int handle, object par) => Engine.FXParameters(handle, par, false);
    }

    /// <summary>Process-wide BASS.NET settings.</summary>
    public static class BassNet
    {
        public static string RegistrationEmail { get; private set; }
        public static string RegistrationKey { get; private set; }
        public static bool UseBrokenLatin1Behavior { get; set; }
        public static bool UseRiffInfoUTF8 { get; set; }

        // Stores what it is given; the stand-in has no splash screen to suppress.
        public static void Registration(string eMail, string registrationKey)
        {
            RegistrationEmail = eMail;
            RegistrationKey = registrationKey;
        }
    }
}
