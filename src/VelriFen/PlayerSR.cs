using System;

namespace VelriFen
{
    /// <summary>
    /// Texts the player shows for an embedded playlist in place of tags, as MediaLibrary does in
    /// EnsureTagInfo: the track count as artist ({0}) and "Playlist" as album.
    /// </summary>
    public static class PlayerSR
    {
        public const string PLAYER_ARTIST_PLAYLIST = "{0} Tracks";
        public const string PLAYER_ALBUM_PLAYLIST = "Playlist";
    }
}
