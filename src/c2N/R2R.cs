namespace c2N
{
    /// <summary>
    /// Reads and checks licence keys and activation codes for LIC. The key format is not known, so
    /// nothing can be verified: it accepts no key and no code, and a loaded key leaves LIC in its
    /// unregistered starting state.
    /// </summary>
    internal class R2R
    {
        internal static string Bl2() { return typeof(R2R).Assembly.GetName().Name; }

        internal static bool Old(string productKey, string licenseKey) { return false; }

        internal static bool Rl7(string code) { return false; }

        internal void DlH(byte[] license) { StandardisiertLic.LIC.Reset(); }
    }
}
