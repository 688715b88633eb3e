/*
 * Static access point for shared services: TagReader2 is read through from MainForm's static
 * TagReader2, and a static DebugLogger field is held for other code.
 */
using System;
using System.Security.Cryptography;
using VelriFen;
namespace VelriFen
{
    public class VelriFen_ONAIR
    {
        public static EntryTagReaderWorker TagReader2 { get { return MainForm.TagReader2; } }
        public static string ExportFormatsFile { get { return string.Empty; } }
        public static DebugLogWorker DebugLogger;
        internal static void LogException(Exception ex)
        {
        }
    } // public class VelriFen_ONAIR {
} // namespace VelriFen {
