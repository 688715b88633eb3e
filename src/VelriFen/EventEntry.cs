using System;

namespace VelriFen
{
    /// <summary>
    /// An event placed on a track at Position seconds. Positions below zero mark special entries
    /// that are not played at a time, for example -5 for the sound bed of the track; -1 and
    /// double.MaxValue mark an unset position. What Data holds depends on EventType.
    /// </summary>
    public class EventEntry
    {
        public double Position;
        public TrackEventType EventType;
        public object Data;
    }

    /// <summary>
    /// The data of a SoundBed event: a file looped under the track, at a linear Gain where 1 is
    /// the file's own level.
    /// </summary>
    public class EventEntrySoundbed
    {
        public string Filename;
        public float Gain = 1.0f;
    }
}
