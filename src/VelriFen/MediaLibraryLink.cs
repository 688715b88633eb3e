/*
 * Refers to a media library by file name and name. A link built from a name alone has no file name
 * and counts as a remote library. TrackCount and ResolvedMediaLibrary go through ld.AppCore to
 * reach the real library on demand. Links sort case-insensitively by name and are equal only when
 * file name and name both match.
 */
using System;
namespace VelriFen
{
    public class MediaLibraryLink : IComparable
    {
        private string _filename;
        private string _name;
        private bool _isAdditionalLibrary;
        private MediaLibraryLink()
        {
            this._filename = string.Empty;
            this._name = string.Empty;
            this._isAdditionalLibrary = true;
        }
        public MediaLibraryLink(MediaLibrary mediaLib)
        {
            this._filename = string.Empty;
            this._name = string.Empty;
            this._isAdditionalLibrary = true;
            this._filename = mediaLib.Filename;
            this._name = mediaLib.Name;
            this._isAdditionalLibrary = mediaLib.IsAdditionalLibrary;
        }
        public MediaLibraryLink(string name)
        {
            this._filename = string.Empty;
            this._name = string.Empty;
            this._isAdditionalLibrary = true;
            this._name = name;
        }
        public string Filename { get { return ((this._filename)); } }
        public string Name { get { return ((this._name)); } }
        public bool IsAdditionalLibrary { get { return ((this._isAdditionalLibrary)); } }
        /// <summary>
        /// Each read calls ld.AppCore.LoadMediaLibrary again, with nothing cached; -1 means no
        /// library came back.
        /// </summary>
        public int TrackCount
        {
            get
            {
                int trackCount = -1;
                MediaLibrary mediaLibRef = ld.AppCore.LoadMediaLibrary(this._filename);
                if (mediaLibRef != null) trackCount = mediaLibRef.TrackCount;
                return trackCount;
            }
        }
        /// <summary>
        /// A cartwall link always gives null here; any other link is looked up through ld.AppCore
        /// by this link.
        /// </summary>
        public MediaLibrary ResolvedMediaLibrary(bool isCartwall)
        {
            MediaLibrary mediaLib = null;
            if (!isCartwall)
            {
                mediaLib = ld.AppCore.GetMediaLibrary(this);
            }
            return mediaLib;
        }
        /// <summary>
        /// Only a non-empty file name counts, so links made from a name alone report false.
        /// </summary>
        public bool IsMediaLibrary { get { return ((!(string.IsNullOrEmpty(this._filename)))); } }
        /// <summary>
        /// Example: a library "Rock" with 12 tracks shows "Rock (12)", an unresolvable one shows
        /// just "Rock", and a name-only link shows "Rock ~ Remote Library".
        /// </summary>
        public override string ToString()
        {
            if (this.IsMediaLibrary)
            {
                int trackCount = TrackCount;
                if (trackCount >= 0)
                    return string.Format("{0} ({1})", this.Name, trackCount);
                else
                    return this.Name;
            }
            else
                return string.Format("{0} ~ Remote Library", this.Name);
        }
        public int CompareTo(object obj)
        {
            if (obj is MediaLibraryLink)
            {
                MediaLibraryLink rRef = (MediaLibraryLink)obj;
                return this.Name.ToUpper().CompareTo(rRef.Name.ToUpper());
            }
            throw new ArgumentException("Object is not a MediaLibraryLink object.", obj.ToString());
        }
        /// <summary>
        /// Both file name and exact name must match; hashing by file name alone stays consistent,
        /// because equal links share the same file name.
        /// </summary>
        public override bool Equals(object obj)
        {
            MediaLibraryLink objAsMediaLibraryLink = obj as MediaLibraryLink;
            if (objAsMediaLibraryLink == null)
                return false;
            else
                return ((this.Filename.Equals(objAsMediaLibraryLink.Filename))&&(this.Name.Equals(objAsMediaLibraryLink.Name)));
        }
        public override int GetHashCode()
        {
            return this.Filename.GetHashCode();
        }
    }
}
