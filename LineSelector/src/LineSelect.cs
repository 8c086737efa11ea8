using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LineSelector
{
    /// <summary>
    /// A line style select control: colour, dash style and width of one pen. The line-style
    /// sibling of FillColorSelect; its text form is {R=X;G=X;B=X;DashStyle;Width}.
    /// </summary>
    public partial class LineSelect : UserControl
    {
        private bool m_IsSelected = false;
        private DashStyle m_DashStyle = DashStyle.Solid;

        /// <summary>
        /// Triggers when the color changes
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// Triggers when the dash style or the width changes
        /// </summary>
        public event EventHandler LineStyleChanged;

        /// <summary>
        /// If selected, then the element has been clicked
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
                if (m_IsSelected)
                {
                    this.BackColor = System.Drawing.SystemColors.Highlight;
                }
                else
                {
                    this.BackColor = System.Drawing.SystemColors.Control;
                }
                pnlPreview.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the line color
        /// </summary>
        [Browsable(false)]
        public Color Color
        {
            get
            {
                return btnColor.BackColor;
            }
            set
            {
                btnColor.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the dash style of the line
        /// </summary>
        [Browsable(false)]
        public DashStyle DashStyle
        {
            get
            {
                return m_DashStyle;
            }
            set
            {
                m_DashStyle = value;
                if (cmbDashStyle.Items.Contains(value))
                {
                    cmbDashStyle.SelectedItem = value;
                }
                OnLineStyleChanged();
            }
        }

        /// <summary>
        /// Gets or sets the line width
        /// </summary>
        [Browsable(false)]
        public float LineWidth
        {
            get
            {
                return (float)nudWidth.Value;
            }
            set
            {
                nudWidth.Value = Math.Max(nudWidth.Minimum, Math.Min(nudWidth.Maximum, (decimal)value));
            }
        }

        /// <summary>
        /// Gets the line as a Pen object
        /// </summary>
        [Browsable(false)]
        public Pen Pen
        {
            get
            {
                // Returns a new pen on every call; the caller owns it.
                Pen pen = new Pen(this.Color, this.LineWidth);
                pen.DashStyle = m_DashStyle;
                return pen;
            }
        }

        /// <summary>
        /// Default Control Constructor
        /// </summary>
        public LineSelect()
        {
            InitializeComponent();
            foreach (DashStyle style in new DashStyle[] { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot })
            {
                cmbDashStyle.Items.Add(style);
            }
            cmbDashStyle.SelectedItem = m_DashStyle;
        }

        /// <summary>
        /// Constructor of the LineSelect control
        /// </summary>
        /// <param name="pen">Pen whose color, dash style and width are shown</param>
        public LineSelect(Pen pen) : this()
        {
            btnColor.BackColor = pen.Color;
            this.DashStyle = pen.DashStyle;
            this.LineWidth = pen.Width;
        }

        private void OnLineStyleChanged()
        {
            pnlPreview.Invalidate();
            if (LineStyleChanged != null)
            {
                LineStyleChanged(this, new EventArgs());
            }
        }

        private void LineSelect_MouseEnter(object sender, EventArgs e)
        {
            if (!m_IsSelected)
            {
                this.BackColor = System.Drawing.SystemColors.HotTrack;
            }
        }

        private void LineSelect_MouseLeave(object sender, EventArgs e)
        {
            if (!m_IsSelected)
            {
                this.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            dlgColorSelect.Color = btnColor.BackColor;
            if (dlgColorSelect.ShowDialog() == DialogResult.OK)
            {
                btnColor.BackColor = dlgColorSelect.Color;
            }
        }

        private void btnColor_BackColorChanged(object sender, EventArgs e)
        {
            pnlPreview.Invalidate();
            if (ColorChanged != null)
            {
                ColorChanged(this, new EventArgs());
            }
        }

        private void cmbDashStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDashStyle.SelectedItem != null && (DashStyle)cmbDashStyle.SelectedItem != m_DashStyle)
            {
                m_DashStyle = (DashStyle)cmbDashStyle.SelectedItem;
                OnLineStyleChanged();
            }
        }

        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            OnLineStyleChanged();
        }

        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = this.Pen)
            {
                int y = pnlPreview.Height / 2;
                e.Graphics.DrawLine(pen, 2, y, pnlPreview.Width - 2, y);
            }
        }

        private void LineSelect_Resize(object sender, EventArgs e)
        {
            // The height is pinned, as in FillColorSelect; LineSelectorArray stacks by it.
            this.Size = new Size(Width, 27);
        }

        private void LineSelect_Click(object sender, EventArgs e)
        {
            // Toggle first, then raise Click so a containing LineSelectorArray can clear the
            // other selection.
            IsSelected = !IsSelected;
            this.OnClick(e);
        }

        /// <summary>
        /// Converts a string in the {R=X;G=X;B=X;DashStyle;Width} format to a new LineSelect control
        /// </summary>
        /// <param name="text">String in the {R=X;G=X;B=X;DashStyle;Width} format</param>
        /// <returns>New LineSelect object</returns>
        public static LineSelect FromString(string text)
        {
            // Missing parts give black, Solid and width 1. Keys are case-insensitive; the first
            // entry without "=" is the dash style name, the second the width.
            int r = 0, g = 0, b = 0;
            DashStyle dashStyle = DashStyle.Solid;
            float width = 1f;
            int position = 0;
            if (text.StartsWith("{") && text.EndsWith("}"))
            {
                foreach (string elem in text.Substring(1, text.Length - 2).Split(new char[] { ';' }))
                {
                    if (elem.Contains("="))
                    {
                        string[] sp = elem.Split(new char[] { '=' }, 2);
                        switch (sp[0].ToUpper())
                        {
                            case "R":
                                r = Convert.ToInt32(sp[1]);
                                break;
                            case "G":
                                g = Convert.ToInt32(sp[1]);
                                break;
                            case "B":
                                b = Convert.ToInt32(sp[1]);
                                break;
                        }
                    }
                    else
                    {
                        switch (position++)
                        {
                            case 0:
                                dashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), elem, true);
                                break;
                            case 1:
                                // Follows the current culture, as ToString does.
                                width = float.Parse(elem);
                                break;
                        }
                    }
                }
            }
            Pen pen = new Pen(Color.FromArgb(r, g, b), width);
            pen.DashStyle = dashStyle;
            return new LineSelect(pen);
        }

        /// <summary>
        /// Returns the string in the format: {R=X;G=X;B=X;DashStyle;Width}
        /// </summary>
        public override string ToString()
        {
            return "{" + string.Format("R={0};G={1};B={2};{3};{4}", btnColor.BackColor.R, btnColor.BackColor.G, btnColor.BackColor.B, m_DashStyle, this.LineWidth) + "}";
        }
    }
}
