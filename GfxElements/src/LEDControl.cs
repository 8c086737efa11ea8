/*
 * Draws a round indicator light. The whole control is filled with a border-colored ellipse and
 * overlaid with a refraction image, then a smaller LED-colored ellipse inset by the border width
 * gets the same image on top. Setting any of the three properties repaints the control right away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GfxElements.Properties;

namespace GfxElements
{
    public class LEDControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private Color m_LEDColor = Color.Red;
        public Color LEDColor
        {
            get { return m_LEDColor; }
            set { m_LEDColor = value; Refresh(); }
        }
        private Color m_BorderColor = Color.Silver;
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Refresh(); }
        }
        private int m_BorderWidth = 2;
        public int BorderWidth
        {
            get { return m_BorderWidth; }
            // The value is not range-checked: on the default 128 by 128 size, a width of 64 leaves
            // an empty inner ellipse.
            set { m_BorderWidth = value; Refresh(); }
        }

        public LEDControl()
        {
            InitializeComponent();
            // Double buffering paints off-screen first, which avoids flicker on each redraw.
            DoubleBuffered = true;
            BackColor = Color.Transparent;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rFull = new Rectangle(0, 0, Width, Height);
            e.Graphics.FillEllipse(new SolidBrush(m_BorderColor), rFull);
            e.Graphics.DrawImage(Resources.ledrefract, rFull);
            // For example, a control 128 wide with a border width of 2 gets an inner rectangle at
            // x 2 that is 124 wide.
            Rectangle rInner = new Rectangle(m_BorderWidth, m_BorderWidth, Width - m_BorderWidth * 2, Height - m_BorderWidth * 2);
            e.Graphics.FillEllipse(new SolidBrush(m_LEDColor), rInner);
            e.Graphics.DrawImage(Resources.ledrefract, rInner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LEDControl";
            Size = new Size(128, 128);
            ResumeLayout(false);
        }
    }
}
