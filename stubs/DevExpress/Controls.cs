// Stand-in for DevExpress (DevExpress.XtraEditors basic controls): XtraForm, SimpleButton, LabelControl,
// PanelControl, GroupControl and XtraMessageBox, each a working System.Windows.Forms control underneath.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    internal static class AppearanceHelper
    {
        /// <summary>Applies the appearance to the control now and whenever it changes.</summary>
        public static AppearanceObject Bind(Control control)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += (s, e) => appearance.ApplyTo(control);
            return appearance;
        }

        public static ContentAlignment ToContentAlignment(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
                case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
                case ImageLocation.TopRight: return ContentAlignment.TopRight;
                case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
                case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
                case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
                case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
                case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
                default: return ContentAlignment.MiddleCenter;
            }
        }
    }

    /// <summary>A Form with an appearance and a look-and-feel that keeps its skin name.</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance = AppearanceHelper.Bind(this);
        }

        public AppearanceObject Appearance { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A Button that shows its Image or the ImageList entry at ImageIndex.</summary>
    public class SimpleButton : Button
    {
        private object _imageList;
        private int _imageIndex = -1;
        private Image _image;
        private ImageLocation _imageLocation;
        private BorderStyles _buttonStyle;
        private bool _allowFocus = true;
        private SuperToolTip _superTip;
        private string _toolTip;

        public SimpleButton()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance = AppearanceHelper.Bind(this);
        }

        public AppearanceObject Appearance { get; }

        public bool AllowFocus
        {
            get => _allowFocus;
            set { _allowFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        public BorderStyles ButtonStyle
        {
            get => _buttonStyle;
            set
            {
                _buttonStyle = value;
                FlatStyle = value == BorderStyles.UltraFlat || value == BorderStyles.Flat || value == BorderStyles.HotFlat || value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == BorderStyles.NoBorder || value == BorderStyles.UltraFlat)
                    FlatAppearance.BorderSize = 0;
            }
        }

        public new Image Image
        {
            get => _image;
            set { _image = value; ShowImage(); }
        }

        public new object ImageList
        {
            get => _imageList;
            set
            {
                Unhook(_imageList);
                _imageList = value;
                Hook(_imageList);
                ShowImage();
            }
        }

        public new int ImageIndex
        {
            get => _imageIndex;
            set { _imageIndex = value; ShowImage(); }
        }

        public ImageLocation ImageLocation
        {
            get => _imageLocation;
            set
            {
                _imageLocation = value;
                base.ImageAlign = AppearanceHelper.ToContentAlignment(value);
                base.TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText
                    : value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage
                    : value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText
                    : value == ImageLocation.BottomCenter ? TextImageRelation.TextAboveImage
                    : TextImageRelation.Overlay;
            }
        }

        /// <summary>
        /// Only stored and never read in this stub, so the focus rectangle is whatever Button
        /// draws; in DevExpress this setting decides whether the button shows a focus rectangle.
        /// </summary>
        public DefaultBoolean ShowFocusRectangle { get; set; }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipHelper.SetToolTip(this, value?.ToString()); }
        }

        public string ToolTip
        {
            get => _toolTip;
            set { _toolTip = value; ToolTipHelper.SetToolTip(this, value); }
        }

        /// <summary>Raises Click as a press would, whether or not the button can take the focus.</summary>
        public new void PerformClick()
        {
            if (Enabled)
                OnClick(EventArgs.Empty);
        }

        private void Hook(object list)
        {
            if (list is ImageCollection c) c.Changed += OnImagesChanged;
            else if (list is SharedImageCollection s) s.ImageSource.Changed += OnImagesChanged;
        }

        private void Unhook(object list)
        {
            if (list is ImageCollection c) c.Changed -= OnImagesChanged;
            else if (list is SharedImageCollection s) s.ImageSource.Changed -= OnImagesChanged;
        }

        private void OnImagesChanged(object sender, EventArgs e) => ShowImage();

        private void ShowImage()
        {
            base.Image = _image ?? ImageListHelper.GetImage(_imageList, _imageIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Unhook(_imageList);
            base.Dispose(disposing);
        }
    }

    /// <summary>A Label whose Appearance sets its font, colours, image and text alignment.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;
        private BorderStyles _borderStyle;
        private ImageAlignToText _imageAlignToText;
        private SuperToolTip _superTip;

        public LabelControl()
        {
            Font = AppearanceObject.DefaultFont;
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; }

        /// <summary>
        /// Only stored in this stub: the label shows its text literally, tags included, while in
        /// DevExpress setting it to true makes the label format HTML-like tags in its text.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => _autoSizeMode;
            set { _autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public ImageAlignToText ImageAlignToText
        {
            get => _imageAlignToText;
            set
            {
                _imageAlignToText = value;
                string name = value.ToString();
                ImageAlign = name.StartsWith("Left") ? ContentAlignment.MiddleLeft : name.StartsWith("Right") ? ContentAlignment.MiddleRight
                    : name.StartsWith("Top") ? ContentAlignment.TopCenter : name.StartsWith("Bottom") ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
            }
        }

        public SuperToolTip SuperTip
        {
            get => _superTip;
            set { _superTip = value; ToolTipHelper.SetToolTip(this, value?.ToString()); }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            Image = Appearance.Image;
            TextAlign = Appearance.TextOptions.ToContentAlignment(TextAlign);
            AutoEllipsis = Appearance.TextOptions.Trimming != Trimming.Default && Appearance.TextOptions.Trimming != Trimming.None || AutoEllipsis;
        }
    }

    /// <summary>A Panel with an appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance = AppearanceHelper.Bind(this);
        }

        public AppearanceObject Appearance { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A GroupBox whose caption font comes from AppearanceCaption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Font = AppearanceObject.DefaultFont;
            Appearance = AppearanceHelper.Bind(this);
            // Both appearances are bound to the whole group box, so a change to AppearanceCaption
            // restyles the entire control, unlike DevExpress, where AppearanceCaption styles only
            // the caption.
            AppearanceCaption = AppearanceHelper.Bind(this);
        }

        public AppearanceObject Appearance { get; }

        public AppearanceObject AppearanceCaption { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Shows a WinForms MessageBox with the same arguments and returns its result.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}
