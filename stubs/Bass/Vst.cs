// Stand-in for the Un4seen BASS_VST (Un4seen.Bass.AddOn.Vst) and BASSenc (Un4seen.Bass.AddOn.Enc)
// add-ons: no VST plug-in can be loaded; effect parameters turn into text and back.
using System;
using System.Globalization;
using System.Linq;

namespace Un4seen.Bass.AddOn.Vst
{
    [Flags]
    public enum BASSVSTDsp
    {
        BASS_VST_DEFAULT = 0,
    }

    [Serializable]
    public sealed class BASS_VST_INFO
    {
        public int channelHandle;
        public int uniqueID;
        public string effectName = string.Empty;
        public int effectVersion;
        public string vendorName = string.Empty;
        public string productName = string.Empty;
        public int chansIn;
        public int chansOut;
        public bool hasEditor;
    }

    public static class BassVst
    {
        public static int BASS_VST_ChannelSetDSP(int chan, string dllFile, BASSVSTDsp flags, int priority)
        {
            // Every load fails, with BASS_ERROR_FILEFORM if the file exists and
            // BASS_ERROR_FILEOPEN otherwise, where BASS_VST would load the plug-in and return its
            // handle.
            Engine.Fail(System.IO.File.Exists(dllFile) ? BASSError.BASS_ERROR_FILEFORM : BASSError.BASS_ERROR_FILEOPEN);
            return 0;
        }

        public static bool BASS_VST_GetInfo(int vstHandle, BASS_VST_INFO ret) => Engine.Fail(BASSError.BASS_ERROR_HANDLE);

        public static bool BASS_VST_ChannelRemoveDSP(int chan, int vstHandle) => Engine.Fail(BASSError.BASS_ERROR_HANDLE);

        public static bool BASS_VST_ChannelFree(int vstHandle) => Engine.Fail(BASSError.BASS_ERROR_HANDLE);

        /// <summary>Parameter values as invariant text separated by ';'.</summary>
        public static string ParamsToString(float[] parameters)
        {
            if (parameters == null) return string.Empty;
            return string.Join(";", parameters.Select(p => p.ToString("R", CultureInfo.InvariantCulture)));
        }

        public static float[] StringToParams(string parameters)
        {
            if (string.IsNullOrEmpty(parameters)) return new float[0];
            return parameters.Split(';').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}

namespace Un4seen.Bass.AddOn.Enc
{
    public static class BassEnc
    {
        public static int BASS_Encode_GetVersion() => Bass.Version;
    }
}
