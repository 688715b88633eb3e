namespace VelriFen
{
    /// <summary>
    /// Text lookup used by the mixing dialog. It shares its numbers with SI.dF.
    /// </summary>
    public static class Lanuage
    {
        public static string 取LNG(int id) { return SI.dF.GXz(id); }
    }
}
