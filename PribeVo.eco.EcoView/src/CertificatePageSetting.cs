/*
 * Shows a small page preview, shaped like the printer's paper, where the user clicks one of six
 * cells to place a logo on a certificate. Resizing the control re-centres the picture box at the
 * paper's aspect ratio. Painting and clicking both rebuild the same six-cell grid from the picture
 * box's current size, so a clicked index is exactly the cell drawn there. The chosen cells live in
 * static members of Certificate rather than in this control. A click sets the custom logo's cell
 * when CustomImagePath is non-empty, otherwise the built-in logo's cell.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PribeVo.eco.EcoView
{
    internal class CertificatePageSetting : UserControl
    {
        private PrinterSettings m_PrinterSettings = null;
        private PageSettings m_PageSettings = null;
        /// <summary>
        /// Paper width divided by height, set once in the constructor and used by the resize
        /// handler to shape the preview.
        /// </summary>
        private double m_PageAspect = 0;
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbPageSetting;
        /// <summary>
        /// Only its emptiness matters here: when non-empty, clicks and the green marker refer to
        /// the custom logo layout.
        /// </summary>
        private string m_CustomImagePath = "";

        public bool HideQuameRenLogo
        {
            get
            {
                return Certificate.HideMDLogo;
            }
            set
            {
                Certificate.HideMDLogo = value;
                // Repaints so the preview shows the change at once.
                this.Refresh();
            }
        }

        public string CustomImagePath
        {
            get 
            {
                return m_CustomImagePath;
            }
            set 
            {
                m_CustomImagePath = value;
                // Expects a non-null value, since Length is read; clearing the path also moves the
                // built-in logo back to the top-left cell.
                if (m_CustomImagePath.Length == 0)
                {
                    // reset to default layout
                    Certificate.LogoLayout = Certificate.LogoImageLayout.TopLeft;
                }
            }
        }

        public CertificatePageSetting()
        {
            m_PrinterSettings = new PrinterSettings();
            m_PageSettings = new PageSettings();
            
            InitializeComponent();

            m_PageSettings.PrinterSettings = m_PrinterSettings;
            if (m_PageSettings.PrinterSettings != null && PrinterSettings.InstalledPrinters.Count > 0)
            {
                // Uses the default printer's paper size; with no printer installed, the A4 ratio
                // of about 0.707 is used instead.
                m_PageAspect = (double)m_PageSettings.PaperSize.Width / (double)m_PageSettings.PaperSize.Height;
            }
            else
            {
                // aspect for A4 paper
                m_PageAspect = 210 / 297.0;
            }
        }

        /// <summary>
        /// Routes to the picture box, so the image fills the page outline rather than the whole
        /// control.
        /// </summary>
        public Image BackgroundImage
        {
            get
            {
                return this.pbPageSetting.BackgroundImage;
            }
            set
            {
                this.pbPageSetting.BackgroundImage = value;
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public ImageLayout BackgroundImageLayout
        {
            get 
            {
                return this.pbPageSetting.BackgroundImageLayout;
            }
            set 
            {
                this.pbPageSetting.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// Handles the picture box's Paint event, so coordinates are within the picture box. The
        /// cells are the three columns of the top and bottom fifths, and the middle three rows hold
        /// no cell. Subtracting one keeps the right and bottom edges inside the box: at 115 by 142,
        /// cells are 38 by 28 and the bottom row spans y 112 to 140.
        /// </summary>
        private void CertificatePageSetting_Paint(object sender, PaintEventArgs e)
        {
            int cellWidth = (pbPageSetting.Width - 1) / 3;
            int cellHeight = (pbPageSetting.Height - 1) / 5;
            Rectangle[] gridCell = new Rectangle[6]
            {
                new Rectangle(0, 0, cellWidth, cellHeight),
                new Rectangle(cellWidth, 0, cellWidth, cellHeight),
                new Rectangle(cellWidth*2, 0, cellWidth, cellHeight),
                new Rectangle(0, cellHeight*4, cellWidth, cellHeight),
                new Rectangle(cellWidth, cellHeight*4, cellWidth, cellHeight),
                new Rectangle(cellWidth*2, cellHeight*4, cellWidth, cellHeight)
            };
            e.Graphics.DrawRectangles(Pens.Black, gridCell);
            if (Certificate.LogoLayout != Certificate.LogoImageLayout.None)
            {
                // The enum value is used directly as the cell index, so values 0 to 5 follow the
                // array order: top row left to right, then bottom row.
                e.Graphics.FillRectangle(Brushes.Blue, gridCell[(int)Certificate.LogoLayout]);
            }
            if (m_CustomImagePath.Length > 0)
            {
                // Drawn after the blue cell, so green shows when both logos share a cell.
                e.Graphics.FillRectangle(Brushes.Green, gridCell[(int)Certificate.CustomLogoLayout]);
            }
        }

        /// <summary>
        /// Fits the largest rectangle of the paper's aspect inside the control and centres it. At
        /// the default 282 by 252 with the A4 ratio, width becomes 252 × 0.707 = 178, height stays
        /// 252, and left is (282 − 178) / 2 = 52.
        /// </summary>
        private void CertificatePageSetting_Resize(object sender, EventArgs e)
        {
            int width = this.Width;
            int height = this.Height;
            int left = 0;
            int top = 0;

            if (this.Width > this.Height)
            {
                width = (int)((double)height * m_PageAspect);
                // If the paper is wider than the control can hold, width is clamped and height is
                // derived from it instead.
                if (width > this.Width)
                {
                    width = this.Width;
                    height = (int)((double)width / m_PageAspect);
                }
            }
            else if (this.Width < this.Height)
            {
                height = (int)((double)width / m_PageAspect);
                if (height > this.Height)
                {
                    height = this.Height;
                    width = (int)((double)height * m_PageAspect);
                }
            }
            else if (m_PageSettings.Landscape)
            {
                // For a square control, landscape paper keeps the full width and derives the
                // height, while portrait keeps the full height.
                height = (int)((double)width / m_PageAspect);
            }
            else
            {
                width = (int)((double)height * m_PageAspect);
            }

            left = (this.Width - width) / 2;
            top = (this.Height - height) / 2;

            // hanlde resizing
            this.SuspendLayout();
            pbPageSetting.Left = left;
            pbPageSetting.Top = top;
            pbPageSetting.Width = width;
            pbPageSetting.Height = height;
            this.ResumeLayout();
            // Cell sizes derive from the picture box size, so the grid has to be redrawn after
            // resizing.
            pbPageSetting.Refresh();
        }

        /// <summary>
        /// Rebuilds the same grid as the Paint handler; the two must stay identical so that a click
        /// maps to the cell drawn under it. A click outside all six cells changes nothing.
        /// </summary>
        private void pbPageSetting_MouseClick(object sender, MouseEventArgs e)
        {
            int cellWidth = (pbPageSetting.Width - 1) / 3;
            int cellHeight = (pbPageSetting.Height - 1) / 5;
            Rectangle[] gridCell = new Rectangle[6]
            {
                new Rectangle(0, 0, cellWidth, cellHeight),
                new Rectangle(cellWidth, 0, cellWidth, cellHeight),
                new Rectangle(cellWidth*2, 0, cellWidth, cellHeight),
                new Rectangle(0, cellHeight*4, cellWidth, cellHeight),
                new Rectangle(cellWidth, cellHeight*4, cellWidth, cellHeight),
                new Rectangle(cellWidth*2, cellHeight*4, cellWidth, cellHeight)
            };
            if (m_CustomImagePath.Length > 0)
            {
                // hanlde custom iamge layout
                for (int i = 0; i < gridCell.Length; i++)
                {
                    if (gridCell[i].Contains(e.Location))
                    {
                        // The cell index becomes the enum value, which is the reverse of the cast
                        // in the Paint handler.
                        Certificate.CustomLogoLayout = (Certificate.LogoImageLayout)i;
                        pbPageSetting.Refresh();
                        return;
                    }
                }
            }
            else
            {
                // hanlde MD logo layout
                for (int i = 0; i < gridCell.Length; i++)
                {
                    if (gridCell[i].Contains(e.Location))
                    {
                        Certificate.LogoLayout = (Certificate.LogoImageLayout)i;
                        pbPageSetting.Refresh();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Releases designer components only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the picture box, attaches its Paint and MouseClick handlers and the control's
        /// Resize handler, and sets the starting sizes used in the resize example above.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbPageSetting = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPageSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // pbPageSetting
            // 
            this.pbPageSetting.BackColor = Color.White;
            this.pbPageSetting.BackgroundImageLayout = ImageLayout.Zoom;
            this.pbPageSetting.BorderStyle = BorderStyle.FixedSingle;
            this.pbPageSetting.Cursor = Cursors.Hand;
            this.pbPageSetting.Location = new Point(8, 8);
            this.pbPageSetting.Margin = new Padding(0);
            this.pbPageSetting.Name = "pbPageSetting";
            this.pbPageSetting.Size = new Size(115, 142);
            this.pbPageSetting.TabIndex = 1;
            this.pbPageSetting.TabStop = false;
            this.pbPageSetting.MouseClick += new MouseEventHandler(this.pbPageSetting_MouseClick);
            this.pbPageSetting.Paint += new PaintEventHandler(this.CertificatePageSetting_Paint);
            // 
            // CertificatePageSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pbPageSetting);
            this.Name = "CertificatePageSetting";
            this.Size = new Size(282, 252);
            this.Resize += new EventHandler(this.CertificatePageSetting_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbPageSetting)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
