// Stand-in for DevExpress (DevExpress.XtraEditors tile control): TileControl lays out its groups and their
// tiles as real child controls, draws each tile from its elements, colours, image and checked state,
// and raises ItemClick and ContextButtonClick when they are clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    public enum TileControlScrollMode { Default, ScrollButtons, ScrollBar, TouchScrollBar, None }

    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Manual }

    /// <summary>What a tile has that code may read through the interface.</summary>
    public interface ITileItem
    {
        object Tag { get; set; }
        bool Checked { get; set; }
        string Text { get; set; }
    }

    /// <summary>Appearances of a tile in its states.</summary>
    public class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }

    /// <summary>One text and/or image placed on a tile.</summary>
    public class TileItemElement
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public TileItemContentAlignment ImageAlignment { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
    }

    public class TileItemElementCollection : List<TileItemElement>
    {
    }

    /// <summary>A further page of a tile: its own elements, background image and appearance.</summary>
    public class TileItemFrame
    {
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        public Image BackgroundImage { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
    }

    public class TileItemFrameCollection : List<TileItemFrame>
    {
    }

    /// <summary>A tile. The control shown for it is made by the TileControl that holds its group.</summary>
    public class TileItem : Component, ITileItem
    {
        private bool _checked;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public TileItemSize ItemSize { get; set; } = TileItemSize.Medium;
        public Image BackgroundImage { get; set; }
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        /// <summary>
        /// Frames are kept in this stub but never painted or cycled; DevExpress animates a tile
        /// through its frames.
        /// </summary>
        public TileItemFrameCollection Frames { get; } = new TileItemFrameCollection();
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();

        public bool Checked
        {
            get => _checked;
            set { _checked = value; Control?.Invalidate(); }
        }

        internal TileGroup Group { get; set; }

        /// <summary>The control that shows this tile, while it is laid out.</summary>
        public Control Control { get; internal set; }

        /// <summary>Clicks the tile as a user would: raises the TileControl's ItemClick.</summary>
        public void PerformItemClick()
        {
            Group?.Control?.OnItemClick(this);
        }
    }

    /// <summary>The tiles of a group. Disposing it disposes the tiles it still holds.</summary>
    public class TileItemCollection : IEnumerable, IDisposable
    {
        private readonly List<TileItem> _items = new List<TileItem>();
        private readonly TileGroup _owner;

        internal TileItemCollection(TileGroup owner)
        {
            _owner = owner;
        }

        public int Count => _items.Count;

        public TileItem this[int index] => _items[index];

        public void Add(TileItem item)
        {
            item.Group = _owner;
            _items.Add(item);
            _owner.Control?.RequestLayout();
        }

        public void Remove(TileItem item)
        {
            _items.Remove(item);
            _owner.Control?.RequestLayout();
        }

        public void Clear()
        {
            _items.Clear();
            _owner.Control?.RequestLayout();
        }

        public IEnumerator GetEnumerator() => _items.ToList().GetEnumerator();

        public void Dispose()
        {
            foreach (TileItem item in _items.ToList())
                item.Dispose();
            _items.Clear();
            _owner.Control?.RequestLayout();
        }
    }

    /// <summary>A group of tiles under a header text.</summary>
    public class TileGroup : Component
    {
        private string _text;

        public TileGroup()
        {
            Items = new TileItemCollection(this);
        }

        public string Name { get; set; }

        public string Text
        {
            get => _text;
            set { _text = value; Control?.RequestLayout(); }
        }

        public TileItemCollection Items { get; }

        internal TileControl Control { get; set; }
    }

    public class TileGroupCollection : IEnumerable
    {
        private readonly List<TileGroup> _groups = new List<TileGroup>();
        private readonly TileControl _owner;

        internal TileGroupCollection(TileControl owner)
        {
            _owner = owner;
        }

        public int Count => _groups.Count;

        public TileGroup this[int index] => _groups[index];

        public void Add(TileGroup group)
        {
            group.Control = _owner;
            _groups.Add(group);
            _owner.RequestLayout();
        }

        public void Remove(TileGroup group)
        {
            _groups.Remove(group);
            _owner.RequestLayout();
        }

        public void Clear()
        {
            _groups.Clear();
            _owner.RequestLayout();
        }

        public IEnumerator GetEnumerator() => _groups.ToList().GetEnumerator();
    }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem item)
        {
            Item = item;
        }

        public TileItem Item { get; }
    }

    public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);

    /// <summary>
    /// Shows its groups top to bottom, each with its Text as a header (ShowGroupText) and its tiles left to
    /// right in order. Begin/EndUpdate and Suspend/ResumeAnimation hold the layout back until they end.
    /// </summary>
    public class TileControl : Panel
    {
        private const int Indent = 8;
        private int _updateCount;
        private int _animationSuspendCount;
        private TileItem _selectedItem;
        private int _itemSize = 120;
        private bool _showGroupText = true;
        private bool _showText;

        public TileControl()
        {
            Font = AppearanceObject.DefaultFont;
            AutoScroll = true;
            DoubleBuffered = true;
            BackgroundImageLayout = ImageLayout.Stretch;
            Groups = new TileGroupCollection(this);
            ContextButtons = new ContextItemCollection(item => item.Changed += (s, e) => RequestLayout());
            AppearanceItem.Normal.Changed += (s, e) => RequestLayout();
            AppearanceText.Changed += (s, e) => RequestLayout();
            AppearanceGroupText.Changed += (s, e) => RequestLayout();
        }

        public TileGroupCollection Groups { get; }
        public ContextItemCollection ContextButtons { get; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public AppearanceObject AppearanceGroupText { get; } = new AppearanceObject();

        /// <summary>
        /// AllowDrag, AllowDragTilesBetweenGroups, AllowHtmlText, AllowItemHover, DragSize, MaxId
        /// and ScrollMode are only stored in this stub and change neither layout, painting nor
        /// input; in DevExpress they turn on tile dragging, HTML text formatting, hover effects and
        /// the chosen scroll mode.
        /// </summary>
        public bool AllowDrag { get; set; }
        public bool AllowDragTilesBetweenGroups { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool AllowItemHover { get; set; }
        public bool AllowSelectedItem { get; set; }
        public Size DragSize { get; set; }
        public int MaxId { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }

        public int ItemSize
        {
            get => _itemSize;
            set { _itemSize = value; RequestLayout(); }
        }

        public bool ShowGroupText
        {
            get => _showGroupText;
            set { _showGroupText = value; RequestLayout(); }
        }

        public bool ShowText
        {
            get => _showText;
            set { _showText = value; RequestLayout(); }
        }

        public TileItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                TileItem old = _selectedItem;
                _selectedItem = value;
                old?.Control?.Invalidate();
                value?.Control?.Invalidate();
            }
        }

        public event TileItemClickEventHandler ItemClick;

        public event ContextItemClickEventHandler ContextButtonClick;

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0)
                _updateCount--;
            RequestLayout();
        }

        public void SuspendAnimation()
        {
            _animationSuspendCount++;
        }

        public void ResumeAnimation()
        {
            if (_animationSuspendCount > 0)
                _animationSuspendCount--;
            RequestLayout();
        }

        /// <summary>Writes the groups and their tiles (id, text, checked) to the file as XML.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // The element and attribute names are this stub's own and hold only ids, names, texts
            // and checked states, while DevExpress writes the control's layout properties through
            // its own serializer.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("TileControl");
                writer.WriteAttributeString("Name", Name ?? string.Empty);
                foreach (TileGroup group in Groups)
                {
                    writer.WriteStartElement("TileGroup");
                    writer.WriteAttributeString("Name", group.Name ?? string.Empty);
                    writer.WriteAttributeString("Text", group.Text ?? string.Empty);
                    foreach (TileItem item in group.Items)
                    {
                        writer.WriteStartElement("TileItem");
                        writer.WriteAttributeString("Id", item.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.WriteAttributeString("Name", item.Name ?? string.Empty);
                        writer.WriteAttributeString("Text", TileText(item));
                        writer.WriteAttributeString("Checked", item.Checked ? "true" : "false");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        private static string TileText(TileItem item)
        {
            if (!string.IsNullOrEmpty(item.Text))
                return item.Text;
            return string.Join(" ", item.Elements.Where(e => !string.IsNullOrEmpty(e.Text)).Select(e => e.Text));
        }

        internal void OnItemClick(TileItem item)
        {
            if (AllowSelectedItem)
                SelectedItem = item;
            ItemClick?.Invoke(this, new TileItemEventArgs(item));
        }

        internal void OnContextButtonClick(ContextItem button, TileItem item)
        {
            ContextButtonClick?.Invoke(this, new ContextItemClickEventArgs(button, item));
        }

        internal void RequestLayout()
        {
            if (_updateCount > 0 || _animationSuspendCount > 0 || IsDisposed)
                return;
            LayoutTiles();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            RequestLayout();
        }

        internal Size TileSize(TileItemSize size)
        {
            int small = (_itemSize - Indent) / 2;
            int wide = _itemSize * 2 + Indent;
            switch (size)
            {
                case TileItemSize.Small: return new Size(small, small);
                case TileItemSize.Wide: return new Size(wide, _itemSize);
                case TileItemSize.Large: return new Size(wide, wide);
                default: return new Size(_itemSize, _itemSize);
            }
        }

        /// <summary>
        /// Each layout disposes every child control and builds a new Label or TileItemControl for
        /// each header and tile, so a TileItem's Control is replaced on every call. DevExpress
        /// draws its tiles itself without child controls, and its default horizontal orientation
        /// places groups side by side rather than one under another as here.
        /// </summary>
        private void LayoutTiles()
        {
            SuspendLayout();
            try
            {
                foreach (Control old in Controls.Cast<Control>().ToList())
                {
                    Controls.Remove(old);
                    old.Dispose();
                }
                Point scroll = AutoScrollPosition;
                int left = Padding.Left + scroll.X;
                int y = Padding.Top + scroll.Y;
                int right = Math.Max(left + _itemSize, ClientSize.Width - Padding.Right + scroll.X);
                if (_showText && !string.IsNullOrEmpty(Text))
                {
                    Label title = new Label { Text = Text, AutoSize = true, BackColor = Color.Transparent, Font = AppearanceText.Font, ForeColor = TextColor(AppearanceText), Location = new Point(left, y) };
                    Controls.Add(title);
                    y += title.PreferredHeight + Indent;
                }
                foreach (TileGroup group in Groups)
                {
                    if (_showGroupText && !string.IsNullOrEmpty(group.Text))
                    {
                        Label header = new Label { Text = group.Text, AutoSize = true, BackColor = Color.Transparent, Font = AppearanceGroupText.Font, ForeColor = TextColor(AppearanceGroupText), Location = new Point(left, y) };
                        Controls.Add(header);
                        y += header.PreferredHeight + Indent;
                    }
                    int x = left;
                    int rowHeight = 0;
                    foreach (TileItem item in group.Items)
                    {
                        Size size = TileSize(item.ItemSize);
                        if (x > left && x + size.Width > right)
                        {
                            x = left;
                            y += rowHeight + Indent;
                            rowHeight = 0;
                        }
                        TileItemControl tile = new TileItemControl(this, item) { Location = new Point(x, y), Size = size };
                        item.Control = tile;
                        Controls.Add(tile);
                        x += size.Width + Indent;
                        rowHeight = Math.Max(rowHeight, size.Height);
                    }
                    y += rowHeight + Indent * 3;
                }
            }
            finally
            {
                ResumeLayout(true);
            }
        }

        private Color TextColor(AppearanceObject appearance)
        {
            return appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
        }

        /// <summary>The control that shows one tile; a click on it is a click on the tile.</summary>
        public class TileItemControl : Control
        {
            private readonly TileControl _owner;

            internal TileItemControl(TileControl owner, TileItem item)
            {
                _owner = owner;
                Item = item;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
                Font = owner.AppearanceItem.Normal.Font;
                Cursor = Cursors.Hand;
                foreach (ContextItem contextItem in owner.ContextButtons)
                {
                    // Only buttons set to Visible are added here, and they show on every tile at
                    // all times; DevExpress shows Auto buttons while the pointer is over a tile,
                    // which this stub never does.
                    if (contextItem.Visibility != ContextItemVisibility.Visible)
                        continue;
                    ContextItem pressed = contextItem;
                    Image glyph = (contextItem as ContextButton)?.Glyph;
                    Button button = new Button { Size = new Size(28, 28), Image = glyph, Text = glyph == null ? "..." : string.Empty, FlatStyle = FlatStyle.Flat, Name = contextItem.Name };
                    button.FlatAppearance.BorderSize = 0;
                    button.Location = CornerOf(contextItem.Alignment, button.Size);
                    button.Click += (s, e) => _owner.OnContextButtonClick(pressed, Item);
                    ToolTipHelper.SetToolTip(button, contextItem.ToolTip);
                    Controls.Add(button);
                }
            }

            public TileItem Item { get; }

            private Point CornerOf(ContextItemAlignment alignment, Size size)
            {
                Size tile = _owner.TileSize(Item.ItemSize);
                int left = 4, right = tile.Width - size.Width - 4, top = 4, bottom = tile.Height - size.Height - 4;
                int centerX = (tile.Width - size.Width) / 2, centerY = (tile.Height - size.Height) / 2;
                switch (alignment)
                {
                    case ContextItemAlignment.TopNear: return new Point(left, top);
                    case ContextItemAlignment.TopFar: return new Point(right, top);
                    case ContextItemAlignment.BottomFar: return new Point(right, bottom);
                    case ContextItemAlignment.Center: return new Point(centerX, centerY);
                    case ContextItemAlignment.NearCenter: return new Point(left, centerY);
                    case ContextItemAlignment.FarCenter: return new Point(right, centerY);
                    case ContextItemAlignment.CenterTop: return new Point(centerX, top);
                    case ContextItemAlignment.CenterBottom: return new Point(centerX, bottom);
                    default: return new Point(left, bottom);
                }
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                _owner.OnItemClick(Item);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle bounds = ClientRectangle;
                // Only the Normal appearance is read here; Hovered, Pressed and Selected are
                // ignored. Where no colour is set, the tile gets a fixed colour rather than one
                // taken from a skin as in DevExpress.
                Color back = !Item.AppearanceItem.Normal.BackColor.IsEmpty ? Item.AppearanceItem.Normal.BackColor
                    : !_owner.AppearanceItem.Normal.BackColor.IsEmpty ? _owner.AppearanceItem.Normal.BackColor : Color.FromArgb(0, 114, 198);
                using (SolidBrush brush = new SolidBrush(back))
                    g.FillRectangle(brush, bounds);
                if (Item.BackgroundImage != null)
                    g.DrawImage(Item.BackgroundImage, bounds);
                Color fore = !Item.AppearanceItem.Normal.ForeColor.IsEmpty ? Item.AppearanceItem.Normal.ForeColor
                    : !_owner.AppearanceItem.Normal.ForeColor.IsEmpty ? _owner.AppearanceItem.Normal.ForeColor : Color.White;
                Font font = Item.AppearanceItem.Normal.HasFont ? Item.AppearanceItem.Normal.Font : _owner.AppearanceItem.Normal.Font;
                Rectangle content = Rectangle.Inflate(bounds, -8, -8);
                foreach (TileItemElement element in Item.Elements)
                {
                    if (element.Image != null)
                    {
                        Size imageSize = element.Image.Size;
                        if (imageSize.Width > content.Width || imageSize.Height > content.Height)
                        {
                            float scale = Math.Min((float)content.Width / imageSize.Width, (float)content.Height / imageSize.Height);
                            imageSize = new Size((int)(imageSize.Width * scale), (int)(imageSize.Height * scale));
                        }
                        g.DrawImage(element.Image, new Rectangle(Place(content, imageSize, element.ImageAlignment, TileItemContentAlignment.MiddleCenter), imageSize));
                    }
                    if (!string.IsNullOrEmpty(element.Text))
                    {
                        Color elementFore = element.Appearance.Normal.ForeColor.IsEmpty ? fore : element.Appearance.Normal.ForeColor;
                        Font elementFont = element.Appearance.Normal.HasFont ? element.Appearance.Normal.Font : font;
                        Size textSize = TextRenderer.MeasureText(g, element.Text, elementFont, content.Size, TextFormatFlags.WordBreak);
                        textSize = new Size(Math.Min(textSize.Width, content.Width), Math.Min(textSize.Height, content.Height));
                        Rectangle textBounds = new Rectangle(Place(content, textSize, element.TextAlignment, TileItemContentAlignment.BottomLeft), textSize);
                        TextRenderer.DrawText(g, element.Text, elementFont, textBounds, elementFore, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                    }
                }
                if (Item.Checked)
                {
                    Point[] corner = { new Point(bounds.Right - 28, bounds.Top), new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Top + 28) };
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(220, Color.White)))
                        g.FillPolygon(brush, corner);
                    using (Pen pen = new Pen(back, 2))
                        g.DrawLines(pen, new[] { new Point(bounds.Right - 15, bounds.Top + 7), new Point(bounds.Right - 11, bounds.Top + 11), new Point(bounds.Right - 4, bounds.Top + 4) });
                    using (Pen pen = new Pen(Color.White, 3))
                        g.DrawRectangle(pen, 1, 1, bounds.Width - 3, bounds.Height - 3);
                }
                if (_owner.SelectedItem == Item && _owner.AllowSelectedItem)
                {
                    using (Pen pen = new Pen(Color.FromArgb(160, Color.White), 1) { DashStyle = DashStyle.Dot })
                        g.DrawRectangle(pen, 4, 4, bounds.Width - 9, bounds.Height - 9);
                }
                base.OnPaint(e);
            }

            private static Point Place(Rectangle area, Size size, TileItemContentAlignment alignment, TileItemContentAlignment fallback)
            {
                // Manual is treated like Default in this stub, whereas DevExpress places a Manual
                // element at the location offset set on the element.
                if (alignment == TileItemContentAlignment.Default || alignment == TileItemContentAlignment.Manual)
                    alignment = fallback;
                string name = alignment.ToString();
                int x = name.EndsWith("Left") ? area.Left : name.EndsWith("Right") ? area.Right - size.Width : area.Left + (area.Width - size.Width) / 2;
                int y = name.StartsWith("Top") ? area.Top : name.StartsWith("Bottom") ? area.Bottom - size.Height : area.Top + (area.Height - size.Height) / 2;
                return new Point(x, y);
            }
        }
    }
}
