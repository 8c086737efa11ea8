/*
 * Draws a meter: a bar filled with a color, a color gradient, repeated segments or an image, with
 * tick marks and value labels along one side, a text for the current value, labels for values
 * beyond the range, and markers at the value's position. OnResize runs CalculateBar, which sizes
 * m_BarRectangle from the control size, Padding, the measured label text and the border styles.
 * OnPaint then draws every layer against that rectangle. Value2Pixel is the one mapping from a
 * value to a pixel on the bar's axis; it is chosen by GradientMode and flipped by ScaleDirection,
 * and ticks, scale labels, value text and markers are all placed through it. m_BarRectangle is set
 * only in CalculateBar, so layout properties reach it only at the next resize.
 */
namespace ColorMeterLib
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Everything is drawn in OnPaint from the private fields; the public properties only store
    /// values, and all bar geometry lives in m_BarRectangle.
    /// </summary>
    public class ColorBar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pairs two points, which the constructor sets to the origin.
        /// </summary>
        private class Line
        {
            private Point p1;

            private Point p2;

            public Line()
            {
                this.p1 = new Point(0, 0);
                this.p2 = new Point(0, 0);
            }
        }

        /// <summary>
        /// Designer component container, disposed together with the control when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Inner area of the meter in client pixels: the bar itself, without the scale band, the
        /// peek margins and the border inset. CalculateBar rewrites it on every resize, and every
        /// drawing method and Value2Pixel measure against it.
        /// </summary>
        private Rectangle m_BarRectangle;

        /// <summary>
        /// Length in pixels of the minor ticks. DrawValueText also shifts the value text by this
        /// amount toward the bar when no outside pointer is set. Unlike most setters here, this one
        /// does not repaint, even in the designer.
        /// </summary>
        public int ScaleSmallLength {
            get { return this.m_ScaleSmallLength; }
            set { this.m_ScaleSmallLength = value; }
        }
        private Collection<Object> m_DrawingObjects = new Collection<Object>();
        private int m_ScaleSmallLength = 5;
        /// <summary>
        /// Length in pixels of the major ticks. CalculateBar adds it to the band it reserves for
        /// the scale, and the LineOutSide pointer is drawn over that band with this length.
        /// </summary>
        private int m_ScaleLength = 10;
        /// <summary>
        /// Gap in pixels between the tick ends and the labels. It is also part of the reserved
        /// scale band, and it separates the bar's right edge from the right peek label.
        /// </summary>
        private const int mc_ScaleSpace = 5;

        /// <summary>
        /// Last out-of-range values recorded by DrawPeek. They are written during painting, so they
        /// hold the value that was current at the most recent paint below MinValue or above
        /// MaxValue.
        /// </summary>
        private float m_MinPeek = 0;
        private float m_MaxPeek = 0;

        public int ScaleLength {
            get { return this.m_ScaleLength; }
            set { this.m_ScaleLength = value; }
        }

        /// <summary>
        /// Solid color for the Fill and Bars styles. DrawGradient also passes it as the brush end
        /// color, which shows only when GradientColors holds a single color.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the fill color")]
        [System.ComponentModel.Category("Design")]
        public System.Drawing.Color FillColor
        {
            get { return this.m_FillColor; }
            set {
                this.m_FillColor = value;
                // Only in the designer does a setter repaint at once, so the property grid shows
                // the change; the same guard recurs in the setters below.
                if (this.DesignMode) this.Refresh();
            }
        }
        System.Drawing.Color m_FillColor = Color.Yellow;

        /// <summary>
        /// Stretched over the whole bar for the Image style; a null image leaves the bar unfilled.
        /// The Grow pointer bits redraw parts of it in gray.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the fill image")]
        [System.ComponentModel.Category("Design")]
        public System.Drawing.Image FillImage {
            get { return this.m_FillImage; }
            set {
                this.m_FillImage = value;
                if (this.DesignMode) this.Refresh();
            }
        }
        System.Drawing.Image m_FillImage;

        /// <summary>
        /// Thickness in pixels of each segment along the bar's axis when FillStyle is Bars.
        /// </summary>
        int m_BarHeight = 5;
        public int BarHeight {
            get { return this.m_BarHeight; }
            set {
                this.m_BarHeight = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Gap in pixels between segments in the Bars style. It is also the inset of the segments
        /// from each side of the bar.
        /// </summary>
        int m_BarSpace = 2;
        public int BarSpace {
            get { return this.m_BarSpace; }
            set {
                this.m_BarSpace = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Colors placed at equal distances along the gradient. With six entries the positions are
        /// 0, 0.2, 0.4, 0.6, 0.8 and 1, so each repeated pair gives a solid stretch and
        /// neighbouring pairs give a blend. The result is solid over the first fifth, a blend over
        /// the second, solid in the middle fifth, a blend, and solid at the end. The default
        /// GradientDirection HighToLow reverses the array first, which puts green at the left or
        /// top.
        /// </summary>
        System.Drawing.Color[] m_GradientColors = new System.Drawing.Color[] { System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Yellow, System.Drawing.Color.Yellow, System.Drawing.Color.Green, System.Drawing.Color.Green };

        [System.ComponentModel.Description("Sets or gets the colors of the color gradient")]
        [System.ComponentModel.Category("Design")]
        public System.Drawing.Color[] GradientColors {
            // Returns the stored array itself, so changing its elements changes the next gradient
            // without going through the setter.
            get { return this.m_GradientColors; }
            set {
                // An empty array makes DrawGradient return at once, leaving the bar unpainted in
                // the FillGradient style.
                this.m_GradientColors = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Used by both GradientDirection and ScaleDirection. For ScaleDirection, HighToLow maps
        /// MaxValue to the left or top end of the bar, as Value2Pixel shows.
        /// </summary>
        [System.ComponentModel.Description("The behavior of the direction of the values")]
        public enum ValueDirections
        {
            /// <summary>High on top -> low on bottom</summary>
            HighToLow = 0,
            /// <summary>Low on top -> high on bottom</summary>
            LowToHigh = 1
        }

        ValueDirections m_GradientDirection = ValueDirections.HighToLow;

        [System.ComponentModel.Description("Sets or gets the direction of the color gradient")]
        [System.ComponentModel.Category("Design")]
        public ValueDirections GradientDirection {
            get { return this.m_GradientDirection; }
            set {
                this.m_GradientDirection = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Sets both the gradient axis and the meter's orientation: Horizontal lays values along X,
        /// and Vertical lays them along Y.
        /// </summary>
        LinearGradientMode m_GradientMode = LinearGradientMode.Horizontal;

        [System.ComponentModel.Description("Sets or gets the direction of the color gradient")]
        [System.ComponentModel.Category("Design")]
        public LinearGradientMode GradientMode {
            get { return this.m_GradientMode; }
            set {
                // Diagonal modes are refused before storing, which keeps the field at Horizontal
                // or Vertical. The layout branches test for one of these two and treat their else
                // branch as the other.
                if (value == LinearGradientMode.ForwardDiagonal || value == LinearGradientMode.BackwardDiagonal)
                    throw new NotImplementedException("ColorMeter does not support this kind of LinearGradientMode!");

                this.m_GradientMode = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Fill paints FillColor, FillGradient runs DrawGradient, Bars draws evenly spaced
        /// FillColor segments, and Image stretches FillImage over the bar.
        /// </summary>
        public enum FillStyles
        {
            Fill,
            FillGradient,
            Bars,
            Image
        }

        FillStyles m_FillStyle = FillStyles.FillGradient;

        [System.ComponentModel.Description("Sets or gets the style of the inner drawing")]
        [System.ComponentModel.Category("Design")]
        public FillStyles FillStyle {
            get { return this.m_FillStyle; }
            set {
                this.m_FillStyle = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Bit flags that can be combined. The Grow bits cover part of the bar depending on the
        /// value. The Line and Arrow bits draw markers at the value's pixel, inside the bar or over
        /// the scale side, and the Line and Arrow values set both their inside and outside bits.
        /// </summary>
        public enum ValuePointers
        {
            None = 0x0,
            GrowHighToLow = 0x1,
            GrowLowToHigh = 0x2,
            LineInside = 0x4,
            LineOutSide = 0x8,
            Line = ValuePointers.LineInside | ValuePointers.LineOutSide,
            ArrowInside = 0x10,
            ArrowOutSide = 0x20,
            Arrow = ValuePointers.ArrowInside | ValuePointers.ArrowOutSide,
        }

        ValuePointers m_ValuePointer = ValuePointers.LineInside;

        [System.ComponentModel.Description("Sets or gets the design of the value pointer")]
        [System.ComponentModel.Category("Layout")]
        public ValuePointers ValuePointer {
            get { return this.m_ValuePointer; }
            set {
                // OnPaint tests each bit on its own, so several markers can appear at once.
                this.m_ValuePointer = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// When set, CalculateBar also narrows the bar to leave room for a peek label at each end;
        /// this takes effect at the next resize.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the visibility of the peek")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Layout")]
        public bool ShowPeek {
            get { return this.m_ShowPeek; }
            set {
                this.m_ShowPeek = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Only this flag makes CalculateBar reserve the band for ticks and labels. With
        /// ShowScaleValues alone the labels are drawn, but no room is set aside for them.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the visibility of the scale")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Layout")]
        public bool ShowScale {
            get { return this.m_ShowScale; }
            set {
                this.m_ShowScale = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Turns on the scale labels and makes DrawScale run even without ShowScale. It also
        /// switches the value text to bold on a BackColor box.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the visibility of the scalevalues")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Layout")]
        public bool ShowScaleValues {
            get { return this.m_ShowScaleValues; }
            set {
                this.m_ShowScaleValues = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Draws the current value as text next to its pixel. Together with ShowScaleValues, it
        /// decides whether CalculateBar counts label size in the scale band.
        /// </summary>
        [System.ComponentModel.Description("Sets or gets the visibility of the current value")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Layout")]
        public bool ShowTextValue {
            get { return this.m_ShowTextValue; }
            set {
                this.m_ShowTextValue = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        bool m_ShowPeek = true;
        bool m_ShowScale = true;
        bool m_ShowScaleValues = true;
        bool m_ShowTextValue = true;

        /// <summary>
        /// TopRight puts ticks and labels above a horizontal bar or to the right of a vertical one;
        /// BottomLeft puts them below or to the left. The arrows, outside lines and value text
        /// follow the same side.
        /// </summary>
        public enum ScaleAlignments
        {
            TopRight = 0,
            BottomLeft = 1
        }

        ScaleAlignments m_ScaleAlignment = ScaleAlignments.TopRight;

        [System.ComponentModel.Description("Sets or gets the alignment of the scale value display in dependece of the gradient behavior")]
        [System.ComponentModel.Category("Layout")]
        public ScaleAlignments ScaleAlignment {
            get { return this.m_ScaleAlignment; }
            set {
                this.m_ScaleAlignment = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Controls Value2Pixel: LowToHigh maps MinValue to the left or top end, and HighToLow maps
        /// MaxValue there. It also sets the order of DrawScale's walk and swaps the peek labels.
        /// </summary>
        ValueDirections m_ScaleDirection = ValueDirections.HighToLow;

        [System.ComponentModel.Description("Sets or gets the direction of the scale values")]
        [System.ComponentModel.Category("Design")]
        public ValueDirections ScaleDirection {
            get { return this.m_ScaleDirection; }
            set {
                this.m_ScaleDirection = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Numeric format for the scale labels, the value text and the peek labels, and for the
        /// MinValue and MaxValue text that CalculateBar measures. With F2, 12.5 becomes 12.50.
        /// </summary>
        string m_ScaleFormat = "F2";

        [System.ComponentModel.Description("Sets or gets the format of the scale values")]
        [System.ComponentModel.DefaultValue("F2")]
        [System.ComponentModel.Category("Behavior")]
        public string ScaleFormat {
            get { return this.m_ScaleFormat; }
            set {
                this.m_ScaleFormat = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Number of major intervals rather than their size, because DrawScale divides the range by
        /// it. With the default range 0 to 100 and a value of 10, major ticks fall every 10; with a
        /// range of 0 to 50 they fall every 5.
        /// </summary>
        float m_ScaleStep = 10;

        [System.ComponentModel.Description("Sets or gets the the step between scale values")]
        [System.ComponentModel.DefaultValue(10)]
        [System.ComponentModel.Category("Behavior")]
        public float ScaleStep {
            get { return this.m_ScaleStep; }
            set {
                this.m_ScaleStep = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Value distance, not a count, between minor ticks. With the defaults, nine minor ticks
        /// sit between two major ones when the bar is wide enough.
        /// </summary>
        float m_ScaleSmallStep = 1;

        [System.ComponentModel.Description("Sets or gets the the inner step between two scale values")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.Category("Behavior")]
        public float ScaleSmallStep {
            get { return this.m_ScaleSmallStep; }
            set {
                this.m_ScaleSmallStep = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        float m_MinValue = 0;

        [System.ComponentModel.Description("Sets or gets the minimal value")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("Behavior")]
        public float MinValue {
            get { return this.m_MinValue; }
            set {
                // Each bound is checked against the other at the moment it is set, so order
                // matters. To move from 0..100 to 200..300, set MaxValue first; MinValue = 200
                // would throw while MaxValue is still 100. Equal bounds are accepted.
                if (value > this.m_MaxValue) throw new ArgumentException("Minimum must be lower then Maximum");

                this.m_MinValue = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        float m_MaxValue = 100;

        [System.ComponentModel.Description("Sets or gets the maximum value")]
        [System.ComponentModel.DefaultValue(100)]
        [System.ComponentModel.Category("Behavior")]
        public float MaxValue {
            get { return this.m_MaxValue; }
            set {
                if (value < this.m_MinValue) throw new ArgumentException("Maximum must be greater then Minimum");

                this.m_MaxValue = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// May lie outside MinValue..MaxValue. OnPaint then skips the markers and shows peek labels
        /// instead, and the value text is placed at the extrapolated pixel beyond the bar end.
        /// </summary>
        float m_Value = 0;

        [System.ComponentModel.Description("Sets or gets the current value")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("Behavior")]
        public float Value {
            get { return this.m_Value; }
            set {
                // Outside the designer a new value invalidates the bar, so that it repaints; after
                // any other property the caller must Invalidate or Refresh.
                this.m_Value = value;
                if (this.DesignMode) this.Refresh(); else this.Invalidate();
            }
        }

        /// <summary>
        /// Outline drawn around m_BarRectangle. It is separate from the control's own BorderStyle,
        /// which CalculateBar uses to inset the bar.
        /// </summary>
        BorderStyle m_InnerBorderStyle = BorderStyle.FixedSingle;

        [System.ComponentModel.Description("Sets or gets the style of the inner border")]
        [System.ComponentModel.Category("Design")]
        public BorderStyle InnerBorderStyle {
            get { return this.m_InnerBorderStyle; }
            set {
                this.m_InnerBorderStyle = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Outline color for FixedSingle. For Fixed3D it is the outer line, shifted up and left by
        /// one pixel.
        /// </summary>
        Color m_InnerBorderColor = Color.White;

        [System.ComponentModel.Description("Sets or gets the color of the inner border")]
        [System.ComponentModel.Category("Design")]
        public Color InnerBorderColor {
            get { return this.m_InnerBorderColor; }
            set {
                this.m_InnerBorderColor = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// Second outline for Fixed3D, drawn on m_BarRectangle itself after the offset
        /// InnerBorderColor line.
        /// </summary>
        Color m_InnerBorderLowColor = Color.DarkGray;

        [System.ComponentModel.Description("Sets or gets the low color of the inner border, if style = Fixed3D")]
        [System.ComponentModel.Category("Design")]
        public Color InnerBorderLowColor {
            get { return this.m_InnerBorderLowColor; }
            set {
                this.m_InnerBorderLowColor = value;
                if (this.DesignMode) this.Refresh();
            }
        }

        /// <summary>
        /// InitializeComponent runs before the paint styles are set, so any layout it triggers
        /// happens before double buffering is on.
        /// </summary>
        public ColorBar()
        {
            this.InitializeComponent();

            // Double buffering builds OnPaint's stacked layers off screen before they appear.
            // UserPaint makes the control paint itself, and SupportsTransparentBackColor lets
            // BackColor carry alpha.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // A Padding change only repaints, and only in the designer. m_BarRectangle keeps the
            // old padding until the next resize runs CalculateBar.
            this.PaddingChanged += new EventHandler(this.ColorBar_PaddingChanged);
        }

        private void CalculateScale()
        {
        }

        /// <summary>
        /// Walks in major steps from the value mapped to the left or top end toward the other end.
        /// Each step gets a major tick and minor ticks up to the next step. When ShowScaleValues is
        /// set, it also gets a centered label unless that label would collide with the previous one
        /// or with the end label. The end value's tick and label are drawn after the loop.
        /// </summary>
        private void DrawScale(Graphics graphics)
        {
            float startValue = this.m_MinValue;
            float endValue = this.m_MaxValue;
            // Major step in value units. With range 0..100 and ScaleStep 10 it is 10 for
            // LowToHigh, or -10 for HighToLow, with the walk going 100, 90 and so on toward 0.
            float ValueValueStepp = (this.m_MaxValue - this.m_MinValue) / this.m_ScaleStep;
            float ValueValueStepSmall = this.m_ScaleSmallStep;

            // HighToLow starts at MaxValue because Value2Pixel maps MaxValue to the left or top in
            // that direction. Either way the walk crosses the bar from left or top.
            if (this.m_ScaleDirection == ValueDirections.HighToLow)
            {
                startValue = this.m_MaxValue;
                endValue = this.m_MinValue;
                ValueValueStepp = ((this.m_MaxValue - this.m_MinValue) / this.m_ScaleStep) * -1;
                ValueValueStepSmall = this.m_ScaleSmallStep * -1;
            }

            // Label position: nextValuePixel is x and yy is y. Above a horizontal bar y stays 0,
            // below it y is past the tick band, and right of a vertical bar x is past the tick
            // band. Left of a vertical bar, x is set per label from its width.
            int nextValuePixel = 0;
            int yy = 0;

            if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
            {
                yy = this.m_BarRectangle.Bottom + mc_ScaleSpace + this.m_ScaleLength;
            }
            if (this.m_GradientMode == LinearGradientMode.Vertical)
            {
                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    nextValuePixel = this.m_BarRectangle.Right + this.m_ScaleLength + mc_ScaleSpace;
                }
            }
            // The end label's rectangle is worked out first, so that intermediate labels
            // overlapping it are skipped in its favour.
            int pixelValue = Value2Pixel(endValue);
            SizeF startValueSize = new SizeF(0, 0);
            Rectangle firstCaptionRectangle = new Rectangle(0, 0, 0, 0);
            Rectangle lastCaptionRectangle = new Rectangle(0, 0, 0, 0);
            SizeF EndValueSize;

            if (this.m_ShowScaleValues)
            {
                startValueSize = graphics.MeasureString(startValue.ToString(m_ScaleFormat), this.Font);
                EndValueSize = graphics.MeasureString(endValue.ToString(m_ScaleFormat), this.Font);
                if (this.m_GradientMode == LinearGradientMode.Horizontal)
                {
                    nextValuePixel = pixelValue - (int) (EndValueSize.Width / 2);
                }
                else
                {
                    yy = pixelValue - (int) (EndValueSize.Height / 2);
                }

                lastCaptionRectangle = new Rectangle(nextValuePixel, yy, (int) EndValueSize.Width, (int) EndValueSize.Height);
            }

            float thisValue = startValue;

            // Direction-aware bound. The loop stops short of endValue, whose tick is drawn after
            // the loop.
            while ((ValueValueStepp > 0) ? (thisValue < endValue) : (thisValue > endValue))
            {
                string thisValueStr = thisValue.ToString(this.m_ScaleFormat);
                // An exact zero, including negative zero, is written as 0 instead of being
                // formatted, so with F2 it shows 0 rather than 0.00.
                if (thisValue == 0) thisValueStr = "0";

                if (this.m_ShowScaleValues) startValueSize = graphics.MeasureString(thisValueStr, this.Font);

                pixelValue = Value2Pixel(thisValue);

                // Minor ticks start one small step past the major tick and stop before the next
                // major value; for 0..100 with steps 10 and 1 they fall at 1 to 9.
                float scaleValue = (float) (thisValue + ValueValueStepSmall);

                while((ValueValueStepp > 0) ? (scaleValue < thisValue + ValueValueStepp) : (scaleValue > thisValue + ValueValueStepp))
                {
                    int newPixelValue = Value2Pixel(scaleValue);

                    // Minor ticks move away from the major tick as scaleValue grows, so only the
                    // first one can trip this test. When it lands within one pixel of the major
                    // tick, that interval gets no minor ticks. A 100-pixel bar for 0..100 with
                    // small step 1 puts the first minor tick 1 pixel away, so no minor ticks
                    // appear anywhere.
                    if (Math.Abs(newPixelValue - pixelValue) < 2)
                    {
                        break;
                    }
                    // The minor tick runs outward from the bar edge on the scale side: up or down
                    // from a horizontal bar, right or left from a vertical one.
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                        {
                            graphics.DrawLine(new Pen(ForeColor), newPixelValue, this.m_BarRectangle.Top, newPixelValue, this.m_BarRectangle.Top - this.m_ScaleSmallLength);
                        } else
                        {
                            graphics.DrawLine(new Pen(ForeColor), newPixelValue, this.m_BarRectangle.Bottom, newPixelValue, this.m_BarRectangle.Bottom + this.m_ScaleSmallLength);
                        }
                    }
                    else
                    {
                        if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                        {
                            graphics.DrawLine(new Pen(ForeColor), this.m_BarRectangle.Right, newPixelValue, this.m_BarRectangle.Right + this.m_ScaleSmallLength, newPixelValue);
                        } else
                        {
                            graphics.DrawLine(new Pen(ForeColor), this.m_BarRectangle.Left, newPixelValue, this.m_BarRectangle.Left - this.m_ScaleSmallLength, newPixelValue);
                        }
                    }

                    scaleValue += ValueValueStepSmall;
                }

                // Centers the label on its tick along the axis; the cross-axis coordinate keeps
                // its default.
                if (this.m_ShowScaleValues)
                {
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        nextValuePixel = pixelValue - (int) (startValueSize.Width / 2);
                    }
                    else
                    {
                        yy = pixelValue - (int) (startValueSize.Height / 2);
                    }
                }

                // The major tick is drawn like the minor ones, but ScaleLength long.
                if (this.m_GradientMode == LinearGradientMode.Horizontal)
                {
                    if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                    {
                        graphics.DrawLine(new Pen(this.ForeColor), pixelValue, this.m_BarRectangle.Top, pixelValue, this.m_BarRectangle.Top - this.m_ScaleLength);
                    }
                    else
                    {
                        graphics.DrawLine(new Pen(this.ForeColor), pixelValue, this.m_BarRectangle.Bottom, pixelValue, this.m_BarRectangle.Bottom + this.m_ScaleLength);
                    }
                } else
                {
                    if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                    {
                        graphics.DrawLine(new Pen(this.ForeColor), this.m_BarRectangle.Right, pixelValue, this.m_BarRectangle.Right + this.m_ScaleLength, pixelValue);
                    }
                    else
                    {
                        graphics.DrawLine(new Pen(this.ForeColor), this.m_BarRectangle.Left, pixelValue, this.m_BarRectangle.Left - this.m_ScaleLength, pixelValue);
                    }
                }

                if (this.m_ShowScaleValues)
                {
                    Rectangle tempRectangle = new Rectangle(nextValuePixel, yy, (int) startValueSize.Width, (int) startValueSize.Height);

                    // firstCaptionRectangle holds the last label drawn, so a new label appears
                    // only if it clears that one and the end label. Labels 30 pixels wide on ticks
                    // 20 pixels apart therefore appear at every second tick.
                    if (firstCaptionRectangle.IsEmpty || (!firstCaptionRectangle.IntersectsWith(tempRectangle) && !tempRectangle.IntersectsWith(lastCaptionRectangle)))
                    {
                        firstCaptionRectangle = tempRectangle;

                        // Left of a vertical bar the label is right-aligned against the tick band,
                        // so its x comes from its own width.
                        if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft && this.m_GradientMode == LinearGradientMode.Vertical)
                        {
                            nextValuePixel = this.m_BarRectangle.Left - this.m_ScaleLength - mc_ScaleSpace - (int) startValueSize.Width;
                        }

                        graphics.DrawString(thisValueStr, this.Font, new SolidBrush(ForeColor), nextValuePixel, yy);
                    }
                }

                thisValue += ValueValueStepp;
            }

            // The end tick and label are drawn without the overlap test, so the end of the range
            // is always marked whenever the scale is drawn.
            pixelValue = Value2Pixel(endValue);

            if (this.m_ShowScaleValues)
            {
                startValueSize = graphics.MeasureString(endValue.ToString(m_ScaleFormat), this.Font);

                if (this.m_GradientMode == LinearGradientMode.Horizontal)
                {
                    nextValuePixel = pixelValue - (int) (startValueSize.Width / 2);
                }
                else
                {
                    yy = pixelValue - (int) (startValueSize.Height / 2);
                }
            }

            if (this.m_GradientMode == LinearGradientMode.Horizontal)
            {
                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    graphics.DrawLine(new Pen(ForeColor), pixelValue, this.m_BarRectangle.Top, pixelValue, this.m_BarRectangle.Top - this.m_ScaleLength);
                } else
                {
                    graphics.DrawLine(new Pen(ForeColor), pixelValue, this.m_BarRectangle.Bottom, pixelValue, this.m_BarRectangle.Bottom + this.m_ScaleLength);
                }
            }
            else
            {
                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    graphics.DrawLine(new Pen(ForeColor), this.m_BarRectangle.Right, pixelValue, this.m_BarRectangle.Right + this.m_ScaleLength, pixelValue);
                }
                else
                {
                    graphics.DrawLine(new Pen(ForeColor), this.m_BarRectangle.Left, pixelValue, this.m_BarRectangle.Left - this.m_ScaleLength, pixelValue);
                }
            }

            if (this.m_ShowScaleValues)
            {
                if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft && this.m_GradientMode == LinearGradientMode.Vertical)
                {
                    nextValuePixel = this.m_BarRectangle.Left - this.m_ScaleLength - mc_ScaleSpace - (int) startValueSize.Width;
                }

                graphics.DrawString(endValue.ToString(m_ScaleFormat), this.Font, new SolidBrush(this.ForeColor), nextValuePixel, yy);
            }
        }

        /// <summary>
        /// Writes the current value beside its pixel, in the same row or column as the scale labels
        /// and centered on the value along the axis. Without an outside pointer, the text moves
        /// toward the bar by its height less one, or sideways by ScaleSmallLength, into the space
        /// an outside pointer would use.
        /// </summary>
        private void DrawValueText(Graphics graphics)
        {
            int newValue = Value2Pixel(m_Value);
            // Measured in the regular control font; this size sets the centering offset and the
            // size of the box drawn below.
            SizeF fontSize = graphics.MeasureString(m_Value.ToString(m_ScaleFormat), this.Font);
            int x = 0;
            int y = 0;

            if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
            {
                y = this.m_BarRectangle.Bottom + mc_ScaleSpace + this.m_ScaleLength;
            }
            if (this.m_GradientMode == LinearGradientMode.Vertical)
            {
                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    x = this.m_BarRectangle.Right + this.m_ScaleLength + mc_ScaleSpace;
                }
            }

            if (this.m_GradientMode == LinearGradientMode.Horizontal)
            {
                x = newValue - (int) (fontSize.Width / 2);
            }
            else
            {
                y = newValue - (int) (fontSize.Height / 2);
            }

            if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft && this.m_GradientMode == LinearGradientMode.Vertical)
            {
                x = this.m_BarRectangle.Left - this.m_ScaleLength - mc_ScaleSpace - (int) fontSize.Width;
            }

            // Both outside bits must be clear. The Line and Arrow values include their outside
            // bit, so choosing either whole value leaves the text where it is.
            if ((this.m_ValuePointer & ValuePointers.LineOutSide) == 0 && (this.m_ValuePointer & ValuePointers.ArrowOutSide) == 0)
            {
                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        y = y + (int) fontSize.Height - 1;
                    }
                    else
                    {
                        x = x - this.m_ScaleSmallLength;
                    }
                }
                else
                {
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        y = y - ((int) fontSize.Height - 1);
                    }
                    else
                    {
                        x = x + this.m_ScaleSmallLength;
                    }
                }

            }

            Font tempFont = new Font(this.Font, FontStyle.Regular);

            // With scale values shown, the text goes bold on a BackColor box 2 pixels larger on
            // each side, which hides any scale label underneath.
            if (this.m_ShowScaleValues)
            {
                tempFont = new Font(this.Font, FontStyle.Bold);
                Brush tempBrush = new SolidBrush(this.BackColor);
                graphics.FillRectangle(tempBrush, new Rectangle(x - 2, y - 2, (int) fontSize.Width + 4, (int) fontSize.Height + 4));
            }

            graphics.DrawString(m_Value.ToString(m_ScaleFormat), tempFont, new SolidBrush(this.ForeColor), x, y);
        }

        /// <summary>
        /// Records the out-of-range value and writes it at the bar end it has passed: before the
        /// left or top end, or after the right or bottom end. Only one of the two flags can be set,
        /// since MinValue never exceeds MaxValue, so one of the two strings drawn is empty.
        /// </summary>
        private void DrawPeek(Graphics graphics)
        {
            bool isMinPeek = false;
            bool isMaxPeek = false;
            if (this.m_Value < this.m_MinValue)
            {
                this.m_MinPeek = this.m_Value;
                isMinPeek = true;
            }
            if (this.m_Value > this.m_MaxValue)
            {
                this.m_MaxPeek = this.m_Value;
                isMaxPeek = true;
            }

            if (!isMinPeek && !isMaxPeek) return;

            SizeF penSize = graphics.MeasureString(m_Value.ToString(m_ScaleFormat), this.Font);
            // For a horizontal bar, the low-end label starts at the control's left edge and the
            // high-end label starts ScaleSpace past the bar's right edge; both are centered on the
            // bar's height.
            Point MinPos = new Point(0, this.m_BarRectangle.Top + this.m_BarRectangle.Height / 2 - (int) penSize.Height / 2);
            Point MaxPos = new Point(this.m_BarRectangle.Right + mc_ScaleSpace, this.m_BarRectangle.Top + this.m_BarRectangle.Height / 2 - (int) penSize.Height / 2);

            // For a scale below the bar, the labels are centered on the bar's height measured from
            // y = 0 rather than from the bar's Top.
            if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
            {
                MinPos.Y = this.m_BarRectangle.Height / 2 - (int) penSize.Height / 2;
                MaxPos.Y = this.m_BarRectangle.Height / 2 - (int) penSize.Height / 2;
            }

            // For a vertical bar, the low-end label sits at the top of the control and the
            // high-end label at the bottom above Padding.Bottom. Both are centered across the
            // bar's width and kept right of Padding.Left.
            if (this.m_GradientMode == LinearGradientMode.Vertical)
            {
                MinPos = new Point(this.m_BarRectangle.Width / 2 - (int) penSize.Width / 2, 0);

                if (MinPos.X < this.Padding.Left) MinPos.X = this.Padding.Left;

                MaxPos = new Point(this.m_BarRectangle.Width / 2 - (int) penSize.Width / 2, this.Height - (int) penSize.Height - Padding.Bottom);

                if (MaxPos.X < this.Padding.Left) MaxPos.X = this.Padding.Left;

                // With the scale on the left, the bar no longer starts near x = 0, so its X is
                // added. A label that would run past the control's right edge is pulled back
                // inside it.
                if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                {
                    MinPos.X = this.m_BarRectangle.X + this.m_BarRectangle.Width / 2 - (int) penSize.Width / 2;
                    if (MinPos.X + (int) penSize.Width > this.Width) MinPos.X = this.Width - (int) penSize.Width - Padding.Right;

                    MaxPos.X = this.m_BarRectangle.X + this.m_BarRectangle.Width / 2 - (int) penSize.Width / 2;
                    if (MaxPos.X + (int) penSize.Width > this.Width) MaxPos.X = this.Width - (int) penSize.Width - Padding.Right;
                }
            }

            string PeekMin = isMinPeek ? m_MinPeek.ToString(m_ScaleFormat) : "";
            string PeekMax = isMaxPeek ? m_MaxPeek.ToString(m_ScaleFormat) : "";

            // HighToLow maps MaxValue to the left or top, so the strings swap. With range 0..100
            // and value 130, isMaxPeek is set and 130.00 is drawn at MinPos.
            if (this.m_ScaleDirection == ValueDirections.HighToLow)
            {
                PeekMin = isMaxPeek ? m_MaxPeek.ToString(m_ScaleFormat) : "";
                PeekMax = isMinPeek ? m_MinPeek.ToString(m_ScaleFormat) : "";
            }

            graphics.DrawString(PeekMin, this.Font, new SolidBrush(this.ForeColor), MinPos);
            graphics.DrawString(PeekMax, this.Font, new SolidBrush(this.ForeColor), MaxPos);
        }

        /// <summary>
        /// Fills the whole bar with GradientColors spread at equal positions along the GradientMode
        /// axis. With one color the brush blends from it to FillColor, and with none nothing is
        /// drawn.
        /// </summary>
        private void DrawGradient(Graphics graphics)
        {
            if (this.m_GradientColors.Length == 0) return;

            // The brush spans m_BarRectangle, so blend position 0 is its left or top edge and
            // position 1 its right or bottom edge.
            LinearGradientBrush tempBrush = new LinearGradientBrush(this.m_BarRectangle, this.m_GradientColors[0], this.m_FillColor, this.m_GradientMode);

            if (this.m_GradientColors.Length > 1)
            {
                // Use interpolationcolor
                float oneStep = 1 / (float) (this.m_GradientColors.Length - 1);
                // Positions step by oneStep, which is 1 / (n - 1); six colors give steps of 0.2.
                ColorBlend gradient = new ColorBlend();
                Color[] gradientColors = new Color[this.m_GradientColors.Length];

                // Copies the colors so that the reverse below does not reorder the caller's array
                // held in m_GradientColors.
                for (int ii = 0; ii < this.m_GradientColors.Length; ii++)
                {
                    gradientColors[ii] = this.m_GradientColors[ii];
                }

                if (this.GradientDirection == ValueDirections.HighToLow)
                {
                    Array.Reverse(gradientColors);
                }

                gradient.Colors = gradientColors;

                float[] gradientPositions = new float[this.m_GradientColors.Length];
                float ff = 0;

                for (int ii = 0; ii < gradientPositions.Length; ii++)
                {
                    gradientPositions[ii] = ff;
                    ff += oneStep;
                }

                // The last position is set to exactly 1 because repeated float additions of
                // oneStep may land slightly off it. GDI+ requires a blend's positions to start at
                // 0 and end at 1.
                gradientPositions[gradientPositions.Length - 1] = 1;

                gradient.Positions = gradientPositions;

                // InterpolationColors replaces the two colors given to the constructor, so
                // FillColor plays no part in this branch.
                tempBrush.InterpolationColors = gradient;

                graphics.FillRectangle(tempBrush, this.m_BarRectangle);
            } else
            {
                // Use normal gradient
                graphics.FillRectangle(tempBrush, this.m_BarRectangle);
            }
        }

        private void ColorBar_PaddingChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) this.Refresh();
        }

        /// <summary>
        /// The bar is recomputed before the base handler raises Resize, so Resize handlers and
        /// later painting see the new geometry.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.CalculateBar();
            base.OnResize(e);

            if (this.DesignMode) this.Refresh();
        }

        /// <summary>
        /// Paints in layers, each over the previous: the fill for the chosen style, the inner
        /// border, the scale and the value text. Last come the peek labels for an out-of-range
        /// value, or the grow covering and pointer markers for an in-range value.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if (this.m_FillStyle == FillStyles.FillGradient)
            {
                this.DrawGradient(e.Graphics);
            }
            else if (this.m_FillStyle == FillStyles.Fill)
            {
                e.Graphics.FillRectangle(new SolidBrush(this.m_FillColor), this.m_BarRectangle);
            } 
            else if (this.m_FillStyle == FillStyles.Image && this.m_FillImage != null)
            {
                // The image is stretched from its full pixel size onto the bar. An Image style
                // with a null FillImage matches no branch and leaves the bar unfilled.
                e.Graphics.DrawImage(this.m_FillImage, this.m_BarRectangle, 0, 0, this.m_FillImage.Width, this.m_FillImage.Height, GraphicsUnit.Pixel);
            }
            else if (this.m_FillStyle == FillStyles.Bars)
            {
                // Number of whole segments that fit along the axis. A bar 100 pixels long with
                // BarHeight 5 and BarSpace 2 gets 100 / 7 = 14 segments; the first starts 2 pixels
                // in and the last ends at 98. If BarHeight plus BarSpace is zero, this integer
                // division throws.
                int BarCount = this.m_BarRectangle.Width / (this.m_BarHeight + this.m_BarSpace);

                if (this.m_GradientMode == LinearGradientMode.Vertical)
                {
                    BarCount = this.m_BarRectangle.Height / (this.m_BarHeight + this.m_BarSpace);
                }

                int xx = this.m_BarRectangle.X + this.m_BarSpace;
                int yy = this.m_BarRectangle.Y + this.m_BarSpace;

                // A segment spans the bar's cross size minus BarSpace on each side.
                Rectangle barRect = new Rectangle(xx, yy, this.m_BarHeight, this.m_BarRectangle.Height - 2 * this.m_BarSpace);
                if (this.m_GradientMode == LinearGradientMode.Vertical)
                {
                    barRect = new Rectangle(xx, yy, this.m_BarRectangle.Width - 2 * this.m_BarSpace, this.m_BarHeight);
                }

                for (int ii = 0; ii < BarCount; ii++)
                {
                    e.Graphics.FillRectangle(new SolidBrush(this.m_FillColor), barRect);

                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        barRect.X += this.m_BarHeight + this.m_BarSpace;
                    } else
                    {
                        barRect.Y += this.m_BarHeight + this.m_BarSpace;
                    }
                }
            }

            // Drawn after the fill so the outline stays on top. DrawRectangle puts the right and
            // bottom lines on x + Width and y + Height, which CalculateBar's minus 1 keeps inside
            // the padded area.
            if (this.m_InnerBorderStyle == BorderStyle.FixedSingle)
            {
                e.Graphics.DrawRectangle(new Pen(this.m_InnerBorderColor), this.m_BarRectangle);
            }

            if (this.m_InnerBorderStyle == BorderStyle.Fixed3D)
            {
                // For Fixed3D, the InnerBorderColor outline is drawn one pixel up and left, then
                // the InnerBorderLowColor outline on the bar itself, giving a pair of lines on
                // each side.
                e.Graphics.DrawRectangle(new Pen(this.m_InnerBorderColor), new Rectangle(this.m_BarRectangle.X - 1, this.m_BarRectangle.Y - 1, this.m_BarRectangle.Width, this.m_BarRectangle.Height));
                e.Graphics.DrawRectangle(new Pen(this.m_InnerBorderLowColor), this.m_BarRectangle);
            }

            // DrawScale draws ticks whenever it runs, so ShowScaleValues alone still brings the
            // ticks along with the labels.
            if (this.m_ShowScale || this.m_ShowScaleValues)
            {
                this.DrawScale(e.Graphics);
            }

            if (this.m_ShowTextValue)
            {
                this.DrawValueText(e.Graphics);
            }

            if (this.m_ShowPeek)
            {
                if (this.m_Value < this.m_MinValue || this.m_Value > this.m_MaxValue)
                {
                    this.DrawPeek(e.Graphics);
                }
            }

            // The markers and the grow covering need a pixel on the bar, so they are drawn only
            // for values inside the range.
            if (this.m_Value >= this.m_MinValue && this.m_Value <= this.m_MaxValue)
            {
                int MarkerPixelValue = Value2Pixel(m_Value);

                // Either Grow bit turns on the covering of part of the bar.
                if ((this.m_ValuePointer & ValuePointers.GrowLowToHigh) == ValuePointers.GrowLowToHigh || (this.m_ValuePointer & ValuePointers.GrowHighToLow) == ValuePointers.GrowHighToLow)
                {
                    Rectangle visibleBarPart = new Rectangle(0, 0, 0, 0);

                    // When the range excludes zero, the span starts at the pixel of the range end
                    // nearest zero instead of the pixel of zero.
                    float nullValue = 0;
                    int realNullPosition = Value2Pixel(0);

                    if (this.m_MinValue > 0 && this.m_MaxValue > 0 || this.m_MinValue < 0 && this.m_MaxValue < 0)
                    {
                        nullValue = this.m_MinValue > 0 ? this.m_MinValue : this.m_MaxValue;
                        realNullPosition = Value2Pixel(nullValue);
                    }

                    // This is a signed length from the starting value. Normalize turns a value
                    // below it into a positive-width rectangle reaching back toward that position.
                    int valuePixel = Value2Pixel(this.m_Value - nullValue, false);

                    // Example with bar X 10, width 200, range 0..100 and value 40:
                    // realNullPosition is 10, valuePixel is 80, and the span runs from 10 to 90.
                    // With range -50..50 and value -20, zero sits at 110 and valuePixel is -40,
                    // which Normalize turns into the span 70 to 110.
                    visibleBarPart = Normalize(new Rectangle(realNullPosition, this.m_BarRectangle.Y, valuePixel, this.m_BarRectangle.Height));

                    // For HighToLow the value side lies toward the left, so the span is laid out
                    // backwards from the start pixel. In the first example the start pixel is 210
                    // and the span runs from 130 to 210, where 130 is Value2Pixel(40).
                    if (this.m_ScaleDirection == ValueDirections.HighToLow)
                    {
                        visibleBarPart = Normalize(new Rectangle(realNullPosition - valuePixel, this.m_BarRectangle.Y, valuePixel, this.m_BarRectangle.Height));
                    }

                    // Vertical bars use the same arithmetic along y, across the full bar width.
                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        visibleBarPart = Normalize(new Rectangle(this.m_BarRectangle.X, realNullPosition, this.m_BarRectangle.Width, valuePixel));

                        if (this.m_ScaleDirection == ValueDirections.HighToLow)
                        {
                            visibleBarPart = Normalize(new Rectangle(this.m_BarRectangle.X, realNullPosition - valuePixel, this.m_BarRectangle.Width, valuePixel));
                        }
                    }

                    // With only GrowLowToHigh, the covered part is the span between the start
                    // value and the value. With GrowHighToLow, the covered parts are the rest of
                    // the bar around that span.
                    Rectangle[] unvisibleBarPart = new Rectangle[] { visibleBarPart };

                    if ((this.m_ValuePointer & ValuePointers.GrowHighToLow) == ValuePointers.GrowHighToLow)
                    {
                        // SubtractRectangles returns an empty array when the span is not fully
                        // inside the bar, and then nothing is covered.
                        unvisibleBarPart = SubtractRectangles(visibleBarPart, m_BarRectangle);
                    }

                    if (this.m_FillStyle == FillStyles.Image && this.m_FillImage != null)
                    {
                        // Grayscale matrix: each output color channel takes 0.3 of red, 0.59 of
                        // green and 0.11 of blue, and alpha passes through.
                        float[][] colorMatrixElements = { 
                           new float[] {.3f,  .3f,  .3f,  0,  0},
                           new float[] {.59f, .59f, .59f, 0,  0},
                           new float[] {.11f, .11f, .11f, 0,  0},
                           new float[] {0,    0,    0,    1,  0, 0},
                           new float[] {0,    0,    0,    0,  1, 0},
                           new float[] {0,    0,    0,    0,  0, 1}};

                        // These ratios map a covered bar piece back to the matching area of the
                        // source image, which was stretched over the whole bar. An image 400
                        // pixels wide on a 200-pixel bar turns a piece at bar offset 80 and width
                        // 120 into source x 160 and width 240.
                        float widthDif = (float) this.m_FillImage.Width / (float) this.m_BarRectangle.Width;
                        float heightDif = (float) this.m_FillImage.Height / (float) this.m_BarRectangle.Height;

                        ImageAttributes imageAttr = new ImageAttributes();
                        imageAttr.SetColorMatrix(new ColorMatrix(colorMatrixElements));
                        foreach (Rectangle uninvisible in unvisibleBarPart)
                        {
                            Rectangle newRect = new Rectangle((int) ((uninvisible.X - this.m_BarRectangle.X) * ((float) this.m_FillImage.Width / (float) this.m_BarRectangle.Width)), (int) ((uninvisible.Y - this.m_BarRectangle.Y) * ((float) this.m_FillImage.Height / (float) this.m_BarRectangle.Height)), (int) (uninvisible.Width * widthDif), (int) (uninvisible.Height * heightDif));
                            // Redraws that part of the image in gray over the colored copy drawn
                            // earlier.
                            e.Graphics.DrawImage(this.m_FillImage, uninvisible, newRect.X, newRect.Y, newRect.Width, newRect.Height, GraphicsUnit.Pixel, imageAttr);
                        }
                    }
                    else
                    {
                        foreach (Rectangle uninvisible in unvisibleBarPart)
                        {
                            // Without an image, the covered parts are painted with BackColor.
                            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), uninvisible);
                        }
                    }
                }

                // Inside arrow: a triangle with its tip one pixel inside the bar edge on the scale
                // side and its 20-pixel base 10 pixels further in. The first point repeats to
                // close the outline.
                if ((this.m_ValuePointer & ValuePointers.ArrowInside) == ValuePointers.ArrowInside)
                {
                    Point[] valueArrow = new Point[] { new Point(MarkerPixelValue, this.m_BarRectangle.Top + 1), new Point(MarkerPixelValue + 10, this.m_BarRectangle.Top + 11), new Point(MarkerPixelValue - 10, this.m_BarRectangle.Top + 11), new Point(MarkerPixelValue, this.m_BarRectangle.Top + 1) };
                    if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                    {
                        valueArrow = new Point[] { new Point(MarkerPixelValue, this.m_BarRectangle.Bottom - 1), new Point(MarkerPixelValue + 10, this.m_BarRectangle.Bottom - 11), new Point(MarkerPixelValue - 10, this.m_BarRectangle.Bottom - 11), new Point(MarkerPixelValue, this.m_BarRectangle.Bottom - 1) };
                    }
                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        valueArrow = new Point[] { new Point(this.m_BarRectangle.Right - 1, MarkerPixelValue), new Point(this.m_BarRectangle.Right - 11, MarkerPixelValue + 10), new Point(this.m_BarRectangle.Right - 11, MarkerPixelValue - 10), new Point(this.m_BarRectangle.Right - 1, MarkerPixelValue) };
                        if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                        {
                            valueArrow = new Point[] { new Point(this.m_BarRectangle.Left + 1, MarkerPixelValue), new Point(this.m_BarRectangle.Left + 11, MarkerPixelValue + 10), new Point(this.m_BarRectangle.Left + 11, MarkerPixelValue - 10), new Point(this.m_BarRectangle.Left + 1, MarkerPixelValue) };
                        }
                    }
                    e.Graphics.FillPolygon(System.Drawing.Brushes.Black, valueArrow);
                    e.Graphics.DrawPolygon(System.Drawing.Pens.White, valueArrow);
                }

                // Outside arrow: mirrored across the same edge, with the tip one pixel outside the
                // bar and the base 10 pixels further out over the tick band.
                if ((this.m_ValuePointer & ValuePointers.ArrowOutSide) == ValuePointers.ArrowOutSide)
                {
                    Point[] valueArrow = new Point[] { new Point(MarkerPixelValue, this.m_BarRectangle.Top - 1), new Point(MarkerPixelValue + 10, this.m_BarRectangle.Top - 11), new Point(MarkerPixelValue - 10, this.m_BarRectangle.Top - 11), new Point(MarkerPixelValue, this.m_BarRectangle.Top - 1) };
                    if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                    {
                        valueArrow = new Point[] { new Point(MarkerPixelValue, this.m_BarRectangle.Bottom + 1), new Point(MarkerPixelValue + 10, this.m_BarRectangle.Bottom + 11), new Point(MarkerPixelValue - 10, this.m_BarRectangle.Bottom + 11), new Point(MarkerPixelValue, this.m_BarRectangle.Bottom + 1) };
                    }
                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        valueArrow = new Point[] { new Point(this.m_BarRectangle.Right + 1, MarkerPixelValue), new Point(this.m_BarRectangle.Right + 11, MarkerPixelValue + 10), new Point(this.m_BarRectangle.Right + 11, MarkerPixelValue - 10), new Point(this.m_BarRectangle.Right + 1, MarkerPixelValue) };
                        if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                        {
                            valueArrow = new Point[] { new Point(this.m_BarRectangle.Left - 1, MarkerPixelValue), new Point(this.m_BarRectangle.Left - 11, MarkerPixelValue + 10), new Point(this.m_BarRectangle.Left - 11, MarkerPixelValue - 10), new Point(this.m_BarRectangle.Left - 1, MarkerPixelValue) };
                        }
                    }
                    e.Graphics.FillPolygon(System.Drawing.Brushes.Black, valueArrow);
                    e.Graphics.DrawPolygon(System.Drawing.Pens.White, valueArrow);
                }

                // Inside line: a white outline 2 pixels wide around a black line across the bar at
                // the value, inset so that it stays off the border.
                if ((this.m_ValuePointer & ValuePointers.LineInside) == ValuePointers.LineInside)
                {
                    Rectangle valueLine = new Rectangle(MarkerPixelValue - 1, this.m_BarRectangle.Top + 1, 2, this.m_BarRectangle.Height - 2);
                    Point pp1 = new Point(MarkerPixelValue, this.m_BarRectangle.Top + 2);
                    Point pp2 = new Point(MarkerPixelValue, this.m_BarRectangle.Bottom - 2);
                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        valueLine = new Rectangle(this.m_BarRectangle.Left + 1, MarkerPixelValue - 1, this.m_BarRectangle.Width - 2, 2);
                        pp1 = new Point(this.m_BarRectangle.Left + 2, MarkerPixelValue);
                        pp2 = new Point(this.m_BarRectangle.Right - 1, MarkerPixelValue);
                    }
                    e.Graphics.DrawRectangle(System.Drawing.Pens.White, valueLine);
                    e.Graphics.DrawLine(System.Drawing.Pens.Black, pp1, pp2);
                }

                // Outside line: the same white-and-black marker over the tick band on the scale
                // side, ScaleLength long.
                if ((this.m_ValuePointer & ValuePointers.LineOutSide) == ValuePointers.LineOutSide)
                {
                    Rectangle valueLine = new Rectangle(MarkerPixelValue - 1, this.m_BarRectangle.Top - this.m_ScaleLength - 2, 2, this.m_ScaleLength + 1);
                    Point pp1 = new Point(MarkerPixelValue, this.m_BarRectangle.Top - this.m_ScaleLength - 1);
                    Point pp2 = new Point(MarkerPixelValue, this.m_BarRectangle.Top - 2);
                    if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                    {
                        valueLine = new Rectangle(MarkerPixelValue - 1, this.m_BarRectangle.Bottom + 1, 2, this.m_ScaleLength);
                        pp1 = new Point(MarkerPixelValue, this.m_BarRectangle.Bottom + 2);
                        pp2 = new Point(MarkerPixelValue, this.m_BarRectangle.Bottom + this.m_ScaleLength);
                    }
                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        valueLine = new Rectangle(this.m_BarRectangle.Right + 1, MarkerPixelValue, this.m_ScaleLength + 1, 2);
                        pp1 = new Point(this.m_BarRectangle.Right + 2, MarkerPixelValue);
                        pp2 = new Point(this.m_BarRectangle.Right + this.m_ScaleLength, MarkerPixelValue);
                        if (this.m_ScaleAlignment == ScaleAlignments.BottomLeft)
                        {
                            valueLine = new Rectangle(this.m_BarRectangle.Left - this.m_ScaleLength - 2, MarkerPixelValue - 1, this.m_ScaleLength + 1, 2);
                            pp1 = new Point(this.m_BarRectangle.Left - this.m_ScaleLength - 1, MarkerPixelValue);
                            pp2 = new Point(this.m_BarRectangle.Left - 2, MarkerPixelValue);
                        }
                    }
                    e.Graphics.DrawRectangle(System.Drawing.Pens.White, valueLine);
                    e.Graphics.DrawLine(System.Drawing.Pens.Black, pp1, pp2);
                }
            }
        }

        /// <summary>
        /// Noramlize an rectangle, to allways start at posotitive valuess.
        /// </summary>
        /// <param name="rectangle">The rectangle to normalize.</param>
        private Rectangle Normalize(Rectangle rectangle)
        {
            // Flips a negative width or height into a positive one over the same pixels: (110, y,
            // -40, h) becomes (70, y, 40, h).
            if (rectangle.Width < 0)
            {
                rectangle.X += rectangle.Width;
                rectangle.Width *= -1;
            }
            if (rectangle.Height < 0)
            {
                rectangle.Y += rectangle.Height;
                rectangle.Height *= -1;
            }

            return new Rectangle(rectangle.Location, rectangle.Size);
        }

        /// <summary>
        /// Returns the parts of rectangle2 outside rectangle1 when rectangle1 lies inside
        /// rectangle2, and an empty array otherwise. The two rectangles form a three-by-three grid
        /// of column widths and row heights with rectangle1 in the centre cell. Each other cell
        /// whose width and height are both non-zero becomes a piece, so there are at most eight.
        /// </summary>
        private Rectangle[] SubtractRectangles(Rectangle rectangle1, Rectangle rectangle2)
        {
            Rectangle[] finalRectangles = new Rectangle[0];

            int finalRectanglesCount = 0;
            Rectangle normalizedRectangle1 = Normalize(rectangle1);
            Rectangle normalizedRectangle2 = Normalize(rectangle2);

            // Contains tests the first rectangle as passed, and midHeight uses it too; the one
            // caller passes a rectangle that is already normalized.
            if (normalizedRectangle2.Contains(rectangle1))
            {
                // For a bar (10, y, 200, h) and a full-height span (10, y, 80, h), only rightWidth
                // and midHeight are non-zero, so the one piece is (90, y, 120, h).
                int leftWidth = normalizedRectangle1.Left - normalizedRectangle2.Left;
                int midWidth = normalizedRectangle1.Width;
                int rightWidth = normalizedRectangle2.Right - normalizedRectangle1.Right;
                int topHeight = normalizedRectangle1.Top - normalizedRectangle2.Top;
                int midHeight = rectangle1.Height;
                int bottomHeight = normalizedRectangle2.Bottom - normalizedRectangle1.Bottom;

                // Counts the pieces first so that the array has exactly that many slots. The
                // second pass repeats the same tests in the same order to fill it.
                if (leftWidth != 0 && topHeight != 0) finalRectanglesCount++;
                if (leftWidth != 0 && midHeight != 0) finalRectanglesCount++;
                if (leftWidth != 0 && bottomHeight != 0) finalRectanglesCount++;
                if (midWidth != 0 && topHeight != 0) finalRectanglesCount++;
                if (midWidth != 0 && bottomHeight != 0) finalRectanglesCount++;
                if (rightWidth != 0 && topHeight != 0) finalRectanglesCount++;
                if (rightWidth != 0 && midHeight != 0) finalRectanglesCount++;
                if (rightWidth != 0 && bottomHeight != 0) finalRectanglesCount++;

                finalRectangles = new Rectangle[finalRectanglesCount];
                finalRectanglesCount = 0;

                if (leftWidth != 0 && topHeight != 0) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle2.Left, normalizedRectangle2.Top, leftWidth, topHeight);
                if (leftWidth != 0 && midHeight != 0 ) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle2.Left, normalizedRectangle1.Top, leftWidth, midHeight);
                if (leftWidth != 0 && bottomHeight != 0 ) finalRectangles[finalRectanglesCount++] = new Rectangle(rectangle1.Left, normalizedRectangle1.Bottom, leftWidth, bottomHeight);
                if (midWidth != 0 && topHeight != 0 ) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle2.Left + leftWidth, normalizedRectangle2.Top, midWidth, topHeight);
                if ( midWidth != 0 && bottomHeight != 0 ) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle2.Left + leftWidth, normalizedRectangle1.Bottom, midWidth, bottomHeight);
                if (rightWidth != 0 && topHeight != 0 ) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle1.Right, normalizedRectangle2.Top, rightWidth, topHeight);
                if (rightWidth != 0 && midHeight != 0) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle1.Right, normalizedRectangle2.Top + topHeight, rightWidth, midHeight);
                if (rightWidth != 0 && bottomHeight != 0) finalRectangles[finalRectanglesCount++] = new Rectangle(normalizedRectangle1.Right, normalizedRectangle1.Bottom, rightWidth, bottomHeight);
            }

            return finalRectangles;
        }

        /// <summary>
        /// With relative set, maps a value to an absolute pixel on the bar's axis. Without it, maps
        /// a value difference to a signed pixel length that ignores ScaleDirection. Relative
        /// example with bar Left 10, width 200, range 0..100 and value 25: LowToHigh gives 50 - 0 +
        /// 10 = 60; HighToLow uses -200 pixels and gives -50 + 200 + 10 = 160.
        /// </summary>
        private int Value2Pixel(float value, bool relative)
        {
            float start = this.m_MinValue;
            if (this.m_ScaleDirection == ValueDirections.HighToLow)
            {
                start = this.m_MaxValue;
            }
            // A zero range, which is allowed when MinValue equals MaxValue, makes the divisions
            // below non-finite, so no meaningful pixel results.
            float valueScale = this.m_MaxValue - this.m_MinValue;
            int barPixels = (this.m_BarRectangle.Right - this.m_BarRectangle.Left);

            if (relative)
            {
                if (this.m_GradientMode == LinearGradientMode.Vertical)
                {
                    barPixels = (this.m_BarRectangle.Bottom - this.m_BarRectangle.Top);
                }
                if (this.m_ScaleDirection == ValueDirections.HighToLow)
                {
                    // HighToLow negates the pixel span so that values grow toward the left or top;
                    // the shift by start below then puts MaxValue at that edge.
                    barPixels = (this.m_BarRectangle.Left - this.m_BarRectangle.Right);

                    if (this.m_GradientMode == LinearGradientMode.Vertical)
                    {
                        barPixels = (this.m_BarRectangle.Top - this.m_BarRectangle.Bottom);
                    }
                }
            }
            else
            {
                // Length mode uses the plain width or height and leaves the direction to the
                // caller.
                barPixels = this.m_BarRectangle.Width;
                if (this.m_GradientMode == LinearGradientMode.Vertical)
                {
                    barPixels = this.m_BarRectangle.Height;
                }
            }

            float diffScaledValue = value / valueScale;
            // Each product is truncated toward zero separately, so a position can be one pixel off
            // the exact ratio.
            int diffPixelValue = (int) (barPixels * diffScaledValue);

            if (relative)
            {
                // Subtracting the start value's pixel puts the start on Left or Top: MinValue for
                // LowToHigh, MaxValue for HighToLow. Both branches compute the same thing and
                // differ only in the edge added for the axis.
                float valueShift = start / valueScale;

                if (this.m_ScaleDirection == ValueDirections.HighToLow)
                {
                    diffPixelValue = diffPixelValue - (int) (barPixels * valueShift);
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        diffPixelValue = this.m_BarRectangle.Left + diffPixelValue;
                    } else
                    {
                        diffPixelValue = this.m_BarRectangle.Top + diffPixelValue;
                    }
                }
                else
                {
                    diffPixelValue = diffPixelValue - (int) (barPixels * valueShift);
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        diffPixelValue += this.m_BarRectangle.Left;
                    }
                    else
                    {
                        diffPixelValue += this.m_BarRectangle.Top;
                    }
                }
            }

            return diffPixelValue;
        }

        /// <summary>
        /// Absolute-position form, used by every caller except the grow span's length.
        /// </summary>
        private int Value2Pixel(float value)
        {
            return this.Value2Pixel(value, true);
        }

        /// <summary>
        /// Lays out m_BarRectangle in three steps: room for the scale band and the half-label
        /// margins, then room for the peek labels at both ends, then an inset for the control's own
        /// border.
        /// </summary>
        private void CalculateBar()
        {
            // Starts from the padded client area; the minus 1 keeps the outline's right and bottom
            // lines inside it.
            this.m_BarRectangle = new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Left - this.Padding.Right - 1, this.Height - this.Padding.Top - this.Padding.Bottom - 1);
            SizeF maxSize = new SizeF(0, 0);
            SizeF minSize = new SizeF(0, 0);
            int heightMaxLabel = 0;
            int widthMaxLabel = 0;

            using (Graphics grafics = this.CreateGraphics())
            {
                // Labels are sized only from the two range ends. The widest and tallest of them
                // count when scale values or value text are shown; otherwise the label size stays
                // zero.
                maxSize = grafics.MeasureString(this.m_MaxValue.ToString(m_ScaleFormat), this.Font);
                minSize = grafics.MeasureString(this.m_MinValue.ToString(m_ScaleFormat), this.Font);

                if (this.m_ShowScaleValues || this.m_ShowTextValue)
                {
                    if (minSize.Width > maxSize.Width) maxSize.Width = minSize.Width;
                    if (minSize.Height > maxSize.Height) maxSize.Height = minSize.Height;

                    heightMaxLabel = (int) maxSize.Height;
                    widthMaxLabel = (int) maxSize.Width;
                }

                grafics.Dispose();
            }

            // Example above a horizontal bar on the 150 by 174 control with no padding, labels of
            // 40 by 13, ScaleLength 10 and ScaleSpace 5: X = 20, Width = 150 - 20 - 20 - 1 = 109,
            // Y = 13 + 5 + 10 = 28, and Height = 174 - 28 - 1 = 145.
            if (this.m_ShowScale)
            {
                int heigth = heightMaxLabel + mc_ScaleSpace + this.m_ScaleLength;
                int width = widthMaxLabel + mc_ScaleSpace + this.m_ScaleLength;
                int widthHalf = widthMaxLabel / 2;
                int heigthHalf = heightMaxLabel / 2;

                if (this.m_ScaleAlignment == ScaleAlignments.TopRight)
                {
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        // Half a label width at each end leaves room for the end labels, which
                        // DrawScale centers on the bar ends.
                        this.m_BarRectangle.X = this.Padding.Left + widthHalf;
                        this.m_BarRectangle.Width = this.Width - (widthHalf + this.Padding.Right) - this.m_BarRectangle.X - 1;
                        this.m_BarRectangle.Y = this.Padding.Top + heigth;
                        this.m_BarRectangle.Height = this.Height - this.Padding.Bottom - this.m_BarRectangle.Y - 1;
                    }
                    else
                    {
                        this.m_BarRectangle.X = this.Padding.Left;
                        this.m_BarRectangle.Width = this.Width - (width + this.Padding.Right) - this.m_BarRectangle.X - 1;
                        this.m_BarRectangle.Y = this.Padding.Top;
                        this.m_BarRectangle.Height = this.Height - (heigthHalf + this.Padding.Bottom) - this.m_BarRectangle.Y - 1;
                    }
                }
                else
                {
                    if (this.m_GradientMode == LinearGradientMode.Horizontal)
                    {
                        this.m_BarRectangle.X = this.Padding.Left + widthHalf;
                        this.m_BarRectangle.Width = this.Width - (widthHalf + this.Padding.Right) - this.m_BarRectangle.X - 1;
                        this.m_BarRectangle.Y = this.Padding.Top;
                        this.m_BarRectangle.Height = this.Height - (heigth + this.Padding.Bottom) - this.m_BarRectangle.Y - 1;
                    }
                    else
                    {
                        this.m_BarRectangle.X = this.Padding.Left + width;
                        this.m_BarRectangle.Width = this.Width - this.Padding.Right - this.m_BarRectangle.X - 1;
                        this.m_BarRectangle.Y = this.Padding.Top + heigthHalf;
                        this.m_BarRectangle.Height = this.Height - (heigthHalf + this.Padding.Bottom) - this.m_BarRectangle.Y - 1;
                    }
                }
            }

            // Peek labels need a label width beside a horizontal bar or a label height beside a
            // vertical one. Continuing the example with labels 40 wide: Left 20 is too close, so X
            // becomes 40; Right is then 149, so Width shrinks to 150 - 40 - 40 = 70.
            if (this.m_ShowPeek)
            {
                if (this.m_GradientMode == LinearGradientMode.Horizontal)
                {
                    if (this.m_BarRectangle.Left - (int) maxSize.Width < 0)
                    {
                        this.m_BarRectangle.X = (int) maxSize.Width + this.Padding.Left;
                    }
                    if (this.m_BarRectangle.Right + (int) maxSize.Width > this.Width)
                    {
                        this.m_BarRectangle.Width = this.Width - ((int) maxSize.Width + this.Padding.Right) - this.m_BarRectangle.X;
                    }
                }
                else
                {
                    // The vertical case mirrors this along y: the top moves down to a label
                    // height, and the height shrinks so that a label height fits below.
                    if (this.m_BarRectangle.Top - (int) maxSize.Height < 0)
                    {
                        this.m_BarRectangle.Y = Padding.Top + (int) maxSize.Height;
                    }
                    if (this.m_BarRectangle.Bottom + (int) maxSize.Height > this.Height)
                    {
                        this.m_BarRectangle.Height = this.Height - ((int) maxSize.Height + this.Padding.Bottom) - this.m_BarRectangle.Y;
                    }
                }
            }

            // The control's own border takes space inside the client area. FixedSingle moves the
            // bar 1 pixel in and shrinks it by 4; Fixed3D moves it 2 pixels in and shrinks the
            // width by 8 and the height by 4.
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                this.m_BarRectangle.X += 1;
                this.m_BarRectangle.Y += 1;
                this.m_BarRectangle.Width -= 4;
                this.m_BarRectangle.Height -= 4;
            }

            if (this.BorderStyle == BorderStyle.Fixed3D)
            {
                this.m_BarRectangle.X += 2;
                this.m_BarRectangle.Y += 2;
                this.m_BarRectangle.Width -= 8;
                this.m_BarRectangle.Height -= 4;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults. Assigning Size goes through the control's resize handling,
        /// so OnResize and CalculateBar run here with the field defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ColorBar";
            this.Size = new System.Drawing.Size(150, 174);
            this.ResumeLayout(false);
        }
    }
}
