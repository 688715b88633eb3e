// Stand-in for TagLib#'s ByteVector as VelriFen's TAGHelper uses it: the Latin-1 setting, handed on to
// TagLibSharp 2.3.0.
extern alias TagLibSharp;

namespace TagLib
{
    public static class ByteVector
    {
        public static bool UseBrokenLatin1Behavior
        {
            get { return TagLibSharp::TagLib.ByteVector.UseBrokenLatin1Behavior; }
            set { TagLibSharp::TagLib.ByteVector.UseBrokenLatin1Behavior = value; }
        }
    }
}
