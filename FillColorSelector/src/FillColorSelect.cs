/*
 * A user control that pairs a color button with a label showing the RGB values, and keeps the
 * chosen color only in the button's BackColor. Clicking the button opens a color dialog; clicking
 * the label also toggles selection first. Any change to that BackColor, whether from the dialog,
 * the Color setter or the constructor, runs btnColor_BackColorChanged, which rewrites the label
 * and raises ColorChanged. IsSelected switches to highlight colors, and the hover handlers repaint
 * only while the control is not selected. FromString and ToString convert the RGB color to and
 * from "{R=x;G=y;B=z}" text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FillColorSelector
{
    /// <summary>
    /// A color select control
    /// </summary>
    public partial class FillColorSelect : UserControl
    {
        /// <summary>
        /// Backing field for IsSelected; the hover handlers read it directly so that hovering never
        /// overwrites the highlight colors.
        /// </summary>
        private bool m_IsSelected = false;

        /// <summary>
        /// Triggers when the color changes
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// If selected, then the droplist element has been clicked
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
                // Deselecting restores SystemColors.Control, the same color MouseLeave restores,
                // so hover and selection agree on the resting look.
                if (m_IsSelected)
                {
                    this.BackColor = System.Drawing.SystemColors.Highlight;
                    lblColor.ForeColor = System.Drawing.SystemColors.HighlightText;
                }
                else
                {
                    this.BackColor = System.Drawing.SystemColors.Control;
                    lblColor.ForeColor = System.Drawing.SystemColors.ControlText;
                }
            }
        }

        /// <summary>
        /// Gets the color selected by the user
        /// </summary>
        [Browsable(false)]
        public Color Color
        {
            get
            {
                // The button's background is the color's only storage; no separate field exists.
                return btnColor.BackColor;
            }
            set
            {
                btnColor.BackColor = value;
                // The label is written here as well because assigning an equal color raises no
                // BackColorChanged, so setting black on a new control would otherwise leave the
                // label's resource text.
                lblColor.Text = string.Format("R: {0} G: {1} B: {2}", btnColor.BackColor.R.ToString(),
                        btnColor.BackColor.G.ToString(), btnColor.BackColor.B.ToString());
            }
        }
     
        /// <summary>
        /// Gets the color selected by the user, as a Brush object
        /// </summary>
        [Browsable(false)]
        public Brush Brush
        {
            get
            {
                // Each get creates a new SolidBrush, which is IDisposable, so the caller owns it.
                return new SolidBrush(this.Color);
            }
        }

        /// <summary>
        /// Default Control Constructor
        /// </summary>
        public FillColorSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor of the FillColorSelect control
        /// </summary>
        /// <param name="color">Color value</param>
        public FillColorSelect(Color color) : this()
        {
            // If the color differs from the designer's black, this raises BackColorChanged, which
            // updates the label and fires ColorChanged; black leaves the label text unchanged.
            btnColor.BackColor = color;
        }

        private void FillSelect_MouseEnter(object sender, EventArgs e)
        {
            if (!m_IsSelected)
            {
                this.BackColor = System.Drawing.SystemColors.HotTrack;
            }
        }

        private void FillSelect_MouseLeave(object sender, EventArgs e)
        {
            if (!m_IsSelected)
            {
                this.BackColor = System.Drawing.SystemColors.Control;
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current color, and Cancel leaves the color unchanged.
            dlgColorSelect.Color = btnColor.BackColor;
            if (dlgColorSelect.ShowDialog() == DialogResult.OK)
            {
                // This assignment raises btnColor_BackColorChanged, which updates the label and
                // the event.
                btnColor.BackColor = dlgColorSelect.Color;
            }
        }

        private void btnColor_BackColorChanged(object sender, EventArgs e)
        {
            lblColor.Text = string.Format("R: {0} G: {1} B: {2}", btnColor.BackColor.R.ToString(),
                                btnColor.BackColor.G.ToString(), btnColor.BackColor.B.ToString());
            if (ColorChanged != null)
            {
                ColorChanged(this, new EventArgs());
            }
        }

        private void FillColorSelect_Resize(object sender, EventArgs e)
        {
            // Pins the height at 27 pixels, whatever size the resize asked for, and keeps the
            // requested width.
            this.Size = new Size(Width, 27);
        }

        private void FillColorSelect_Click(object sender, EventArgs e)
        {
            // The selection is toggled before the dialog opens, and Click is raised afterwards so
            // that a container can deselect the other elements.
            IsSelected = !IsSelected;
            btnColor_Click(sender, e);
            this.OnClick(e);
        }

        /// <summary>
        /// Converts a string containing the R=X;G=X;B=X format to a new FillColorSelect control
        /// </summary>
        /// <param name="text">String containing the R=X;G=X;B=X format</param>
        /// <returns>New FillColorSelect object</returns>
        public static FillColorSelect FromString(string text)
        {
            // Components start at 0, so text without braces and any missing or unknown key give
            // black. For example, "{R=255;b=10}" gives r=255, g=0, b=10, since keys are
            // upper-cased. Non-numeric values make Convert.ToInt32 throw, and values outside 0 to
            // 255 make Color.FromArgb throw.
            int r = 0, g = 0, b = 0;
            if (text.StartsWith("{") && text.EndsWith("}"))
            {
                foreach (string elem in text.Substring(1, text.Length - 2).Split(new char[] { ';' }))
                {
                    if (elem.Contains("="))
                    {
                        string[] sp = elem.Split(new char[] { '=' }, 2);
                        if (sp.Length > 1)
                        {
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
                    }
                }
            }
            return new FillColorSelect(Color.FromArgb(r, g, b));
        }

        /// <summary>
        /// Returns the string in the format: {R=X;G=X;B=X}
        /// </summary>
        /// <returns>String in format {R=X;G=X;B=X}</returns>
        public override string ToString()
        {
            // The output matches the format FromString reads, but alpha is not written, so a round
            // trip keeps only the RGB values.
            return "{" + string.Format("R={0};G={1};B={2}", btnColor.BackColor.R, btnColor.BackColor.G, btnColor.BackColor.B) + "}";
        }
    }
}
