namespace VelriFen
{
    /// <summary>
    /// The message box helper that PFConfigMixing names by alias; no member of it is called.
    /// </summary>
    internal static class MsgBox
    {
    }
}
