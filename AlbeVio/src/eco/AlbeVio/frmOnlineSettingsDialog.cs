/*
 * Edits four settings of the shared AlbeVioBase instance: the service URL, the user name, the
 * password and the update check at start. The fields are filled from that instance when the dialog
 * is constructed and written back only when OK is pressed. Cancel or Escape leaves the instance
 * unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Settings of the online update service (car types): address, user, password and whether to
    /// check at start.
    /// </summary>
    public class frmOnlineSettingsDialog : Form
    {
        private TextBox txtURL = new TextBox();
        private TextBox txtUser = new TextBox();
        private TextBox txtPassword = new TextBox();
        private CheckBox chkCheckAtLaunch = new CheckBox();

        public frmOnlineSettingsDialog()
        {
            AlbeVioBase baseInst = AlbeVioBase.GetInstance();
            this.Text = "Online";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(400, 165);
            string[] labels = { "URL:", "User:", "Password:" };
            TextBox[] boxes = { txtURL, txtUser, txtPassword };
            // Lays out the three label and text box pairs in rows 30 pixels apart. For i = 2 the
            // label sits at y = 75 and its box at y = 72, three pixels above the label.
            for (int i = 0; i < boxes.Length; i++)
            {
                Label lbl = new Label();
                lbl.SetBounds(12, 15 + i * 30, 80, 20);
                lbl.Text = labels[i];
                boxes[i].SetBounds(100, 12 + i * 30, 288, 20);
                this.Controls.Add(lbl);
                this.Controls.Add(boxes[i]);
            }
            txtPassword.UseSystemPasswordChar = true;
            chkCheckAtLaunch.SetBounds(100, 100, 288, 20);
            chkCheckAtLaunch.Text = "Check for updates at start";
            txtURL.Text = baseInst.OnlineURL;
            txtUser.Text = baseInst.OnlineUsername;
            txtPassword.Text = baseInst.OnlinePassword;
            chkCheckAtLaunch.Checked = baseInst.CheckOnlineUpdateAtLaunch;
            Button btnOK = new Button();
            btnOK.SetBounds(232, 130, 75, 25);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            // OK carries both a DialogResult and a Click handler. The handler runs before the form
            // closes, so the values are copied back on every OK.
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.SetBounds(313, 130, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { chkCheckAtLaunch, btnOK, btnCancel });
        }

        /// <summary>
        /// Each value is assigned without any check, so an empty URL or user name is stored as
        /// typed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AlbeVioBase baseInst = AlbeVioBase.GetInstance();
            baseInst.OnlineURL = txtURL.Text;
            baseInst.OnlineUsername = txtUser.Text;
            baseInst.OnlinePassword = txtPassword.Text;
            baseInst.CheckOnlineUpdateAtLaunch = chkCheckAtLaunch.Checked;
        }
    }
}
