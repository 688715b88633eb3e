namespace VelriFen
{
    /// <summary>
    /// Names of the command-line switches, as Arguments keys them (without the leading - or /).
    /// </summary>
    public static class CommandLineConsts
    {
        /// <summary>
        /// Skips the duplicate-instance check in Program.Main.
        /// </summary>
        public const string NoChecks = "nochecks";
    }
}
