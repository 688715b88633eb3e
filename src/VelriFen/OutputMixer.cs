/*
 * Mixes source channels into one decoding, float, stereo BassMix stream and hands it to a WASAPI
 * device that pulls data through the WasapiOutput callback. MixerInit creates the mixer and sets
 * up the device, MixerStart starts output, and MixerStop stops and frees the device, clears the
 * sources and frees the mixer. Sources are added with an optional pause and start delay, and
 * reading MixerSources drops those that have stopped into a separate ended list. MixerSettingSet
 * puts up to two VST plug-ins on the mixer from a MixerSetting, and MixerSettingGet reads the
 * stored values back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Vst;
using Un4seen.BassWasapi;

namespace VelriFen
{
    /// <summary>
    /// An output mixer: a decoding BassMix mixer stream that the WASAPI device of one
    /// OutputDeviceConfig pulls its data from. Sources stay in MixerSources until they end or are
    /// removed; IsMixerSource still knows a source that ended until the next one is added, so the
    /// window's END sync finds its mixer.
    /// </summary>
    public class OutputMixer
    {
        public OutputDeviceConfig _StreamOutput;
        public int MixerStream;
        private readonly List<int> _sources = new List<int>();
        private readonly List<int> _endedSources = new List<int>();

        /// <summary>
        /// The sources that still play.
        /// </summary>
        public List<int> MixerSources
        {
            get
            {
                lock (_sources)
                {
                    // Stopped sources move to the ended list and stay there until the next
                    // AddMixerSource clears it.
                    _endedSources.AddRange(_sources.FindAll(source => Bass.BASS_ChannelIsActive(source) == BASSActive.BASS_ACTIVE_STOPPED));
                    _sources.RemoveAll(_endedSources.Contains);
                }
                return _sources;
            }
        }

        /// <summary>
        /// The delegate is held in a field so it stays referenced while native code calls it.
        /// </summary>
        private WASAPIPROC _wasapiProc;
        /// <summary>
        /// One DSP handle per slot; 0 marks an empty slot.
        /// </summary>
        private readonly int[] _dspHandles = new int[2];
        private MixerSetting _setting = new MixerSetting();

        /// <summary>
        /// The mixer's volume, 0..1.
        /// </summary>
        public float Volume
        {
            get
            {
                float volume = 1f;
                Bass.BASS_ChannelGetAttribute(MixerStream, BASSAttribute.BASS_ATTRIB_VOL, ref volume);
                return volume;
            }
            set { Bass.BASS_ChannelSetAttribute(MixerStream, BASSAttribute.BASS_ATTRIB_VOL, value); }
        }

        public void MixerInit(OutputDeviceConfig config)
        {
            _StreamOutput = config;
            // A decoding stream makes no sound by itself; its data is produced only when
            // WasapiOutput pulls it.
            MixerStream = BassMix.BASS_Mixer_StreamCreate(config.OutputFrequency, 2, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_SAMPLE_FLOAT);
            _wasapiProc = new WASAPIPROC(WasapiOutput);
            BassWasapi.BASS_WASAPI_Init(config.Device, config.OutputFrequency, 2, (config.Exclusive ? BASSWASAPIInit.BASS_WASAPI_EXCLUSIVE : BASSWASAPIInit.BASS_WASAPI_SHARED) | BASSWASAPIInit.BASS_WASAPI_AUTOFORMAT, 0.1f, 0f, _wasapiProc, IntPtr.Zero);
        }

        public void MixerStart()
        {
            // BassWasapi calls act on the current device, so each one selects this mixer's device
            // first.
            BassWasapi.BASS_WASAPI_SetDevice(_StreamOutput.Device);
            BassWasapi.BASS_WASAPI_Start();
        }

        public void MixerStop()
        {
            BassWasapi.BASS_WASAPI_SetDevice(_StreamOutput.Device);
            BassWasapi.BASS_WASAPI_Stop(true);
            BassWasapi.BASS_WASAPI_Free();
            lock (_sources)
                _sources.Clear();
            Bass.BASS_StreamFree(MixerStream);
        }

        private int WasapiOutput(IntPtr buffer, int length, IntPtr user)
        {
            // A negative count means the read failed, and 0 hands the device no data this round
            // instead of a negative length.
            int got = Bass.BASS_ChannelGetData(MixerStream, buffer, length);
            return got < 0 ? 0 : got;
        }

        public bool AddMixerSource(int stream, bool paused, BASSFlag flags = BASSFlag.BASS_DEFAULT, int delayMs = 0)
        {
            if (paused)
                flags |= BASSFlag.BASS_MIXER_PAUSE;
            // The delay becomes a byte position on the mixer's timeline, for example 500 ms at
            // 48000 Hz stereo float gives 0.5 × 48000 × 2 × 4 = 192000 bytes.
            long start = delayMs > 0 ? Bass.BASS_ChannelSeconds2Bytes(MixerStream, delayMs / 1000.0) : 0;
            // On failure the source lists stay unchanged.
            if (!BassMix.BASS_Mixer_StreamAddChannelEx(MixerStream, stream, flags, start, 0))
                return false;
            lock (_sources)
            {
                // Clearing here means IsMixerSource only knows sources that ended after the latest
                // add.
                _endedSources.Clear();
                _sources.Add(stream);
            }
            return true;
        }

        public bool RemoveMixerSource(int stream)
        {
            // The stream leaves the list even when BassMix fails to remove it.
            lock (_sources)
                _sources.Remove(stream);
            return BassMix.BASS_Mixer_ChannelRemove(stream);
        }

        public bool IsMixerSource(int stream)
        {
            lock (_sources)
                return _sources.Contains(stream) || _endedSources.Contains(stream);
        }

        /// <summary>
        /// Slides the source's volume to 0 over the given time and then removes it.
        /// </summary>
        public void FadeOutMixerSource(int stream, int durationMs)
        {
            Bass.BASS_ChannelSlideAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, 0f, durationMs);
            // Removal runs as a continuation after the delay; a negative duration is treated as 0.
            Task.Delay(Math.Max(0, durationMs)).ContinueWith(t => RemoveMixerSource(stream));
        }

        /// <summary>
        /// Applies the setting's two DSP slots (VST plug-in files) to the mixer; an empty slot does nothing.
        /// </summary>
        public void MixerSettingSet(MixerSetting setting)
        {
            if (setting == null)
                return;
            _setting = setting;
            string[] files = { setting._dsp1File, setting._dsp2File };
            for (int i = 0; i < 2; i++)
            {
                // The old plug-in comes off before the slot is reassigned, so applying a setting
                // again does not stack plug-ins.
                if (_dspHandles[i] != 0)
                    BassVst.BASS_VST_ChannelRemoveDSP(MixerStream, _dspHandles[i]);
                // Slot index plus one is passed as the DSP priority, giving 1 for the first slot
                // and 2 for the second.
                _dspHandles[i] = string.IsNullOrEmpty(files[i]) ? 0 : BassVst.BASS_VST_ChannelSetDSP(MixerStream, files[i], BASSVSTDsp.BASS_VST_DEFAULT, i + 1);
            }
        }

        /// <summary>
        /// Reads the mixer's DSP slots back into the given setting.
        /// </summary>
        public void MixerSettingGet(MixerSetting setting)
        {
            if (setting == null)
                return;
            // The values come from the setting last passed to MixerSettingSet, or from a new
            // MixerSetting before any call.
            setting._dsp1File = _setting._dsp1File;
            setting._dsp1Program = _setting._dsp1Program;
            setting._dsp1Params = _setting._dsp1Params;
            setting._dsp1ProgramParams = _setting._dsp1ProgramParams;
            setting._dsp1ProgramNames = _setting._dsp1ProgramNames;
            setting._dsp1ParamChunk = _setting._dsp1ParamChunk;
            setting._dsp2File = _setting._dsp2File;
            setting._dsp2Program = _setting._dsp2Program;
            setting._dsp2Params = _setting._dsp2Params;
            setting._dsp2ProgramParams = _setting._dsp2ProgramParams;
            setting._dsp2ProgramNames = _setting._dsp2ProgramNames;
            setting._dsp2ParamChunk = _setting._dsp2ParamChunk;
        }
    }
}
