// Stand-in for DevExpress (DevExpress.XtraEditors editors, .Repository and .Controls): text, memo, button,
// spin, check, combo, image-combo, checked-combo, list box and track bar editors as working
// System.Windows.Forms controls, whose Properties (repository items) act on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinLeft, SpinRight, DropDown, Search, Clear, Separator }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    /// <summary>A button of a button editor; it holds what it is given.</summary>
    public class EditorButton
    {
        public EditorButton()
        {
            Kind = ButtonPredefines.Combo;
            Enabled = true;
            Visible = true;
            Width = -1;
        }

        public EditorButton(ButtonPredefines kind) : this()
        {
            Kind = kind;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed,
            AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            Image = image;
            Shortcut = shortcut;
            Appearance = appearance;
            AppearanceHovered = appearanceHovered;
            AppearancePressed = appearancePressed;
            AppearanceDisabled = appearanceDisabled;
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
            EnableImageTransparency = enableImageTransparency;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; set; }
        public AppearanceObject AppearanceHovered { get; set; }
        public AppearanceObject AppearancePressed { get; set; }
        public AppearanceObject AppearanceDisabled { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool EnableImageTransparency { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Items of a combo editor; the editor shows them and follows every change outside Begin/EndUpdate.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> _items = new List<object>();
        private int _updateCount;

        internal event EventHandler Changed;

        public int Count => _items.Count;

        public object this[int index] => _items[index];

        public int Add(object item)
        {
            _items.Add(item);
            OnChanged();
            return _items.Count - 1;
        }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
                _items.Add(item);
            OnChanged();
        }

        public void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
                OnChanged();
        }

        public int IndexOf(object item) => _items.IndexOf(item);

        internal object[] ToArray() => _items.ToArray();

        private void OnChanged()
        {
            if (_updateCount == 0)
                Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>An image combo entry: the text shown, the value it stands for and its image.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString() => Description ?? string.Empty;
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
    }

    /// <summary>One flag of a checked combo editor.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }
        public string Description { get; }
        public CheckState CheckState { get; set; }

        public override string ToString() => Description;
    }

    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor. The editor that owns them applies each change.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        internal event EventHandler PropertiesChanged;

        public AppearanceObject Appearance { get; }
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; }

        protected void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private char _passwordChar;
        private bool _readOnly;

        public int MaxLength { get => _maxLength; set { _maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get => _passwordChar; set { _passwordChar = value; OnPropertiesChanged(); } }
        public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnPropertiesChanged(); } }
        public bool UseReadOnlyAppearance { get; set; } = true;
        /// <summary>
        /// Only SpinEdit reads this mask, for its decimal places. Text input is never checked
        /// against it here, while DevExpress editors restrict input by the mask.
        /// </summary>
        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get; } = new DevExpress.XtraEditors.Mask.MaskProperties();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle { get => _textEditStyle; set { _textEditStyle = value; OnPropertiesChanged(); } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Raises ButtonClick for a press of the given button.</summary>
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal _minValue;
        private decimal _maxValue;
        private decimal _increment = 1m;
        private bool _isFloatValue = true;

        public decimal MinValue { get => _minValue; set { _minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => _maxValue; set { _maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get => _increment; set { _increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => _isFloatValue; set { _isFloatValue = value; OnPropertiesChanged(); } }

        /// <summary>MinValue and MaxValue both 0 mean no limits, as DevExpress has it.</summary>
        internal decimal Clamp(decimal value)
        {
            if (_minValue == 0m && _maxValue == 0m || _minValue > _maxValue)
                return value;
            return Math.Min(_maxValue, Math.Max(_minValue, value));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private int _dropDownRows = 7;
        private bool _sorted;

        public RepositoryItemComboBox()
        {
            Items = CreateItems();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        protected virtual ComboBoxItemCollection CreateItems() => new ComboBoxItemCollection();

        public ComboBoxItemCollection Items { get; }
        public int DropDownRows { get => _dropDownRows; set { _dropDownRows = value; OnPropertiesChanged(); } }
        public bool Sorted { get => _sorted; set { _sorted = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private object _smallImages;

        protected override ComboBoxItemCollection CreateItems() => new ImageComboBoxItemCollection();

        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;

        public object SmallImages { get => _smallImages; set { _smallImages = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        public int DropDownRows { get; set; } = 7;

        internal Type FlagsType { get; private set; }

        /// <summary>Lists the non-zero values of the [Flags] enum, each one a checkable item.</summary>
        public void SetFlags(Type enumType)
        {
            FlagsType = enumType;
            Items.Clear();
            foreach (object value in Enum.GetValues(enumType))
            {
                if (Convert.ToInt64(value) != 0)
                    Items.Add(new CheckedListBoxItem(value, Enum.GetName(enumType, value)));
            }
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = string.Empty;
        private bool _autoWidth;

        public string Caption { get => _caption; set { _caption = value; OnPropertiesChanged(); } }
        public bool AutoWidth { get => _autoWidth; set { _autoWidth = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _minimum;
        private int _maximum = 10;
        private int _largeChange = 5;

        public int Minimum { get => _minimum; set { _minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => _maximum; set { _maximum = value; OnPropertiesChanged(); } }
        public int LargeChange { get => _largeChange; set { _largeChange = value; OnPropertiesChanged(); } }
        public bool AutoSize { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A TextBox whose Properties (MaxLength, PasswordChar, ReadOnly) act on it.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Font = AppearanceObject.DefaultFont;
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
            TextChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        public RepositoryItemTextEdit Properties { get; }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// Reads back the text as a string whatever type was set, while a DevExpress TextEdit
        /// returns the object that was assigned.
        /// </summary>
        public object EditValue
        {
            get => Text;
            set => Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        protected virtual void ApplyProperties()
        {
            // A MaxLength of 0 caps the box at 32767 characters in this stub, while in DevExpress
            // a MaxLength of 0 means no limit.
            MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            PasswordChar = Properties.PasswordChar;
            ReadOnly = Properties.ReadOnly;
            Properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>A multi-line TextEdit.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            WordWrap = true;
        }

        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>A TextEdit with a real Button for each visible EditorButton; a press raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick
        {
            add => Properties.ButtonClick += value;
            remove => Properties.ButtonClick -= value;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ReadOnly = ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            Controls.Clear();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                    continue;
                EditorButton pressed = editorButton;
                Button button = new Button
                {
                    Text = string.IsNullOrEmpty(editorButton.Caption) ? (editorButton.Kind == ButtonPredefines.Ellipsis ? "..." : editorButton.Kind.ToString()) : editorButton.Caption,
                    Image = editorButton.Image,
                    Enabled = editorButton.Enabled,
                    Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right,
                    Width = editorButton.Width > 0 ? editorButton.Width : 24,
                    Cursor = Cursors.Default
                };
                button.Click += (s, e) => Properties.RaiseButtonClick(this, pressed);
                Controls.Add(button);
            }
        }
    }

    /// <summary>A NumericUpDown whose Value stays inside Properties.MinValue/MaxValue.</summary>
    public class SpinEdit : NumericUpDown
    {
        private decimal _value;
        private bool _syncing;

        public SpinEdit()
        {
            Font = AppearanceObject.DefaultFont;
            base.Minimum = decimal.MinValue;
            base.Maximum = decimal.MaxValue;
            Properties = new RepositoryItemSpinEdit();
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
            base.ValueChanged += (s, e) =>
            {
                if (!_syncing)
                    Value = base.Value;
            };
        }

        public RepositoryItemSpinEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public new decimal Value
        {
            get => _value;
            set
            {
                decimal clamped = Properties.Clamp(value);
                bool changed = clamped != _value;
                _value = clamped;
                _syncing = true;
                try
                {
                    if (base.Value != clamped)
                        base.Value = clamped;
                }
                finally
                {
                    _syncing = false;
                }
                if (changed)
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get => _value;
            set => Value = value == null ? 0m : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        private void ApplyProperties()
        {
            Increment = Properties.Increment;
            int places = 0;
            if (Properties.IsFloatValue)
            {
                string mask = Properties.Mask.EditMask ?? string.Empty;
                places = mask.Length > 1 && (mask[0] == 'N' || mask[0] == 'n') && int.TryParse(mask.Substring(1), out int digits) ? digits : 2;
            }
            DecimalPlaces = places;
            Properties.Appearance.ApplyTo(this);
            Value = _value;
        }
    }

    /// <summary>A CheckBox; Properties.Caption is its text.</summary>
    public class CheckEdit : CheckBox
    {
        private SuperToolTip _superTip;

        public CheckEdit()
        {
            Font = AppearanceObject.DefaultFont;
            Properties = new RepositoryItemCheckEdit();
            Properties.PropertiesChanged += (s, e) =>
            {
                Text = Properties.Caption;
                AutoSize = Properties.AutoWidth;
                Properties.Appearance.ApplyTo(this);
            };
            CheckedChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => Checked;
            set => Checked = value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipHelper.SetToolTip(this, value?.ToString()); }
        }
    }

    /// <summary>A ComboBox whose Properties.Items are its items and EditValue the chosen value.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private object _editValue;
        private bool _filling;

        public ComboBoxEdit()
        {
            Font = AppearanceObject.DefaultFont;
            Properties = CreateProperties();
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
            SelectedIndexChanged += (s, e) =>
            {
                if (_filling)
                    return;
                _editValue = ValueOf(SelectedItem);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        internal virtual RepositoryItemComboBox CreateProperties() => new RepositoryItemComboBox();

        public RepositoryItemComboBox Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => DropDownStyle == ComboBoxStyle.DropDown && SelectedIndex < 0 ? Text : _editValue;
            set
            {
                _editValue = value;
                SelectByValue(value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal virtual object ValueOf(object item) => item;

        private void SelectByValue(object value)
        {
            int found = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (SameValue(ValueOf(Items[i]), value))
                {
                    found = i;
                    break;
                }
            }
            _filling = true;
            try
            {
                SelectedIndex = found;
                if (found < 0 && DropDownStyle == ComboBoxStyle.DropDown)
                    Text = value == null ? string.Empty : value.ToString();
            }
            finally
            {
                _filling = false;
            }
        }

        private static bool SameValue(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            if ((a is Enum || a is IConvertible && !(a is string)) && (b is Enum || b is IConvertible && !(b is string)))
            {
                try { return Convert.ToInt64(a) == Convert.ToInt64(b); }
                catch (Exception) { return false; }
            }
            return false;
        }

        protected virtual void ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            Properties.Appearance.ApplyTo(this);
            object[] items = Properties.Items.ToArray();
            if (Properties.Sorted)
                items = items.OrderBy(x => x?.ToString(), StringComparer.CurrentCulture).ToArray();
            if (!Items.Cast<object>().SequenceEqual(items))
            {
                _filling = true;
                try
                {
                    BeginUpdate();
                    Items.Clear();
                    Items.AddRange(items);
                    EndUpdate();
                }
                finally
                {
                    _filling = false;
                }
                SelectByValue(_editValue);
            }
        }
    }

    /// <summary>A combo box of ImageComboBoxItems drawn with their images; EditValue is the chosen item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        internal override RepositoryItemComboBox CreateProperties() => new RepositoryItemImageComboBox();

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        internal override object ValueOf(object item) => item is ImageComboBoxItem imageItem ? imageItem.Value : item;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            DropDownStyle = ComboBoxStyle.DropDownList;
            Size imageSize = Properties.SmallImages is ImageCollection c ? c.ImageSize : Properties.SmallImages is SharedImageCollection s ? s.ImageSource.ImageSize : Size.Empty;
            ItemHeight = Math.Max(Font.Height, imageSize.Height) + 2;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ImageComboBoxItem item = Items[e.Index] as ImageComboBoxItem;
                int x = e.Bounds.X + 2;
                Image image = item == null ? null : ImageListHelper.GetImage(Properties.SmallImages, item.ImageIndex);
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
                    x += image.Width + 4;
                }
                TextRenderer.DrawText(e.Graphics, Items[e.Index]?.ToString(), e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Shows the checked flags of Properties.SetFlags in a read-only box; the drop-down button opens a
    /// CheckedListBox of the flags. EditValue is the checked flags combined, as a value of the enum.
    /// </summary>
    public class CheckedComboBoxEdit : UserControl
    {
        private readonly TextBox _text;
        private readonly Button _dropButton;
        private readonly CheckedListBox _list;
        private readonly ToolStripDropDown _dropDown;
        private bool _filling;

        public CheckedComboBoxEdit()
        {
            Font = AppearanceObject.DefaultFont;
            Properties = new RepositoryItemCheckedComboBoxEdit();
            _text = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
            _dropButton = new Button { Text = "\u25BE", Dock = DockStyle.Right, Width = 24 };
            Controls.Add(_text);
            Controls.Add(_dropButton);
            _list = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None };
            _list.ItemCheck += (s, e) =>
            {
                if (_filling)
                    return;
                Properties.Items[e.Index].CheckState = e.NewValue;
                OnValueChanged();
            };
            _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            _dropDown.Items.Add(new ToolStripControlHost(_list) { Padding = Padding.Empty, AutoSize = false });
            _dropButton.Click += (s, e) => ShowPopup();
            _text.Click += (s, e) => ShowPopup();
            Properties.PropertiesChanged += (s, e) => ApplyProperties();
            Height = _text.PreferredHeight;
        }

        public RepositoryItemCheckedComboBoxEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get
            {
                long combined = 0;
                foreach (CheckedListBoxItem item in Properties.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                        combined |= Convert.ToInt64(item.Value);
                }
                return Properties.FlagsType != null ? Enum.ToObject(Properties.FlagsType, combined) : (object)combined;
            }
            set => SetEditValue(value);
        }

        /// <summary>Checks exactly the flags that the value holds.</summary>
        public void SetEditValue(object value)
        {
            long bits = value == null ? 0 : Convert.ToInt64(value);
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                long flag = Convert.ToInt64(item.Value);
                item.CheckState = flag != 0 && (bits & flag) == flag ? CheckState.Checked : CheckState.Unchecked;
            }
            FillList();
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            _text.Text = string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            Properties.Appearance.ApplyTo(this);
            FillList();
            _text.Text = string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
        }

        private void FillList()
        {
            _filling = true;
            try
            {
                _list.Items.Clear();
                foreach (CheckedListBoxItem item in Properties.Items)
                    _list.Items.Add(item, item.CheckState);
            }
            finally
            {
                _filling = false;
            }
        }

        private void ShowPopup()
        {
            _list.Font = Font;
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Math.Max(1, _list.Items.Count)));
            _list.Size = new Size(Width, rows * _list.ItemHeight + 4);
            _dropDown.Items[0].Size = _list.Size;
            _dropDown.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A ListBox with an appearance and MakeItemVisible.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private SuperToolTip _superTip;

        public ListBoxControl()
        {
            Font = AppearanceObject.DefaultFont;
            IntegralHeight = false;
            Appearance = AppearanceHelper.Bind(this);
        }

        public AppearanceObject Appearance { get; }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipHelper.SetToolTip(this, value?.ToString()); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void MakeItemVisible(int index)
        {
            if (index >= 0 && index < Items.Count)
                TopIndex = index;
        }
    }

    /// <summary>A TrackBar whose Properties set its range and steps.</summary>
    public class TrackBarControl : TrackBar
    {
        private SuperToolTip _superTip;

        public TrackBarControl()
        {
            Properties = new RepositoryItemTrackBar();
            Properties.PropertiesChanged += (s, e) =>
            {
                Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
                Maximum = Properties.Maximum;
                LargeChange = Properties.LargeChange;
                AutoSize = Properties.AutoSize;
                TabStop = Properties.AllowFocused;
            };
            ValueChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public RepositoryItemTrackBar Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture)));
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipHelper.SetToolTip(this, value?.ToString()); }
        }
    }
}
