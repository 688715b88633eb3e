// Stand-in for TagLib#'s TagTypes as VelriFen's TAGHelper uses it: Id3v2 has TagLibSharp's value, the two
// RIFF chunks that only this stand-in keeps have values TagLibSharp does not use.
using System;

namespace TagLib
{
    [Flags]
    public enum TagTypes : uint
    {
        None = 0,
        Id3v2 = 0x4,
        RiffBext = 0x40000000,
        RiffCart = 0x80000000,
    }
}
