/*
 * Lists MDI child forms that the caller adds through Clear and AddWindow before showing the
 * dialog. On OK or double-click it brings the selected form to the front, restoring it first if it
 * is minimized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Lists the open MDI child windows; the chosen one is activated.
    /// </summary>
    public class frmWindowOverview : Form
    {
        private ListBox lbWindows = new ListBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmWindowOverview()
        {
            this.Text = "Windows";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 300);
            lbWindows.SetBounds(12, 12, 336, 240);
            // The list holds the Form objects themselves. DisplayMember shows each form's caption,
            // while btnOK_Click gets back the Form.
            lbWindows.DisplayMember = "Text";
            lbWindows.DoubleClick += new EventHandler(btnOK_Click);
            btnOK.SetBounds(192, 263, 75, 25);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.SetBounds(273, 263, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lbWindows, btnOK, btnCancel });
        }

        public void Clear()
        {
            lbWindows.Items.Clear();
        }

        public void AddWindow(Form window)
        {
            lbWindows.Items.Add(window);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Form window = lbWindows.SelectedItem as Form;
            if (window != null)
            {
                // A minimized child is set back to Normal before activation so that it becomes
                // visible.
                if (window.WindowState == FormWindowState.Minimized)
                {
                    window.WindowState = FormWindowState.Normal;
                }
                window.Activate();
            }
            // The dialog closes with OK even when nothing was selected, and then no window is
            // touched.
            this.DialogResult = DialogResult.OK;
        }
    }
}
