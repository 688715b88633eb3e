using System;

namespace VelriFen
{
    /// <summary>
    /// Orders the files of a library; CompareBy names the file property a library sorts by.
    /// </summary>
    public class FileComparer
    {
        public enum CompareBy
        {
            LastWriteTime = 0,
        }
    }

    /// <summary>
    /// The filter a library applies when it picks a track. No filter rule is in the code.
    /// </summary>
    public class FilterHelper
    {
    }
}
