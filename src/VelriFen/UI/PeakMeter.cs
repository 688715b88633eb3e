/*
 * A hand-drawn vertical level meter driven by setting Value over and over. Each set updates three
 * derived levels and requests a repaint: the shown bar height, an exponentially weighted RMS and a
 * held peak. Painting maps levels to rows with LevelToY. It fills each of the four bands, split at
 * the bar top into a lit part and a dim part. It then overlays the segment gaps, the RMS and peak
 * lines, and finally the LevelText markers and labels. BandColor picks colours by level, both for
 * the band fills and for the peak line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelriFen.UI
{
    /// <summary>
    /// A vertical level bar from 0 (bottom) to Maximum (top) in four bands: 0 to Band1_UpperValue,
    /// up to Band2_UpperValue, up to Band3_UpperValue and up to Maximum. The lit part is drawn in
    /// the band colours (all in Band4_Color once Value reaches ThresholdLevel), the rest in the
    /// bands' dim colours, or in ColorDim when UseDimBackColor is set. A line in ColorRMS follows
    /// the RMS of the recent values, and a peak line holds the highest value for a while.
    /// </summary>
    public class PeakMeter : Control
    {
        public enum ShowMarkerStyle
        {
            None,
            Left,
            Right,
            Both,
        }

        public enum PeakDisplayStyle
        {
            None,
            Line,
        }

        // Updates the peak line stays before it starts to fall.
        private const int PeakHoldUpdates = 20;

        /// <summary>
        /// The raw last value, unclamped; only the threshold test reads it.
        /// </summary>
        private int _value;
        private int _maximum = 32768;
        /// <summary>
        /// _shownValue, _rms and _peak are clamped levels in the same units as Maximum.
        /// </summary>
        private double _shownValue;
        private double _rms;
        private double _peak;
        /// <summary>
        /// Updates left before the peak line may start to fall.
        /// </summary>
        private int _peakHold;
        private LevelTextEntry[] _levelText = new LevelTextEntry[0];

        public PeakMeter()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color Band1_Color { get; set; } = Color.LimeGreen;
        public Color Band1_DimColor { get; set; } = Color.DarkGreen;
        public int Band1_UpperValue { get; set; } = 16423;
        public Color Band2_Color { get; set; } = Color.Yellow;
        public Color Band2_DimColor { get; set; } = Color.Olive;
        public int Band2_UpperValue { get; set; } = 23198;
        public Color Band3_Color { get; set; } = Color.Orange;
        public Color Band3_DimColor { get; set; } = Color.DarkGoldenrod;
        public int Band3_UpperValue { get; set; } = 29204;
        public Color Band4_Color { get; set; } = Color.Red;
        public Color Band4_DimColor { get; set; } = Color.DarkRed;
        public Color ColorRMS { get; set; } = Color.White;
        public Color ColorDim { get; set; } = Color.Black;
        /// <summary>
        /// Compared with the raw, unclamped Value. With the defaults, the bar turns wholly
        /// Band4_Color only once Value reaches the default Maximum or goes above it.
        /// </summary>
        public int ThresholdLevel { get; set; } = 32768;
        public bool UseDimBackColor { get; set; } = true;
        public bool UseAlternatingColors { get; set; } = true;
        public bool SmoothMove { get; set; } = true;
        public PeakDisplayStyle ShowPeak { get; set; } = PeakDisplayStyle.Line;
        public ShowMarkerStyle ShowMarkers { get; set; } = ShowMarkerStyle.Left;
        /// <summary>
        /// Width and height of each marker rectangle drawn at a LevelText level.
        /// </summary>
        public Size MarkerSize { get; set; } = new Size(3, 1);
        public bool ShowLevelText { get; set; }
        public ContentAlignment LevelTextAlign { get; set; } = ContentAlignment.MiddleLeft;

        public LevelTextEntry[] LevelText
        {
            get { return this._levelText; }
            set { this._levelText = value ?? new LevelTextEntry[0]; this.Invalidate(); }
        }

        public int Maximum
        {
            get { return this._maximum; }
            // Stored levels are not rescaled; LevelToY clamps them to the new range when drawing.
            set { this._maximum = value; this.Invalidate(); }
        }

        /// <summary>
        /// Each set is one meter update: the bar, the RMS line and the peak line move on from it.
        /// With SmoothMove the bar rises at once but falls by at most a twentieth of Maximum per
        /// update.
        /// </summary>
        public int Value
        {
            get { return this._value; }
            set
            {
                this._value = value;
                // Example with Maximum 32768: -5 becomes 0 and 40000 becomes 32768.
                double level = Math.Max(0, Math.Min(this._maximum, value));

                // Example: with Maximum 32768 the bar falls by at most 1638.4 per update, so a
                // drop from full to silence takes 20 updates.
                if (this.SmoothMove && level < this._shownValue)
                    this._shownValue = Math.Max(level, this._shownValue - this._maximum / 20D);
                else
                    this._shownValue = level;

                // The mean square keeps 0.8 of its old weight and takes 0.2 from the new level.
                // From 0, a steady level of 1000 gives 447.2, then 600, and approaches 1000.
                this._rms = Math.Sqrt(0.8 * this._rms * this._rms + 0.2 * level * level);

                // An equal level also restarts the hold.
                if (level >= this._peak)
                {
                    this._peak = level;
                    this._peakHold = PeakHoldUpdates;
                }
                else if (this._peakHold > 0)
                {
                    this._peakHold--;
                }
                else
                {
                    // After the hold, the peak falls by a fiftieth of Maximum per update (655.36
                    // at 32768) but never below the current level.
                    this._peak = Math.Max(level, this._peak - this._maximum / 50D);
                }

                this.Invalidate();
            }
        }

        private int LevelToY(double level)
        {
            // The share is clamped to 0..1; a Maximum of zero or below puts every level on the
            // bottom row.
            double share = this._maximum > 0 ? Math.Max(0D, Math.Min(1D, level / this._maximum)) : 0D;
            // Example: with Height 101, Maximum maps to row 0, zero to row 100 and half of Maximum
            // to row 50.
            return (int)Math.Round((1D - share) * (this.Height - 1));
        }

        private Color BandColor(double level, bool lit)
        {
            // Upper limits are inclusive: a level equal to Band1_UpperValue belongs to band 1.
            if (level <= this.Band1_UpperValue)
                return lit ? this.Band1_Color : this.Band1_DimColor;
            if (level <= this.Band2_UpperValue)
                return lit ? this.Band2_Color : this.Band2_DimColor;
            if (level <= this.Band3_UpperValue)
                return lit ? this.Band3_Color : this.Band3_DimColor;
            return lit ? this.Band4_Color : this.Band4_DimColor;
        }

        private void FillRows(Graphics g, Color color, int top, int bottom)
        {
            // Empty row ranges and fully transparent colours draw nothing.
            if (bottom <= top || color.A == 0)
                return;
            using (Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, 0, top, this.Width, bottom - top);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            bool overThreshold = this._value >= this.ThresholdLevel;
            // A zero level sets the lit top to Height, so no row is lit; LevelToY(0) would give
            // Height - 1 and light the bottom row.
            int litTop = this._shownValue > 0 ? this.LevelToY(this._shownValue) : this.Height;
            // Five edges bound the four bands, from 0 up to Maximum.
            double[] bandEdges = { 0D, this.Band1_UpperValue, this.Band2_UpperValue, this.Band3_UpperValue, this._maximum };

            // Each band is filled up to the lit top in its colour and above it in its dim colour.
            for (int band = 0; band < 4; band++)
            {
                // Rows run from top inclusive to bottom exclusive, so the +1 includes the row of
                // the band's lower edge. Neighbouring bands share that row, and the band drawn
                // later paints it.
                int bandBottom = this.LevelToY(bandEdges[band]) + 1;
                int bandTop = this.LevelToY(Math.Min(bandEdges[band + 1], this._maximum));
                // A band whose edges leave no rows, e.g. an upper limit below the lower one, is
                // skipped.
                if (bandBottom <= bandTop)
                    continue;
                // The colour comes from the band's midpoint, so with ascending limits BandColor
                // picks this band's colours.
                double middle = (bandEdges[band] + bandEdges[band + 1]) / 2D;
                // The split is kept inside the band. Example: for band rows 60 to 100 with the lit
                // top at 80, rows 60 to 80 are dim and rows 80 to 100 are lit.
                int split = Math.Max(bandTop, Math.Min(bandBottom, litTop));
                this.FillRows(g, this.UseDimBackColor ? this.ColorDim : this.BandColor(middle, false), bandTop, split);
                // Over the threshold, the whole lit part of every band takes Band4_Color.
                this.FillRows(g, overThreshold ? this.Band4_Color : this.BandColor(middle, true), split, bandBottom);
            }

            // Alternating colours leave every fourth row in the back colour so the bar reads as
            // segments.
            if (this.UseAlternatingColors)
            {
                using (Pen gapPen = new Pen(this.BackColor))
                {
                    // The gap lines start four rows above the bottom and repeat every four rows up
                    // to the top.
                    for (int y = this.Height - 4; y >= 0; y -= 4)
                        g.DrawLine(gapPen, 0, y, this.Width - 1, y);
                }
            }

            // Drawn after the bands and gaps, so the RMS line stays visible on top of them.
            if (this._rms > 0)
            {
                using (Pen rmsPen = new Pen(this.ColorRMS))
                {
                    int y = this.LevelToY(this._rms);
                    g.DrawLine(rmsPen, 0, y, this.Width - 1, y);
                }
            }

            if (this.ShowPeak == PeakDisplayStyle.Line && this._peak > 0)
            {
                // The peak line is two pixels thick and takes the lit colour of the band its level
                // falls in.
                using (Pen peakPen = new Pen(this.BandColor(this._peak, true), 2f))
                {
                    int y = this.LevelToY(this._peak);
                    g.DrawLine(peakPen, 0, y, this.Width - 1, y);
                }
            }

            using (Brush markBrush = new SolidBrush(this.ForeColor))
            {
                foreach (LevelTextEntry entry in this._levelText)
                {
                    int y = this.LevelToY(entry.Level);
                    if (this.ShowMarkers == ShowMarkerStyle.Left || this.ShowMarkers == ShowMarkerStyle.Both)
                        g.FillRectangle(markBrush, 0, y, this.MarkerSize.Width, this.MarkerSize.Height);
                    if (this.ShowMarkers == ShowMarkerStyle.Right || this.ShowMarkers == ShowMarkerStyle.Both)
                        g.FillRectangle(markBrush, this.Width - this.MarkerSize.Width, y, this.MarkerSize.Width, this.MarkerSize.Height);

                    if (this.ShowLevelText && !string.IsNullOrEmpty(entry.Text))
                    {
                        SizeF textSize = g.MeasureString(entry.Text, this.Font);
                        float x = 0;
                        // Only the horizontal part of the alignment is used; the text is always
                        // centred vertically on its mark.
                        if (this.LevelTextAlign == ContentAlignment.MiddleRight || this.LevelTextAlign == ContentAlignment.TopRight || this.LevelTextAlign == ContentAlignment.BottomRight)
                            x = this.Width - textSize.Width;
                        else if (this.LevelTextAlign == ContentAlignment.MiddleCenter || this.LevelTextAlign == ContentAlignment.TopCenter || this.LevelTextAlign == ContentAlignment.BottomCenter)
                            x = (this.Width - textSize.Width) / 2;
                        g.DrawString(entry.Text, this.Font, markBrush, x, y - textSize.Height / 2);
                    }
                }
            }
        }
    }
}
