// Stand-in for Un4seen.Bass.Misc.WaveForm of BASS.NET: renders a file or decoding stream into frames
// of peak levels (WAV PCM for real, other formats as silence), reports progress through the
// WAVEFORMPROC, keeps markers and volume points, finds cue points and draws the frames as a bitmap.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Un4seen.Bass.Misc
{
    public delegate void WAVEFORMPROC(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished);

    [Serializable]
    public sealed class WaveForm
    {
        public enum WAVEFORMDRAWTYPE { Stereo, Mono, HalfMono, HalfMonoFlipped }

        [Flags]
        public enum MARKERDRAWTYPE { None = 0, Line = 1, Name = 2, NameBoxFilled = 0x10, NameBoxFillInverted = 0x20 }

        public enum BEATDRAWTYPE { None, Top, Bottom, TopBottom }

        public enum VOLUMEDRAWTYPE { None, Solid, Dotted }

        private readonly string _fileName;
        private readonly WAVEFORMPROC _proc;
        private readonly Control _win;
        private readonly List<float> _left = new List<float>();
        private readonly List<float> _right = new List<float>();
        private readonly Dictionary<string, double> _markers = new Dictionary<string, double>();
        private readonly SortedDictionary<double, float> _volumePoints = new SortedDictionary<double, float>();
        private Thread _thread;
        private volatile bool _stop;

        public WaveForm() { }

        public WaveForm(string fileName, WAVEFORMPROC proc, Control win)
        {
            _fileName = fileName;
            _proc = proc;
            _win = win;
        }

        public bool PreScan { get; set; } = true;
        public double FrameResolution { get; set; } = 0.02;
        public bool UseSimpleScan { get; set; }
        public int CallbackFrequency { get; set; } = 250;
        public bool DetectBeats { get; set; }
        public bool CalcReplayGain { get; set; }
        public float ReplayGain { get; private set; } = -100f;
        public float ReplayGainPeak { get; private set; } = -1f;
        public Color ColorBackground { get; set; } = Color.White;
        public Color ColorLeft { get; set; } = Color.Green;
        public Color ColorLeft2 { get; set; } = Color.Green;
        public Color ColorLeftEnvelope { get; set; } = Color.Gray;
        public Color ColorRight { get; set; } = Color.Green;
        public Color ColorRight2 { get; set; } = Color.Green;
        public Color ColorRightEnvelope { get; set; } = Color.Gray;
        public Color ColorMarker { get; set; } = Color.Black;
        public Color ColorBeat { get; set; } = Color.Red;
        public Color ColorVolume { get; set; } = Color.Blue;
        public WAVEFORMDRAWTYPE DrawWaveForm { get; set; }
        public bool DrawGradient { get; set; }
        public bool DrawEnvelope { get; set; }
        public bool DrawCenterLine { get; set; } = true;
        public MARKERDRAWTYPE DrawMarker { get; set; } = MARKERDRAWTYPE.Line;
        public float MarkerLength { get; set; } = 1f;
        public BEATDRAWTYPE DrawBeat { get; set; }
        public float BeatLength { get; set; } = 0.1f;
        public int BeatWidth { get; set; } = 1;
        public VOLUMEDRAWTYPE DrawVolume { get; set; }

        public bool IsRenderingInProgress => _thread != null && _thread.IsAlive;
        public int FramesToRender { get; private set; }
        public int FramesRendered { get { lock (_left) return _left.Count; } }

        public int Position2Frames(double position) => (int)Math.Round(position / FrameResolution);

        /// <summary>Renders the file given to the constructor.</summary>
        public bool RenderStart(bool background, BASSFlag flags)
        {
            int stream = Bass.BASS_StreamCreateFile(_fileName, 0, 0, flags | BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT);
            return stream != 0 && Start(stream, background, true);
        }

        /// <summary>Renders a decoding stream from its start or its current position up to endPos bytes (0: its end).</summary>
        public bool RenderStart(int decodingStream, bool background, bool fromBeginning, long endPos)
        {
            if (fromBeginning && !Bass.BASS_ChannelSetPosition(decodingStream, 0L)) return false;
            return Start(decodingStream, background, false, endPos);
        }

        private bool Start(int stream, bool background, bool own, long endPos = 0)
        {
            RenderStop();
            Reset();
            BASS_CHANNELINFO info = Bass.BASS_ChannelGetInfo(stream);
            long length = Bass.BASS_ChannelGetLength(stream);
            if (info == null || length < 0) return false;
            if (endPos > 0) length = Math.Min(length, endPos);
            double seconds = Bass.BASS_ChannelBytes2Seconds(stream, length - Bass.BASS_ChannelGetPosition(stream));
            FramesToRender = (int)Math.Ceiling(seconds / FrameResolution);
            _stop = false;
            if (background)
            {
                _thread = new Thread(() => Render(stream, info, own)) { IsBackground = true };
                _thread.Start();
            }
            else Render(stream, info, own);
            return true;
        }

        private void Render(int stream, BASS_CHANNELINFO info, bool own)
        {
            Stopwatch watch = Stopwatch.StartNew();
            int frameSamples = Math.Max(1, (int)Math.Round(FrameResolution * info.freq)) * info.chans;
            float[] buffer = new float[frameSamples];
            double squares = 0;
            long count = 0;
            float peak = 0;
            // DetectBeats, PreScan and UseSimpleScan have no effect in this stub, which only
            // collects peaks frame by frame; in BASS.NET's WaveForm, DetectBeats makes rendering
            // also record beat positions.
            while (!_stop && FramesRendered < FramesToRender)
            {
                int got = Bass.BASS_ChannelGetData(stream, buffer, frameSamples * 4) / 4;
                if (got <= 0) break;
                float l = 0, r = 0;
                for (int i = 0; i < got; i++)
                {
                    float a = Math.Abs(buffer[i]);
                    if (i % info.chans == 0) l = Math.Max(l, a);
                    if (info.chans == 1 || i % info.chans == 1) r = Math.Max(r, a);
                    squares += buffer[i] * buffer[i];
                    peak = Math.Max(peak, a);
                }
                count += got;
                lock (_left)
                {
                    _left.Add(l);
                    _right.Add(r);
                }
                if (CallbackFrequency > 0 && FramesRendered % CallbackFrequency == 0) Notify(false, watch.Elapsed);
            }
            if (CalcReplayGain && count > 0)
            {
                double rms = Math.Sqrt(squares / count);
                ReplayGain = rms > 0 ? (float)(-20 - 20 * Math.Log10(rms)) : -100f;
                ReplayGainPeak = peak;
            }
            FramesToRender = FramesRendered;
            if (own) Bass.BASS_StreamFree(stream);
            Notify(true, watch.Elapsed);
        }

        private void Notify(bool finished, TimeSpan elapsed)
        {
            if (_proc == null) return;
            int done = FramesRendered, total = FramesToRender;
            if (_win != null && _win.IsHandleCreated && _win.InvokeRequired) _win.BeginInvoke(_proc, done, total, elapsed, finished);
            else _proc(done, total, elapsed, finished);
        }

        public void RenderStop()
        {
            _stop = true;
            if (_thread != null && _thread != Thread.CurrentThread) _thread.Join();
            _thread = null;
        }

        public void Reset()
        {
            lock (_left)
            {
                _left.Clear();
                _right.Clear();
            }
            FramesToRender = 0;
            ReplayGain = -100f;
            ReplayGainPeak = -1f;
        }

        public bool AddMarker(string name, double position)
        {
            _markers[name] = position;
            return true;
        }

        public void ClearAllMarker() => _markers.Clear();

        public void AddVolumePoint(double position, float level) => _volumePoints[position] = level;

        public void ClearAllVolumePoints() => _volumePoints.Clear();

        private float[] Levels(int startFrame, int endFrame, out int start)
        {
            lock (_left)
            {
                start = startFrame < 0 ? 0 : Math.Min(startFrame, _left.Count);
                int end = endFrame < 0 ? _left.Count : Math.Min(endFrame, _left.Count);
                float[] levels = new float[Math.Max(0, end - start)];
                for (int i = 0; i < levels.Length; i++)
                {
                    float p = Math.Max(_left[start + i], _right[start + i]);
                    levels[i] = p > 0 ? (float)(20 * Math.Log10(p)) : float.NegativeInfinity;
                }
                return levels;
            }
        }

        /// <summary>Cue-in: start of the first frame reaching dBIn; cue-out: end of the last frame reaching dBOut (seconds).</summary>
        public bool GetCuePoints(ref double cueIn, ref double cueOut, double dBIn, double dBOut, int startFrame, int endFrame, bool findZeroCrossing)
        {
            // findZeroCrossing is ignored here, so cue points always fall on frame boundaries,
            // whereas BASS.NET's WaveForm moves them to a nearby zero crossing when it is true.
            float[] levels = Levels(startFrame, endFrame, out int start);
            if (levels.Length == 0) return false;
            int first = Array.FindIndex(levels, l => l >= dBIn);
            int last = Array.FindLastIndex(levels, l => l >= dBOut);
            cueIn = (start + (first < 0 ? 0 : first)) * FrameResolution;
            cueOut = (start + (last < 0 ? levels.Length : last + 1)) * FrameResolution;
            return true;
        }

        /// <summary>Position (seconds) of the next frame from position, forwards or backwards, reaching dB; -1 if none.</summary>
        public double DetectNextLevel(double position, double dB, bool backward, bool findZeroCrossing)
        {
            // findZeroCrossing is ignored here as well, so the result is always a frame boundary
            // rather than a zero crossing as in BASS.NET.
            float[] levels = Levels(-1, -1, out int start);
            return levels.Length == 0 ? -1 : Utils.NextLevel(levels, FrameResolution, position, dB, backward);
        }

        /// <summary>
        /// highQuality, DrawGradient, DrawEnvelope, DrawBeat, ColorLeft2, ColorRight2, the envelope
        /// colours and ColorBeat are not used in this stub, so it draws only flat peak lines, the
        /// centre line, volume points and markers, where BASS.NET's WaveForm can also draw
        /// gradients, envelopes and beat marks.
        /// </summary>
        public Bitmap CreateBitmap(int width, int height, int frameStart, int frameEnd, bool highQuality)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            float[] left, right;
            lock (_left)
            {
                if (frameStart < 0) frameStart = 0;
                if (frameEnd < 0 || frameEnd > _left.Count) frameEnd = _left.Count;
                left = _left.Skip(frameStart).Take(Math.Max(0, frameEnd - frameStart)).ToArray();
                right = _right.Skip(frameStart).Take(left.Length).ToArray();
            }
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen penL = new Pen(ColorLeft))
            using (Pen penR = new Pen(ColorRight))
            {
                g.Clear(ColorBackground);
                if (left.Length == 0) return bitmap;
                float perX = left.Length / (float)width;
                float mid = height / 2f;
                for (int x = 0; x < width; x++)
                {
                    int a = (int)(x * perX), b = Math.Max(a + 1, (int)((x + 1) * perX));
                    float l = 0, r = 0;
                    for (int i = a; i < b && i < left.Length; i++) { l = Math.Max(l, left[i]); r = Math.Max(r, right[i]); }
                    switch (DrawWaveForm)
                    {
                        case WAVEFORMDRAWTYPE.HalfMono:
                            g.DrawLine(penL, x, height - 1, x, height - 1 - Math.Max(l, r) * (height - 1));
                            break;
                        case WAVEFORMDRAWTYPE.HalfMonoFlipped:
                            g.DrawLine(penL, x, 0, x, Math.Max(l, r) * (height - 1));
                            break;
                        case WAVEFORMDRAWTYPE.Mono:
                            float m = Math.Max(l, r) * mid;
                            g.DrawLine(penL, x, mid - m, x, mid + m);
                            break;
                        default:
                            g.DrawLine(penL, x, mid, x, mid - l * mid);
                            g.DrawLine(penR, x, mid, x, mid + r * mid);
                            break;
                    }
                }
                if (DrawCenterLine) g.DrawLine(Pens.Gray, 0, mid, width, mid);
                Func<double, float> toX = seconds => (float)((seconds / FrameResolution - frameStart) / left.Length * width);
                if (DrawVolume != VOLUMEDRAWTYPE.None && _volumePoints.Count > 0)
                    using (Pen pen = new Pen(ColorVolume) { DashStyle = DrawVolume == VOLUMEDRAWTYPE.Dotted ? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Solid })
                    {
                        PointF[] points = _volumePoints.Select(p => new PointF(toX(p.Key), (1 - p.Value) * (height - 1))).ToArray();
                        if (points.Length > 1) g.DrawLines(pen, points);
                    }
                if (DrawMarker != MARKERDRAWTYPE.None)
                    using (Pen pen = new Pen(ColorMarker))
                    using (Brush brush = new SolidBrush(ColorMarker))
                    using (Brush back = new SolidBrush(ColorBackground))
                    using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
                        foreach (KeyValuePair<string, double> marker in _markers)
                        {
                            float x = toX(marker.Value);
                            if (x < 0 || x > width) continue;
                            if ((DrawMarker & MARKERDRAWTYPE.Line) != 0) g.DrawLine(pen, x, 0, x, height * MarkerLength);
                            if ((DrawMarker & MARKERDRAWTYPE.Name) == 0) continue;
                            SizeF size = g.MeasureString(marker.Key, font);
                            bool inverted = (DrawMarker & MARKERDRAWTYPE.NameBoxFillInverted) != 0;
                            if (inverted || (DrawMarker & MARKERDRAWTYPE.NameBoxFilled) != 0) g.FillRectangle(inverted ? brush : back, x, 0, size.Width, size.Height);
                            g.DrawString(marker.Key, font, inverted ? back : brush, x, 0);
                        }
            }
            return bitmap;
        }
    }
}
