// Stand-in for TagLib#'s RIFF cart chunk as VelriFen's TAGHelper writes it. TagLibSharp 2.3.0 has no cart
// chunk, so these are plain values that no file keeps.
namespace TagLib.Riff
{
    /// <summary>
    /// Save writes only the file's main Tag, so neither these values nor the Tag members this class
    /// inherits have any effect on what is written.
    /// </summary>
    public class CartTag : Tag
    {
        public string CartVersion { get; set; }
        public string CartTitle { get; set; }
        public string CartArtist { get; set; }
        public string CartCutID { get; set; }
        public string CartClientID { get; set; }
        public string CartCategory { get; set; }
        public string CartClassification { get; set; }
        public string CartOutCue { get; set; }
        public string CartStartDate { get; set; }
        public string CartStartTime { get; set; }
        public string CartEndDate { get; set; }
        public string CartEndTime { get; set; }
        public string CartProducerAppID { get; set; }
        public string CartProducerAppVersion { get; set; }
        public string CartUserDef { get; set; }
        public int LevelReference { get; set; }
        public string CartTimer1Usage { get; set; }
        public uint CartTimer1Value { get; set; }
        public string CartTimer2Usage { get; set; }
        public uint CartTimer2Value { get; set; }
        public string CartTimer3Usage { get; set; }
        public uint CartTimer3Value { get; set; }
        public string CartTimer4Usage { get; set; }
        public uint CartTimer4Value { get; set; }
        public string CartTimer5Usage { get; set; }
        public uint CartTimer5Value { get; set; }
        public string CartTimer6Usage { get; set; }
        public uint CartTimer6Value { get; set; }
        public string CartTimer7Usage { get; set; }
        public uint CartTimer7Value { get; set; }
        public string CartTimer8Usage { get; set; }
        public uint CartTimer8Value { get; set; }
        public string CartURL { get; set; }
        public string CartTagText { get; set; }
    }
}
