using System;

namespace VelriFen
{
    /// <summary>
    /// One set of mixing points of a media entry, in seconds from the start of the file. The start
    /// points CueIn, FullLevel, Ramp and Ramp2 are unset at -1; the end points Outro, FadeOut, Next
    /// and CueOut are unset at double.MaxValue.
    /// </summary>
    public class CuePoint
    {
        public double CueIn = -1;
        public double FullLevel = -1;
        public double Ramp = -1;
        public double Ramp2 = -1;
        public double Outro = double.MaxValue;
        public double FadeOut = double.MaxValue;
        public double Next = double.MaxValue;
        public double CueOut = double.MaxValue;
    }
}
