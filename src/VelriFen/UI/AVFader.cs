/*
 * A hand-drawn vertical fader control. ValueToY maps a value to the knob centre, and YToValue maps
 * a mouse y back to a value, both across the travel that the knob's height leaves inside the
 * control. The knob image depends on how Value compares with ZeroDBValue, and its height feeds
 * both mappings. Painting draws the track, then the LevelText marks, then the knob. A left mouse
 * down starts a drag that captures the mouse until mouse up. Drags, wheel notches and double
 * clicks all go through the Value setter, which clamps the value and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen.UI
{
    /// <summary>
    /// A vertical fader from 0 (bottom) to Maximum (top). The knob shows FaderImageNegative below
    /// ZeroDBValue, FaderImageZero at it and FaderImagePositive above it; without an image it is a
    /// plain bar. Dragging or the mouse wheel moves it, a double click puts it back to DefaultValue.
    /// Every change of Value, by the user or by code, raises PositionChanged.
    /// </summary>
    public class AVFader : UserControl
    {
        /// <summary>
        /// Handlers receive the value after clamping.
        /// </summary>
        public delegate void AVFaderPositionEventHandler(object sender, AVFaderValueEventArgs e);

        public class AVFaderValueEventArgs : EventArgs
        {
            public AVFaderValueEventArgs(double value)
            {
                this.Value = value;
            }

            public double Value { get; private set; }
        }

        /// <summary>
        /// Knob height in pixels whenever the current value has no knob image.
        /// </summary>
        private const int PlainKnobHeight = 12;

        /// <summary>
        /// Always within 0..Maximum once set through the Value setter; lowering Maximum also goes
        /// through that setter.
        /// </summary>
        private double _value;
        private double _maximum = 100D;
        private double _zeroDBValue;
        private Image _faderImageNegative;
        private Image _faderImagePositive;
        private Image _faderImageZero;
        private LevelTextEntry[] _levelText = new LevelTextEntry[0];
        /// <summary>
        /// Set by a left-button down and cleared by any mouse up.
        /// </summary>
        private bool _dragging;

        public event AVFaderPositionEventHandler PositionChanged;

        public AVFader()
        {
            // ResizeRedraw repaints the whole control on resize, because every y position depends
            // on Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Not clamped here; a double click passes it through the Value setter, which clamps it.
        /// </summary>
        public double DefaultValue { get; set; }

        public double Maximum
        {
            get { return this._maximum; }
            set
            {
                this._maximum = value;
                // Lowering Maximum below the current value pulls the value down through the
                // setter, which raises PositionChanged; raising Maximum leaves the value as it is.
                if (this._value > value)
                    this.Value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Values outside 0..Maximum are clamped.
        /// </summary>
        public double Value
        {
            get { return this._value; }
            set
            {
                // Example with Maximum 100: setting 130 gives 100 and setting -5 gives 0.
                double newValue = Math.Max(0D, Math.Min(this._maximum, value));
                // An equal result causes no repaint and no event, so repeated drag moves over the
                // same value stay silent.
                if (newValue == this._value)
                    return;
                this._value = newValue;
                this.Invalidate();
                if (this.PositionChanged != null)
                    this.PositionChanged(this, new AVFaderValueEventArgs(newValue));
            }
        }

        public double ZeroDBValue
        {
            get { return this._zeroDBValue; }
            set { this._zeroDBValue = value; this.Invalidate(); }
        }

        public Image FaderImageNegative
        {
            get { return this._faderImageNegative; }
            set { this._faderImageNegative = value; this.Invalidate(); }
        }

        public Image FaderImagePositive
        {
            get { return this._faderImagePositive; }
            set { this._faderImagePositive = value; this.Invalidate(); }
        }

        public Image FaderImageZero
        {
            get { return this._faderImageZero; }
            set { this._faderImageZero = value; this.Invalidate(); }
        }

        public LevelTextEntry[] LevelText
        {
            get { return this._levelText; }
            set { this._levelText = value ?? new LevelTextEntry[0]; this.Invalidate(); }
        }

        private Image KnobImage
        {
            get
            {
                // The zero image appears only on exact equality, e.g. a DefaultValue equal to
                // ZeroDBValue restored by a double click.
                if (this._value < this._zeroDBValue)
                    return this._faderImageNegative;
                if (this._value == this._zeroDBValue)
                    return this._faderImageZero;
                return this._faderImagePositive;
            }
        }

        private int KnobHeight
        {
            // Because the height follows the chosen image, the same value can map to a different y
            // when the knob image switches at ZeroDBValue.
            get { return this.KnobImage != null ? this.KnobImage.Height : PlainKnobHeight; }
        }

        /// <summary>
        /// The y of the knob's centre for a value; the knob stays inside the control at both ends.
        /// </summary>
        private int ValueToY(double value)
        {
            // Example: Height 112 with a 12-pixel knob gives a travel of 100, and value 25 of
            // Maximum 100 gives 6 + round(0.75 × 100) = 81. The Max with 1 keeps the travel
            // non-zero when the control is shorter than the knob.
            int travel = Math.Max(1, this.Height - this.KnobHeight);
            // With a Maximum of zero or below, every value maps to the bottom of the travel.
            double share = this._maximum > 0 ? value / this._maximum : 0D;
            return this.KnobHeight / 2 + (int)Math.Round((1D - share) * travel);
        }

        private double YToValue(int y)
        {
            int travel = Math.Max(1, this.Height - this.KnobHeight);
            // Inverse of ValueToY: y 81 gives (1 - 75/100) × 100 = 25. A pointer above the travel,
            // e.g. y 0, gives 106; the Value setter clamps that to 100.
            return (1D - (double)(y - this.KnobHeight / 2) / travel) * this._maximum;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int centre = this.Width / 2;

            using (Pen trackPen = new Pen(this.ForeColor, 3f))
            {
                // The track runs from the knob centre at the top of the travel to the knob centre
                // at the bottom.
                g.DrawLine(trackPen, centre, this.KnobHeight / 2, centre, this.Height - this.KnobHeight / 2);
            }

            using (Pen markPen = new Pen(this.ForeColor))
            using (Brush textBrush = new SolidBrush(this.ForeColor))
            {
                foreach (LevelTextEntry entry in this._levelText)
                {
                    // Marks use the same mapping as the knob, so a mark lines up with the knob
                    // centre at that level.
                    int y = this.ValueToY(entry.Level);
                    g.DrawLine(markPen, 0, y, 3, y);
                    g.DrawLine(markPen, this.Width - 4, y, this.Width - 1, y);
                    if (!string.IsNullOrEmpty(entry.Text))
                        g.DrawString(entry.Text, this.Font, textBrush, 0, y - this.Font.Height / 2);
                }
            }

            int knobTop = this.ValueToY(this._value) - this.KnobHeight / 2;
            Image image = this.KnobImage;
            if (image != null)
            {
                // The image is drawn at its natural size, centred horizontally.
                g.DrawImage(image, centre - image.Width / 2, knobTop, image.Width, image.Height);
            }
            else
            {
                // An outline drawn by DrawRectangle covers width + 1 and height + 1 pixels. This
                // rectangle therefore spans x 1 to Width - 2 and exactly PlainKnobHeight rows.
                Rectangle knob = new Rectangle(1, knobTop, this.Width - 3, PlainKnobHeight - 1);
                g.FillRectangle(SystemBrushes.Control, knob);
                g.DrawRectangle(SystemPens.ControlDark, knob);
                g.DrawLine(SystemPens.ControlText, knob.Left + 2, knobTop + PlainKnobHeight / 2, knob.Right - 2, knobTop + PlainKnobHeight / 2);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this._dragging = true;
                // Capture keeps moves arriving after the pointer leaves the control, so dragging
                // past either end clamps to 0 or Maximum.
                this.Capture = true;
                // The knob jumps to the pointer on the press itself, before any move.
                this.Value = this.YToValue(e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this._dragging)
                this.Value = this.YToValue(e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this._dragging = false;
            this.Capture = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Math.Sign turns any non-zero delta into one step, so with Maximum 100 each event
            // moves the fader by 2, however large or small its delta is.
            base.OnMouseWheel(e);
            // One notch moves the fader by a fiftieth of its range.
            this.Value += Math.Sign(e.Delta) * this._maximum / 50D;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // The Value setter clamps DefaultValue and raises PositionChanged only if the value
            // changes.
            this.Value = this.DefaultValue;
        }
    }
}
