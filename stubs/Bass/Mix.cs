// Stand-in for the Un4seen BASSmix add-on (Un4seen.Bass.AddOn.Mix): mixer streams on the stand-in
// engine. A mixer renders its sources (after their start delay, up to their length), applies their
// volume, pan and envelope, and moves them on; a decoding mixer can itself be a source.
using System;
using System.Linq;

namespace Un4seen.Bass.AddOn.Mix
{
    [Flags]
    public enum BASSMIXEnvelope
    {
        BASS_MIXER_ENV_VOL = 2,
        BASS_MIXER_ENV_LOOP = 0x10000,
    }

    [Serializable]
    public struct BASS_MIXER_NODE
    {
        public long pos;
        public float val;

        public BASS_MIXER_NODE(long Pos, float Val)
        {
            pos = Pos;
            val = Val;
        }
    }

    public static class BassMix
    {
        public static int BASS_Mixer_GetVersion() => Bass.Version;

        public static int BASS_Mixer_StreamCreate(int freq, int chans, BASSFlag flags) => Engine.CreateMixer(freq, chans, flags);

        public static bool BASS_Mixer_StreamAddChannel(int handle, int channel, BASSFlag flags) => BASS_Mixer_StreamAddChannelEx(handle, channel, flags, 0, 0);

        /// <summary>start and length are in the mixer's bytes; length 0 lets the source play to its end.</summary>
        public static bool BASS_Mixer_StreamAddChannelEx(int handle, int channel, BASSFlag flags, long start, long length)
        {
            lock (Engine.Lock)
            {
                Channel mx = Engine.Get(handle);
                if (mx == null) return false;
                Channel src = Engine.Get(channel);
                if (src == null) return false;
                if (mx.Kind != ChannelKind.Mixer) return Engine.Fail(BASSError.BASS_ERROR_HANDLE);
                if (!src.Decode || src == mx) return Engine.Fail(BASSError.BASS_ERROR_DECODE);
                if (src.Mixer != null) return Engine.Fail(BASSError.BASS_ERROR_ALREADY);
                src.Mixer = mx;
                src.MixFlags = flags;
                src.Delay = Math.Max(0, start) / mx.FrameBytes;
                src.Limit = length > 0 ? length / mx.FrameBytes : -1;
                src.EnvPos = 0;
                mx.Sources.Add(src);
                mx.Ended = false;
                return Engine.Ok();
            }
        }

        public static bool BASS_Mixer_ChannelRemove(int handle)
        {
            lock (Engine.Lock)
            {
                Channel src = Engine.Get(handle);
                if (src == null) return false;
                if (src.Mixer == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE);
                src.Mixer.Sources.Remove(src);
                src.Mixer = null;
                src.MixFlags = 0;
                src.VolEnv = null;
                return Engine.Ok();
            }
        }

        public static int BASS_Mixer_ChannelGetMixer(int handle)
        {
            lock (Engine.Lock)
            {
                Channel src = Engine.Get(handle);
                if (src == null) return 0;
                if (src.Mixer == null) { Engine.Fail(BASSError.BASS_ERROR_HANDLE); return 0; }
                Engine.Ok();
                return src.Mixer.Handle;
            }
        }

        public static BASSFlag BASS_Mixer_ChannelFlags(int handle, BASSFlag flags, BASSFlag mask)
        {
            lock (Engine.Lock)
            {
                Channel src = Engine.Get(handle);
                if (src == null || src.Mixer == null) { Engine.Fail(BASSError.BASS_ERROR_HANDLE); return (BASSFlag)(-1); }
                src.MixFlags = (src.MixFlags & ~mask) | (flags & mask);
                Engine.Ok();
                return src.MixFlags;
            }
        }

        public static bool BASS_Mixer_ChannelSetPosition(int handle, long pos)
        {
            lock (Engine.Lock)
            {
                Channel src = Engine.Get(handle);
                if (src == null) return false;
                src.Delay = 0;
            }
            return Bass.BASS_ChannelSetPosition(handle, pos);
        }

        public static int BASS_Mixer_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user) => Engine.SetSync(handle, type, param, proc, user);

        /// <summary>Volume envelope; node positions are mixer bytes counted from the moment it is set.</summary>
        public static bool BASS_Mixer_ChannelSetEnvelope(int handle, BASSMIXEnvelope type, BASS_MIXER_NODE[] nodes)
        {
            lock (Engine.Lock)
            {
                Channel src = Engine.Get(handle);
                if (src == null) return false;
                if (src.Mixer == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE);
                // Only volume envelopes, looped or not, are accepted here. Frequency and pan
                // envelopes, which BASSmix supports, fail with BASS_ERROR_ILLTYPE in this stub.
                if ((type & ~BASSMIXEnvelope.BASS_MIXER_ENV_LOOP) != BASSMIXEnvelope.BASS_MIXER_ENV_VOL) return Engine.Fail(BASSError.BASS_ERROR_ILLTYPE);
                src.VolEnv = nodes == null || nodes.Length == 0 ? null : nodes.OrderBy(n => n.pos).ToArray();
                src.EnvPos = 0;
                return Engine.Ok();
            }
        }
    }
}
