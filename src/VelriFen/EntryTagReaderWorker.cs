using System;
using System.Collections.Generic;
using System.Threading;

namespace VelriFen
{
    /// <summary>
    /// A background thread, named and prioritised as given, that works off a queue of tag-reading
    /// jobs for entries. It wakes every interval (milliseconds) and runs what is queued, in order.
    /// Clear drops the jobs not yet run; Dispose ends the thread after the job it is running.
    /// </summary>
    public class EntryTagReaderWorker : IDisposable
    {
        private readonly Queue<Action> _jobs = new Queue<Action>();
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);
        private readonly int _interval;
        private readonly Thread _thread;

        public EntryTagReaderWorker(string name, ThreadPriority priority, int interval)
        {
            this._interval = interval;
            this._thread = new Thread(this.Run);
            this._thread.Name = name;
            this._thread.Priority = priority;
            this._thread.IsBackground = true;
            this._thread.Start();
        }

        public void Clear()
        {
            lock (this._jobs)
            {
                this._jobs.Clear();
            }
        }

        public void Dispose()
        {
            this._stop.Set();
            if (Thread.CurrentThread != this._thread)
                this._thread.Join();
        }

        private void Run()
        {
            while (!this._stop.WaitOne(this._interval))
            {
                while (!this._stop.WaitOne(0))
                {
                    Action job;
                    lock (this._jobs)
                    {
                        if (this._jobs.Count == 0)
                            break;
                        job = this._jobs.Dequeue();
                    }
                    // A failing read is skipped; it must not end the thread.
                    try
                    {
                        job();
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
