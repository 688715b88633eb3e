// Stand-in for TagLib#'s Picture as VelriFen's TAGHelper uses it: a picture made from an Image (stored as
// PNG) or read from a file, handed to TagLibSharp 2.3.0 when the file is saved.
extern alias TagLibSharp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TagLib
{
    public class Picture
    {
        private byte[] _data;
        private string _mimeType;

        public Picture(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                _data = stream.ToArray();
            }
            _mimeType = "image/png";
        }

        internal Picture(TagLibSharp::TagLib.IPicture picture)
        {
            _data = picture.Data.Data;
            _mimeType = picture.MimeType;
            Type = picture.Type;
            Description = picture.Description;
        }

        /// <summary>
        /// The picture type as any enum whose values are the ID3v2 picture types (3 is the front cover).
        /// </summary>
        public Enum Type { get; set; }

        public string Description { get; set; }

        internal TagLibSharp::TagLib.IPicture ToTagLibSharp()
        {
            TagLibSharp::TagLib.Picture picture = new TagLibSharp::TagLib.Picture(new TagLibSharp::TagLib.ByteVector(_data));
            picture.MimeType = _mimeType;
            picture.Type = (TagLibSharp::TagLib.PictureType)Convert.ToInt32(Type);
            picture.Description = Description;
            return picture;
        }
    }
}
