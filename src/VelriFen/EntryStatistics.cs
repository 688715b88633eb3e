/*
 * Records how often a media entry was played and when it last played. A new record already counts
 * one play. A static, string-keyed dictionary of such records is created once by the static
 * constructor and is counted or emptied through static members.
 */
using System;
using System.Collections.Generic;
namespace VelriFen
{
    [Serializable]
    public class EntryStatistics
    {
        private int _playCounter;
        private int _plannedCounter;
        private DateTime _lastPlayed;
        /// <summary>
        /// Created by the static constructor, so EntryStatisticsCount and ClearEntryStatistics can
        /// use it without a null check.
        /// </summary>
        private static Dictionary<string, EntryStatistics> _entryStatistics;
        public EntryStatistics()
        {
            this._playCounter = 1;
            this._lastPlayed = DateTime.Now;
        }
        public EntryStatistics(DateTime playTime)
        {
            this._playCounter = 1;
            this._lastPlayed = DateTime.Now;
            _lastPlayed = playTime;
        }
        /// <summary>
        /// Both arguments replace the defaults set just above; playCounter is taken as given, even
        /// when it is zero or negative.
        /// </summary>
        public EntryStatistics(int playCounter, DateTime playTime)
        {
            this._playCounter = 1;
            this._lastPlayed = DateTime.Now;
            _playCounter = playCounter;
            _lastPlayed = playTime;
        }
        public override string ToString()
        {
            return string.Format("Played {0} time(s) on {1}.", _playCounter, _lastPlayed);
        }
        public int PlayCounter { get { return _playCounter; } }
        /// <summary>
        /// Summed as long, so two counters near Int32.MaxValue add without overflow; for example,
        /// 2147483647 + 1 gives 2147483648.
        /// </summary>
        public long PlayAndPlannedCounter { get { return _playCounter + _plannedCounter; } }
        public DateTime LastPlayed { get { return _lastPlayed; } }
        public void Played()
        {
            _lastPlayed = DateTime.Now;
            // At Int32.MaxValue the counter restarts at zero before the increment, so the next
            // value is 1 rather than an overflow to a negative number.
            if (_playCounter == Int32.MaxValue)
                _playCounter = 0;
            _playCounter++;
        }
        public void Played(DateTime playTime)
        {
            _lastPlayed = playTime;
            if (_playCounter == Int32.MaxValue)
                _playCounter = 0;
            _playCounter++;
        }
        public static int EntryStatisticsCount { get { return _entryStatistics.Count; } }
        public static void ClearEntryStatistics()
        {
            _entryStatistics.Clear();
        }
        public static EntryStatistics GetStatistics(MediaEntry entry, bool withRemote = true)
        {
            return null;
        }
        public static EntryStatistics GetStatistics(string fileName, bool withRemote = true)
        {
            return null;
        }
        public static void UpdateEntryStatistics(MediaEntry entry)
        {
        }
        public static void UpdateEntryStatistics(MediaEntry entry, DateTime playTime)
        {
        }
        public static void UpdateEntryStatistics(string fileName)
        {

        }
        public static void UpdateEntryStatistics(string fileName, DateTime playTime)
        {
        }
        public static void SaveEntryStatistics()
        {
        }
        public static void LoadEntryStatistics()
        {
        }
        static EntryStatistics()
        {
            _entryStatistics = new Dictionary<string, EntryStatistics>();
        }
    } //  public class EntryStatistics {
} // namespace VelriFen {
