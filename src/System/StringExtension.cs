using System;
using System.Linq;
using Un4seen.Bass;

namespace System
{
    /// <summary>
    /// Provides string extension utility methods for the project.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Strips whitespace and common invisible characters (BOM, zero-width space)
        /// from both ends of the string.
        /// </summary>
        internal static string TrimInvisibleChars(this string s)
        {
            return s.Trim().Trim(new char[] { '\uFEFF', '\u200B' });
        }
    }
}
