/*
 * Builds audio playback on BASS and its mixer, FX and NFX add-ons. It opens decode streams from
 * files, memory, URLs, module music or playlist files, and builds one mixer stream that plays a
 * list of entries back to back with their cue points, tempo changes, gain, sound beds and volume
 * envelopes. CreateSourceStream is the shared opener: the memory variant, the playlist builder,
 * the file-based replay-gain measurement and cue detection all call it, and the playlist builder
 * calls itself for nested playlists. Cue points are in seconds, with -1 meaning an unset start
 * point and double.MaxValue an unset end point. Settings come from the application-wide
 * configuration, and the tempo sync callback lives in a static field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Fx;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Nfx;
using Un4seen.Bass.Misc;

namespace VelriFen
{
    /// <summary>
    /// Helper class for playback with <c>Un4seen.Bass</c>.
    /// </summary>
    public class PlayerHelper
    {
        #region Static members
        /// <summary>
        /// Keeps the tempo sync callback delegate reachable for as long as the type lives, so the
        /// garbage collector cannot collect it while BASS still holds the native callback
        /// registered through BASS_Mixer_ChannelSetSync.
        /// </summary>
        static SYNCPROC eventProcSyncSingleAttribute;

        /// <summary>
        /// A time in seconds. A detected cue-in below this counts as starting at the very
        /// beginning, and a cue-out closer than this to the track's end counts as reaching the end.
        /// Only in those cases does automatic detection apply a configured default fade length.
        /// </summary>
        private const double MIXING_SILENCE_THRESHOLD = 0.15;
        /// <summary>
        /// FX type handed to BASS_ChannelSetFX to attach the replay-gain analyser. Its measured
        /// gain and peak are later read back into a BASS_NFX_ReplayGain structure.
        /// </summary>
        private const BASSFXType BASS_FX_NFX_REPLAYGAIN = (BASSFXType)0x20425;

        /// <summary>
        /// Runs once before any static member is used, so the sync delegate already exists when the
        /// playlist builder schedules tempo syncs.
        /// </summary>
        static PlayerHelper()
        {
            eventProcSyncSingleAttribute = new SYNCPROC(EventSyncSingleAttribute);
        }
        #endregion Static members

        #region Source stream
        /// <summary>
        /// Get the filename without extension from the file's path or url.
        /// </summary>
        /// <param name="path">The path or the complete url to the file</param>
        /// <returns>The filename</returns>
        public static string GetFileNameWithoutExtension(string path)
        {
            // Asks Path first. If it throws, the fallback below strips only the part before the
            // first colon, and that result keeps its extension.
            try
            {
                return Path.GetFileNameWithoutExtension(path);
            }
            catch
            {
                try
                {
                    int pos = path.IndexOf(':');
                    if (pos > 0 && pos + 1 < path.Length) path = path.Substring(pos + 1);
                }
                catch { }
            }
            // Returns Path's result if it succeeded. Otherwise it returns the stripped text, or
            // the unchanged input when no usable colon was found.
            return path;
        }

        /// <summary>
        /// Create a BASS stream.
        /// </summary>
        /// <param name="filename">The filename</param>
        /// <param name="prescan">Use BASS_STREAM_PRESCAN flag</param>
        /// <param name="sampleRate">The audio's sample rate</param>
        /// <returns>A valid BASS stream, or zero on error. Call <c>Bass.BASS_ErrorGetCode()</c> to get the error code.</returns>
        public static int CreateSourceStream(string filename, bool prescan, int sampleRate = 44100)
        {
            int stream = 0;

            // Every stream here is created on BASS device 0 first. The streams are decode-only, so
            // their data is pulled by a mixer or an analyser rather than sent to a sound card.
            Bass.BASS_SetDevice(0);

            // DECODE means data flows only when a caller or mixer pulls it. ASYNCFILE lets BASS
            // read the file on a background thread.
            BASSFlag flag = BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_ASYNCFILE;
            // Prescanning is applied only when the caller asks for it and the configuration does
            // not disable it. It gives exact length and seek positions for variable-bitrate files
            // at the cost of a full read when opening.
            if (prescan && !ld.AppCore.Config.NoPrescan) flag |= BASSFlag.BASS_STREAM_PRESCAN;
            // The sample format follows the configuration: 32-bit float when enabled, otherwise
            // the default 16-bit format. Later format conversions between streams rely on each
            // stream's own format.
            if (ld.AppCore.Config.DecodeUse32Bit) flag |= BASSFlag.BASS_SAMPLE_FLOAT;
            else flag &= ~BASSFlag.BASS_SAMPLE_FLOAT;

            // The first attempt treats the name as a local file. Each later attempt runs only if
            // every earlier one returned zero.
            stream = Bass.BASS_StreamCreateFile(filename, 0, 0, flag);
            if (stream == 0)
            { // stream could not be loaded from local file as music file, trying URL...
                // The file-only options (prescan, async reading) are removed for the URL attempt.
                // BLOCK makes BASS stream the download in blocks instead of keeping the whole
                // file.
                flag &= ~BASSFlag.BASS_STREAM_PRESCAN;
                flag &= ~BASSFlag.BASS_ASYNCFILE;
                flag |= BASSFlag.BASS_STREAM_BLOCK;
                // No download callback or user data is passed, so the downloaded data is not
                // written anywhere else.
                stream = Bass.BASS_StreamCreateURL(filename, 0, flag, null, IntPtr.Zero);
            }
            if (stream == 0)
            { // stream could not be loaded from local file as music file, trying as MOD music...
                // Module music gets its own flag set: RAMPS for volume ramping, PRESCAN so the
                // length is known, and DECODE as for every source.
                BASSFlag flagsMOD = BASSFlag.BASS_MUSIC_RAMPS | BASSFlag.BASS_MUSIC_PRESCAN | BASSFlag.BASS_STREAM_DECODE;
                if (ld.AppCore.Config.DecodeUse32Bit) flagsMOD |= BASSFlag.BASS_SAMPLE_FLOAT;
                else flagsMOD &= ~BASSFlag.BASS_SAMPLE_FLOAT;
                // Module music is always rendered at 44100 Hz. The sampleRate argument is only
                // used on the embedded-playlist path.
                stream = Bass.BASS_MusicLoad(filename, 0, 0, flagsMOD, 44100);
            }
            // The last resort applies only to a non-empty name. A temporary entry is built just to
            // ask whether the name is a playlist that can be played as one source.
            if (stream == 0 && !string.IsNullOrEmpty(filename))
            { // stream could not be loaded from local file as music file, trying as embedded playlist...
                MediaEntry element = new MediaEntry(filename, GetFileNameWithoutExtension(filename), TimeSpan.Zero);
                if (element.IsEmbeddedPlaylist)
                {
                    int trackCount = 0;
                    string plsName = string.Empty;
                    long length = 0;
                    long nextTrackPos = 0;

                    // Builds a mixer stream from the playlist with fading and replay gain on,
                    // taking the hook and recalculation flags from the temporary entry. The
                    // sampleRate argument becomes the mixer's output rate.
                    stream = CreateEmbeddedPlaylistStream(element.Filename, sampleRate, element.UseHookCuePoints, true, true,
                        element.ShouldRecalcACDP, ref length, ref trackCount, ref plsName, ref nextTrackPos);

                    element.Title = plsName;
                    // The returned length is in bytes of the mixer stream, so it is converted to
                    // seconds with that stream's format.
                    element.Duration = TimeSpan.FromSeconds(Bass.BASS_ChannelBytes2Seconds(stream, length));
                    element.Artist = string.Format(PlayerSR.PLAYER_ARTIST_PLAYLIST, trackCount);
                    element.Album = PlayerSR.PLAYER_ALBUM_PLAYLIST;
                }
            }
            // Zero means every attempt failed. BASS_ErrorGetCode then reports the error of the
            // last attempt made, not of the first.
            return stream;
        }

        /// <summary>
        /// Creates an audio stream, depending on actual settings.
        /// May copy the source file to memory.
        /// </summary>
        /// <param name="filename">the filename
        /// </param>
        /// <param name="bufferHandle">returns the allocated memory, if succeeded. Remember to free the allocated buffer after the stream was freed.
        /// Call bufferHandle.Free() when the stream has been freed.
        /// </param>
        /// <param name="memoryLimit">The memory limit value in bytes. A value of 0 or smaller does not use memory.</param>
        /// <returns>the stream, 0 on error, see BASS_ErrorGetCode()</returns>
        public static int CreateSourceStreamTryMemory(string filename, ref GCHandle bufferHandle, int memoryLimit)
        {
            int stream = 0;
            // Any buffer still pinned from an earlier call is released first. A caller reusing one
            // handle must therefore free the old stream before calling again, or BASS would keep
            // reading unpinned memory.
            if (bufferHandle.IsAllocated) bufferHandle.Free();

            Bass.BASS_SetDevice(0);
            // A limit of zero or below skips memory entirely and opens the file directly with
            // prescan.
            if (memoryLimit > 0)
            {
                // Null comes back when the name is empty, the file exceeds the limit or reading
                // throws. In that case the code falls back to opening the file.
                byte[] data = TryMemory(filename, memoryLimit);
                if (data != null)
                {
                    try
                    {
                        // The array is pinned so its address stays fixed while BASS reads from it.
                        // On success the caller owns the handle and must free it after freeing the
                        // stream.
                        bufferHandle = GCHandle.Alloc(data, GCHandleType.Pinned);

                        BASSFlag flag = BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_ASYNCFILE;
                        if (!ld.AppCore.Config.NoPrescan) flag |= BASSFlag.BASS_STREAM_PRESCAN;
                        if (ld.AppCore.Config.DecodeUse32Bit) flag |= BASSFlag.BASS_SAMPLE_FLOAT;
                        else flag &= ~BASSFlag.BASS_SAMPLE_FLOAT;
                        // BASS parses the pinned bytes starting at offset 0 for data.Length bytes.
                        // The flags follow the same rules as the file path, except that prescan is
                        // always requested unless the configuration disables it.
                        stream = Bass.BASS_StreamCreateFile(bufferHandle.AddrOfPinnedObject(), 0, data.Length, flag);

                        // No stream could be loaded from memory as music file, trying as MOD music
                        if (stream == 0)
                        {
                            BASSFlag flagsMOD = BASSFlag.BASS_MUSIC_RAMPS | BASSFlag.BASS_MUSIC_PRESCAN | BASSFlag.BASS_STREAM_DECODE;
                            if (ld.AppCore.Config.DecodeUse32Bit) flagsMOD |= BASSFlag.BASS_SAMPLE_FLOAT;
                            else flagsMOD &= ~BASSFlag.BASS_SAMPLE_FLOAT;
                            // The module-music attempt reads from the same pinned buffer. If it
                            // also returns zero without throwing, the method ends with zero and
                            // never tries the file.
                            stream = Bass.BASS_MusicLoad(bufferHandle.AddrOfPinnedObject(), 0, data.Length, flagsMOD, 44100);
                        }
                    }
                    catch
                    {
                        // An exception part-way through may leave a created stream. It is freed
                        // with FreeStream, which handles both stream and module handles, before
                        // the buffer is released.
                        if (stream != 0)
                        {
                            FreeStream(stream);
                            stream = 0;
                        }
                        if (bufferHandle.IsAllocated) bufferHandle.Free();
                        // After an exception the file-based opener is used, and the pinned buffer
                        // is no longer involved.
                        stream = CreateSourceStream(filename, true);
                    }
                    finally
                    {
                        // Runs after both success and failure. Only a zero result releases the
                        // buffer, so a live stream never loses its backing memory here.
                        if (stream == 0)
                        {
                            if (bufferHandle.IsAllocated) bufferHandle.Free(); // release allocated memory for byte array on error
                        }
                    }
                }
                else
                {
                    stream = CreateSourceStream(filename, true);
                }
            }
            else
            {
                stream = CreateSourceStream(filename, true);
            }
            return stream;
        }
        #endregion Source stream

        #region Eventlist stream
        /// <summary>
        /// Create a BASS stream from a .pls playlist that is acting as an embedded source in the playout list
        /// </summary>
        /// <param name="plsFilename">The playlist to playi</param>
        /// <param name="outputFrequency">The desired ouput frequency in Hz</param>
        /// <param name="useHook">Use the Hooks cue points instead of current track's (only root Hook level)</param>
        /// <param name="useFading">Use the embedded playlists fading setting</param>
        /// <param name="applyReplayGain">Use the embedded playlists replay gain setting</param>
        /// <param name="recalcACPD">Use the embedded playlists recalc ACPD setting</param>
        /// <param name="totalLength">Total length of the embedded playlist</param>
        /// <param name="trackCount">Number of tracks in the embedded playlist</param>
        /// <param name="plsName">The plays name string</param>
        /// <param name="nextTrackPos">Position of next track</param>
        /// <returns>A valid BASS stream, or zero on error. Call <c>Bass.BASS_ErrorGetCode()</c> to get the error code.</returns>
        public static int CreateEmbeddedPlaylistStream(string plsFilename, int outputFrequency, bool useHook, bool useFading, bool applyReplayGain, bool recalcACPD, ref long totalLength, ref int trackCount, ref string plsName, ref long nextTrackPos)
        {
            int stream = 0;
            // The library object is disposed when this block ends. The track list it hands to the
            // builder is filtered and changed in place while building.
            using (MediaLibrary ml = MediaLibrary.Create(plsFilename, 0, false, true, false, false))
            {
                // If loading fails, zero is returned and every ref argument is left exactly as the
                // caller passed it.
                if (ml.Load(string.Empty, null))
                {
                    plsName = ml.Name;
                    // The overload that takes the track list fills totalLength, trackCount and
                    // nextTrackPos.
                    stream = CreateEmbeddedPlaylistStream(ml.Tracks, outputFrequency, useHook, useFading, applyReplayGain, recalcACPD, ref totalLength, ref trackCount, ref nextTrackPos);
                }
            }
            return stream;
        }

        /// <summary>
        /// Create a BASS stream from a .pls playlist that is acting as an embedded source in the playout list
        /// </summary>
        /// <param name="mediaEntries">The list of media entries to play</param>
        /// <param name="outputFrequency">The desired ouput frequency in Hz</param>
        /// <param name="useHook">Use the Hooks cue points instead of current track's (only root Hook level)</param>
        /// <param name="useFading">Use the embedded playlists fading setting</param>
        /// <param name="applyReplayGain">Use the embedded playlists replay gain setting</param>
        /// <param name="recalcACPD">Use the embedded playlists recalc ACPD setting</param>
        /// <param name="totalLength">Total length of the embedded playlist</param>
        /// <param name="trackCount">Number of tracks in the embedded playlist</param>
        /// <param name="nextTrackPos">Position of next track</param>
        /// <returns>A valid BASS stream, or zero on error. Call <c>Bass.BASS_ErrorGetCode()</c> to get the error code.</returns>
        public static int CreateEmbeddedPlaylistStream(List<MediaEntry> mediaEntries, int outputFrequency, bool useHook, bool useFading, bool applyReplayGain, bool recalcACPD, ref long totalLength, ref int trackCount, ref long nextTrackPos)
        {
            // The outputs are reset before any early return, so a null or empty list yields zero
            // with count 0, length 0, and long.MaxValue as the "no next-track position" marker.
            nextTrackPos = long.MaxValue;
            trackCount = 0;
            totalLength = 0;
            if (mediaEntries == null) return 0;

            // Remove invalid entries before playing an embedded playlist
            for (int i = mediaEntries.Count - 1; i >= 0; i--)
            {
                // Walking backwards lets RemoveAt run without skipping the entry that slides into
                // the freed index. This changes the caller's list.
                MediaEntry element = mediaEntries[i];
                // Removed are nulls, entries that are neither audio files nor embedded types, and
                // URLs that are streamed rather than downloaded.
                if (element == null || !(element.IsAudioFile || element.IsEmbeddedType) || (element.IsURL && !element.IsDownload))
                    mediaEntries.RemoveAt(i);
            }
            // Nothing playable is left, so no mixer is created.
            if (mediaEntries.Count == 0) return 0;

            int stream = 0;
            Bass.BASS_SetDevice(0);
            // A stereo decode mixer at the requested rate. MIXER_END makes it end once its sources
            // have ended, so its length is bounded by the last added entry.
            stream = BassMix.BASS_Mixer_StreamCreate(outputFrequency, 2, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_END |
                (ld.AppCore.Config.DecodeUse32Bit ? BASSFlag.BASS_SAMPLE_FLOAT : BASSFlag.BASS_DEFAULT));

            if (stream != 0)
            {
                // The count is taken after filtering. Entries whose stream later fails to open are
                // still counted.
                trackCount = mediaEntries.Count;
                // These locals carry state from one entry to the next. trackPosition is the
                // 1-based index. positionInPlaylist is where the next entry starts in mixer bytes.
                // lengthOnMix is the previous entry's play time in seconds up to its Next point.
                // nextOnMix tells whether that previous entry has a Next point the current one can
                // overlap.
                int trackPosition = 0;
                long positionInPlaylist = 0;
                double lengthOnMix = 0;
                bool nextOnMix = false;
                foreach (MediaEntry element in mediaEntries)
                {
                    // Incremented before any skip, so the comparison with trackCount below
                    // identifies the last entry of the filtered list.
                    trackPosition++;

                    /////////////////// LET THE FADING IN OF THIS ELEMENT COMPENSATE FOR THE OVERRUNNING FADING OUT OF THE PREVIOUS TITLE ///////////////////

                    try
                    {
                        // Any exception in this block, such as a missing configuration for the
                        // entry type, skips only the overlap adjustment. The entry is still added.
                        MixingConfig mixing = ld.AppCore.MixingConfig.MixingConfigs[element.EntryType];
                        // The start is pulled earlier only when the previous entry has a Next
                        // point. It also requires that the mix-in mode is not plain CueIn, or that
                        // the entry has a negative cue-in offset.
                        if ((mixing.MIXING_MixIn != MixInOption.CueIn || element.CueInOffset < 0 || element.MixIn != MixInOption.CueIn) && nextOnMix)
                        {
                            // A negative offset is a lead-in. For example, -2.0 makes this entry
                            // start 2 seconds earlier unless a mix-in option below replaces the
                            // value.
                            double cueIn = element.CueInOffset < 0 ? -element.CueInOffset : 0;
                            // The entry's own mix-in option wins, except when it is CueIn; then
                            // the configured option for its type applies.
                            MixInOption option = element.MixIn != MixInOption.CueIn ? element.MixIn : mixing.MIXING_MixIn;
                            switch (option)
                            {
                                // The start moves back by the whole CueIn, and CueIn is cleared so
                                // playback begins at zero. With CueIn 1.5, the entry starts 1.5 s
                                // earlier and its audible start lands where it would have been.
                                case MixInOption.CueInStartAtZero:
                                    if (element.CueIn != -1)
                                    {
                                        cueIn = element.CueIn; // just play from position zero
                                        element.CueIn = -1;
                                    }
                                    break;

                                // The start moves back by the fade-in span, so the fade-in
                                // overlaps the previous entry. With CueIn 1 and FullLevel 4, it
                                // starts 3 s earlier.
                                case MixInOption.FullLevel:
                                    if (element.FullLevel != -1)
                                    {
                                        cueIn = element.FullLevel;
                                        if (element.CueIn != -1) cueIn -= element.CueIn;
                                    }
                                    break;

                                // The same shift as FullLevel, but FullLevel is then cleared, so
                                // no fade-in envelope is built from it and the entry enters at
                                // full level.
                                case MixInOption.FullLevelNoFadeIn:
                                    if (element.FullLevel != -1)
                                    {
                                        cueIn = element.FullLevel;
                                        if (element.CueIn != -1) cueIn -= element.CueIn;
                                        element.FullLevel = -1; // just start at full level
                                    }
                                    break;

                                // Ramp is used as the overlap point, measured from CueIn when
                                // CueIn is set. With CueIn 2 and Ramp 12, the start moves back 10
                                // s.
                                case MixInOption.Ramp1:
                                    if (element.Ramp != -1)
                                    {
                                        cueIn = element.Ramp;
                                        if (element.CueIn != -1) cueIn -= element.CueIn;
                                    }
                                    break;

                                // Like Ramp1, but the second ramp marker is used.
                                case MixInOption.Ramp2:
                                    if (element.Ramp2 != -1)
                                    {
                                        cueIn = element.Ramp2;
                                        if (element.CueIn != -1) cueIn -= element.CueIn;
                                    }
                                    break;
                            }

                            // The shift applies only when it is positive and shorter than the
                            // previous entry's play time up to its Next. With lengthOnMix 8 and
                            // cueIn 3, the start moves back 3 s; with cueIn 9 nothing changes.
                            if (cueIn > 0 && cueIn < lengthOnMix)
                            {
                                // Seconds are converted with the mixer's format because
                                // positionInPlaylist counts mixer bytes.
                                long adjust = Bass.BASS_ChannelSeconds2Bytes(stream, cueIn);
                                // The start never moves to or before the mixer's zero position. If
                                // the shift would reach that far, it is dropped entirely.
                                if (positionInPlaylist > adjust) positionInPlaylist -= adjust; // don't go back before playback start
                            }
                        }
                    }
                    catch { }

                    /////////////////// CLEAR ALL CUE POINTS IF MARKED SO ///////////////////
                    if (element.ShouldClearAllCuePoints)
                    {
                        // Start-type points are cleared to -1 and end-type points to
                        // double.MaxValue. These are the "unset" values the cue handling below
                        // checks for.
                        element.CueIn = -1;
                        element.FullLevel = -1;
                        element.Ramp = -1;
                        element.Ramp2 = -1;

                        element.Outro = double.MaxValue;
                        element.FadeOut = double.MaxValue;
                        element.Next = double.MaxValue;
                        element.CueOut = double.MaxValue;
                    }

                    /////////////////// CLEAR ALL EVENT ENTRIES IF MARKED SO ///////////////////
                    if (element.ShouldClearAllEventEntries)
                        element.ClearAllEventEntries(false);

                    /////////////////// CLEAR ALL VOLUME POINTS IF MARKED SO ///////////////////
                    if (element.ShouldClearAllVolumePoints)
                        element.ClearAllVolumePoints(element.UseHookCuePoints);

                    /////////////////// ADD CHANNEL TO MIXER ///////////////////

                    int channel = 0;
                    // These stay at zero and long.MaxValue unless the entry is a nested playlist,
                    // whose build fills them in.
                    long embeddedPlaylistLength = 0;
                    int trackCountEmbedded = 0;
                    long nextTrackPositionEmbedded = long.MaxValue;

                    if (element.IsAudioFile)
                    {
                        // Audio files open with prescan, so cue positions converted to bytes are
                        // exact.
                        channel = CreateSourceStream(element.Filename, true);
                    }
                    else if (element.IsEmbeddedPlaylist)
                    {
                        string plsName = string.Empty;
                        // A nested playlist is built recursively with the same flags. Its length
                        // and next-track position in bytes replace a file's length and Next. The
                        // inner playlist name is not used.
                        channel = CreateEmbeddedPlaylistStream(element.Filename, outputFrequency, useHook, useFading, 
                            applyReplayGain, recalcACPD, ref embeddedPlaylistLength, ref trackCountEmbedded, ref plsName, ref nextTrackPositionEmbedded);
                    }

                    // An entry whose stream could not be opened contributes nothing, and
                    // positionInPlaylist does not advance for it.
                    if (channel != 0)
                    {
                        // The native sample rate read here is the base for tempo changes. Each
                        // change sets the rate relative to it, so changes never compound.
                        BASS_CHANNELINFO info = Bass.BASS_ChannelGetInfo(channel);

                        /////////////////// DETECT CUE POINTS ///////////////////

                        if (!element.UseHookCuePoints && !useHook) // do not recalculate if no hook was involved
                        {
                            // Cue points are recalculated when the entry asks for it, or when the
                            // caller asks and the entry does not suppress it. Hook mode skips
                            // this.
                            if (element.ShouldRecalcACDP || (recalcACPD && !element.ShouldSuppressACPD))
                            {
                                // Detection reads the channel's own audio with force on and replay
                                // gain off. It moves the read position, which the position set
                                // further down puts back.
                                AutomaticCuePointDetection(element, channel, true, false); // calculate cue points again
                            }
                        }

                        // Always passed as false to the second envelope builder below.
                        bool nextOutOfOtherTrack = false;

                        CuePoint cp;
                        // In hook mode the "Hook" cue point is used, or an empty one when the
                        // entry has none. Setting useHook here keeps hook mode on for every later
                        // entry in this loop and for nested playlists built after it.
                        if (element.UseHookCuePoints || useHook)
                        {
                            cp = element.GetCuePoint("Hook");
                            if (cp == null) cp = new CuePoint();
                            useHook = true;
                        }
                        else
                        {
                            // The empty name selects the entry's default cue point.
                            cp = element.GetCuePoint(string.Empty);
                        }

                        /////////////////// CALCULATE CUE POINTS IN BYTES ///////////////////

                        long cueInBytes = 0;
                        // Only non-embedded entries start at their CueIn. A nested playlist always
                        // starts at byte 0.
                        if (cp.CueIn != -1 && !element.IsEmbeddedType)
                        {
                            cueInBytes = Bass.BASS_ChannelSeconds2Bytes(channel, cp.CueIn);
                        }
                        // This sets the read position to the cue-in, which also rewinds the
                        // channel after any cue detection has consumed it.
                        Bass.BASS_ChannelSetPosition(channel, cueInBytes);

                        // For a nested playlist the end is its total length in its own bytes.
                        // Audio files replace this below.
                        long cueOutBytes = embeddedPlaylistLength;
                        // For an audio file the end is the full stream length, or the cue point's
                        // CueOut when one is set.
                        if (element.IsAudioFile)
                        {
                            cueOutBytes = Bass.BASS_ChannelGetLength(channel);
                            if (cp.CueOut != double.MaxValue)
                            {
                                cueOutBytes = Bass.BASS_ChannelSeconds2Bytes(channel, cp.CueOut);
                            }
                        }
                        // A nested playlist ends its turn at its own next-track position when it
                        // has one, otherwise at its end.
                        long nextBytes = nextTrackPositionEmbedded == long.MaxValue ? cueOutBytes : nextTrackPositionEmbedded;
                        // For an audio file, Next defaults to the cue-out and is taken from the
                        // cue point when set.
                        if (element.IsAudioFile)
                        {
                            nextBytes = cueOutBytes;
                            if (cp.Next != double.MaxValue)
                            {
                                nextBytes = Bass.BASS_ChannelSeconds2Bytes(channel, cp.Next);
                            }
                        }
                        // These untimed spans are replaced below by the tempo-corrected ones.
                        long length = cueOutBytes - cueInBytes;
                        long lengthNext = nextBytes - cueInBytes;

                        int outputChannel = channel;
                        if (outputChannel != 0)
                        {
                            /////////////////// CALCULATE TEMPO BY TEMPO EVENTS AHEAD ///////////////////

                            int fx = Bass.BASS_ChannelSetFX(outputChannel, BASSFXType.BASS_FX_BFX_VOLUME, 500);

                            // Volume FX gain is the entry gain times the replay-gain factor when
                            // that is enabled. For example, gain 0.8 with factor 1.25 gives 1.0.
                            BASS_BFX_VOLUME vol = new BASS_BFX_VOLUME(element.Gain * (applyReplayGain ? GetReplayGainFactor(element) : 1.0f), BASSFXChan.BASS_BFX_CHANNONE);
                            Bass.BASS_FXSetParameters(fx, vol);

                            // The tempo in force at the cue-in is in percent. For example, +5
                            // becomes a rate factor of 1.05, and 0 becomes 1.
                            float tempo = element.GetTempo(cp.CueIn);
                            float newTempo = 1 + tempo / 100;

                            // The walk below turns source bytes into played bytes, segment by
                            // segment. Each segment's byte span is divided by the tempo factor in
                            // force during it.
                            long cueInTempo = cueInBytes;
                            float segmentTempo = newTempo;
                            length = 0;
                            lengthNext = 0;
                            // Only tempo changes before the cue-out are collected here. Each one
                            // is scheduled later as a sync on the channel.
                            List<EventEntry> tempoChanges = new List<EventEntry>();
                            int count = element.GetEventEntryCount();
                            for (int i = 0; i < count; i++)
                            {
                                EventEntry evententry = element.GetEventEntry(i);
                                // Only tempo events after the cue-in count. Each segment runs from
                                // the previous counted event, so the events are taken in the order
                                // GetEventEntry returns them.
                                if (evententry.EventType == TrackEventType.TempoChange && evententry.Position > cp.CueIn)
                                {
                                    long posBytes = Bass.BASS_ChannelSeconds2Bytes(outputChannel, evententry.Position);
                                    // Example: cue-in 0, a change to +10% at 60 s, cue-out 120 s.
                                    // The first segment adds 60 s worth of bytes divided by 1.0;
                                    // the closing step adds the next 60 s divided by 1.1, about
                                    // 54.5 s, for roughly 114.5 s in total.
                                    if (evententry.Position < cp.CueOut)
                                    {
                                        length += (long)Math.Round((posBytes - cueInTempo) / segmentTempo); // overall bytes
                                        tempoChanges.Add(evententry);
                                    }
                                    // Played length up to Next is tracked separately. An event
                                    // past Next still moves the segment start, so the closing step
                                    // for Next can subtract a later position.
                                    if (evententry.Position < cp.Next)
                                    {
                                        lengthNext += (long)Math.Round((posBytes - cueInTempo) / segmentTempo); // overall bytes
                                    }
                                    cueInTempo = posBytes;
                                    // The event data is read as a tempo percentage. For example,
                                    // 10 gives a factor of 1.1 for the segment that starts here.
                                    segmentTempo = 1 + (float)evententry.Data / 100;
                                }
                            }
                            // The closing segment runs from the last counted change, or from the
                            // cue-in when there was none, to the cue-out. Without any change the
                            // length is simply (cueOut − cueIn) / tempo factor.
                            length += (long)Math.Round((cueOutBytes - cueInTempo) / segmentTempo); // overall bytes
                            lengthNext += (long)Math.Round((nextBytes - cueInTempo) / segmentTempo); // overall bytes

                            /////////////////// MIX STREAM ///////////////////

                            BASSFlag flags = BASSFlag.BASS_STREAM_AUTOFREE;
                            // With downmixing on, sources with more than two channels are mixed
                            // down to the mixer's stereo. AUTOFREE frees the source once it ends.
                            if (ld.AppCore.Config.AUDIO_Downmix)
                                flags |= BASSFlag.BASS_MIXER_DOWNMIX;

                            // calculate start position in source
                            long posStep = Bass.BASS_ChannelSeconds2Bytes(stream, Bass.BASS_ChannelBytes2Seconds(outputChannel, length));
                            // The entry is placed at positionInPlaylist for posStep bytes. The
                            // played length is converted through seconds because source and mixer
                            // formats can differ, for example 44.1 kHz 16-bit against 48 kHz
                            // float.
                            BassMix.BASS_Mixer_StreamAddChannelEx(stream, outputChannel, flags, positionInPlaylist, posStep);

                            // add optional sound bed to mix...
                            EventEntry special = element.GetEventEntry(-5d);
                            // A sound bed is stored as a special event under a fixed position key.
                            // It is used only when its data really is a sound-bed description.
                            if (special != null && special.EventType == TrackEventType.SoundBed && special.Data is EventEntrySoundbed)
                            {
                                EventEntrySoundbed soundbed = (EventEntrySoundbed)special.Data;
                                if (!string.IsNullOrEmpty(soundbed.Filename))
                                {
                                    // The bed opens without prescan. Its stream is created
                                    // separately from the entry's channel.
                                    int outputChannelSoundbed = CreateSourceStream(soundbed.Filename, false);
                                    if (outputChannelSoundbed != 0)
                                    {
                                        // Looping lets a short bed repeat for the whole span. It
                                        // is added with the same start and length as the entry, so
                                        // the mixer cuts it where the entry ends.
                                        Bass.BASS_ChannelFlags(outputChannelSoundbed, BASSFlag.BASS_SAMPLE_LOOP, BASSFlag.BASS_SAMPLE_LOOP);
                                        // Volume is set only to lower the bed; a gain of 1 or more
                                        // leaves it at full level.
                                        if (soundbed.Gain < 1.0f)
                                            Bass.BASS_ChannelSetAttribute(outputChannelSoundbed, BASSAttribute.BASS_ATTRIB_VOL, soundbed.Gain);
                                        BassMix.BASS_Mixer_StreamAddChannelEx(stream, outputChannelSoundbed, flags, positionInPlaylist, posStep);
                                    }
                                }
                            }

                            /////////////////// APPLY TEMPO EVENTS TO SOUND STREAM ///////////////////

                            if (newTempo != 1)
                            {
                                // Changing the playback rate changes tempo and pitch together. At
                                // 44100 Hz with +5%, the rate becomes 46305 Hz.
                                Bass.BASS_ChannelSetAttribute(outputChannel, BASSAttribute.BASS_ATTRIB_FREQ, info.freq * newTempo);
                            }
                            else
                            {
                                // A rate of 0 tells BASS to use the channel's original rate.
                                // Entries without a starting tempo play at native speed.
                                Bass.BASS_ChannelSetAttribute(outputChannel, BASSAttribute.BASS_ATTRIB_FREQ, 0.0f);
                            }

                            // Each collected change becomes a one-time mixtime sync at its source
                            // position, handled by EventSyncSingleAttribute during mixing.
                            foreach (EventEntry evententry in tempoChanges)
                            {
                                long position = Bass.BASS_ChannelSeconds2Bytes(outputChannel, evententry.Position);
                                // The percentage is packed into the user pointer as millionths.
                                // For example, 2.5 becomes 2500000, and the callback divides by
                                // 1000000 again. This fits values up to about ±2147 percent.
                                int action = (int)(((float)evententry.Data) * 1000000);
                                BassMix.BASS_Mixer_ChannelSetSync(outputChannel, BASSSync.BASS_SYNC_POS | BASSSync.BASS_SYNC_MIXTIME | BASSSync.BASS_SYNC_ONETIME, position, eventProcSyncSingleAttribute, new IntPtr(action));
                            }

                            /////////////////// APPLY FADING VOLUME EVENTS TO SOUND STREAM ///////////////////

                            if (useFading)
                            {
                                // The first envelope comes from the chosen cue point's volume
                                // points, spread over the channel's full duration.
                                BASS_BFX_VOLUME_ENV bfxVolEnv = new BASS_BFX_VOLUME_ENV(element.VolumePointsToBFXNodes(cp,
                                    Bass.BASS_ChannelBytes2Seconds(channel, Bass.BASS_ChannelGetLength(channel)), 0.0));
                                // An envelope FX is attached only when it has nodes, so entries
                                // without volume points get no extra FX.
                                if (bfxVolEnv != null && bfxVolEnv.lNodeCount > 0)
                                {
                                    Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_VOLUME_ENV, 0), bfxVolEnv);
                                }

                                // The second envelope comes from the entry's own volume points.
                                // When both exist, both FX stay on the channel and act on its
                                // volume together.
                                bfxVolEnv = new BASS_BFX_VOLUME_ENV(element.VolumePointsToBFXNodes(Bass.BASS_ChannelBytes2Seconds(channel, Bass.BASS_ChannelGetLength(channel)), 0.0, nextOutOfOtherTrack));
                                if (bfxVolEnv != null && bfxVolEnv.lNodeCount > 0)
                                {
                                    Bass.BASS_FXSetParameters(Bass.BASS_ChannelSetFX(channel, BASSFXType.BASS_FX_BFX_VOLUME_ENV, 0), bfxVolEnv);
                                }
                            }

                            /////////////////// ADVANCE ELEMENT POSITION ///////////////////

                            BassMix.BASS_Mixer_ChannelSetPosition(outputChannel, cueInBytes);
                            // The last entry counts up to its cue-out, because nothing follows it.
                            // Earlier entries count only up to Next, because the following entry
                            // starts there. With Next at 170 s for each of three entries and the
                            // last cue-out at 180 s, the total is 170 + 170 + 180 s before any
                            // mix-in shifts.
                            if (trackPosition == trackCount)
                            {
                                totalLength = totalLength + Bass.BASS_ChannelSeconds2Bytes(stream, Bass.BASS_ChannelBytes2Seconds(channel, length));
                                // The next-track position is reported only from the last entry and
                                // only when it has a Next point. It is that entry's start plus its
                                // played length up to Next, in mixer bytes.
                                if (cp.Next != double.MaxValue) nextTrackPos = positionInPlaylist + Bass.BASS_ChannelSeconds2Bytes(stream, Bass.BASS_ChannelBytes2Seconds(channel, lengthNext));
                            }
                            else
                            {
                                totalLength = totalLength + Bass.BASS_ChannelSeconds2Bytes(stream, Bass.BASS_ChannelBytes2Seconds(channel, lengthNext));
                            }
                            // Whether the following entry may pull its start earlier depends on
                            // the entry-level Next, not the cue point used above. Special elements
                            // and streamed URLs never allow it.
                            nextOnMix = element.Next != double.MaxValue && (element.IsAudioFile || element.IsEmbeddedType) && (!element.IsURL || element.IsDownload) && !element.IsSpecialElement;
                            lengthOnMix = Bass.BASS_ChannelBytes2Seconds(channel, lengthNext);
                            // The next entry starts where this one reaches Next. The optional
                            // earlier start at the top of the loop is measured back from this
                            // position.
                            positionInPlaylist = positionInPlaylist + Bass.BASS_ChannelSeconds2Bytes(stream, Bass.BASS_ChannelBytes2Seconds(outputChannel, lengthNext));
                        }
                        else
                        {
                            Bass.BASS_StreamFree(channel);
                        }
                    }
                }
            }
            // The decode mixer is returned even when no entry could be added to it. Zero means
            // only that the list was empty or the mixer could not be created.
            return stream;
        }
        #endregion Eventlist stream

        #region Playlist info
        /// <summary>
        /// Gets information about a playlist.
        /// </summary>
        /// <param name="plsFilename">The playlist to playi</param>
        /// <param name="totalDuration">Total duration of the embedded playlist</param>
        /// <param name="trackCount">Number of tracks in the embedded playlist</param>
        /// <param name="plsName">The playlist's name</param>
        public static bool GetPlaylistInfo(string plsFilename, ref TimeSpan totalDuration, ref int trackCount, ref string plsName)
        {
            // Reads the playlist's name, total duration and track count without creating any
            // stream. On a failed load it returns false and leaves the ref arguments unchanged.
            bool result = false;
            using (MediaLibrary ml = MediaLibrary.Create(plsFilename, 0, false, true, false, false))
            {
                if (ml.Load(string.Empty, null))
                {
                    plsName = ml.Name;
                    totalDuration = ml.SumDuration;
                    trackCount = ml.TrackCount;
                    result = true;
                }
            }
            return result;
        }
        #endregion Playlist info

        #region Utility
        /// <summary>
        /// Free a stream handle.
        /// </summary>
        /// <param name="stream"></param>
        public static void FreeStream(int stream)
        {
            // CreateSourceStream can return either a normal stream or a module-music handle. If
            // freeing it as a stream fails, it is freed as music.
            if (!Bass.BASS_StreamFree(stream)) Bass.BASS_MusicFree(stream);
        }

        /// <summary>
        /// Adjusts the position to full seconds.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="position">time position in bytes</param>
        /// <returns></returns>
        public static long AdjustPosition(int channel, long position)
        {
            // Negative positions, the long.MaxValue marker and a zero channel are returned
            // unchanged.
            if (position < 0 || position == long.MaxValue || channel == 0) return position;
            // Converts bytes to seconds and back with the channel's format. The returned byte
            // position is the one BASS derives from that time.
            return Bass.BASS_ChannelSeconds2Bytes(channel, Bass.BASS_ChannelBytes2Seconds(channel, position));
        }

        #region Tries to load a file into the memory
        /// <summary>
        /// Reads a whole file into a new array when its size is within the limit; a negative limit
        /// means no limit. Returns null for an empty name, an oversized file or any exception.
        /// </summary>
        internal static byte[] TryMemory(string filename, int memoryLimit)
        {
            byte[] data = null;
            try
            {
                if (!string.IsNullOrEmpty(filename))
                {
                    using (FileStream fs = File.OpenRead(filename))
                    {
                        if (memoryLimit < 0 || fs.Length <= memoryLimit)
                        {
                            int bytes = 0;
                            int offset = 0;
                            int len = (int)fs.Length;

                            data = new byte[len];
                            // A single Read may return fewer bytes than asked, so the loop
                            // continues until the array is full. It stops early if Read returns
                            // zero, leaving the rest of the array as zeros.
                            while (len > 0)
                            {
                                bytes = fs.Read(data, offset, len);
                                if (bytes <= 0) break; // EOF?
                                len -= bytes; // bytes left
                                offset += bytes; // move offset
                            }
                        }
                        fs.Close();
                    }
                }
            }
            catch
            {
                data = null;
            }
            return data;
        }
        #endregion Tries to load a file into the memory
        #endregion Utility

        #region Replay gain
        /// <summary>
        /// Calculates the replay gain based on R128 track gain value. See https://wiki.hydrogenaud.io/index.php?title=R128_loudness.
        /// </summary>
        /// <param name="channel">The channel handle that has to be calculated.</param>
        /// <param name="peak">The detected peak in linear scale 1.0f. On error it is float.MinValue.</param>
        /// <returns>The replay gain in linear scale 1.0f. On error it is float.MinValue.</returns>
        public static float GetReplayGain(int channel, ref float peak)
        {
            // float.MinValue in gain or peak means "not measured". Callers test for it instead of
            // an exception.
            float gain = float.MinValue; peak = float.MinValue;
            // The position is saved because the analysis decodes the whole channel. It is restored
            // at the end so the caller can keep using the channel.
            long positionBytes = Bass.BASS_ChannelGetPosition(channel);
            // With the analyser attached, every sample decoded from now on passes through it.
            int fxChannel = Bass.BASS_ChannelSetFX(channel, BASS_FX_NFX_REPLAYGAIN, 0);
            if (fxChannel != 0)
            {
                // Decodes the channel to its end just to feed the analyser. This takes as long as
                // decoding the whole file.
                Utils.DecodeAllData(channel, false);
                BASS_NFX_ReplayGain nfx_ReplayGain = new BASS_NFX_ReplayGain();
                if (Bass.BASS_FXGetParameters(fxChannel, nfx_ReplayGain))
                {
                    // Gains below -60 dB are treated as invalid. Valid decibels become a linear
                    // factor: -6 dB gives about 0.5, and +3 dB gives about 1.41.
                    if (nfx_ReplayGain.fReplayGain >= -60) gain = (float)Utils.DBToLevel(nfx_ReplayGain.fReplayGain, 1.0);
                    // A negative peak is treated as invalid and leaves the float.MinValue marker.
                    if (nfx_ReplayGain.fPeak >= 0) peak = nfx_ReplayGain.fPeak;
                }
            }
            // Restores the saved position. The analyser FX stays attached to the channel.
            Bass.BASS_ChannelSetPosition(channel, positionBytes);
            return gain;
        }

        /// <summary>
        /// Calculates the replay gain based on R128 track gain value. See https://wiki.hydrogenaud.io/index.php?title=R128_loudness.
        /// </summary>
        /// <param name="filename">The filename to calculate.</param>
        /// <param name="peak">The detected peak in linear scale 1.0f. On error it is float.MinValue.</param>
        /// <returns>The replay gain in linear scale 1.0f. On error it is float.MinValue.</returns>
        public static float GetReplayGain(string filename, ref float peak)
        {
            float gain = float.MinValue; peak = float.MinValue;

            // Opens its own decode stream without prescan and frees it before returning. The file
            // is read twice only when it must be opened as a URL or module.
            int channel = CreateSourceStream(filename, false);
            if (channel == 0) return gain;

            int fxChannel = Bass.BASS_ChannelSetFX(channel, BASS_FX_NFX_REPLAYGAIN, 0);
            if (fxChannel != 0)
            {
                // Decoding everything feeds the analyser; the stream is not reused, so its
                // position is not restored.
                Utils.DecodeAllData(channel, false);
                BASS_NFX_ReplayGain nfx_ReplayGain = new BASS_NFX_ReplayGain();
                if (Bass.BASS_FXGetParameters(fxChannel, nfx_ReplayGain))
                {
                    if (nfx_ReplayGain.fReplayGain >= -60) gain = (float)Utils.DBToLevel(nfx_ReplayGain.fReplayGain, 1.0);
                    if (nfx_ReplayGain.fPeak >= 0) peak = nfx_ReplayGain.fPeak;
                }
            }

            FreeStream(channel);
            return gain;
        }

        /// <summary>
        /// Calculates the replay gain based on R128 track gain value. See https://wiki.hydrogenaud.io/index.php?title=R128_loudness.
        /// </summary>
        /// <param name="memory">The memory pointer to the loaded stream data.</param>
        /// <param name="length">The memory length of the stream data.</param>
        /// <param name="peak">The detected peak in linear scale 1.0f. On error it is float.MinValue.</param>
        /// <returns>The replay gain in linear scale 1.0f. On error it is float.MinValue.</returns>
        public static float GetReplayGain(IntPtr memory, long length, ref float peak)
        {
            float gain = float.MinValue; peak = float.MinValue;

            // A zero pointer skips all work and returns the float.MinValue marker.
            if (memory != IntPtr.Zero)
            {
                // Same flag rules as the file opener, minus async reading, since the data is
                // already in memory. The memory must stay valid until this method returns.
                BASSFlag flags = BASSFlag.BASS_STREAM_DECODE;
                if (!ld.AppCore.Config.NoPrescan) flags |= BASSFlag.BASS_STREAM_PRESCAN;
                if (ld.AppCore.Config.DecodeUse32Bit) flags |= BASSFlag.BASS_SAMPLE_FLOAT;
                else flags &= ~BASSFlag.BASS_SAMPLE_FLOAT;
                int channel = Bass.BASS_StreamCreateFile(memory, 0, length, flags);
                if (channel == 0)
                {
                    BASSFlag flagsMOD = BASSFlag.BASS_MUSIC_RAMPS | BASSFlag.BASS_MUSIC_PRESCAN | BASSFlag.BASS_STREAM_DECODE;
                    if (ld.AppCore.Config.DecodeUse32Bit) flagsMOD |= BASSFlag.BASS_SAMPLE_FLOAT;
                    else flagsMOD &= ~BASSFlag.BASS_SAMPLE_FLOAT;
                    // The module-music fallback reads from the same memory. Its length is cast to
                    // int, unlike the stream attempt.
                    channel = Bass.BASS_MusicLoad(memory, 0, (int)length, flagsMOD, 44100);
                }
                if (channel == 0) return gain;

                // The channel overload performs the measurement and position restore. The stream
                // is then freed here because this method created it.
                gain = GetReplayGain(channel, ref peak);

                FreeStream(channel);
            }
            return gain;
        }

        /// <summary>
        /// Retrieves gain factor via replay gain settings from track.
        /// </summary>
        /// <param name="track">The track to adjust the gain factor to</param>
        /// <returns>The gain factor used for replay gain calculation.</returns>
        public static float GetReplayGainFactor(MediaEntry track)
        {
            // Returns unity for null entries and embedded types, so playlists and other special
            // sources are never scaled by a factor meant for one track.
            if (track == null || track.IsEmbeddedType) return 1.0f; // don't replay gain special elements, produce not well defined behaviour otherwise

            float replayGain = 1.0f;

            // Each mode returns a linear factor. A mode not listed leaves the initial 1.0.
            switch (ld.AppCore.Config.ReplayGainMode)
            {
                case ReplayGainMode.Off:
                    replayGain = 1.0f;
                    break;

                // Normalization scales the peak to full scale. A peak of 0.8 gives 1.25. Peaks
                // outside (0, 2) are treated as missing and give 1.0.
                case ReplayGainMode.Normalization:
                    if (track.TAGs != null && track.TAGs.replaygain_track_peak > 0 && track.TAGs.replaygain_track_peak < 2)
                    {
                        replayGain = 1.0f / track.ReplayGainPeak; // normalize to 100%
                    }
                    else
                    {
                        replayGain = 1.0f;
                    }
                    break;

                case ReplayGainMode.ReplayGain:
                    // The replay-gain tag counts as valid from -60 dB upward. Without it, the
                    // configured default in dB is used instead.
                    if (track.TAGs != null && track.TAGs.replaygain_track_gain >= -60)
                    {
                        // A boost larger than peak headroom is limited so that peak times gain
                        // stays at 1. With gain 1.5 and peak 0.8, the factor is 1/0.8 = 1.25. With
                        // gain 1.1 and the same peak, 1.1 is kept.
                        if (track.ReplayGain > 1.0f)
                        {
                            if (track.TAGs != null && track.TAGs.replaygain_track_peak > 0 && track.TAGs.replaygain_track_peak < 2 &&
                                track.ReplayGain > 1.0f / track.ReplayGainPeak)
                            {
                                replayGain = 1.0f / track.ReplayGainPeak; // normalize to 100% instead of clipping
                            }
                            else
                            {
                                replayGain = track.ReplayGain;
                            }
                        }
                        else
                        {
                            // Cuts (factor at or below 1) are applied as measured, because they
                            // cannot clip.
                            replayGain = track.ReplayGain; // R128
                        }
                    }
                    else
                    {
                        replayGain = (float)Utils.DBToLevel(ld.AppCore.Config.ReplayGainDefault, 1.0);
                    }
                    break;

                // Combines peak normalization with the replay-gain cut while dropping any boost.
                // Peak 0.8 with gain 0.7 gives 1.25 × 0.7 = 0.875. Peak 0.8 with gain 1.3 gives
                // 1.25 × 1 = 1.25.
                case ReplayGainMode.NormalizationReplayGain:
                    float normalization = 1.0f;
                    if (track.TAGs != null && track.TAGs.replaygain_track_peak > 0 && track.TAGs.replaygain_track_peak < 2)
                    {
                        normalization = 1.0f / track.ReplayGainPeak; // normalize to 100%
                    }
                    else
                    {
                        normalization = 1.0f;
                    }
                    float replaygain = 1.0f;
                    if (track.TAGs != null && track.TAGs.replaygain_track_gain >= -60)
                    {
                        if (track.ReplayGain > 1.0f)
                        {
                            // A boost is ignored here because the normalization factor already
                            // raises the level.
                            replaygain = 1.0f; // R128 calculated gain would normalize it
                        }
                        else
                        {
                            replaygain = track.ReplayGain; // R128
                        }
                    }
                    else
                    {
                        replaygain = (float)Utils.DBToLevel(ld.AppCore.Config.ReplayGainDefault, 1.0);
                    }
                    // A missing peak tag leaves normalization at 1, so only the replay-gain part
                    // applies.
                    replayGain = normalization * replaygain;
                    break;

                // Boosts are handled as in the ReplayGain mode. Cuts and the default get a linear
                // offset of (1 − ReplayGainMaximum) added, not multiplied.
                case ReplayGainMode.DynamicReplayGain:
                    if (track.TAGs != null && track.TAGs.replaygain_track_gain >= -60)
                    {
                        if (track.ReplayGain > 1.0f)
                        {
                            if (track.TAGs != null && track.TAGs.replaygain_track_peak > 0 && track.TAGs.replaygain_track_peak < 2 &&
                                track.ReplayGain > 1.0f / track.ReplayGainPeak)
                            {
                                replayGain = 1.0f / track.ReplayGainPeak; // normalize to 100% instead of clipping
                            }
                            else
                            {
                                replayGain = track.ReplayGain;
                            }
                        }
                        else
                        {
                            // Example: a measured factor of 0.6 with a configured maximum of 0.9
                            // gives 0.6 + 0.1 = 0.7.
                            replayGain = track.ReplayGain + (1.0f - ld.AppCore.Config.ReplayGainMaximum); // R128
                        }
                    }
                    else
                    {
                        replayGain = (float)Utils.DBToLevel(ld.AppCore.Config.ReplayGainDefault, 1.0) + (1.0f - ld.AppCore.Config.ReplayGainMaximum);
                    }
                    break;
            }

            return replayGain;
        }
        #endregion Replay gain

        #region Cue Points
        /// <summary>
        /// Puts a hook cue point into a consistent order, in place, using the hook fade lengths
        /// from the mixing config, which are in milliseconds. With validateOnly true it only clears
        /// or swaps bad values; otherwise it also fills in missing FullLevel, FadeOut and Next. For
        /// example, a 200 s track with nothing set, a 2000 ms fade-in and a 4000 ms fade-out ends
        /// with CueIn 0, FullLevel 2, FadeOut 196, Next 198 and CueOut unset.
        /// </summary>
        public static void ValidateHookCuePoint(MediaEntry hooker, CuePoint cp, MixingConfig mixing, bool validateOnly)
        {
            // Validate immediate limits
            if (cp.CueOut >= hooker.Duration.TotalSeconds || cp.CueOut <= 0)
                cp.CueOut = double.MaxValue;  // don't cue too far or too short
            // Equal CueIn and FullLevel would be a zero-length fade-in, so FullLevel is dropped.
            if (cp.FullLevel == cp.CueIn)
                cp.FullLevel = -1; // disable full level when it exactly equals CueIn
            // Reversed points are swapped when both are set. CueIn 5 with FullLevel 3 becomes
            // CueIn 3 with FullLevel 5.
            if (cp.CueIn > cp.FullLevel && cp.CueIn >= 0 && cp.FullLevel >= 0)
            { // swap when one is greater then other (ready to play!)
                double swap = cp.FullLevel;
                cp.FullLevel = cp.CueIn;
                cp.CueIn = swap;
            }

            // fix full level if it is not set
            if (!validateOnly && cp.CueIn == -1 && cp.FullLevel == -1)
            {
                // With neither start point set, playback starts at 0 and reaches full level after
                // the hook fade-in. For example, 2000 ms gives FullLevel 2.0.
                cp.CueIn = 0;
                cp.FullLevel = mixing.MIXING_HookFadeInLength / 1000.0;
                // The synthesized full level is dropped if it falls at or after the end of the
                // track.
                if (cp.FullLevel >= hooker.Duration.TotalSeconds)
                    cp.FullLevel = -1;
            }

            // Cue is greater then FullLevel
            if (cp.CueIn > cp.FullLevel)
            {
                // This branch is also taken when CueIn is set and FullLevel is -1. CueIn 4 with a
                // 2000 ms fade-in gives FullLevel 6; in validate-only mode FullLevel stays unset.
                if (!validateOnly) cp.FullLevel = cp.CueIn + mixing.MIXING_HookFadeInLength / 1000.0;
                else cp.FullLevel = -1;
            }

            // Validate time limits
            if (cp.FullLevel >= hooker.Duration.TotalSeconds || cp.FullLevel > cp.CueOut)
                cp.FullLevel = -1; // don't fill too far or too short
            // A cue-in at or after the end, or after the cue-out, is cleared. The -1 it becomes
            // passes every later "less than" check.
            if (cp.CueIn >= hooker.Duration.TotalSeconds || cp.CueIn > cp.CueOut)
                cp.CueIn = -1; // don't cue too far
            // A fade-out that starts before the fade-in ends, or before the cue-in, is dropped.
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn)
                cp.FadeOut = double.MaxValue; // don't fade too short
            if (cp.CueOut < cp.CueIn)
                cp.CueOut = double.MaxValue; // don't cue too short
            // Next must lie between CueIn and CueOut and be greater than zero. Otherwise it falls
            // back to the unset marker.
            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero

            // Validate mixing limits
            if (cp.FadeOut >= cp.CueOut) cp.FadeOut = double.MaxValue;

            // Force usage of Hook FadeOut because CueOut is missing
            if (cp.FadeOut >= 0 && cp.FadeOut != double.MaxValue && cp.CueOut == double.MaxValue)
            {
                // A lone fade-out with no cue-out is turned into the cue-out, so the track ends
                // there instead of fading.
                cp.CueOut = cp.FadeOut;
                cp.FadeOut = double.MaxValue;
            }

            // Swap when CueOut is set next to FadeOut
            if (cp.CueOut < cp.FadeOut && cp.CueOut >= 0 && cp.FadeOut >= 0 && cp.CueOut != double.MaxValue && cp.FadeOut != double.MaxValue)
            {
                double swap = cp.FadeOut;
                cp.FadeOut = cp.CueOut;
                cp.CueOut = swap;
            }

            // Validate Hook FadeOut
            if (!validateOnly)
            {
                if ((cp.CueOut == double.MaxValue && cp.FadeOut == double.MaxValue && hooker.Duration > TimeSpan.Zero)
                    || (cp.FadeOut != double.MaxValue && cp.CueOut < cp.FadeOut))
                {
                    // When neither end point exists, the fade-out is placed one hook fade-out
                    // length before the track end. A 200 s track with 4000 ms gives 196.
                    cp.FadeOut = (cp.CueOut == double.MaxValue ? hooker.Duration.TotalSeconds : cp.CueOut) - mixing.MIXING_HookFadeOutLength / 1000.0;
                }
            }

            // This check repeats after the synthesis, because the new fade-out may land before
            // FullLevel or CueIn, or at zero or below on very short tracks.
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn || cp.FadeOut <= 0)
                cp.FadeOut = double.MaxValue; // don't fade too short
            if (!validateOnly && cp.Next == double.MaxValue && cp.CueOut != double.MaxValue && cp.FadeOut != double.MaxValue)
            {
                // With both end points set, Next goes halfway through the fade. FadeOut 176 with
                // CueOut 180 gives Next 178.
                cp.Next = cp.CueOut - (cp.CueOut - cp.FadeOut) / 2.0;
            }
            else if (!validateOnly)
            {
                // Validate Next if CueOut is getting too short
                if ((cp.CueOut == double.MaxValue && cp.Next == double.MaxValue && hooker.Duration > TimeSpan.Zero)
                    || (cp.Next != double.MaxValue && cp.CueOut < cp.Next))
                {
                    // Without a cue-out, Next is half a hook fade-out length before the track end.
                    // A 200 s track with 4000 ms gives 198.
                    cp.Next = (cp.CueOut == double.MaxValue ? hooker.Duration.TotalSeconds : cp.CueOut) - mixing.MIXING_HookFadeOutLength / 2000.0;
                }
            }

            // A final range check catches synthesized values that fell before CueIn or at zero.
            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero
        }

        /// <summary>
        /// Applies the same sequence as ValidateHookCuePoint to a regular cue point, using the
        /// manual fade-in and fade-out lengths instead of the hook ones. With validateOnly false, a
        /// 180 s track with nothing set, a 1000 ms fade-in and a 6000 ms fade-out ends with CueIn
        /// 0, FullLevel 1, FadeOut 174, Next 177 and CueOut unset.
        /// </summary>
        public static void ValidateCuePoint(MediaEntry entry, CuePoint cp, MixingConfig mixing, bool validateOnly)
        {
            // Validate immediate limits
            if (cp.CueOut >= entry.Duration.TotalSeconds || cp.CueOut <= 0)
                cp.CueOut = double.MaxValue;  // don't cue too far or too short
            // Equal values would give an instant fade-in, so FullLevel is cleared.
            if (cp.FullLevel == cp.CueIn)
                cp.FullLevel = -1; // disable full level when it exactly equals CueIn
            // Swapping keeps CueIn as the earlier of the two start points.
            if (cp.CueIn > cp.FullLevel && cp.CueIn >= 0 && cp.FullLevel >= 0)
            { // swap when one is greater then other (ready to play!)
                double swap = cp.FullLevel;
                cp.FullLevel = cp.CueIn;
                cp.CueIn = swap;
            }

            // fix full level if it is not set
            if (!validateOnly && cp.CueIn == -1 && cp.FullLevel == -1)
            {
                // The synthesized start begins at 0 with full level after the manual fade-in
                // length in seconds.
                cp.CueIn = 0;
                cp.FullLevel = mixing.MIXING_ManualFadeInLength / 1000.0;
                if (cp.FullLevel >= entry.Duration.TotalSeconds)
                    cp.FullLevel = -1;
            }

            // Cue is greater then FullLevel
            if (cp.CueIn > cp.FullLevel)
            {
                // A cue-in without a full level gets one a manual fade-in length later. CueIn 10
                // with 1000 ms gives FullLevel 11.
                if (!validateOnly) cp.FullLevel = cp.CueIn + mixing.MIXING_ManualFadeInLength / 1000.0;
                else cp.FullLevel = -1;
            }

            // Validate time limits
            if (cp.FullLevel >= entry.Duration.TotalSeconds || cp.FullLevel > cp.CueOut)
                cp.FullLevel = -1; // don't fill too far or too short
            // Cue-ins beyond the track or after CueOut cannot be reached and are cleared.
            if (cp.CueIn >= entry.Duration.TotalSeconds || cp.CueIn > cp.CueOut)
                cp.CueIn = -1; // don't cue too far
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn)
                cp.FadeOut = double.MaxValue; // don't fade too short
            if (cp.CueOut < cp.CueIn)
                cp.CueOut = double.MaxValue; // don't cue too short

            // This first Next check runs before the end points are adjusted. A second check at the
            // end covers the values synthesized in between.
            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero

            // Validate mixing limits
            if (cp.FadeOut >= cp.CueOut) cp.FadeOut = double.MaxValue;

            // Force usage of FadeOut because CueOut is missing
            if (cp.FadeOut >= 0 && cp.FadeOut != double.MaxValue && cp.CueOut == double.MaxValue)
            {
                // A lone fade-out becomes the hard end of the track.
                cp.CueOut = cp.FadeOut;
                cp.FadeOut = double.MaxValue;
            }

            // Swap when CueOut is set next to FadeOut
            if (cp.CueOut < cp.FadeOut && cp.CueOut >= 0 && cp.FadeOut >= 0 && cp.CueOut != double.MaxValue && cp.FadeOut != double.MaxValue)
            {
                double swap = cp.FadeOut;
                cp.FadeOut = cp.CueOut;
                cp.CueOut = swap;
            }

            // Validate FadeOut
            if (!validateOnly)
            {
                if ((cp.CueOut == double.MaxValue && cp.FadeOut == double.MaxValue && entry.Duration > TimeSpan.Zero)
                    || (cp.FadeOut != double.MaxValue && cp.CueOut < cp.FadeOut))
                {
                    // The fade-out is placed one manual fade-out length before CueOut, or before
                    // the track end when CueOut is unset. CueOut 150 with 6000 ms gives 144.
                    cp.FadeOut = (cp.CueOut == double.MaxValue ? entry.Duration.TotalSeconds : cp.CueOut) - mixing.MIXING_ManualFadeOutLength / 1000.0;
                }
            }

            // A fade-out at zero or below, or one that falls inside the fade-in, is dropped.
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn || cp.FadeOut <= 0)
                cp.FadeOut = double.MaxValue; // don't fade too short
            if (!validateOnly && cp.Next == double.MaxValue && cp.CueOut != double.MaxValue && cp.FadeOut != double.MaxValue)
            {
                // Next sits halfway between FadeOut and CueOut. FadeOut 144 with CueOut 150 gives
                // 147.
                cp.Next = cp.CueOut - (cp.CueOut - cp.FadeOut) / 2.0;
            }
            else if (!validateOnly)
            {
                // Validate Next if CueOut is getting too short
                if ((cp.CueOut == double.MaxValue && cp.Next == double.MaxValue && entry.Duration > TimeSpan.Zero)
                    || (cp.Next != double.MaxValue && cp.CueOut < cp.Next))
                {
                    // Without a cue-out, Next is half a fade-out length before the end. 180 s with
                    // 6000 ms gives 177.
                    cp.Next = (cp.CueOut == double.MaxValue ? entry.Duration.TotalSeconds : cp.CueOut) - mixing.MIXING_ManualFadeOutLength / 2000.0;
                }
            }

            // Any Next outside (0, CueOut] or before CueIn is reset to the unset marker.
            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero
        }

        /// <summary>
        /// A check-only variant that needs no mixing config. It clears, swaps and re-checks like
        /// the other validators but never invents a FullLevel, FadeOut or Next.
        /// </summary>
        public static void ValidateCuePoint(MediaEntry entry, CuePoint cp)
        {
            // Validate immediate limits
            if (cp.CueOut >= entry.Duration.TotalSeconds || cp.CueOut <= 0)
                cp.CueOut = double.MaxValue;  // don't cue too far or too short
            if (cp.FullLevel == cp.CueIn)
                cp.FullLevel = -1; // disable full level when it exactly equals CueIn
            if (cp.CueIn > cp.FullLevel && cp.CueIn >= 0 && cp.FullLevel >= 0)
            { // swap when one is greater then other (ready to play!)
                double swap = cp.FullLevel;
                cp.FullLevel = cp.CueIn;
                cp.CueIn = swap;
            }
            // Without synthesis, a cue-in lying after the full level leaves no usable fade-in, so
            // FullLevel is cleared.
            if (cp.CueIn > cp.FullLevel)
                cp.FullLevel = -1;

            // Validate time limits
            if (cp.FullLevel >= entry.Duration.TotalSeconds || cp.FullLevel > cp.CueOut)
                cp.FullLevel = -1; // don't fill too far or too short
            // The checks run in the same order as in the other validators, so one cue point
            // validated by any of them ends with the same ordering rules.
            if (cp.CueIn >= entry.Duration.TotalSeconds || cp.CueIn > cp.CueOut)
                cp.CueIn = -1; // don't cue too far
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn)
                cp.FadeOut = double.MaxValue; // don't fade too short
            if (cp.CueOut < cp.CueIn)
                cp.CueOut = double.MaxValue; // don't cue too short

            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero

            // Validate mixing limits
            if (cp.FadeOut >= cp.CueOut) cp.FadeOut = double.MaxValue;

            // Force usage of FadeOut because CueOut is missing
            if (cp.FadeOut >= 0 && cp.FadeOut != double.MaxValue && cp.CueOut == double.MaxValue)
            {
                cp.CueOut = cp.FadeOut;
                cp.FadeOut = double.MaxValue;
            }

            // Swap when CueOut is set next to FadeOut
            if (cp.CueOut < cp.FadeOut && cp.CueOut >= 0 && cp.FadeOut >= 0 && cp.CueOut != double.MaxValue && cp.FadeOut != double.MaxValue)
            {
                double swap = cp.FadeOut;
                cp.FadeOut = cp.CueOut;
                cp.CueOut = swap;
            }

            // This repeat catches a fade-out that the cue-out/fade-out handling above moved before
            // FullLevel or CueIn.
            if (cp.FadeOut < cp.FullLevel || cp.FadeOut < cp.CueIn || cp.FadeOut <= 0)
                cp.FadeOut = double.MaxValue; // don't fade too short

            if (cp.Next < cp.CueIn || cp.Next <= 0 || cp.Next > cp.CueOut)
                cp.Next = double.MaxValue; // don't queue next too short before, far after or starting at zero
        }
        #endregion Cue Points

        #region Automatic Mixing
        /// <summary>Applies a tempo change to the channel at a sync position</summary>
        static void EventSyncSingleAttribute(int handle, int channel, int data, IntPtr user)
        {
            // Unpacks the percentage the playlist builder packed as millionths. 2500000 gives 2.5.
            float action = (float)(user.ToInt32()/ 1000000.0);
            // The rate is read again on each call and used as the base, so a later change to 0%
            // returns the channel to its base rate.
            BASS_CHANNELINFO info = Bass.BASS_ChannelGetInfo(channel);
            if (action != 0)
            {
                // The new rate is the base rate scaled by the percentage. At 44100 Hz with +2.5%
                // it becomes 45202.5 Hz. Mixtime syncs run as the mixer reaches the position, so
                // the change takes effect exactly there.
                Bass.BASS_ChannelSetAttribute(channel, BASSAttribute.BASS_ATTRIB_FREQ, info.freq * (1 + action / 100));
            }
            else
            {
                // Zero restores the channel's original rate.
                Bass.BASS_ChannelSetAttribute(channel, BASSAttribute.BASS_ATTRIB_FREQ, 0.0f);
            }
        }

        #region Location info
        /// <summary>Extract local file path from url or from drive</summary>
        /// <param name="baseDrive"></param>
        /// <param name="baseDir"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public static string LocationToFilePath(string baseDrive, string baseDir, string location)
        {
            // Null becomes an empty string, so callers never get null back.
            if (location == null) return string.Empty;

            // Trailing separators are removed, so "C:\Music\" and "C:\Music" resolve alike.
            string local = location.TrimEnd(new char[] { '\\', '/' });

            // Anything ShareCollection accepts as a file path is expanded to a full path. Every
            // other branch below handles URIs and relative names.
            if (ShareCollection.IsValidFilePath(local)) local = Path.GetFullPath(local);
            else
            {
                // A colon past index 1 marks a URI scheme such as "http:", where the colon sits at
                // index 4. A drive letter's colon sits at index 1.
                if (local.IndexOf(':') > 1)
                { // handle Uris
                    if (Uri.IsWellFormedUriString(local, UriKind.RelativeOrAbsolute))
                    {
                        try
                        {
                            Uri uri = new Uri(local);
                            // For file URIs the local path is used. If the volume separator
                            // appears after index 1, the text before the drive letter is dropped,
                            // so "\C:\a.mp3" becomes "C:\a.mp3".
                            if (uri.Scheme.Equals(Uri.UriSchemeFile))
                            { // get filepath from url
                                local = uri.LocalPath;
                                int index = local.IndexOf(Path.VolumeSeparatorChar);
                                if (index > 1) local = local.Substring(index - 1);
                            }
                            else
                            {
                                // URIs with other schemes are kept as their normalized absolute
                                // form.
                                local = uri.AbsoluteUri;
                            }
                        }
                        catch
                        {
                            try
                            { // combine with local BaseDir and try again...
                                // When the URI cannot be parsed, the original location is resolved
                                // against baseDir instead. If that also fails, the trimmed text is
                                // returned.
                                Uri uri = new Uri(new Uri(baseDir), location);
                                local = uri.LocalPath;
                            }
                            catch { } // in any case keep it as is...
                        }
                    }
                    else
                    {
                        try
                        {
                            // A name starting with a separator is rooted on baseDrive. For
                            // example, "D:" plus "\Music\a.mp3" gives "D:\Music\a.mp3".
                            if (local[0] == Path.DirectorySeparatorChar)
                            {
                                local = Path.GetFullPath(baseDrive + local);
                            }
                            else if (local.IndexOf(':') < 0)
                            {
                                local = Path.GetFullPath(Path.Combine(baseDir, local));
                            }
                            else if (local.StartsWith(Uri.UriSchemeFile + Uri.SchemeDelimiter))
                            {
                                Uri uri = new Uri(local);
                                local = uri.LocalPath;
                                if (local.StartsWith(EntryFileHelper.UNC_PREFIX)) local = local.Substring(12);
                            }
                        }
                        catch { }
                    }
                }
                else if (!local.StartsWith(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString()))
                { // keep unc as is
                    // Names starting with two separators are UNC paths and stay untouched. Other
                    // names are resolved like the rooted case above or relative to baseDir.
                    if (local.Length > 0)
                    {
                        try
                        { // a relative file, e.g. pattern
                            if (local[0] == Path.DirectorySeparatorChar)
                            {
                                local = Path.GetFullPath(baseDrive + local);
                            }
                            else
                            {
                                // A relative name is joined to baseDir. For example, "sub\a.mp3"
                                // with baseDir "D:\Lists" gives "D:\Lists\sub\a.mp3". On any
                                // exception the trimmed text is kept.
                                local = Path.GetFullPath(Path.Combine(baseDir, local));
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        // An empty name after trimming stays empty and is never combined with
                        // baseDir.
                        local = string.Empty;
                    }
                }
            }
            return local;
        }

        /// <summary>Create url location from file path or translates local drive path into UNC if wanted</summary>
        /// <param name="baseDir">Can be used to translate absolute paths to relative paths (use empty baseDir to turn it off).</param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string FilePathToLocation(string baseDir, string fileName, bool useUNC = false, bool useAbsolute = false)
        {
            // The inverse of LocationToFilePath. Only plain local paths are changed: those with no
            // colon or a drive-letter colon at index 1, and not starting with two separators. URLs
            // and UNC paths are returned unchanged.
            if (fileName == null) return string.Empty;
            string location = fileName; // file to write

            // convert local path to UNC //
            if (location.IndexOf(Path.VolumeSeparatorChar) <= 1 && !location.StartsWith(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar.ToString()))
            {
                if (ld.AppCore.Config.PLS_SaveUNCPaths || useUNC)
                {
                    // Paths on a global file system, or with no known share, are converted to UNC
                    // form. For other shares the path may be shortened as in the non-UNC case.
                    Share share = ShareCollection.PathToShare(location);
                    if (share == null || share.IsGlobalFileSystem)
                    {
                        location = ShareCollection.PathToUnc(location);
                    }
                    else if (!ld.AppCore.Config.PLS_SaveAbsolutePaths && !useAbsolute && !string.IsNullOrEmpty(baseDir))
                    { // reduce to a relative location if it is below the base directory, else remove the drive
                        // A path under baseDir becomes relative. With baseDir "D:\Lists\",
                        // "D:\Lists\a.mp3" gives "a.mp3"; without the trailing separator the
                        // result is "\a.mp3".
                        if (location.StartsWith(baseDir))
                        {
                            location = location.Substring(baseDir.Length);
                        }
                        else if (location.StartsWith(baseDir.Substring(0, 2)))
                        { // (!)
                            // A path on the same drive as baseDir keeps everything after the drive
                            // letter, such as "\Music\a.mp3". LocationToFilePath resolves that
                            // back by prefixing baseDrive.
                            location = location.Substring(2);
                        }
                    }
                }
                else
                { 
                    // Without UNC, the same relative reduction applies unless absolute paths are
                    // requested by the configuration or the argument.
                    if (!ld.AppCore.Config.PLS_SaveAbsolutePaths && !useAbsolute && !string.IsNullOrEmpty(baseDir))
                    {
                        if (location.StartsWith(baseDir))
                        {
                            location = location.Substring(baseDir.Length);
                        }
                        else if (location.StartsWith(baseDir.Substring(0, 2)))
                        { // (!)
                            location = location.Substring(2);
                        }
                    }
                }
            }
            return location;
        }
        #endregion Location info

        /// <summary>
        /// Detects cue points for local or downloaded audio files. Unless forced, it runs only when
        /// CueIn, CueOut and Next are all unset, so manual points survive. It opens and frees its
        /// own stream when none is passed; a passed stream is read through and its position is not
        /// restored here.
        /// </summary>
        public static void AutomaticCuePointDetection(MediaEntry entry, int source, bool force, bool calcReplayGain)
        {
            // auto-generate cue-in and cue-out if not set manually and if stream is valid
            if (entry != null && entry.IsAudioFile && (!entry.IsURL || entry.IsDownload))
            {
                // Forcing skips the "all unset" test. The playlist builder always forces when it
                // recalculates.
                if (force || (entry.CueIn == -1 && entry.CueOut == double.MaxValue && entry.Next == double.MaxValue))
                {
                    WaveForm wf = null;
                    bool clear = false;
                    if (source == 0)
                    {
                        // A stream opened here is freed again below. A stream supplied by the
                        // caller is left open.
                        source = PlayerHelper.CreateSourceStream(entry.Filename, true);
                        clear = true;
                    }
                    if (source != 0)
                    {
                        if (calcReplayGain)
                        {
                            // With replay gain requested, a WaveForm renders the stream once at 3
                            // ms frame resolution. It measures gain and peak, then serves as the
                            // source for the cue detection.
                            wf = new WaveForm();
                            wf.PreScan = !ld.AppCore.Config.NoPrescan;
                            wf.FrameResolution = 0.003f;
                            wf.UseSimpleScan = true; // faster scanning (one pass only)
                            wf.CallbackFrequency = 0;
                            wf.DetectBeats = false;
                            wf.CalcReplayGain = calcReplayGain;
                            wf.RenderStart(source, false, false, 0);
                            // The gain is stored only from -60 dB upward, as a linear factor. The
                            // peak is stored only inside (0, 2).
                            if (wf.ReplayGain >= -60) entry.ReplayGain = (float)Utils.DBToLevel(wf.ReplayGain, 1.0);
                            if (wf.ReplayGainPeak > 0 && wf.ReplayGainPeak < 2) entry.ReplayGainPeak = wf.ReplayGainPeak;
                            // Passing zero as the source with a WaveForm selects the waveform
                            // branch of the overload below.
                            AutomaticCuePointDetection(entry, wf, 0, null);
                        }
                        else
                        {
                            // A null WaveForm with a real source selects the branch that analyses
                            // the BASS stream directly.
                            AutomaticCuePointDetection(entry, wf, source, null);
                        }
                        if (clear) PlayerHelper.FreeStream(source);
                    }
                }
            }
        }

        /// <summary>Automatic value estimation for cueing tracks, if they shall go on air</summary>
        public static void AutomaticCuePointDetection(MediaEntry entry, WaveForm waveForm, int source, MixingConfig mixing)
        {
            // Works in one of three ways. With a stream it analyses the audio through BASS
            // utilities. With neither a stream nor a WaveForm it only spreads the configured fade
            // lengths around the existing or full-track span. With a WaveForm it analyses the
            // rendered waveform. Times are seconds and the mixing lengths are milliseconds. Each
            // result is written to the entry unless its ACPD "no calc" option is set.
            if (entry == null)
                return;

            if (mixing == null)
            {
                // Without an explicit config, the one for the entry's type is used. If there is
                // none, nothing changes.
                mixing = ld.AppCore.MixingConfig.MixingConfigs[entry.EntryType];
            }

            if (mixing == null)
            {
                return;
            }

            // Tracks shorter than the no-fading length (compared in seconds) keep their cue points
            // untouched.
            if (entry.Duration.TotalSeconds < mixing.MIXING_NoFadingTrackLength)
            { // don't estimate anything on very short tracks
                return;
            }

            // Clearing resets CueIn, FullLevel, FadeOut, Next and CueOut before detection. The
            // ramp markers are not touched.
            if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.ClearAllSeguePoints) == ACPDMixingOption.ClearAllSeguePoints)
            {
                entry.CueIn = -1;
                entry.FullLevel = -1;
                entry.FadeOut = double.MaxValue;
                entry.Next = double.MaxValue;
                entry.CueOut = double.MaxValue;
            }

            // Factors to adjust to dynamics of the track
            double mixingCueInDB = mixing.MIXING_AutoCueInDB;
            double mixingCueOutDB = mixing.MIXING_AutoCueOutDB;
            double mixingCueNextDB = mixing.MIXING_AutoNextDB;
            // The thresholds refer to the level that will be played, but detection reads the raw
            // audio, so the planned gain is subtracted. A factor of 0.5 is about -6 dB, which
            // turns a -30 dB cue-in threshold into -24 dB.
            if (ld.AppCore.Config.ReplayGainWithACPD)
            {
                // adjust for replay gain value, e.g. R128 calculated...
                double replaygain = Utils.LevelToDB(GetReplayGainFactor(entry), 1.0);
                mixingCueInDB -= replaygain;
                mixingCueOutDB -= replaygain;
                mixingCueNextDB -= replaygain;
            }
            // Adjust for possibly reduced track gain
            if (entry.Gain != 1.0f)
            {
                // The entry's own gain shifts the thresholds the same way. A gain of 0.5 also
                // moves them up by about 6 dB.
                double gain = Utils.LevelToDB(entry.Gain, 1.0);
                mixingCueInDB -= gain;
                mixingCueOutDB -= gain;
                mixingCueNextDB -= gain;
            }

            if (source != 0)
            {
                // The existing values seed the detection. FullLevel and FadeOut always start unset
                // and are derived below.
                double cueInDetected = entry.CueIn;
                double cueOutDetected = entry.CueOut;
                double nextDetected = entry.Next;
                double fullLevel = -1d;
                double fadeOut = double.MaxValue;

                // Detect cue points
                if (mixing.MIXING_AutoNextPriority)
                {
                    // With Next priority, the end search uses the Next threshold and its result
                    // becomes Next. CueOut is derived afterwards from the tail.
                    Utils.DetectCuePoints(source, 1.0f, ref cueInDetected, ref nextDetected, mixingCueInDB, mixingCueNextDB, 1);

                    // Validate cue points
                    if (cueInDetected < 0) cueInDetected = 0;
                    // A missing cue-in becomes 0. A Next past the end or not after the cue-in
                    // becomes the track length.
                    if (nextDetected > entry.Duration.TotalSeconds || nextDetected <= cueInDetected) nextDetected = entry.Duration.TotalSeconds;
                }
                else
                {
                    Utils.DetectCuePoints(source, 1.0f, ref cueInDetected, ref cueOutDetected, mixingCueInDB, mixingCueOutDB, 1);

                    // Validate cue points
                    if (cueInDetected < 0) cueInDetected = 0;
                    // Without Next priority, the end search yields CueOut, clamped the same way.
                    // Next is derived from it later.
                    if (cueOutDetected > entry.Duration.TotalSeconds || cueOutDetected <= cueInDetected) cueOutDetected = entry.Duration.TotalSeconds;
                }

                // full level detection
                double inFullLevel = Utils.DetectNextLevel(source, 1.0f, cueInDetected, mixingCueInDB / 2, false, false);
                // The fade-in length is the time from cue-in to where the level first reaches half
                // the cue-in threshold. With -30 dB the search looks for -15 dB, and reaching it
                // at 1.7 s after a cue-in of 0.2 gives 1500 ms.
                int inFullMs = (int)((inFullLevel - cueInDetected) * 1000); // our length
                // A fade-in at least as long as the maximum counts as unusable. A track starting
                // within the silence threshold then gets the minimum fade-in instead; any other
                // track gets none.
                if (inFullMs >= mixing.MIXING_AutoFadeInLengthMax)
                {
                    if (mixing.MIXING_AutoFadeInLengthMin > 0 && cueInDetected < MIXING_SILENCE_THRESHOLD)
                    {
                        fullLevel = cueInDetected + mixing.MIXING_AutoFadeInLengthMin / 1000.0;
                        if (fullLevel >= cueOutDetected) fullLevel = -1;
                    }
                    else
                    {
                        fullLevel = -1;
                    }
                }
                else if (inFullMs <= mixing.MIXING_AutoFadeInLengthMin)
                {
                    // A fade-in no longer than the minimum gets the maximum fade-in when the track
                    // starts near zero. For example, min 500 ms, max 3000 ms, measured 200 ms and
                    // cue-in 0.05 give FullLevel 3.05.
                    if (mixing.MIXING_AutoFadeInLengthMax > 0 && cueInDetected < MIXING_SILENCE_THRESHOLD)
                    {
                        fullLevel = cueInDetected + mixing.MIXING_AutoFadeInLengthMax / 1000.0;
                        if (fullLevel >= cueOutDetected) fullLevel = -1;
                    }
                    else
                    {
                        fullLevel = -1;
                    }
                }
                else
                {
                    // A measured length between the limits is used directly, provided it lies
                    // strictly inside the cue-in to cue-out span.
                    fullLevel = inFullLevel;
                    if (fullLevel >= cueOutDetected || fullLevel <= cueInDetected) fullLevel = -1;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFullLevel) == 0)
                {
                    entry.FullLevel = fullLevel;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueIn) == 0)
                {
                    entry.CueIn = cueInDetected;
                }
     
                // fading detection is based on cue points
                int outMs = 0;
                if (mixing.MIXING_AutoNextPriority)
                {
                    // With Next priority, the tail is found by searching from the track end with
                    // the cue-out threshold. An impossible result falls back to the track length.
                    double outFadeLevel = Utils.DetectNextLevel(source, 1.0f, entry.Duration.TotalSeconds, mixingCueOutDB, true, false);
                    if (outFadeLevel <= cueInDetected || outFadeLevel <= nextDetected || outFadeLevel > entry.Duration.TotalSeconds)
                        outFadeLevel = entry.Duration.TotalSeconds;
                    // outMs is the span from Next to the detected tail in milliseconds. The steps
                    // below compare it with the configured fade and delay lengths.
                    outMs = (int)((outFadeLevel - nextDetected) * 1000); // our length

                    // Length changes
                    if (mixing.MIXING_MaxPlayLength > 0 && (outFadeLevel - cueInDetected) > mixing.MIXING_MaxPlayLength)
                    { // hard cut at maximum length...
                        // A track longer than the maximum play length, counted in seconds from
                        // cue-in, is cut hard. With cue-in 1, max 240, fade-out max 5000 ms and
                        // delay 1000 ms, CueOut becomes 241 and Next 237.
                        outFadeLevel = cueInDetected + mixing.MIXING_MaxPlayLength;
                        nextDetected = outFadeLevel - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = 0; // prevent adjustments with outMs
                    }
                    else if (outMs > 2 * mixing.MIXING_AutoFadeOutLengthMax)
                    {
                        // A tail more than twice the maximum fade-out is shortened. With Next 200,
                        // fade max 5000 and delay 1000 ms, the end moves to 206 and outMs becomes
                        // 6000.
                        outFadeLevel = nextDetected + mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = (int)((outFadeLevel - nextDetected) * 1000);
                    }

                    // Validate fade overlaps
                    cueOutDetected = outFadeLevel;
                    // Next must fall strictly between the cue-in and the cue-out. Otherwise it is
                    // dropped, and with it the tail span.
                    if (nextDetected >= cueOutDetected || nextDetected <= cueInDetected)
                    {
                        nextDetected = double.MaxValue;
                        outMs = 0;
                    }

                    // limit and validate
                    if (cueOutDetected <= cueInDetected || cueOutDetected > entry.Duration.TotalSeconds)
                        cueOutDetected = entry.Duration.TotalSeconds;

                    // no fading possible due to length constraint, leave some space
                    if (outMs > 0 && outMs < mixing.MIXING_AutoMixDelayTime / 2)
                    {
                        // A tail shorter than half the mix delay is stretched to exactly half of
                        // it, capped at the track length. With a 1000 ms delay, CueOut becomes
                        // Next + 0.5.
                        cueOutDetected = nextDetected + mixing.MIXING_AutoMixDelayTime / 2000.0;
                        if (cueOutDetected > entry.Duration.TotalSeconds) cueOutDetected = entry.Duration.TotalSeconds;
                        outMs = (int)((cueOutDetected - nextDetected) * 1000);
                    }
                }
                else
                {
                    // Without Next priority, Next is found by searching from CueOut with the Next
                    // threshold. outMs is the span from that point to CueOut.
                    double outFadeLevel = Utils.DetectNextLevel(source, 1.0f, cueOutDetected, mixingCueNextDB, true, false);
                    if (outFadeLevel <= cueInDetected || outFadeLevel > entry.Duration.TotalSeconds)
                        outFadeLevel = entry.Duration.TotalSeconds;
                    outMs = (int)((cueOutDetected - outFadeLevel) * 1000);

                    // Length changes
                    if (mixing.MIXING_MaxPlayLength > 0 && (cueOutDetected - cueInDetected) > mixing.MIXING_MaxPlayLength)
                    { // hard cut at maximum length...
                        cueOutDetected = cueInDetected + mixing.MIXING_MaxPlayLength;
                        // After a hard cut, Next is placed a maximum fade-out before the new end,
                        // plus the delay. CueOut 241 with 5000 ms and 1000 ms gives Next 237.
                        outFadeLevel = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = 0; // prevent adjustments with outMs
                    }
                    else if (outMs > 2 * mixing.MIXING_AutoFadeOutLengthMax)
                    {
                        // A tail longer than twice the maximum fade-out is limited. CueOut 241
                        // with 5000 ms and 1000 ms puts Next at 235, giving outMs 6000.
                        outFadeLevel = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 - mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = (int)((cueOutDetected - outFadeLevel) * 1000);
                    }

                    // Validate fade overlaps
                    nextDetected = outFadeLevel;
                    if (nextDetected >= cueOutDetected || nextDetected <= cueInDetected)
                    {
                        nextDetected = double.MaxValue;
                        outMs = 0;
                    }

                    // no fading possible due to length constraint, leave some space
                    if (outMs > 0 && outMs < mixing.MIXING_AutoMixDelayTime / 2)
                    {
                        // A tail that is too short moves Next back by half the delay. With CueOut
                        // 180 and 1000 ms, Next becomes 179.5, unless that falls at or before the
                        // cue-in.
                        nextDetected = cueOutDetected - mixing.MIXING_AutoMixDelayTime / 2000.0;
                        if (nextDetected <= cueInDetected)
                        {
                            nextDetected = double.MaxValue;
                            outMs = 0;
                        }
                        else
                        {
                            outMs = (int)((cueOutDetected - nextDetected) * 1000);
                        }
                    }
                }

                // Without a Next point, a fade-out is set only when a minimum fade length is
                // configured and the track runs to its end, within the silence threshold. It then
                // starts that minimum length before CueOut.
                if (nextDetected == double.MaxValue)
                { // no Next anchor
                    if (mixing.MIXING_AutoFadeOutLengthMin > 0)
                    {
                        if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                        {
                            fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMin / 1000.0;
                            if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOut = double.MaxValue;
                        }
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else if (outMs > mixing.MIXING_AutoFadeOutLengthMax + mixing.MIXING_AutoMixDelayTime)
                {
                    // When the tail after Next exceeds the maximum fade-out plus the delay, CueOut
                    // is pulled in, capped at the track length. With Next 200, 5000 ms and 1000
                    // ms, it becomes 206.
                    cueOutDetected = nextDetected + mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                    if (cueOutDetected > entry.Duration.TotalSeconds) cueOutDetected = entry.Duration.TotalSeconds;
                    if (mixing.MIXING_AutoFadeOutLengthMin > 0)
                    {
                        if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                        {
                            fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMin / 1000.0;
                            if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOut = double.MaxValue;
                        }
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else if (outMs < mixing.MIXING_AutoFadeOutLengthMin)
                {
                    // A tail shorter than the minimum fade-out gets the maximum fade-out length,
                    // and again only when the cue-out is at the track end.
                    if (mixing.MIXING_AutoFadeOutLengthMax > 0)
                    {
                        if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                        {
                            fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0;
                            if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOut = double.MaxValue;
                        }
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else
                {
                    // A tail between the limits fades out one delay after Next. outMs 4000 with a
                    // 1000 ms delay puts FadeOut 3 s before CueOut, which is Next + 1 s in the
                    // Next-priority case.
                    int midOutMs = outMs - mixing.MIXING_AutoMixDelayTime;
                    fadeOut = cueOutDetected - midOutMs / 1000.0;
                    if (fadeOut <= cueInDetected || fadeOut >= cueOutDetected)
                        fadeOut = double.MaxValue;
                }

                // provide clean gap between fadings
                if (nextDetected != double.MaxValue)
                {
                    // The gap is measured from Next to FadeOut, or to CueOut when no fade-out
                    // exists. A positive gap means the fade-out starts after Next.
                    if (fadeOut != double.MaxValue) outMs = (int)((fadeOut - nextDetected) * 1000);
                    else outMs = (int)((cueOutDetected - nextDetected) * 1000);
                    if (outMs > 0)
                    {
                        if (outMs > mixing.MIXING_AutoMixDelayTime)
                        {
                            // A fade-out more than one delay after Next is moved to Next + delay.
                            // If that reaches CueOut, it goes halfway between Next and CueOut
                            // instead.
                            fadeOut = nextDetected + mixing.MIXING_AutoMixDelayTime / 1000.0;
                            if (fadeOut >= cueOutDetected)
                                fadeOut = nextDetected + (cueOutDetected - nextDetected) / 2.0;
                        }
                    }
                    else if (outMs < 0 && fadeOut != double.MaxValue)
                    {
                        // A fade-out that begins more than one delay before Next pulls Next to
                        // FadeOut + delay. If that would reach CueOut, Next goes halfway between
                        // FadeOut and CueOut.
                        outMs *= (-1);
                        if (outMs > mixing.MIXING_AutoMixDelayTime)
                        {
                            nextDetected = fadeOut + mixing.MIXING_AutoMixDelayTime / 1000.0;
                            if (nextDetected >= cueOutDetected)
                                nextDetected = fadeOut + (cueOutDetected - fadeOut) / 2.0;
                        }
                    }
                }

                // Each derived point is written only when its "no calc" option is clear. FullLevel
                // and CueIn were written earlier under their own options.
                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFadeOut) == 0)
                {
                    entry.FadeOut = fadeOut;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcNext) == 0)
                {
                    entry.Next = nextDetected;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueOut) == 0)
                {
                    entry.CueOut = cueOutDetected;
                }
            }
            else if(waveForm == null)
            {
                // Without any analysis, the existing cue-in (or 0) and cue-out (or the track
                // length) are kept. Only the fades and Next are estimated from the config.
                double cueInDetected = entry.CueIn;
                if (cueInDetected < 0) cueInDetected = 0;

                double cueOutDetected = entry.CueOut;
                if (cueOutDetected > entry.Duration.TotalSeconds || cueOutDetected <= cueInDetected) cueOutDetected = entry.Duration.TotalSeconds;

                // full level detection
                double fullLevelDetected = -1;
                // Streamed URLs always get the maximum fade-in after the cue-in, as long as it
                // lands before the cue-out.
                if (entry.IsURL && !entry.IsDownload)
                {
                    if (mixing.MIXING_AutoFadeInLengthMax > 0)
                    {
                        fullLevelDetected = cueInDetected + mixing.MIXING_AutoFadeInLengthMax / 1000.0;
                        if (fullLevelDetected >= cueOutDetected) fullLevelDetected = -1;
                    }
                    else
                    {
                        fullLevelDetected = -1;
                    }
                }
                else
                {
                    // Other entries get the minimum fade-in only when they start within the
                    // silence threshold.
                    if (mixing.MIXING_AutoFadeInLengthMin > 0 && cueInDetected < MIXING_SILENCE_THRESHOLD)
                    {
                        fullLevelDetected = cueInDetected + mixing.MIXING_AutoFadeInLengthMin / 1000.0;
                        if (fullLevelDetected >= cueOutDetected) fullLevelDetected = -1;
                    }
                    else
                    {
                        fullLevelDetected = -1;
                    }
                }
                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFullLevel) == 0)
                {
                    entry.FullLevel = fullLevelDetected;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueIn) == 0)
                {
                    entry.CueIn = cueInDetected;
                }

                // With an unknown or zero duration, only FullLevel and CueIn may change. Next,
                // FadeOut and CueOut are left alone.
                if (entry.Duration.TotalSeconds > 0)
                {
                    // Length changes
                    if (mixing.MIXING_MaxPlayLength > 0 && (cueOutDetected - cueInDetected) > mixing.MIXING_MaxPlayLength)
                    { // hard cut at maximum length...
                        // A hard cut at the maximum play length, capped at the track length. With
                        // cue-in 0 and max 240, a 300 s track ends at 240.
                        cueOutDetected = cueInDetected + mixing.MIXING_MaxPlayLength;
                        if (cueOutDetected > entry.Duration.TotalSeconds) cueOutDetected = entry.Duration.TotalSeconds;
                    }

                    // I: Position for new track signal
                    double midOutDetected = cueOutDetected - mixing.MIXING_AutoMixDelayTime / 1000.0;
                    // Next is one mix delay before CueOut. With CueOut 180 and 1000 ms it is 179.
                    // It is dropped if that falls at or before the cue-in.
                    if (midOutDetected <= cueInDetected) midOutDetected = double.MaxValue; // too short

                    // II: Position for FadeOut
                    double fadeOutDetected = double.MaxValue;
                    // Streamed URLs fade out over the maximum fade-out length before CueOut.
                    if (entry.IsURL && !entry.IsDownload)
                    {
                        if (mixing.MIXING_AutoFadeOutLengthMax > 0)
                        {
                            fadeOutDetected = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0;
                            if (fadeOutDetected <= cueInDetected) fadeOutDetected = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOutDetected = double.MaxValue;
                        }
                    }
                    else
                    {
                        // Other entries fade out over the minimum length, and only when their
                        // cue-out is at the track end, within the silence threshold.
                        if (mixing.MIXING_AutoFadeOutLengthMin > 0)
                        {
                            if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                            {
                                fadeOutDetected = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMin / 1000.0;
                                if (fadeOutDetected <= cueInDetected) fadeOutDetected = double.MaxValue; // too short
                            }
                            else
                            {
                                fadeOutDetected = double.MaxValue;
                            }
                        }
                        else
                        {
                            fadeOutDetected = double.MaxValue;
                        }
                    }

                    if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFadeOut) == 0)
                    {
                        entry.FadeOut = fadeOutDetected;
                    }

                    if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcNext) == 0)
                    {
                        entry.Next = midOutDetected;
                    }

                    if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueOut) == 0)
                    {
                        entry.CueOut = cueOutDetected;
                    }
                }
            }
            else
            { // use external Wave parser...
                // This branch mirrors the stream-analysis branch step for step, but takes its
                // levels from the rendered WaveForm. With no Next point, the minimum fade-out is
                // applied without checking whether the cue-out is at the track end.
                double cueInDetected = entry.CueIn;
                double cueOutDetected = entry.CueOut;
                double nextDetected = entry.Next;
                double fullLevel = -1d;
                double fadeOut = double.MaxValue;

                if (mixing.MIXING_AutoNextPriority)
                {
                    // With Next priority, the waveform search yields cue-in and Next. Cue-out
                    // comes from the tail search below.
                    waveForm.GetCuePoints(ref cueInDetected, ref nextDetected, mixingCueInDB, mixingCueNextDB, -1, -1, false);

                    // Validate Cue Points
                    if (cueInDetected < 0) cueInDetected = 0;
                    // The same clamps as in the stream branch: a missing cue-in becomes 0, and an
                    // impossible Next becomes the track length.
                    if (nextDetected > entry.Duration.TotalSeconds || nextDetected <= cueInDetected) nextDetected = entry.Duration.TotalSeconds;
                }
                else
                {
                    waveForm.GetCuePoints(ref cueInDetected, ref cueOutDetected, mixingCueInDB, mixingCueOutDB, -1, -1, false);

                    // Validate Cue Points
                    if (cueInDetected < 0) cueInDetected = 0;
                    if (cueOutDetected > entry.Duration.TotalSeconds || cueOutDetected <= cueInDetected) cueOutDetected = entry.Duration.TotalSeconds;
                }

                // Half the cue-in threshold marks full level, as in the stream branch. The
                // waveform is searched forward from the cue-in.
                double inFullLevel = waveForm.DetectNextLevel(cueInDetected, mixingCueInDB / 2, false, false);
                int inFullMs = (int)((inFullLevel - cueInDetected) * 1000); // our length
                // The same three-way choice as the stream branch: a fade-in that is too long or
                // too short is replaced by a configured length, but only near the track start.
                if (inFullMs >= mixing.MIXING_AutoFadeInLengthMax)
                {
                    if (mixing.MIXING_AutoFadeInLengthMin > 0 && cueInDetected < MIXING_SILENCE_THRESHOLD)
                    {
                        fullLevel = cueInDetected + mixing.MIXING_AutoFadeInLengthMin / 1000.0;
                        if (fullLevel >= cueOutDetected) fullLevel = -1;
                    }
                    else
                    {
                        fullLevel = -1;
                    }
                }
                else if (inFullMs <= mixing.MIXING_AutoFadeInLengthMin)
                {
                    if (mixing.MIXING_AutoFadeInLengthMax > 0 && cueInDetected < MIXING_SILENCE_THRESHOLD)
                    {
                        fullLevel = cueInDetected + mixing.MIXING_AutoFadeInLengthMax / 1000.0;
                        if (fullLevel >= cueOutDetected) fullLevel = -1;
                    }
                    else
                    {
                        fullLevel = -1;
                    }
                }
                else
                {
                    fullLevel = inFullLevel;
                    if (fullLevel >= cueOutDetected || fullLevel <= cueInDetected) fullLevel = -1;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFullLevel) == 0)
                {
                    entry.FullLevel = fullLevel;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueIn) == 0)
                {
                    entry.CueIn = cueInDetected;
                }

                // fading detection is based on cue points
                int outMs = 0;
                if (mixing.MIXING_AutoNextPriority)
                {
                    // The tail search starts at the track end on the waveform with the cue-out
                    // threshold.
                    double outFadeLevel = waveForm.DetectNextLevel(entry.Duration.TotalSeconds, mixingCueOutDB, true, false);
                    if (outFadeLevel <= cueInDetected || outFadeLevel <= nextDetected || outFadeLevel > entry.Duration.TotalSeconds)
                        outFadeLevel = entry.Duration.TotalSeconds;
                    outMs = (int)((outFadeLevel - nextDetected) * 1000); // our length

                    // Length changes
                    if (mixing.MIXING_MaxPlayLength > 0 && (outFadeLevel - cueInDetected) > mixing.MIXING_MaxPlayLength)
                    { // hard cut at maximum length...
                        outFadeLevel = cueInDetected + mixing.MIXING_MaxPlayLength;
                        // After the hard cut, Next sits the maximum fade-out before the new end,
                        // plus the delay.
                        nextDetected = outFadeLevel - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = 0; // prevent adjustments with outMs
                    }
                    else if (outMs > 2 * mixing.MIXING_AutoFadeOutLengthMax)
                    {
                        outFadeLevel = nextDetected + mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = (int)((outFadeLevel - nextDetected) * 1000);
                    }

                    // Validate fade overlaps
                    cueOutDetected = outFadeLevel;
                    // Next must stay strictly inside the cue-in to cue-out span. Otherwise it is
                    // cleared and the tail span reset.
                    if (nextDetected >= cueOutDetected || nextDetected <= cueInDetected)
                    {
                        nextDetected = double.MaxValue;
                        outMs = 0;
                    }

                    // limit and validate
                    if (cueOutDetected <= cueInDetected || cueOutDetected > entry.Duration.TotalSeconds)
                        cueOutDetected = entry.Duration.TotalSeconds;

                    // no fading possible due to length constraint, leave some space
                    if (outMs > 0 && outMs < mixing.MIXING_AutoMixDelayTime / 2)
                    {
                        // Short tails are stretched to half the mix delay after Next, capped at
                        // the track length.
                        cueOutDetected = nextDetected + mixing.MIXING_AutoMixDelayTime / 2000.0;
                        if (cueOutDetected > entry.Duration.TotalSeconds) cueOutDetected = entry.Duration.TotalSeconds;
                        outMs = (int)((cueOutDetected - nextDetected) * 1000);
                    }
                }
                else
                {
                    // Without Next priority, Next is searched from CueOut with the Next threshold.
                    double outFadeLevel = waveForm.DetectNextLevel(cueOutDetected, mixingCueNextDB, true, false);
                    if (outFadeLevel <= cueInDetected || outFadeLevel > entry.Duration.TotalSeconds)
                        outFadeLevel = entry.Duration.TotalSeconds;
                    outMs = (int)((cueOutDetected - outFadeLevel) * 1000);

                    // Length changes
                    if (mixing.MIXING_MaxPlayLength > 0 && (cueOutDetected - cueInDetected) > mixing.MIXING_MaxPlayLength)
                    { // hard cut at maximum length...
                        cueOutDetected = cueInDetected + mixing.MIXING_MaxPlayLength;
                        outFadeLevel = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = 0; // prevent adjustments with outMs
                    }
                    else if (outMs > 2 * mixing.MIXING_AutoFadeOutLengthMax)
                    {
                        outFadeLevel = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0 - mixing.MIXING_AutoMixDelayTime / 1000.0;
                        outMs = (int)((cueOutDetected - outFadeLevel) * 1000);
                    }

                    // Validate fade overlaps
                    nextDetected = outFadeLevel;
                    if (nextDetected >= cueOutDetected || nextDetected <= cueInDetected)
                    {
                        nextDetected = double.MaxValue;
                        outMs = 0;
                    }

                    // no fading possible due to length constraint, leave some space
                    if (outMs > 0 && outMs < mixing.MIXING_AutoMixDelayTime / 2)
                    {
                        // Next is moved back by half the delay when the tail is too short. It is
                        // dropped if that falls at or before the cue-in.
                        nextDetected = cueOutDetected - mixing.MIXING_AutoMixDelayTime / 2000.0;
                        if (nextDetected <= cueInDetected)
                        {
                            nextDetected = double.MaxValue;
                            outMs = 0;
                        }
                        else
                        {
                            outMs = (int)((cueOutDetected - nextDetected) * 1000);
                        }
                    }
                }

                if (nextDetected == double.MaxValue)
                { // no Next anchor
                    if (mixing.MIXING_AutoFadeOutLengthMin > 0)
                    {
                        // The fade-out lies the minimum fade length before CueOut, and is dropped
                        // if that falls at or before the cue-in.
                        fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMin / 1000.0;
                        if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else if (outMs > mixing.MIXING_AutoFadeOutLengthMax + mixing.MIXING_AutoMixDelayTime)
                {
                    // The tail is limited to the maximum fade-out plus the delay after Next, then
                    // capped at the track length.
                    cueOutDetected = nextDetected + mixing.MIXING_AutoFadeOutLengthMax / 1000.0 + mixing.MIXING_AutoMixDelayTime / 1000.0;
                    if (cueOutDetected > entry.Duration.TotalSeconds) cueOutDetected = entry.Duration.TotalSeconds;
                    if (mixing.MIXING_AutoFadeOutLengthMin > 0)
                    {
                        if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                        {
                            fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMin / 1000.0;
                            if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOut = double.MaxValue;
                        }
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else if (outMs < mixing.MIXING_AutoFadeOutLengthMin)
                {
                    if (mixing.MIXING_AutoFadeOutLengthMax > 0)
                    {
                        if (cueOutDetected == double.MaxValue || (entry.Duration.TotalSeconds - cueOutDetected) < MIXING_SILENCE_THRESHOLD)
                        {
                            fadeOut = cueOutDetected - mixing.MIXING_AutoFadeOutLengthMax / 1000.0;
                            if (fadeOut <= cueInDetected) fadeOut = double.MaxValue; // too short
                        }
                        else
                        {
                            fadeOut = double.MaxValue;
                        }
                    }
                    else
                    {
                        fadeOut = double.MaxValue;
                    }
                }
                else
                {
                    // A tail between the limits fades out one delay after the point outMs was
                    // measured from.
                    int midOutMs = outMs - mixing.MIXING_AutoMixDelayTime;
                    fadeOut = cueOutDetected - midOutMs / 1000.0;
                    if (fadeOut <= cueInDetected || fadeOut >= cueOutDetected)
                        fadeOut = double.MaxValue;
                }

                // provide clean gap between fadings
                if (nextDetected != double.MaxValue)
                {
                    // The same gap rule as the stream branch keeps Next and FadeOut at most one
                    // delay apart.
                    if (fadeOut != double.MaxValue) outMs = (int)((fadeOut - nextDetected) * 1000);
                    else outMs = (int)((cueOutDetected - nextDetected) * 1000);
                    if (outMs > 0)
                    {
                        if (outMs > mixing.MIXING_AutoMixDelayTime)
                        {
                            fadeOut = nextDetected + mixing.MIXING_AutoMixDelayTime / 1000.0;
                            if (fadeOut >= cueOutDetected)
                                fadeOut = nextDetected + (cueOutDetected - nextDetected) / 2.0;
                        }
                    }
                    else if (outMs < 0 && fadeOut != double.MaxValue)
                    {
                        outMs *= (-1);
                        if (outMs > mixing.MIXING_AutoMixDelayTime)
                        {
                            nextDetected = fadeOut + mixing.MIXING_AutoMixDelayTime / 1000.0;
                            if (nextDetected >= cueOutDetected)
                                nextDetected = fadeOut + (cueOutDetected - fadeOut) / 2.0;
                        }
                    }
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcFadeOut) == 0)
                {
                    entry.FadeOut = fadeOut;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcNext) == 0)
                {
                    entry.Next = nextDetected;
                }

                if ((mixing.MIXING_ACPDOptions & ACPDMixingOption.NoCalcCueOut) == 0)
                {
                    entry.CueOut = cueOutDetected;
                }
            }
        }
        #endregion Automatic Mixing

        #region Formatting
        /// <summary>Converts a duration into a Timespan</summary>
        /// <param name="sec"></param>
        /// <returns></returns>
        public static TimeSpan Duration2TimeSpan(int sec)
        {
            // Negative input yields -1 second as the "unknown" marker.
            TimeSpan duration = TimeSpan.FromSeconds(-1);
            if (sec >= 0)
            {
                try
                {
                    duration = TimeSpan.FromSeconds(sec);
                }
                catch { }
            }
            return duration;
        }

        /// <summary>Converts a duration into a Timespan</summary>
        /// <param name="sec"></param>
        /// <returns></returns>
        public static TimeSpan Duration2TimeSpan(double sec)
        {
            // Unlike the int overload, negative seconds are returned as negative spans. Only NaN
            // or values out of TimeSpan's range fall back to zero.
            TimeSpan duration = TimeSpan.Zero;
            try
            {
                duration = TimeSpan.FromSeconds(sec);
            }
            catch {}
            return duration;
        }

        /// <summary>Converts a duration into a Timespan</summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static TimeSpan Duration2TimeSpan(long ms)
        {
            // Milliseconds are converted through seconds. For example, 1500 gives 1.5 s; negative
            // input gives -1 s.
            TimeSpan duration = TimeSpan.FromSeconds(-1);
            if (ms >= 0)
            {
                try
                {
                    duration = TimeSpan.FromSeconds(ms / 1000.0);
                }
                catch { }
            }
            return duration;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s"-string</summary>
        /// <param name="millisec"></param>
        /// <returns></returns>
        public static string Duration2String(long millisec)
        {
            string str = string.Empty;
            try
            {
                // Out-of-range input makes TimeSpan throw. The catch then returns an empty string.
                str = Duration2String(TimeSpan.FromMilliseconds(millisec));
            }
            catch { }
            return str;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s"-string</summary>
        /// <param name="sec"></param>
        /// <returns></returns>
        public static string Duration2String(double sec)
        {
            string str = string.Empty;
            try
            {
                str = Duration2String(TimeSpan.FromSeconds(sec));
            }
            catch { }
            return str;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s"-string</summary>
        /// <param name="dur"></param>
        /// <returns></returns>
        public static string Duration2String(TimeSpan dur)
        {
            string str = string.Empty;
            try
            {
                // A negative span is shown as "- " followed by its absolute value.
                if (dur < TimeSpan.Zero)
                {
                    str = "- ";
                    dur = dur.Duration();
                }
                // Adding half a second rounds to the nearest whole second. 59.6 s becomes "1m:00s"
                // and 59.4 s becomes "0m:59s".
                dur = dur.Add(TimeSpan.FromSeconds(0.5));
                // The largest non-zero unit picks the format. 90061 s gives "1d:01h:01m:01s", 3725
                // s gives "1h:02m:05s", and 65 s gives "1m:05s".
                if (dur.Days > 0)
                {
                    str += string.Format("{0}d:{1:00}h:{2:00}m:{3:00}s", dur.Days, dur.Hours, dur.Minutes, dur.Seconds);
                }
                else if (dur.Hours > 0)
                {
                    str += string.Format("{0}h:{1:00}m:{2:00}s", dur.Hours, dur.Minutes, dur.Seconds);
                }
                else
                {
                    str += string.Format("{0}m:{1:00}s", dur.Minutes, dur.Seconds);
                }
            }
            catch { }
            return str;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s:8th"-string</summary>
        /// <param name="millisec"></param>
        /// <returns></returns>
        public static string Duration2StringMS(long millisec)
        {
            string str = string.Empty;
            try
            {
                str = Duration2StringMS(TimeSpan.FromMilliseconds(millisec));
            }
            catch { }
            return str;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s:8th"-string</summary>
        /// <param name="sec"></param>
        /// <returns></returns>
        public static string Duration2StringMS(double sec)
        {
            string str = string.Empty;
            try
            {
                str = Duration2StringMS(TimeSpan.FromSeconds(sec));
            }
            catch { }
            return str;
        }

        /// <summary>Converts a duration into a "1:02h:40m:11s:8th"-string</summary>
        /// <param name="dur"></param>
        /// <returns></returns>
        public static string Duration2StringMS(TimeSpan dur)
        {
            string str = string.Empty;
            try
            {
                if (dur < TimeSpan.Zero)
                {
                    str = "- ";
                    dur = dur.Duration();
                }
                // Without rounding, tenths of a second are shown as the last field. 65.87 s gives
                // "1m:05s:8".
                if (dur.Days > 0)
                {
                    str += string.Format("{0}d:{1:00}h:{2:00}m:{3:00}s:{4}", dur.Days, dur.Hours, dur.Minutes, dur.Seconds, dur.Milliseconds / 100);
                }
                else if (dur.Hours > 0)
                {
                    str += string.Format("{0}h:{1:00}m:{2:00}s:{3}", dur.Hours, dur.Minutes, dur.Seconds, dur.Milliseconds / 100);
                }
                else
                {
                    str += string.Format("{0}m:{1:00}s:{2}", dur.Minutes, dur.Seconds, dur.Milliseconds / 100);
                }
            }
            catch { }
            return str;
        }

        public static SyncEventType TrackEventType2SyncEventType(TrackEventType eventType)
        {
            // Event types without their own case map to TrackInsert.
            SyncEventType retval = SyncEventType.TrackInsert;
            switch(eventType)
            {
                case TrackEventType.TrackInsert:
                    retval = SyncEventType.TrackInsert;
                    break;
                case TrackEventType.PlaylistInsert:
                    retval = SyncEventType.PlaylistInsert;
                    break;
                case TrackEventType.TempoChange:
                    retval = SyncEventType.TempoChange;
                    break;
                case TrackEventType.FXChange:
                    retval = SyncEventType.FXChange;
                    break;
                case TrackEventType.ExecuteCommand:
                    retval = SyncEventType.ExecuteCommand;
                    break;
            }
            return retval;
        }

        /// <summary>Create a filename from a pattern, that complies to .NET and FAT naming conventions</summary>
        /// <remarks>isFolder: sub folder separators are kept in the result</remarks>
        public static string BuildFilename(bool isFolder, string conversion, string originalFilename, string trackNr, string artist, string title, string albumartist, string albumtitle,
            string genre, string year, string composer, string publisher, string copyright, string conductor, string lyricist, string remixer, string producer, string grouping, string mood, string rating,
            string isrc, string style, string energy)
        {
            string str = conversion;
            // Blank values become "*unknown*", and a blank track number becomes "99", so every
            // placeholder in the pattern is replaced by something.
            if (originalFilename == null || string.IsNullOrEmpty(originalFilename.Trim())) originalFilename = "*unknown*";
            if (trackNr == null || string.IsNullOrEmpty(trackNr.Trim())) trackNr = "99";
            if (artist == null || string.IsNullOrEmpty(artist.Trim())) artist = "*unknown*";
            if (title == null || string.IsNullOrEmpty(title.Trim())) title = "*unknown*";
            if (albumartist == null || string.IsNullOrEmpty(albumartist.Trim())) albumartist = "*unknown*";
            if (albumtitle == null || string.IsNullOrEmpty(albumtitle.Trim())) albumtitle = "*unknown*";
            if (genre == null || string.IsNullOrEmpty(genre.Trim())) genre = "*unknown*";
            if (year == null || string.IsNullOrEmpty(year.Trim())) year = "*unknown*";
            if (composer == null || string.IsNullOrEmpty(composer.Trim())) composer = "*unknown*";
            if (publisher == null || string.IsNullOrEmpty(publisher.Trim())) publisher = "*unknown*";
            if (copyright == null || string.IsNullOrEmpty(copyright.Trim())) copyright = "*unknown*";
            if (conductor == null || string.IsNullOrEmpty(conductor.Trim())) conductor = "*unknown*";
            if (lyricist == null || string.IsNullOrEmpty(lyricist.Trim())) lyricist = "*unknown*";
            if (remixer == null || string.IsNullOrEmpty(remixer.Trim())) remixer = "*unknown*";
            if (producer == null || string.IsNullOrEmpty(producer.Trim())) producer = "*unknown*";
            if (grouping == null || string.IsNullOrEmpty(grouping.Trim())) grouping = "*unknown*";
            if (mood == null || string.IsNullOrEmpty(mood.Trim())) mood = "*unknown*";
            if (rating == null || string.IsNullOrEmpty(rating.Trim())) rating = "*unknown*";
            if (isrc == null || string.IsNullOrEmpty(isrc.Trim())) isrc = "*unknown*";
            if (style == null || string.IsNullOrEmpty(style.Trim())) style = "*unknown*";
            if (energy == null || string.IsNullOrEmpty(energy.Trim())) energy = "*unknown*";

            // The clock is read once, so every date and time token in one name refers to the same
            // instant.
            DateTime now = DateTime.Now;
            // Matching is case-sensitive, so "%MM%" is the month and "%mm%" the minute. "%m%"
            // gives the minute without a leading zero, and "%h%" the 24-hour hour. Slashes inside
            // tag values become '-', so values cannot create folders; only slashes written in the
            // pattern itself can.
            str = str.Replace("%yyyy%", now.ToString("yyyy"))
                .Replace("%MM%", now.ToString("MM"))
                .Replace("%dd%", now.ToString("dd"))
                .Replace("%m%", now.ToString("%m"))
                .Replace("%h%", now.ToString("HH"))
                .Replace("%mm%", now.ToString("mm"))
                .Replace("%ss%", now.ToString("ss"))
                .Replace("%tt%", now.ToString("tt"))
                .Replace("%original%", originalFilename.Replace('/', '-').Replace('\\', '-'))
                .Replace("%trackNr%", trackNr.Replace('/', '-').Replace('\\', '-'))
                .Replace("%title%", title.Replace('/', '-').Replace('\\', '-'))
                .Replace("%artist%", artist.Replace('/', '-').Replace('\\', '-'))
                .Replace("%albumTitle%", albumtitle.Replace('/', '-').Replace('\\', '-'))
                .Replace("%albumArtist%", albumartist.Replace('/', '-').Replace('\\', '-'))
                .Replace("%genre%", genre.Replace('/', '-').Replace('\\', '-'))
                .Replace("%year%", year.Replace('/', '-').Replace('\\', '-'))
                .Replace("%composer%", composer.Replace('/', '-').Replace('\\', '-'))
                .Replace("%publisher%", publisher.Replace('/', '-').Replace('\\', '-'))
                .Replace("%copyright%", copyright.Replace('/', '-').Replace('\\', '-'))
                .Replace("%conductor%", conductor.Replace('/', '-').Replace('\\', '-'))
                .Replace("%lyricist%", lyricist.Replace('/', '-').Replace('\\', '-'))
                .Replace("%remixer%", remixer.Replace('/', '-').Replace('\\', '-'))
                .Replace("%producer%", producer.Replace('/', '-').Replace('\\', '-'))
                .Replace("%grouping%", grouping.Replace('/', '-').Replace('\\', '-'))
                .Replace("%mood%", mood.Replace('/', '-').Replace('\\', '-'))
                .Replace("%rating%", rating.Replace('/', '-').Replace('\\', '-'))
                .Replace("%isrc%", isrc.Replace('/', '-').Replace('\\', '-'))
                .Replace("%style%", style.Replace('/', '-').Replace('\\', '-'))
                .Replace("%energy%", energy.Replace('/', '-').Replace('\\', '-'))
                .Replace("%machine%", Environment.MachineName.Replace('/', '-').Replace('\\', '-'))
                .Replace("%user%", Environment.UserName.Replace('/', '-').Replace('\\', '-'))
                .Replace("%domain%", Environment.UserDomainName.Replace('/', '-').Replace('\\', '-'));
            // For folders, '/' in the pattern becomes '\' to form subfolders, and other invalid
            // file-name characters are substituted. "%artist%/%year%" with artist "A/B" gives
            // "A-B\2001".
            if (isFolder)
            {
                return str.Replace('?', '_')
                    .Replace('*', '_')
                    .Replace('|', '_')
                    .Replace('/', '\\') // folder name
                    .Replace(':', '-')
                    .Replace('"', '\'')
                    .Replace('<', '(')
                    .Replace('>', ')');
            }
            // For file names both separators become '-', so the result never contains a subfolder.
            return str.Replace('?', '_')
                    .Replace('*', '_')
                    .Replace('|', '_')
                    .Replace('\\', '-')
                    .Replace('/', '-') // no subs path
                    .Replace(':', '-')
                    .Replace('"', '\'')
                    .Replace('<', '(')
                    .Replace('>', ')');
        }

        /// <summary>Joins the non-empty values, optionally prefixed</summary>
        /// <param name="seperator"></param>
        /// <param name="prefixed"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string StringJoin(string seperator, bool prefixed, params string[] text)
        {
            // A null or empty argument list yields an empty string.
            if (text == null || text.Length == 0) return string.Empty;
            StringBuilder sb = new StringBuilder();
            // In prefixed mode the arguments are label/value pairs, and only pairs with a
            // non-empty value are written. (", ", true, "Artist", "X", "Year", "") gives "Artist:
            // X". With an odd count, every argument is treated as a plain value.
            if (prefixed && (text.Length % 2 == 0))
            { // pairs of prefix and value
                int used = 0;
                for (int i = 0; i < text.Length; i += 2)
                {
                    string prefix = text[i];
                    string value = text[i + 1];
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (used > 0) sb.Append(seperator);
                        sb.Append(prefix + ": " + value);
                        used++;
                    }
                }
            }
            else
            {
                // Empty or null values are skipped without leaving double separators. (" - ",
                // false, "a", "", "b") gives "a - b".
                int used = 0;
                foreach (string t in text)
                {
                    if (!string.IsNullOrEmpty(t))
                    {
                        if (used > 0) sb.Append(seperator);
                        sb.Append(t);
                        used++;
                    }
                }
            }
            return sb.ToString();
        }
        #endregion Formatting
    }
}
