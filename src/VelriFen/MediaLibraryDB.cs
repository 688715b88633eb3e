using System;

namespace VelriFen
{
    /// <summary>
    /// A library kept in an SQL database ("MSSQL:" file names). No database format is in the code,
    /// so it holds no tracks and loads nothing.
    /// </summary>
    public class MediaLibraryDB : MediaLibrary
    {
        public MediaLibraryDB(string filename, int maxhistory, bool isAdditionalLibrary, bool dontReload, bool autoWatch, bool clearSongHistoryAtReload)
            : base(filename, maxhistory, isAdditionalLibrary, dontReload, autoWatch, clearSongHistoryAtReload)
        {
        }
    }
}
