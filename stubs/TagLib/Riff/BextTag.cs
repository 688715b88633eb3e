// Stand-in for TagLib#'s RIFF broadcast extension (bext) chunk as VelriFen's TAGHelper writes it.
// TagLibSharp 2.3.0 has no bext chunk, so these are plain values that no file keeps.
namespace TagLib.Riff
{
    public class BextTag : Tag
    {
        public string[] BextDescription { get; set; }
        public string BextOriginator { get; set; }
        public string BextOriginatorReference { get; set; }
        public string BextOriginationDate { get; set; }
        public string BextOriginationTime { get; set; }
        public ulong BextTimeReference { get; set; }
        public ushort BextVersion { get; set; }
        public string BextUMID { get; set; }
        public string BextCodingHistory { get; set; }
    }
}
