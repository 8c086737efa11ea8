/*
 * Draws a circular dial in OnPaint from its property values, layer by layer: border ring, face,
 * gloss, range arcs, sub and main ticks with labels, markers, one needle per entry in Values, and
 * the hub. Later layers cover earlier ones. Every property setter calls Invalidate, so any change
 * repaints the whole dial. Scale positions come from Degree and OnCircle, and needle drawing is
 * handed to the GaugePointer object.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GaugeControl
{
    /// <summary>
    /// Round dial: border, face with gloss, ranges, main and sub ticks with labels, markers and one
    /// needle per value. All angles come from GaugeMath.Value2Degree, so ticks, ranges, markers
    /// and needles line up.
    /// </summary>
    public class Gauge : UserControl
    {
        /// <summary>
        /// Turning direction of the scale; the values are the direction factor GaugeMath expects.
        /// </summary>
        public enum CounterDirections
        {
            /// <summary>
            /// Degree passes this setting as an int, while GaugePointer.Draw receives the enum
            /// itself, so the scale and the needles use the same setting.
            /// </summary>
            CounterClockwise = -1,
            Clockwise = 1
        }

        private Color m_BorderColor = Color.Silver;
        [Category("Design")]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// Thickness of the ring between the control edge and the face. If it would leave a face
        /// radius of 2 or less, OnPaint ignores it and the face covers the whole dial.
        /// </summary>
        private float m_BorderWidth = 8f;
        [Category("Design")]
        public float BorderWidth
        {
            get { return m_BorderWidth; }
            set { m_BorderWidth = value; Invalidate(); }
        }

        /// <summary>
        /// Overwritten with the control's middle on every resize, so a value set here does not
        /// survive a later size change.
        /// </summary>
        private Point m_CenterLocation;
        [Category("Design")]
        public Point CenterLocation
        {
            get { return m_CenterLocation; }
            set { m_CenterLocation = value; Invalidate(); }
        }

        private bool m_DrawMarker = true;
        [Category("Behavior")]
        public bool DrawMarker
        {
            get { return m_DrawMarker; }
            set { m_DrawMarker = value; Invalidate(); }
        }

        private bool m_DrawRanges = true;
        [Category("Behavior")]
        public bool DrawRanges
        {
            get { return m_DrawRanges; }
            set { m_DrawRanges = value; Invalidate(); }
        }

        private float m_StartValue = 0f;
        [Category("Behavior")]
        public float StartValue
        {
            get { return m_StartValue; }
            set { m_StartValue = value; Invalidate(); }
        }

        private float m_EndValue = 100f;
        [Category("Behavior")]
        public float EndValue
        {
            get { return m_EndValue; }
            set { m_EndValue = value; Invalidate(); }
        }

        private float m_StartDegree = 45f;
        [Category("Design")]
        public float StartDegree
        {
            get { return m_StartDegree; }
            set { m_StartDegree = value; Invalidate(); }
        }

        private float m_EndDegree = 315f;
        [Category("Design")]
        public float EndDegree
        {
            get { return m_EndDegree; }
            set { m_EndDegree = value; Invalidate(); }
        }

        private CounterDirections m_CounterDirection = CounterDirections.Clockwise;
        [Category("Behavior")]
        public CounterDirections CounterDirection
        {
            get { return m_CounterDirection; }
            set { m_CounterDirection = value; Invalidate(); }
        }

        private float m_FontSpace = 12f;
        [Category("Design")]
        public float FontSpace
        {
            get { return m_FontSpace; }
            set { m_FontSpace = value; Invalidate(); }
        }

        private Color m_GaugeColor = Color.Black;
        [Category("Design")]
        public Color GaugeColor
        {
            get { return m_GaugeColor; }
            set { m_GaugeColor = value; Invalidate(); }
        }

        /// <summary>
        /// Percentage of white in the highlight. 70 gives alpha 178, and the gradient starts at
        /// half of that, 89, fading to fully clear. Values at or below 0 turn the gloss off.
        /// </summary>
        private float m_Glossiness = 70f;
        [Category("Design")]
        public float Glossiness
        {
            get { return m_Glossiness; }
            set { m_Glossiness = value; Invalidate(); }
        }

        private Color m_InnerColor = Color.Gray;
        [Category("Design")]
        public Color InnerColor
        {
            get { return m_InnerColor; }
            set { m_InnerColor = value; Invalidate(); }
        }

        private Color m_InnerBorderColor = Color.Gray;
        [Category("Design")]
        public Color InnerBorderColor
        {
            get { return m_InnerBorderColor; }
            set { m_InnerBorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// Value step between labelled main ticks. A step of 0 or less, or one that gives more than
        /// 1000 steps across the scale, suppresses them; SubInterval follows the same rule.
        /// </summary>
        private int m_MainInterval = 10;
        [Category("Behavior")]
        public int MainInterval
        {
            get { return m_MainInterval; }
            set { m_MainInterval = value; Invalidate(); }
        }

        private int m_SubInterval = 2;
        [Category("Behavior")]
        public int SubInterval
        {
            get { return m_SubInterval; }
            set { m_SubInterval = value; Invalidate(); }
        }

        private Color m_MainScaleColor = Color.White;
        [Category("Design")]
        public Color MainScaleColor
        {
            get { return m_MainScaleColor; }
            set { m_MainScaleColor = value; Invalidate(); }
        }

        private Color m_SubScaleColor = Color.LightBlue;
        [Category("Design")]
        public Color SubScaleColor
        {
            get { return m_SubScaleColor; }
            set { m_SubScaleColor = value; Invalidate(); }
        }

        private GaugeMarker[] m_Marker = new GaugeMarker[0];
        [Category("Design")]
        public GaugeMarker[] Marker
        {
            get { return m_Marker; }
            set { m_Marker = value; Invalidate(); }
        }

        private GaugeRange[] m_Ranges;
        [Category("Design")]
        public GaugeRange[] Ranges
        {
            get { return m_Ranges; }
            set { m_Ranges = value; Invalidate(); }
        }

        /// <summary>
        /// Hidden from the property grid. Setting it to null removes all needles but leaves the
        /// rest of the dial.
        /// </summary>
        private GaugePointer m_Pointer = new GaugePointer();
        [Browsable(false)]
        public GaugePointer Pointer
        {
            get { return m_Pointer; }
            set { m_Pointer = value; Invalidate(); }
        }

        private Collection<float> m_Values = new Collection<float>() { 0f };
        /// <summary>
        /// One needle per value. Never null and never empty, since callers write Values[0].
        /// </summary>
        [Category("Behavior")]
        public Collection<float> Values
        {
            get { return m_Values; }
            set
            {
                // The given collection is stored as it is, so later edits to it do not call
                // Invalidate. After changing values in place, the caller must refresh the control
                // itself.
                m_Values = value ?? new Collection<float>();
                if (m_Values.Count == 0)
                    m_Values.Add(0f);
                Invalidate();
            }
        }

        public Gauge()
        {
            // Painting only in WM_PAINT with double buffering keeps the dial from flickering.
            // ResizeRedraw repaints the whole control after a size change, not just the newly
            // exposed part.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
            Size = new Size(200, 200);
            m_CenterLocation = new Point(Width / 2, Height / 2);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_CenterLocation = new Point(Width / 2, Height / 2);
        }

        private float Degree(float value)
        {
            // Needles do not use this helper; GaugePointer.Draw gets the same scale parameters.
            // Changing one path without the other would put the needles out of line with the
            // ticks.
            return GaugeMath.Value2Degree(value, m_StartDegree, m_EndDegree, m_StartValue, m_EndValue, (int)m_CounterDirection);
        }

        private PointF OnCircle(float value, float radius, PointF center)
        {
            // Places a scale position on a circle of the given radius by handing
            // GaugeMath.RotatePoint the point (radius, 0), the centre and the value's angle.
            return GaugeMath.RotatePoint(new PointF(radius, 0f), center, Degree(value));
        }

        private float Clamp(float value)
        {
            float min = Math.Min(m_StartValue, m_EndValue), max = Math.Max(m_StartValue, m_EndValue);
            // Example: start 100 and end 0 give min 0 and max 100, so 120 becomes 100 and -5
            // becomes 0.
            return value < min ? min : (value > max ? max : value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            PointF center = m_CenterLocation;
            // The dial fills the largest circle around the centre that fits in the control.
            float outer = Math.Min(Math.Min(center.X, center.Y), Math.Min(Width - center.X, Height - center.Y)) - 1;
            if (outer <= 2)
                return;
            // With outer 99 and the default border of 8, the face radius is 91.
            float radius = outer - m_BorderWidth;
            if (radius <= 2)
                radius = outer;

            using (SolidBrush b = new SolidBrush(m_BorderColor))
                g.FillEllipse(b, center.X - outer, center.Y - outer, outer * 2, outer * 2);
            RectangleF face = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
            using (SolidBrush b = new SolidBrush(m_GaugeColor))
                g.FillEllipse(b, face);

            // Gloss: a white highlight over the upper half of the face, Glossiness percent opaque
            // at the top and fading out towards the middle.
            int alpha = (int)Math.Max(0, Math.Min(255, m_Glossiness * 255f / 100f));
            if (alpha > 0)
            {
                RectangleF gloss = new RectangleF(face.X + radius * 0.15f, face.Y + radius * 0.03f, radius * 1.7f, radius * 0.95f);
                using (LinearGradientBrush lb = new LinearGradientBrush(gloss, Color.FromArgb(alpha / 2, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                    g.FillEllipse(lb, gloss);
            }

            // Equal start and end values give no usable scale.
            if (m_EndValue != m_StartValue)
            {
                if (m_DrawRanges && m_Ranges != null)
                {
                    foreach (GaugeRange range in m_Ranges)
                    {
                        if (range == null)
                            continue;
                        // Width and Radiant are percentages of the face radius. The pen is centred
                        // on its path, so subtracting half the width puts the stroke's outer edge
                        // at Radiant percent. Example: radius 91, Width 10 and Radiant 90 give a
                        // 9.1-pixel pen on a path of radius 77.35, with the outer edge at 81.9.
                        float width = radius * range.Width / 100f;
                        float r = radius * range.Radiant / 100f - width / 2;
                        if (r <= 0 || width <= 0)
                            continue;
                        // Both ends are clamped to the scale and the sweep is the signed angle
                        // difference. A range running past the scale is cut at the scale's end,
                        // and a range wholly outside collapses to zero sweep and is skipped.
                        float start = Degree(Clamp(range.StartValue));
                        float sweep = Degree(Clamp(range.EndValue)) - start;
                        if (sweep == 0)
                            continue;
                        using (Pen p = new Pen(range.Color, width))
                            g.DrawArc(p, center.X - r, center.Y - r, r * 2, r * 2, start, sweep);
                    }
                }

                float tickOuter = radius * 0.95f;
                float span = Math.Abs(m_EndValue - m_StartValue);
                // The 1000-step cap bounds the loop. A span of 100 with SubInterval 2 gives 50
                // ticks, while a span of 5000 with the same step would give 2500, so no sub ticks
                // are drawn.
                if (m_SubInterval > 0 && span / m_SubInterval <= 1000)
                {
                    using (Pen p = new Pen(m_SubScaleColor, 1f))
                    {
                        // Sub ticks run from 95 to 100 percent of tickOuter, and main ticks from
                        // 88 percent. Main ticks are longer and are drawn over the sub ticks where
                        // values coincide.
                        for (float v = m_StartValue; v <= Math.Max(m_StartValue, m_EndValue); v += m_SubInterval)
                            g.DrawLine(p, OnCircle(v, tickOuter * 0.95f, center), OnCircle(v, tickOuter, center));
                    }
                }
                if (m_MainInterval > 0 && span / m_MainInterval <= 1000)
                {
                    using (Pen p = new Pen(m_MainScaleColor, 2f))
                    using (SolidBrush tb = new SolidBrush(ForeColor))
                    {
                        for (float v = m_StartValue; v <= Math.Max(m_StartValue, m_EndValue); v += m_MainInterval)
                        {
                            g.DrawLine(p, OnCircle(v, tickOuter * 0.88f, center), OnCircle(v, tickOuter, center));
                            string text = v.ToString("0");
                            SizeF size = g.MeasureString(text, Font);
                            // The label sits FontSpace pixels inside the main tick.
                            PointF at = OnCircle(v, tickOuter * 0.88f - m_FontSpace - Math.Max(size.Width, size.Height) / 2, center);
                            g.DrawString(text, Font, tb, at.X - size.Width / 2, at.Y - size.Height / 2);
                        }
                    }
                }

                if (m_DrawMarker && m_Marker != null)
                {
                    foreach (GaugeMarker marker in m_Marker)
                    {
                        if (marker == null)
                            continue;
                        // MarkerScaleLength is a percentage of the face radius measured inward
                        // from the rim; 20 draws the line from 0.8 to 1.0 radius. Marker values
                        // are clamped just like ranges.
                        using (Pen p = new Pen(marker.Color, 3f))
                            g.DrawLine(p, OnCircle(Clamp(marker.Value), radius * (1 - marker.MarkerScaleLength / 100f), center), OnCircle(Clamp(marker.Value), radius, center));
                    }
                }

                if (m_Pointer != null)
                {
                    foreach (float value in m_Values)
                    {
                        // A NaN value hides its needle while keeping its place in Values. Other
                        // values are clamped to the scale before drawing.
                        if (!float.IsNaN(value))
                            m_Pointer.Draw(g, radius, m_StartDegree, m_EndDegree, m_StartValue, m_EndValue, m_CounterDirection, center, Clamp(value));
                    }
                }
            }

            // The hub is drawn last so it covers the needle bases. It is 8 percent of the face
            // radius but at least 3 pixels, 7.28 for radius 91, and it is drawn even when the
            // scale is skipped.
            float hub = Math.Max(3f, radius * 0.08f);
            using (SolidBrush b = new SolidBrush(m_InnerColor))
                g.FillEllipse(b, center.X - hub, center.Y - hub, hub * 2, hub * 2);
            using (Pen p = new Pen(m_InnerBorderColor, 1f))
                g.DrawEllipse(p, center.X - hub, center.Y - hub, hub * 2, hub * 2);
        }
    }
}
