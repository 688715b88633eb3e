namespace SI
{
    /// <summary>
    /// The program's hidden-string table. The strings themselves are not part of this source, so
    /// each number stands for itself: the lookup gives a token made of the number's decimal digits,
    /// the same token for the same number every time.
    /// </summary>
    public static class dF
    {
        public static string GXz(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
