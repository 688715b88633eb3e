using System;

namespace VelriFen
{
    /// <summary>
    /// Flags. The low bits request actions, while bits from 256 upwards each switch off the
    /// calculation of one mixing point. For example, 256 | 4096 keeps both the cue-in and the
    /// cue-out.
    /// </summary>
    [Flags]
    public enum ACPDMixingOption
    {
        None = 0,
        ForceRecalc = 1,
        ClearAllSeguePoints = 2,
        NoCalcCueIn = 256,
        NoCalcFullLevel = 512,
        NoCalcNext = 1024,
        NoCalcFadeOut = 2048,
        NoCalcCueOut = 4096,
    }

    /// <summary>
    /// Flags. Each bit adds one kind of metadata to an automatic save, so 1 | 4 = 5 saves tags and
    /// cue points.
    /// </summary>
    [Flags]
    public enum AutoSaveMetaDataWhat
    {
        None = 0,
        Tags = 1,
        General = 2,
        CuePoints = 4,
        VolumePoints = 8,
        EventEntries = 16,
        HotStart = 32,
        LoopPoints = 64,
        TrackTAGOptions = 128,
    }

    public enum DriverModelType
    {
        WDM = 0,
        ASIO = 1,
        WASAPI = 2,
        NONE = 3,
    }

    /// <summary>
    /// Flags starting at bit 8, so values below 256 are free. ForceTAGReReading is the sign bit,
    /// which makes any value containing it negative as an int.
    /// </summary>
    [Flags]
    public enum MediaEntryOptions
    {
        None = 0,
        ClearAllCuePoints = 256,
        ClearAllEventEntries = 512,
        ClearAllVolumePoints = 1024,
        SuppressACPD = 2048,
        RecalcACDP = 4096,
        KeepStreamLoading = 8192,
        LoopEntry = 16384,
        StopAtEnd = 32768,
        SuppressFading = 65536,
        KeepStreamAlive = 131072,
        SuppressOverlay = 262144,
        SuppressGlobalLogging = 524288,
        SuppressPlaylistLogging = 1048576,
        SuppressBacktiming = 2097152,
        SkipDuringAutoPlay = 4194304,
        UseHookCuePoints = 8388608,
        SuppressTrackInsertTransition = 16777216,
        AutoPlayNext = 33554432,
        StopAutoPlay = 67108864,
        StartAutoPlay = 134217728,
        SuppressSongTitleUpdate = 268435456,
        SuppressFTE = 536870912,
        ForceTAGReReading = -2147483648,
    }

    /// <summary>
    /// The values are explicit rather than contiguous. User types end at 64, and embedded and
    /// special entries sit at 100 and 200, so a range check on 0 to 64 selects only ordinary entry
    /// types.
    /// </summary>
    public enum MediaEntryType
    {
        MET_UNDEFINED = -1,
        Music = 0,
        Music2 = 1,
        NewMusic = 2,
        Jingle = 3,
        Advertising = 4,
        Announcement = 5,
        News = 6,
        Sports = 7,
        Weather = 8,
        Traffic = 9,
        Report = 10,
        InternetStream = 11,
        Show = 12,
        Home = 13,
        Hot = 14,
        Watch = 15,
        Warning = 16,
        Green = 17,
        Yellow = 18,
        Red = 19,
        Blue = 20,
        Bed = 21,
        SoundBit = 22,
        Commercial = 23,
        Contest = 24,
        Emergency = 25,
        SoundEffect = 26,
        Filler = 27,
        StationID = 28,
        Intro = 29,
        Liner = 30,
        Logo = 31,
        MagicCall = 32,
        Promo = 33,
        Segue = 34,
        Spot = 35,
        Stager = 36,
        Stack = 37,
        Sweeper = 38,
        TestTone = 39,
        Temporary = 40,
        Overlay = 41,
        DropIn = 42,
        DropOut = 43,
        Outro = 44,
        Other = 45,
        Miscellaneous = 46,
        PhoneCall = 47,
        Talk = 48,
        Article = 49,
        World = 50,
        Local = 51,
        Automation = 52,
        Brand = 53,
        Pitch = 54,
        Break = 55,
        User1 = 56,
        User2 = 57,
        User3 = 58,
        User4 = 59,
        User5 = 60,
        User6 = 61,
        User7 = 62,
        User8 = 63,
        User9 = 64,
        EmbeddedPlaylist = 100,
        EmbeddedContainer = 101,
        Document = 200,
        Placeholder = 201,
        TimeUpdate = 202,
    }

    public enum MediaLibraryGetRandomMode
    {
        Random = 0,
        LeastTimesPlayed = 1,
        LeastRecentlyPlayed = 2,
    }

    public enum MixInOption
    {
        CueIn = 0,
        CueInStartAtZero = 1,
        FullLevel = 2,
        FullLevelNoFadeIn = 3,
        Ramp1 = 4,
        Ramp2 = 5,
    }

    public enum OverlayType
    {
        None = 0,
        OneCycle = 1,
        EndTime = 2,
        EndTimeFixed = 3,
    }

    /// <summary>
    /// Flags, so any set of days can be combined. Sunday is 1 and Saturday is 64, so all seven days
    /// is 127. These values differ from System.DayOfWeek, which uses 0 to 6.
    /// </summary>
    [Flags]
    public enum PFRDayOfWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
    }

    /// <summary>
    /// Flags, one bit per month. All twelve months is 4095.
    /// </summary>
    [Flags]
    public enum PFRMonthOfYear
    {
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048,
    }

    public enum PlayerStatus
    {
        Empty = 0,
        Cued = 1,
        Playing = 2,
        Loading = 3,
    }

    /// <summary>
    /// Matches the BASS sync callback shape, with a trailing SyncEvent telling which sync fired.
    /// </summary>
    public delegate void PlayerSyncProc(int syncHandle, int channel, int data, SyncEvent sync);

    public enum ProfileChangeType
    {
        Name = 0,
        ReadOnly = 1,
        SetValue = 2,
        RemoveEntry = 3,
        RemoveSection = 4,
        Other = 5,
    }

    public delegate void ProfileChangedHandler(object sender, ProfileChangedArgs e);

    public delegate void ProfileChangingHandler(object sender, ProfileChangingArgs e);

    /// <summary>
    /// Flags. Bits 16 to 128 are unused, so the later options start at 256.
    /// </summary>
    [Flags]
    public enum ProgramOptions
    {
        None = 0,
        SuppressLateStartRollForward = 1,
        ForceLateStartBeginning = 2,
        ContainerUseCurrentLength = 4,
        SuppressAllOverlays = 8,
        TryEnsureExactLength = 256,
        UseAlternativePlaylistOutput = 512,
        AllowRemoteVoiceTracking = 1024,
        SaveScheduledPlaylistFile = 2048,
        AllowEarlyCloseStartTime = 4096,
        PreScheduleTracksTilEndTime = 8192,
        ResolveAllOverlaysAsEmbeddedContainers = 16384,
        ResolveEmbeddedContainersWhenScheduled = 32768,
        ResolveEmbeddedContainersToSingleTracks = 65536,
        PreventChangeProgramName = 131072,
        PreventChangeProgramDescription = 262144,
        LockImportOverwrite = 524288,
        ForceAutoPlayAtLiveAssist = 1048576,
        SuppressSongTitleUpdates = 2097152,
        PreserveWholeSongHistory = 4194304,
        UseRandomBridgeTrack = 8388608,
        SuppressOverlaySuppressFilter = 16777216,
        UseTimeStretching = 33554432,
    }

    /// <summary>
    /// EndsAt and AutoTimeUpdateSync share the value 7, so a stored 7 cannot tell the two apart,
    /// and ToString gives only one of the names.
    /// </summary>
    public enum ProgramStartType
    {
        Fixed = 0,
        Soft = 1,
        Auto = 2,
        Manual = 3,
        FixedTimeUpdateSync = 4,
        SoftTimeUpdateSync = 5,
        ManualTimeUpdateSync = 6,
        EndsAt = 7,
        AutoTimeUpdateSync = 7,
    }

    public enum ReplayGainMode
    {
        Off = 0,
        Normalization = 1,
        ReplayGain = 2,
        NormalizationReplayGain = 3,
        DynamicReplayGain = 4,
    }

    /// <summary>
    /// Bit values that can be combined without a Flags attribute. SAVE_ALL is int.MaxValue, so it
    /// sets every bit, including ones with no name.
    /// </summary>
    public enum SaveMetaDataType
    {
        SAVE_NONE = 0,
        SAVE_TAGs = 1,
        SAVE_REPLAYGAIN = 2,
        SAVE_BPM = 4,
        SAVE_PICTURE = 8,
        REMOVE_PICTURE = 16,
        SAVE_METADATA = 4096,
        SAVE_ALL = 2147483647,
    }

    [Flags]
    public enum SchedulerStartOptions
    {
        None = 0,
        StartNextProgramOnly = 1,
        SuppressAutoPlayForCurrentProgram = 2,
        StartCurrentProgramInCurrentPlaylist = 4,
        AlwaysStartCurrentProgram = 8,
        IgnoreAnyOpenPlaylists = 16,
        StartCurrentProgramSoft = 32,
        ResetProgramScheduler = 64,
        ResetOverlayScheduler = 128,
    }

    /// <summary>
    /// Flags, so the options can be combined, for example 2 | 4 to stop the players at once and
    /// then close the playlist.
    /// </summary>
    [Flags]
    public enum SchedulerStopOptions
    {
        None = 0,
        DontStopAutoPlay = 1,
        StopPlayersImmediate = 2,
        ClosePlaylistAfterStop = 4,
    }
}
