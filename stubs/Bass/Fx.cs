// Stand-in for the Un4seen BASS_FX (Un4seen.Bass.AddOn.Fx) and NFX (Un4seen.Bass.AddOn.Nfx) add-ons:
// the effect parameter structures the program sets through BASS_ChannelSetFX/BASS_FXSetParameters.
// The stand-in engine applies the BFX volume and volume envelope to the samples, measures peaks for
// the peak level meter and loudness for the replay gain effect.
using System;

namespace Un4seen.Bass.AddOn.Fx
{
    [Flags]
    public enum BASSFXChan
    {
        BASS_BFX_CHANALL = -1,
        BASS_BFX_CHANNONE = 0,
    }

    public static class BassFx
    {
        public static int BASS_FX_GetVersion() => Bass.Version;
    }

    [Serializable]
    public sealed class BASS_BFX_VOLUME
    {
        public BASSFXChan lChannel;
        public float fVolume = 1f;

        public BASS_BFX_VOLUME() { }

        public BASS_BFX_VOLUME(float Volume, BASSFXChan Channel)
        {
            fVolume = Volume;
            lChannel = Channel;
        }
    }

    [Serializable]
    public struct BASS_BFX_ENV_NODE
    {
        public double pos;
        public float val;

        public BASS_BFX_ENV_NODE(double Pos, float Val)
        {
            pos = Pos;
            val = Val;
        }
    }

    /// <summary>Volume envelope: node positions in seconds of the channel, values linear.</summary>
    [Serializable]
    public sealed class BASS_BFX_VOLUME_ENV
    {
        public BASSFXChan lChannel = BASSFXChan.BASS_BFX_CHANALL;
        public int lNodeCount;
        public BASS_BFX_ENV_NODE[] pNodes;
        public bool bFollow = true;

        public BASS_BFX_VOLUME_ENV() { }

        public BASS_BFX_VOLUME_ENV(BASS_BFX_ENV_NODE[] nodes)
        {
            pNodes = nodes;
            lNodeCount = nodes == null ? 0 : nodes.Length;
        }
    }
}

namespace Un4seen.Bass.AddOn.Nfx
{
    public static class BassNfx
    {
        public static int BASS_NFX_GetVersion() => Bass.Version;
    }

    /// <summary>Peak level meter (FX type 132128): linear peak per channel since the last read.</summary>
    [Serializable]
    public sealed class BASS_NFX_PLM
    {
        public float[] fPeak;

        public BASS_NFX_PLM(int chans)
        {
            fPeak = new float[chans];
        }
    }

    /// <summary>Replay gain (FX type 0x20425): gain in dB and linear peak of all data passed.</summary>
    [Serializable]
    public sealed class BASS_NFX_ReplayGain
    {
        public float fReplayGain = -100f;
        public float fPeak = -1f;
    }
}
