using System;
using System.IO;

namespace VelriFen
{
    /// <summary>
    /// The network shares of this machine and the paths on them. On this machine every path is
    /// local: no share holds a path, and a path has no UNC name but itself.
    /// </summary>
    public class ShareCollection
    {
        /// <summary>
        /// A full local path: "X:\..." where the system has drives, a path from the root where it
        /// has none. Relative paths, UNC paths and URLs are not.
        /// </summary>
        public static bool IsValidFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return false;
            if (Path.VolumeSeparatorChar == ':')
                return fileName.Length > 2 && char.IsLetter(fileName[0]) && fileName[1] == ':' && fileName[2] == Path.DirectorySeparatorChar;
            return fileName[0] == Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The share that holds the path, or null; here always null.
        /// </summary>
        public static Share PathToShare(string fileName)
        {
            return null;
        }

        /// <summary>
        /// The UNC name of the path; here the path itself.
        /// </summary>
        public static string PathToUnc(string fileName)
        {
            return fileName;
        }
    }

    /// <summary>
    /// One network share. IsGlobalFileSystem marks a share that every machine reaches under the
    /// same name, so paths on it are saved as UNC names.
    /// </summary>
    public class Share
    {
        public bool IsGlobalFileSystem { get; }
    }

    public static class EntryFileHelper
    {
        /// <summary>
        /// The start of the UNC name a file URL on this machine turns into; the 12 characters are
        /// cut off to leave the local path.
        /// </summary>
        public const string UNC_PREFIX = @"\\localhost\";
    }
}
