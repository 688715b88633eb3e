using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace VelriFen
{
    /// <summary>
    /// Writes debug lines to a log file from a background thread, so the caller never waits on the
    /// disk. Enqueue hands a line over; the thread appends the queued lines in order.
    /// </summary>
    public class DebugLogWorker
    {
        private readonly Queue<string> _lines = new Queue<string>();
        private readonly AutoResetEvent _linesQueued = new AutoResetEvent(false);
        private readonly string _fileName;
        private readonly Thread _thread;

        public DebugLogWorker(string fileName)
        {
            this._fileName = fileName;
            this._thread = new Thread(this.Run);
            this._thread.Name = "DebugLogger";
            this._thread.Priority = ThreadPriority.BelowNormal;
            this._thread.IsBackground = true;
            this._thread.Start();
        }

        public void Enqueue(string line)
        {
            lock (this._lines)
            {
                this._lines.Enqueue(line);
            }
            this._linesQueued.Set();
        }

        private void Run()
        {
            while (this._linesQueued.WaitOne())
            {
                string[] lines;
                lock (this._lines)
                {
                    lines = this._lines.ToArray();
                    this._lines.Clear();
                }
                // A log that cannot be written loses these lines; it must not end the thread.
                try
                {
                    File.AppendAllLines(this._fileName, lines);
                }
                catch
                {
                }
            }
        }
    }
}
