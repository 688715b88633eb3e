// Stand-in for Un4seen.Bass.Utils of BASS.NET: version words, level/dB conversion, the supported file
// types of the stand-in engine, and level scans (cue points) over the samples of a stream.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Un4seen.Bass
{
    public static class Utils
    {
        public static int HighWord(int dWord) => (dWord >> 16) & 0xFFFF;

        public static int LowWord(int dWord) => dWord & 0xFFFF;

        public static double DBToLevel(double dB, double maxLevel) => maxLevel * Math.Pow(10, dB / 20);

        public static double LevelToDB(double level, double maxLevel) => 20 * Math.Log10(level / maxLevel);

        /// <summary>The image in a file, read without keeping the file open; null if it is none.</summary>
        public static Image GetImageFromFile(string filename)
        {
            try { return Image.FromStream(new MemoryStream(File.ReadAllBytes(filename))); }
            catch (Exception) { return null; }
        }

        /// <summary>The built-in formats for null, a loaded plug-in's formats otherwise (there are none).</summary>
        public static string BASSAddOnGetSupportedFileExtensions(string file)
        {
            if (file == null) return string.Join(";", Engine.Extensions.Select(e => "*" + e));
            return string.Empty;
        }

        public static string BASSAddOnGetSupportedFileFilter(Dictionary<int, string> plugins, string allFormatName, bool includeBASS)
            => BASSAddOnGetSupportedFileFilter(plugins, allFormatName, includeBASS, null);

        /// <summary>An open-file-dialog filter: all formats first, then the built-in ones, the plug-ins' and the extra entries.</summary>
        public static string BASSAddOnGetSupportedFileFilter(Dictionary<int, string> plugins, string allFormatName, bool includeBASS, Dictionary<string, string> additionalFilter)
        {
            List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
            if (includeBASS) entries.Add(new KeyValuePair<string, string>("BASS built-in", BASSAddOnGetSupportedFileExtensions((string)null)));
            if (plugins != null)
                foreach (string plugin in plugins.Values)
                {
                    string exts = BASSAddOnGetSupportedFileExtensions(plugin);
                    if (exts.Length > 0) entries.Add(new KeyValuePair<string, string>(Path.GetFileNameWithoutExtension(plugin), exts));
                }
            if (additionalFilter != null) entries.AddRange(additionalFilter);
            string all = string.Join(";", entries.Select(e => e.Value));
            return string.Join("|", new[] { allFormatName, all }.Concat(entries.SelectMany(e => new[] { e.Key + " (" + e.Value + ")", e.Value })));
        }

        /// <summary>Decodes a decoding channel to its end; returns the bytes decoded.</summary>
        public static long DecodeAllData(int channel, bool autoFree)
        {
            long total = 0;
            float[] buffer = new float[16384];
            int got;
            while ((got = Bass.BASS_ChannelGetData(channel, buffer, buffer.Length * 4)) > 0) total += got;
            if (autoFree) Bass.BASS_StreamFree(channel);
            return total;
        }

        /// <summary>
        /// Cue-in is the start of the first block reaching dBIn, cue-out the end of the last block
        /// reaching dBOut (seconds). blockSize is the scan block in milliseconds.
        /// </summary>
        public static bool DetectCuePoints(int stream, float blockSize, ref double cueInPos, ref double cueOutPos, double dBIn, double dBOut, int findZeroCrossing)
        {
            float[] levels = BlockLevels(stream, blockSize, out double block);
            if (levels == null) return false;
            int first = Array.FindIndex(levels, l => l >= dBIn);
            int last = Array.FindLastIndex(levels, l => l >= dBOut);
            cueInPos = first < 0 ? 0 : first * block;
            cueOutPos = last < 0 ? levels.Length * block : (last + 1) * block;
            return true;
        }

        /// <summary>Position (seconds) of the next block from startpos, forwards or backwards, reaching dBlevel; -1 if none.</summary>
        public static double DetectNextLevel(int stream, float blockSize, double startpos, double dBlevel, bool backwards, bool findZeroCrossing)
        {
            float[] levels = BlockLevels(stream, blockSize, out double block);
            if (levels == null) return -1;
            return NextLevel(levels, block, startpos, dBlevel, backwards);
        }

        internal static double NextLevel(float[] levels, double block, double startpos, double dBlevel, bool backwards)
        {
            int i = Math.Max(0, Math.Min(levels.Length - 1, (int)(startpos / block)));
            for (; i >= 0 && i < levels.Length; i += backwards ? -1 : 1)
                if (levels[i] >= dBlevel) return backwards ? (i + 1) * block : i * block;
            return -1;
        }

        // peak level in dB of each block of the stream's samples (silence for streams without samples)
        private static float[] BlockLevels(int stream, float blockSize, out double block)
        {
            block = 0;
            lock (Engine.Lock)
            {
                Channel ch = Engine.Get(stream);
                if (ch == null || ch.Frames < 0) return null;
                int frames = Math.Max(1, (int)(blockSize / 1000.0 * ch.Freq));
                block = frames / (double)ch.Freq;
                float[] levels = new float[(ch.Frames + frames - 1) / frames];
                for (int b = 0; b < levels.Length; b++)
                {
                    float peak = 0;
                    if (ch.Data != null)
                        for (long i = (long)b * frames * ch.Chans; i < Math.Min(ch.Data.Length, (long)(b + 1) * frames * ch.Chans); i++)
                            peak = Math.Max(peak, Math.Abs(ch.Data[i]));
                    levels[b] = peak > 0 ? (float)(20 * Math.Log10(peak)) : float.NegativeInfinity;
                }
                Engine.Ok();
                return levels;
            }
        }
    }
}
