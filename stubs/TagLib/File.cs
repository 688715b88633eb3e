// Stand-in for TagLib# (the tag library VelriFen's TAGHelper writes tags with): a file opened through
// TagLibSharp 2.3.0. Its tag is read from TagLibSharp when the file is created and handed back when it is
// saved; the RIFF bext and cart chunks, which TagLibSharp does not have, are kept as plain values here.
extern alias TagLibSharp;
using System;

namespace TagLib
{
    public class File : IDisposable
    {
        private TagLibSharp::TagLib.File _file;
        private Riff.BextTag _bextTag;
        private Riff.CartTag _cartTag;

        private File(TagLibSharp::TagLib.File file)
        {
            _file = file;
            Tag = new Tag();
            Tag.ReadFrom(file.Tag);
        }

        public static File Create(string path)
        {
            return new File(TagLibSharp::TagLib.File.Create(path));
        }

        public Tag Tag { get; }

        public TagTypes TagTypesOnDisk
        {
            get { return (TagTypes)(uint)_file.TagTypesOnDisk; }
        }

        public void RemoveTags(TagTypes types)
        {
            _file.RemoveTags((TagLibSharp::TagLib.TagTypes)(uint)(types & ~(TagTypes.RiffBext | TagTypes.RiffCart)));
            if ((types & TagTypes.RiffBext) != 0)
                _bextTag = null;
            if ((types & TagTypes.RiffCart) != 0)
                _cartTag = null;
        }

        /// <summary>
        /// Gives the bext or cart chunk, made when create is true and it is not there yet; other
        /// tag types give null.
        /// </summary>
        public Tag GetTag(TagTypes type, bool create)
        {
            if (type == TagTypes.RiffBext)
            {
                if (_bextTag == null && create)
                    _bextTag = new Riff.BextTag();
                return _bextTag;
            }
            if (type == TagTypes.RiffCart)
            {
                if (_cartTag == null && create)
                    _cartTag = new Riff.CartTag();
                return _cartTag;
            }
            return null;
        }

        public void Save()
        {
            Tag.WriteTo(_file.Tag);
            _file.Save();
        }

        public void Dispose()
        {
            _file.Dispose();
        }
    }
}
