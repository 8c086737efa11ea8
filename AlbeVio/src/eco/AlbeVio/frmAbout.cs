/*
 * Shows a fixed-size modal box with the product name, the version of the executing assembly and
 * the company name, each after its localized label, closed by OK or Enter.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Info > Program: product name, version and company of the running program.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            this.Text = Application.ProductName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 130);
            Label lblInfo = new Label();
            lblInfo.SetBounds(12, 12, 336, 70);
            // Labels are joined to their values with no separator added here. The version comes
            // from the assembly's metadata rather than from Application.ProductVersion.
            lblInfo.Text = PribeVo.Resources.AlbeVio_Strings.ProductNameLabel + Application.ProductName + "\n"
                + PribeVo.Resources.AlbeVio_Strings.VersionLabel + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\n"
                + PribeVo.Resources.AlbeVio_Strings.CompanyNameLabel + Application.CompanyName;
            Button btnOK = new Button();
            btnOK.SetBounds(273, 95, 75, 25);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = btnOK;
            this.Controls.AddRange(new Control[] { lblInfo, btnOK });
        }
    }
}
