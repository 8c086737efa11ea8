/*
 * A WinForms user control that draws a horizontal bar chart: each value gets one row, with a text
 * label on the left and a gradient bar whose length is the value taken as a fraction of the row's
 * bar slot. SetValue grows the parallel value, label and color lists up to the given index and
 * then calls CalculateLayout. CalculateLayout measures the labels, resizes the font with
 * AppropriateFont and fills the label, bar-slot and value-text position lists. OnPaint then uses
 * CalculateBars to scale each slot by its value. The lists are read by the same index, so they
 * must stay the same length; layout is recomputed only by SetValue and OnResize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ColorBarsLib
{
    public class ColorBars : UserControl
    {       
        /// <summary>
        /// Top-left points where each row's label is drawn, rebuilt by CalculateLayout.
        /// </summary>
        private Collection<Point> m_TextPos = new Collection<Point>();
        /// <summary>
        /// Points where each value's text is drawn when ShowValue is set, right-aligned in
        /// CalculateLayout.
        /// </summary>
        private Collection<Point> m_ValuePos = new Collection<Point>();
        
        /// <summary>
        /// Full-width bar slot for each row; CalculateBars shortens these by value, and OnMouseMove
        /// hit-tests against the full slots.
        /// </summary>
        private Collection<Rectangle> m_BarLayout = new Collection<Rectangle>();

        /// <summary>
        /// Indices whose label and value are drawn in bold; duplicates are never added.
        /// </summary>
        private Collection<int> m_MarkedIndex = new Collection<int>();
        
        /// <summary>
        /// Colors handed out to entries that SetValue adds, cycling by index modulo the 12 entries.
        /// </summary>
        private Color[] m_DefaultColors = { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Lime, Color.LightSkyBlue,  Color.Maroon, Color.Olive, Color.RoyalBlue,  Color.Purple, Color.PaleGreen, Color.MediumSlateBlue };

        ToolTip m_ToolTip;

        private Collection<Color> m_Colors = new Collection<Color>();
        [Description("Sets or gets the bar colors")]
        public Collection<Color> Colors
        {
            get { return m_Colors; }
            set { m_Colors = value; }
        }
        private Collection<string> m_Labels = new Collection<string>();
        [Description("Sets or gets the label text for the value collection")]
        public Collection<string> Labels
        {
            get { return m_Labels; }
            set { m_Labels = value; }
        }
        private Collection<float> m_Values = new Collection<float>();
        [Description("Indexer to value collection")]
        public float this[int index]
        {
            // A NaN value reads as 0, so it paints as an empty bar; an index past the end throws
            // from the collection.
            get { if (!float.IsNaN(m_Values[index])) return m_Values[index] ; else return(0); }
            // The setter does not grow the list; SetValue is the call that appends missing
            // entries.
            set { m_Values[index] = value; }
        }
        
        private string m_ValueFormat = "P";
        [Description("sets or gets the ToString-Format of the value output")]
        public string ValueFormat
        {
            get { return m_ValueFormat; }
            set { m_ValueFormat = value; }
        }
        bool m_ShowValue = false;
        [Description("sets or gets the visibility of the values")]
        public bool ShowValue
        {
            get { return (m_ShowValue); }
            set { m_ShowValue = value; }
        }

        [Description("Creates a new ColorBars control")]	
        public ColorBars()
        {
            // Double buffering and user paint let OnPaint draw the whole control without flicker.
            this.m_ToolTip = new ToolTip();
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }
        public void MarkIndex(int index)
        {
            // The index is not checked against the values, and marks are kept after ClearValues.
            if (!m_MarkedIndex.Contains(index)) m_MarkedIndex.Add(index);
        }
        public void UnmarkIndex(int index)
        {
            if (m_MarkedIndex.Contains(index)) m_MarkedIndex.Remove(index);
        }
        public void ClearMarks()
        {
            m_MarkedIndex.Clear();
        }
        public void ClearValues()
        {
            // Empties every parallel list but not the marks; nothing is invalidated here, so the
            // old chart stays on screen until the next paint.
            m_Values.Clear();
            m_Labels.Clear();
            m_Colors.Clear(); 
            m_TextPos.Clear();
            m_BarLayout.Clear();
            m_ValuePos.Clear();
        }
        [Description("Sets a value at specified index")]
        public void SetValue(int index, float value)
        {
            try
            {
                // Entries are appended for each position from Count up to index. For example, with
                // Count 3 and index 5, the entries at 3, 4 and 5 are added with value 0 and labels
                // "3", "4" and "5".
                if (index + 1 >= this.m_Values.Count)
                {
                    int j = 0;
                    for (int i = 0; i < index + 1; i++)
                    {
                        if (i >= this.m_Values.Count)
                        {
                            this.m_Values.Add(0);
                            this.m_Labels.Add(i.ToString());
                            this.m_Colors.Add(m_DefaultColors[j]);
                        }
                        // j advances for existing entries too, so the color always equals index
                        // modulo 12; index 13 gets the second color, Green.
                        j += 1;
                        if (j == m_DefaultColors.Length)
                            j = 0;
                    }
                }
                this[index] = value;
                
            }
            catch (System.Exception ex)
            {
                // Errors are reported in a message box, and the layout below is still
                // recalculated.
                MessageBox.Show(ex.Message, "ColorBars:SetValue(" + index + ", " + value + ")");
            }
            this.CalculateLayout();
        }
        [Description("Sets a label for specified index")]
        public void SetValueLabel(int index, string label)
        {
            try
            {
                // A new label is not measured until the next SetValue or resize, so a longer label
                // can overlap its bar.
                m_Labels[index] = label;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "ColorBars:SetValueLabel(" + index + ", " + label + ")");
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The tooltip replaces the drawn value text; it formats the stored value directly, so
            // a NaN is shown as NaN, not 0.
            if (!m_ShowValue) 
                for (int i = 0; i < m_BarLayout.Count; i++)
                {
                    if (this.m_BarLayout[i].Contains(e.Location))
                    {
                        this.m_ToolTip.Show(m_Values[i].ToString(m_ValueFormat), this, e.X - 16, e.Y - 16, 2000);
                        break;
                    }
                }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalculateLayout();
            this.Refresh();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            LinearGradientBrush lgb;
            // Bars are rescaled on every paint, so values changed through the indexer show up
            // without a re-layout.
            Rectangle[] bars = this.CalculateBars();

            try
            {
                for (int i = 0; i < bars.Length; i++)
                {
                    // A value of 0 gives a width of minus Padding.Right, so that bar is skipped,
                    // but its label is still drawn.
                    if (bars[i].Width > 0)
                    {
                        lgb = new LinearGradientBrush(bars[i], Color.Black, Color.White, LinearGradientMode.Vertical);
                        // The bar fades vertically from black at the edges to its color over the
                        // middle band, from 35% to 65% of its height.
                        Color[] c = { Color.Black, m_Colors[i], m_Colors[i], Color.Black };
                        float[] p = { 0.0f, 0.35f,0.65f, 1.0f };
                        ColorBlend cb = new ColorBlend();
                        cb.Colors = c;
                        cb.Positions = p; 
                        lgb.InterpolationColors = cb;
                        e.Graphics.FillRectangle(lgb, bars[i]);
                    }
                    Font f = this.Font;
                    if (m_MarkedIndex.Contains(i)) f = new Font(this.Font, FontStyle.Bold);
                    e.Graphics.DrawString(m_Labels[i], f, new SolidBrush(this.ForeColor), m_TextPos[i].X, m_TextPos[i].Y);
                    if (m_ShowValue)
                    {
                        e.Graphics.DrawString(this[i].ToString(m_ValueFormat), f, new SolidBrush(this.ForeColor), m_ValuePos[i].X, m_ValuePos[i].Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "ColorBars:OnPaint()");
            } 
        }
        
        private Rectangle[] CalculateBars()
        {
            // If the value count differs from the layout count, the array keeps its empty
            // rectangles and no bars are drawn.
            Rectangle[] res = new Rectangle[m_BarLayout.Count];
            if (m_BarLayout.Count > 0)
            {
                if (m_Values.Count== m_BarLayout.Count)
                {
                    try
                    {
                        for (int i = 0; i < m_Values.Count; i++)
                        {
                            // For a slot 100 pixels wide, a value of 0.5 and right padding 3, the
                            // bar is 100*0.5-3 = 47 pixels wide.
                            res[i] = new Rectangle(m_BarLayout[i].Left, m_BarLayout[i].Top, (int)((float)m_BarLayout[i].Width * this[i]) - this.Padding.Right, m_BarLayout[i].Height);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, "ColorBars:CalculateBars()");
                    }
                }
            }
            return res;
        }
        private void CalculateLayout()
        {
            // With no values the previous layout is kept.
            if (m_Values.Count == 0) return;
            try
            {
                Graphics g = this.CreateGraphics();
                SizeF textext = new Size(0, 0);
                string longest = "";
                int i = 0;
                // Finds the widest label, which drives the font fit, and the tallest label height,
                // which is the fallback row height.
                while (i < m_Labels.Count)
                {
                    SizeF mstr = g.MeasureString(m_Labels[i], this.Font);
                    if (mstr.Width > textext.Width)
                    {
                        textext.Width = mstr.Width;
                        longest = m_Labels[i];
                    }
                    if (mstr.Height > textext.Height) textext.Height = mstr.Height;
                    i++;
                }

                SizeF extent = new SizeF(textext.Width,textext.Height);
                // The fit cell is a third of the control's width by one row's height. For example,
                // Height 153, bottom padding 3 and 3 values give (153-9)/3+3 = 51.
                Size layoutsize = new Size(this.Width / 3, (this.Height - this.Padding.Bottom * m_Values.Count) / m_Values.Count + this.Padding.Bottom);
                try
                {
                    // Replaces the control's own Font with a size between 5 and 10; if this
                    // throws, the extent measured above is kept.
                    this.Font = ColorBars.AppropriateFont(g, 5, 10, layoutsize, longest, this.Font, out extent);
                }
                catch (System.Exception)
                {
                }
                m_TextPos.Clear();
                m_BarLayout.Clear();
                m_ValuePos.Clear();
                for (i = 0; i < m_Values.Count; i++)
                {
                    m_TextPos.Add(new Point(this.Padding.Left, this.Padding.Top + (int)((float)i * extent.Height)));
                    // The slot starts after the widest label plus left padding and runs to the
                    // right edge minus right padding; its height leaves a gap of Padding.Bottom
                    // before the next row.
                    m_BarLayout.Add(new Rectangle(m_TextPos[i].X + (int)extent.Width + this.Padding.Left, this.Padding.Top + (int)((float)i * extent.Height), this.Width - (m_TextPos[i].X + (int)extent.Width + this.Padding.Right), ((int)extent.Height - this.Padding.Bottom)));
                    SizeF strext = g.MeasureString(m_Values[i].ToString(m_ValueFormat), this.Font);
                    // Each value's text is measured in the new font so that it ends Padding.Left
                    // pixels from the right edge.
                    m_ValuePos.Add(new Point(this.Width - ((int)strext.Width + this.Padding.Left), this.Padding.Top + (int)((float)i * extent.Height)));
                }
                g.Dispose();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "ColorBars:CalculateLayout()");
            }
        }
        public static Font AppropriateFont(Graphics g, float minFontSize, float maxFontSize, Size layoutSize, string s, Font f, out SizeF extent)
        {
            // Equal bounds force that exact size, which is then returned after measuring.
            if (maxFontSize == minFontSize)
            {
                f = new Font(f.FontFamily, minFontSize, f.Style);
            }
            
            extent = g.MeasureString(s, f);
            
            // A maximum below the minimum returns the given font unchanged, with only the extent
            // measured.
            if (maxFontSize <= minFontSize)
                return f;

            float hRatio = layoutSize.Height / extent.Height;
            float wRatio = layoutSize.Width / extent.Width;
            // The smaller ratio makes the text fit both ways. For example, an extent of 60x15 at
            // size 8 in a 50x51 cell gives ratios 0.83 and 3.4, so the new size is 8*0.83 ≈ 6.7.
            float ratio = (hRatio < wRatio) ? hRatio : wRatio;
            
            float newSize = f.Size * ratio;

            if (newSize < minFontSize)
                newSize = minFontSize;
            else if (newSize > maxFontSize)
                newSize = maxFontSize;

            f = new Font(f.FontFamily, newSize, f.Style);

            // The extent is measured again so the caller gets the size for the font it receives.
            extent = g.MeasureString(s, f);
            
            return f;
        }
        /// <summary>
        /// Sets a 3-pixel padding on every side and a 150x153 default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ColorBars";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(150, 153);
            this.ResumeLayout(false);
        }

    }
}
