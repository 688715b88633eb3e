// Stand-in for DevExpress (DevExpress.Utils, .Skins, .UserSkins, .LookAndFeel, .Data.Mask):
// appearances, tool tips, key shortcuts, image collections filled from a PNG strip, context buttons,
// and skin/look-and-feel calls that only keep their state (there are no skins here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;
        private WordWrap _wordWrap;
        private Trimming _trimming;

        public TextOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public HorzAlignment HAlignment { get => _hAlignment; set { _hAlignment = value; _owner?.OnChanged(); } }
        public VertAlignment VAlignment { get => _vAlignment; set { _vAlignment = value; _owner?.OnChanged(); } }
        public WordWrap WordWrap { get => _wordWrap; set { _wordWrap = value; _owner?.OnChanged(); } }
        public Trimming Trimming { get => _trimming; set { _trimming = value; _owner?.OnChanged(); } }

        /// <summary>The content alignment that WinForms controls understand.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            int col = _hAlignment == HorzAlignment.Center ? 1 : _hAlignment == HorzAlignment.Far ? 2 : _hAlignment == HorzAlignment.Near ? 0 : -1;
            int row = _vAlignment == VertAlignment.Center ? 1 : _vAlignment == VertAlignment.Bottom ? 2 : _vAlignment == VertAlignment.Top ? 0 : -1;
            if (col < 0 && row < 0)
                return fallback;
            if (col < 0) col = 0;
            if (row < 0) row = 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>Font, colours, image and text options of a control part. Owners listen to Changed.</summary>
    public class AppearanceObject
    {
        private static Font _defaultFont = Control.DefaultFont;
        private Font _font;
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private Image _image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        /// <summary>The font that the stand-in controls start with.</summary>
        public static Font DefaultFont
        {
            get => _defaultFont;
            set => _defaultFont = value ?? Control.DefaultFont;
        }

        public event EventHandler Changed;

        public Font Font { get => _font ?? DefaultFont; set { _font = value; Options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Image Image { get => _image; set { _image = value; Options.UseImage = value != null; OnChanged(); } }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }

        /// <summary>True when a font was set on this appearance.</summary>
        internal bool HasFont => _font != null;

        protected internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Puts the set font and colours on a control.</summary>
        internal void ApplyTo(Control control)
        {
            if (control == null)
                return;
            if (_font != null)
                control.Font = _font;
            if (!_foreColor.IsEmpty)
                control.ForeColor = _foreColor;
            if (!_backColor.IsEmpty)
            {
                try { control.BackColor = _backColor; }
                catch (ArgumentException) { } // transparency a control does not support
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public ToolTipItem()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; }
        public Image Image { get; set; }
    }

    public class ToolTipItemCollection : List<BaseToolTipItem>
    {
    }

    /// <summary>A tool tip made of a title and text items; shown through a WinForms ToolTip.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (BaseToolTipItem item in Items)
            {
                if (string.IsNullOrEmpty(item.Text))
                    continue;
                if (sb.Length > 0)
                    sb.AppendLine();
                sb.Append(item.Text);
            }
            return sb.ToString();
        }
    }

    /// <summary>The one WinForms ToolTip that shows the stand-in controls' tips.</summary>
    internal static class ToolTipHelper
    {
        private static ToolTip _toolTip;

        public static void SetToolTip(Control control, string text)
        {
            if (_toolTip == null)
                _toolTip = new ToolTip();
            _toolTip.SetToolTip(control, text ?? string.Empty);
        }

    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    /// <summary>
    /// The image strip an image collection is filled from. A .resx entry carries it as a ResXFileRef to a
    /// PNG strip; the resource reader builds it with the constructor that takes the stream.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Stream stream)
        {
            using (Image image = Image.FromStream(stream))
            {
                Strip = new Bitmap(image);
            }
        }

        internal Image Strip { get; }

        /// <summary>Cuts the strip, left to right and top to bottom, into pieces of the given size.</summary>
        internal List<Image> Cut(Size size)
        {
            List<Image> images = new List<Image>();
            if (Strip == null || size.Width <= 0 || size.Height <= 0)
                return images;
            for (int y = 0; y + size.Height <= Strip.Height; y += size.Height)
            {
                for (int x = 0; x + size.Width <= Strip.Width; x += size.Width)
                {
                    Bitmap piece = new Bitmap(size.Width, size.Height);
                    using (Graphics g = Graphics.FromImage(piece))
                    {
                        g.DrawImage(Strip, new Rectangle(0, 0, size.Width, size.Height), new Rectangle(x, y, size.Width, size.Height), GraphicsUnit.Pixel);
                    }
                    images.Add(piece);
                }
            }
            return images;
        }
    }

    /// <summary>The images of a collection; key names are kept apart so a name may precede its image.</summary>
    public class ImageCollectionImages : IEnumerable<Image>
    {
        private readonly List<Image> _images = new List<Image>();
        private readonly List<string> _keys = new List<string>();

        public int Count => _images.Count;

        public Image this[int index] => _images[index];

        public Image this[string key]
        {
            get
            {
                int index = _keys.IndexOf(key);
                return index >= 0 && index < _images.Count ? _images[index] : null;
            }
        }

        public void SetKeyName(int index, string name)
        {
            while (_keys.Count <= index)
                _keys.Add(null);
            _keys[index] = name;
        }

        internal void Fill(IEnumerable<Image> images)
        {
            _images.Clear();
            _images.AddRange(images);
        }

        public IEnumerator<Image> GetEnumerator() => _images.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Images of one size, cut from the strip that ImageStream holds.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private Size _imageSize = new Size(16, 16);
        private ImageCollectionStreamer _stream;

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event EventHandler Changed;

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        public Size ImageSize
        {
            get => _imageSize;
            set { _imageSize = value; Refill(); }
        }

        /// <summary>Assigning a strip cuts it into ImageSize pieces; null leaves the collection empty.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get => _stream;
            set { _stream = value; Refill(); }
        }

        private void Refill()
        {
            Images.Fill(_stream == null ? new List<Image>() : _stream.Cut(_imageSize));
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The image at index, or null when there is none.</summary>
        internal Image GetImage(int index)
        {
            return index >= 0 && index < Images.Count ? Images[index] : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>An image collection that several forms share; its images are in ImageSource.</summary>
    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection()
        {
        }

        public SharedImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ImageCollection ImageSource { get; } = new ImageCollection();

        public Control ParentControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Looks an image up in whatever image list a stand-in control was given.</summary>
    internal static class ImageListHelper
    {
        public static Image GetImage(object imageList, int index)
        {
            if (index < 0)
                return null;
            if (imageList is ImageCollection collection)
                return collection.GetImage(index);
            if (imageList is SharedImageCollection shared)
                return shared.ImageSource.GetImage(index);
            if (imageList is ImageList list)
                return index < list.Images.Count ? list.Images[index] : null;
            return null;
        }
    }

    public enum ContextItemAlignment { TopNear, TopFar, BottomNear, BottomFar, Center, NearCenter, FarCenter, CenterTop, CenterBottom }

    public enum ContextItemVisibility { Auto, Visible, Hidden }

    public abstract class ContextItem
    {
        private ContextItemVisibility _visibility;

        public event EventHandler Changed;

        public ContextItemAlignment Alignment { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }

        public ContextItemVisibility Visibility
        {
            get => _visibility;
            set { _visibility = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    public class ContextButton : ContextItem
    {
        public Image Glyph { get; set; }
    }

    public class ContextItemCollection : List<ContextItem>
    {
        private readonly Action<ContextItem> _added;

        public ContextItemCollection(Action<ContextItem> added)
        {
            _added = added;
        }

        public new void Add(ContextItem item)
        {
            base.Add(item);
            _added?.Invoke(item);
        }
    }

    public class ContextItemClickEventArgs : EventArgs
    {
        public ContextItemClickEventArgs(ContextItem item, object dataItem)
        {
            Item = item;
            DataItem = dataItem;
        }

        public ContextItem Item { get; }
        public object DataItem { get; }
    }

    public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);
}

namespace DevExpress.Skins
{
    /// <summary>There are no skins here: the calls only record that they were made.</summary>
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static void EnableFormSkins()
        {
            FormSkinsEnabled = true;
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Keeps the skin name it is given; nothing is drawn differently.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = string.Empty;

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Data.Mask
{
    /// <summary>The kinds of edit masks; the stand-in editors keep the mask text only.</summary>
    public enum MaskType { None, Numeric, RegEx, Simple, DateTime }
}
