// Stand-in for HtmlRenderer's WinForms HtmlPanel (see HtmlRender.cs): a scrolling panel whose Text is an
// HTML page; it shows the page's text as HtmlRender draws it, not a rendered page.
namespace TheArtOfDev.HtmlRenderer.WinForms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Scrolling panel showing the text of the HTML page set in <see cref="Text"/>.</summary>
    public class HtmlPanel : Panel
    {
        private string m_Html = "";
        private HtmlTextLayout m_Layout = HtmlTextLayout.Parse("");

        public HtmlPanel()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The HTML page; setting it shows the new page.</summary>
        public override string Text
        {
            get { return m_Html; }
            set
            {
                m_Html = value ?? "";
                m_Layout = HtmlTextLayout.Parse(m_Html);
                UpdateScrollSize();
                Invalidate();
            }
        }

        private void UpdateScrollSize()
        {
            using (Bitmap measure = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(measure))
            {
                float width = Math.Max(1, ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
                float height = m_Layout.Draw(g, PointF.Empty, width, false);
                AutoScrollMinSize = new Size(0, (int)Math.Ceiling(height));
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            UpdateScrollSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float width = Math.Max(1, ClientSize.Width);
            m_Layout.Draw(e.Graphics, new PointF(AutoScrollPosition.X, AutoScrollPosition.Y), width);
        }
    }
}
