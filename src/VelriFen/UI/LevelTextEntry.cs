namespace VelriFen.UI
{
    /// <summary>
    /// A mark on the scale of a fader or meter: the level it stands at, in the control's own
    /// units, and the text shown there. An empty text draws the mark alone.
    /// </summary>
    public class LevelTextEntry
    {
        public double Level { get; set; }

        public string Text { get; set; } = string.Empty;
    }
}
