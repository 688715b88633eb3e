namespace SI
{
    /// <summary>
    /// Lookup used by the tile designer. It shares its numbers with dF.
    /// </summary>
    public static class StringTable
    {
        public static string Get(int id) { return dF.GXz(id); }
    }
}
