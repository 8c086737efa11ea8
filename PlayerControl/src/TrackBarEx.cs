/*
 * Draws a TrackBar entirely by hand: start and end cap images, a tiled track image between them,
 * tick lines, and a slider image at 75% opacity. Calculate turns orientation, control size,
 * Minimum/Maximum, TickFrequency and TickStyle into the mc_ fields. OnPaint calls it at the start
 * of every paint, so the layout always matches the current size and properties. Value2Pixel maps a
 * value to a position along the track using mc_PixelOffset and mc_PixelRange, and Pixel2Value is
 * its inverse. Scroll, value-change and mouse events only invalidate, so the base TrackBar's value
 * handling gets repainted.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PlayerControl
{
    public class TrackBarEx : TrackBar
    {
        /// <summary>
        /// One tick segment from p1 to p2 in color; entries for a side that TickStyle does not
        /// enable keep these zero-length defaults.
        /// </summary>
        private class Line
        {
            public Point p1, p2;
            public Color color;
            public Line()
            {
                p1 = new Point(0, 0);
                p2 = new Point(0, 0);
                color = SystemColors.ControlText;
            }
        }

        public Color ForegroundColor { get { return m_ForegroundColor; } set { m_ForegroundColor = value; } }

        /// <summary>
        /// The start and end images' widths set MinimumSize, the pixel offset and the pixel range
        /// in both orientations.
        /// </summary>
        private Image m_StartImage = Properties.Resources.TrackStart;
        private Image m_TrackImage = Properties.Resources.Track;
        private Image m_EndImage = Properties.Resources.TrackEnd;
        private Color m_ForegroundColor = SystemColors.ControlText;

        // Calculated attributes
        private Line[] mc_Lines = new Line[0];
        private Size mc_SliderSize = new Size(0, 0);
        private Point mc_TrackStartPos = new Point(0, 0);
        private Point mc_TrackEndPos = new Point(0, 0);
        /// <summary>
        /// mc_PixelOffset is the pixel where Minimum maps, and mc_PixelRange is the track length in
        /// pixels between the two caps.
        /// </summary>
        private int mc_PixelOffset;
        private int mc_PixelRange;
        private Image mc_SliderImage;
        private const int TickLength = 10;
        private Image mc_TrackStart;
        private Image mc_TrackEnd;
        private Image mc_Track;

        public TrackBarEx()
        {
            // UserPaint hands all drawing to OnPaint, and double buffering with
            // AllPaintingInWmPaint keeps the frequent Invalidate calls from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            if (Orientation == Orientation.Horizontal)
            {
                // A minimum length of both caps keeps mc_PixelRange from going negative along the
                // track axis.
                MinimumSize = new Size(m_StartImage.Width + m_EndImage.Width, 24);
            }
            else
            {
                MinimumSize = new Size(24, m_StartImage.Width + m_EndImage.Width);
            }
            Calculate();
        }

        private float Pixel2Value(int pixel)
        {
            // Example: Minimum 0, Maximum 100, offset 10, range 200; pixel 110 gives 0 + 100 * 100
            // / 200 = 50.
            return Minimum + (float)(pixel - mc_PixelOffset) * (float)(Maximum - Minimum) / mc_PixelRange;
        }

        private int Value2Pixel(float value)
        {
            // Same example in reverse: value 50 gives 10 + (int)(2.0 * 50) = 110; the int cast
            // truncates fractional pixels.
            return mc_PixelOffset + (int)((float)((float)mc_PixelRange / (float)(Maximum - Minimum)) * (value - Minimum));
        }

        /// <summary>
        /// Chooses the horizontal or vertical image set, centres the caps across the control's
        /// thickness, and rebuilds the tick lines from scratch.
        /// </summary>
        private void Calculate()
        {
            if (Orientation == Orientation.Horizontal)
            {
                mc_Track = Properties.Resources.Track;
                mc_TrackStart = Properties.Resources.TrackStart;
                // The cap is centred on the cross axis; for example, Height 30 with a 10-pixel cap
                // gives y = 10.
                mc_TrackStartPos = new Point(0, (Height - mc_TrackStart.Height) / 2);
                mc_TrackEnd = Properties.Resources.TrackEnd;
                mc_TrackEndPos = new Point(Width - mc_TrackEnd.Width, (Height - mc_TrackStart.Height) / 2);
                mc_SliderImage = Properties.Resources.Slider_24;
                // The usable range excludes both caps, so the end cap starts exactly at
                // mc_PixelOffset + mc_PixelRange.
                mc_PixelRange = Width - (m_StartImage.Width + m_EndImage.Width);
            }
            else
            {
                mc_Track = Properties.Resources.TrackH;
                mc_TrackStart = Properties.Resources.TrackStartH;
                mc_TrackStartPos = new Point((Width - mc_TrackStart.Width) / 2, 0);
                mc_TrackEnd = Properties.Resources.TrackEndH;
                mc_TrackEndPos = new Point((Width - mc_TrackStart.Width) / 2, Height - mc_TrackEnd.Height);
                mc_SliderImage = Properties.Resources.SliderH_24;
                mc_PixelRange = Height - (m_StartImage.Width + m_EndImage.Width);
            }
            

            mc_SliderSize = new Size(mc_SliderImage.Width, mc_SliderImage.Height);

            mc_PixelOffset = m_StartImage.Width;

            int range = Maximum - Minimum;
            // Both ends are included: range 100 with TickFrequency 10 gives 11 ticks. The array is
            // twice that size, with the first half for top/left ticks and the second half for
            // bottom/right ticks at the same index offset.
            int numLines = range / TickFrequency + 1;
            mc_Lines = new Line[numLines * 2];

            int imageOffset = m_StartImage.Width;
            // unit is pixels per value step; with 200 pixels over range 100, unit is 2, and intv
            // at TickFrequency 10 is 20 pixels between ticks.
            float unit = (float)mc_PixelRange / (float)range;
            if (Orientation == Orientation.Vertical)
            {
                unit = (float)mc_PixelRange / (float)range;
            }
            float intv = unit * TickFrequency;
            
            for (int i = 0; i < numLines; ++i)
            {
                mc_Lines[i] = new Line();
                mc_Lines[i + numLines] = new Line();

                // Each tick position is truncated separately from the start offset, so rounding
                // errors do not build up across ticks.
                int loc = imageOffset + (int)(intv * i);
                int y = 0;
                int y1 = TickLength;
                // y to y1 is a tick running in from the near edge; y2 to y3 runs in from the far
                // edge. Both are TickLength long.
                int y2 = Height;
                int y3 = Height - TickLength;

                if (Orientation == Orientation.Horizontal)
                {
                    if ((TickStyle == TickStyle.TopLeft) || (TickStyle == TickStyle.Both))
                    {
                        mc_Lines[i].p1 = new Point(loc, y);
                        mc_Lines[i].p2 = new Point(loc, y1);
                        mc_Lines[i].color = ForegroundColor;
                    }

                    if ((TickStyle == TickStyle.BottomRight) || (TickStyle == TickStyle.Both))
                    {
                        mc_Lines[i + numLines].p1 = new Point(loc, y2);
                        mc_Lines[i + numLines].p2 = new Point(loc, y3);
                        mc_Lines[i + numLines].color = ForegroundColor;
                    }
                }
                else
                {
                    // In vertical mode the far edge is Width and the point coordinates are
                    // swapped, so ticks run horizontally at each loc.
                    y2 = Width;
                    y3 = Width - TickLength;

                    if ((TickStyle == TickStyle.TopLeft) || (TickStyle == TickStyle.Both))
                    {
                        mc_Lines[i].p1 = new Point(y, loc);
                        mc_Lines[i].p2 = new Point(y1, loc);
                        mc_Lines[i].color = ForegroundColor;
                    }

                    if ((TickStyle == TickStyle.BottomRight) || (TickStyle == TickStyle.Both))
                    {
                        mc_Lines[i + numLines].p1 = new Point(y2, loc);
                        mc_Lines[i + numLines].p2 = new Point(y3, loc);
                        mc_Lines[i + numLines].color = ForegroundColor;
                    }
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Calculate();

            // Draw the indicator lines
            if ((mc_Lines != null) && (mc_Lines.Length > 1))
            {
                // Every entry is drawn in its own color, including the zero-length defaults left
                // for disabled sides.
                foreach (Line line in mc_Lines)
                {
                    e.Graphics.DrawLine(new Pen(line.color), line.p1, line.p2);
                }
            }

            // Draw the slider
            Point sliderPos = new Point(Value2Pixel((float)Value) - mc_SliderSize.Width / 2, Height / 4);
            // The slider image is centred on its value position along the track axis and placed a
            // quarter of the thickness in from the edge.
            if (Orientation == Orientation.Vertical)
            {
                sliderPos = new Point(Width / 4, Value2Pixel((float)Value) - mc_SliderSize.Height / 2);
            }

            // Draw the track start & end
            e.Graphics.DrawImage(mc_TrackStart, mc_TrackStartPos.X, mc_TrackStartPos.Y, mc_TrackStart.Width, mc_TrackStart.Height);

            // drawWidth is the tiling step along the track: the image's width when horizontal, its
            // height when vertical.
            int drawWidth = ((int)Orientation == (int)Orientation.Horizontal ? mc_Track.Width : mc_Track.Height);
            // drawHeight is the cross-axis offset that centres the track tiles, despite its name.
            int drawHeight = (Height - mc_Track.Height) / 2;
            if (Orientation == Orientation.Vertical)
            {
                drawHeight = (Width - mc_Track.Width) / 2;
            }

            // Tiles run until they cover mc_PixelRange. With range 200 and a 32-pixel tile, 7
            // tiles end 24 pixels past the range, and the end cap drawn afterwards covers that
            // overhang.
            for (int i = 0; i < mc_PixelRange; i+=drawWidth)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    e.Graphics.DrawImage(mc_Track, mc_PixelOffset + i, drawHeight, mc_Track.Width, mc_Track.Height);
                }
                else
                {
                    e.Graphics.DrawImage(mc_Track, drawHeight, mc_PixelOffset + i, mc_Track.Width, mc_Track.Height);
                }
            }

            e.Graphics.DrawImage(mc_TrackEnd, mc_TrackEndPos.X, mc_TrackEndPos.Y, mc_TrackEnd.Width, mc_TrackEnd.Height);
            
            // This matrix leaves RGB unchanged and scales alpha by 0.75, so the track shows
            // through the slider.
            ColorMatrix alphaMatrix = new ColorMatrix(new float[][] { new float[] { 1, 0, 0, 0, 0 }, new float[] { 0, 1, 0, 0, 0 }, new float[] { 0, 0, 1, 0, 0 }, new float[] { 0, 0, 0, 0.75f, 0 }, new float[] { 0, 0, 0, 0, 1 } });
            ImageAttributes imageAtt = new ImageAttributes();
            imageAtt.SetColorMatrix(alphaMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            // The slider is drawn last so it sits on top of the ticks and track.
            e.Graphics.DrawImage(mc_SliderImage, new Rectangle(sliderPos, mc_SliderSize), 0, 0, mc_SliderImage.Width, mc_SliderImage.Height, GraphicsUnit.Pixel, imageAtt);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Re-applying MinimumSize here keeps the minimum on the correct axis after Orientation
            // changes.
            if (Orientation == Orientation.Horizontal)
            {
                MinimumSize = new Size(m_StartImage.Width + m_EndImage.Width, 24);
            }
            else
            {
                MinimumSize = new Size(24, m_StartImage.Width + m_EndImage.Width);
            }
        }

        protected override void OnScroll(System.EventArgs e)
        {
            // Invalidate only queues a repaint; OnPaint then recalculates the layout and places
            // the slider at the new Value.
            Invalidate();
            base.OnScroll(e);
        }

        protected override void OnValueChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnValueChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // This repaints on every mouse move over the control, even without a button held.
            Invalidate();
            base.OnMouseMove(e);
        }
    }
}
