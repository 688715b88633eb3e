namespace eK.SI
{
    /// <summary>
    /// The same hidden-string table under the eK namespace; it shares its numbers with SI.dF.
    /// </summary>
    public static class dF
    {
        public static string GXz(int id) { return global::SI.dF.GXz(id); }
    }
}
