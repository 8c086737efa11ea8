using System;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Progress window shown while projects are loaded: one bar for the files, one for the
    /// current file, and a Cancel button while cancelling is allowed.
    /// </summary>
    public class frmLoadProgress : Form
    {
        private Label lblMain = new Label();
        private ProgressBar pbMain = new ProgressBar();
        private Label lblSub = new Label();
        private ProgressBar pbSub = new ProgressBar();
        private Button btnCancel = new Button();
        private bool m_IsCanceled = false;

        public frmLoadProgress()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.ControlBox = false;
            this.ClientSize = new Size(400, 150);
            lblMain.SetBounds(12, 10, 376, 18);
            pbMain.SetBounds(12, 30, 376, 18);
            lblSub.SetBounds(12, 56, 376, 18);
            pbSub.SetBounds(12, 76, 376, 18);
            btnCancel.SetBounds(313, 110, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblMain, pbMain, lblSub, pbSub, btnCancel });
        }

        /// <summary>Enables or disables the Cancel button.</summary>
        public bool CanCancel
        {
            set { btnCancel.Enabled = value; }
        }

        /// <summary>True once the user pressed Cancel.</summary>
        public bool IsCanceled
        {
            get
            {
                Application.DoEvents();
                return m_IsCanceled;
            }
        }

        public string MainText
        {
            set { lblMain.Text = value; }
        }

        public string SubText
        {
            set { lblSub.Text = value; }
        }

        /// <summary>Percentage 0-100 of the whole load.</summary>
        public int MainProgress
        {
            set { pbMain.Value = Math.Max(0, Math.Min(100, value)); }
        }

        /// <summary>Percentage 0-100 of the current file.</summary>
        public int SubProgress
        {
            set { pbSub.Value = Math.Max(0, Math.Min(100, value)); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_IsCanceled = true;
        }
    }
}
