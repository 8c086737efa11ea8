/*
 * Builds one read-only text block at construction and shows it in a resizable window closed by
 * Close or Escape. The text lists the operating system, runtime, machine, processor count,
 * cultures and primary screen size, then the program assembly and every assembly it references.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Info > System: the operating system, runtime and program assemblies.
    /// </summary>
    public class frmInfoSystem : Form
    {
        public frmInfoSystem()
        {
            this.Text = "System";
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(480, 360);
            TextBox txtInfo = new TextBox();
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = ScrollBars.Vertical;
            txtInfo.Dock = DockStyle.Fill;
            // The text is assembled once, so values that change while the window is open, such as
            // the screen size, are not refreshed.
            string info = "Operating system: " + Environment.OSVersion.ToString() + "\r\n"
                + "64 bit: " + Environment.Is64BitOperatingSystem + "\r\n"
                + "Runtime: " + Environment.Version.ToString() + "\r\n"
                + "Machine: " + Environment.MachineName + "\r\n"
                + "Processors: " + Environment.ProcessorCount + "\r\n"
                + "Culture: " + CultureInfo.CurrentCulture.Name + " / " + CultureInfo.CurrentUICulture.Name + "\r\n"
                + "Screen: " + Screen.PrimaryScreen.Bounds.Size.ToString() + "\r\n\r\n";
            Assembly a = Assembly.GetExecutingAssembly();
            info += a.GetName().Name + ": " + a.GetName().Version.ToString() + "\r\n";
            // GetReferencedAssemblies reports the versions recorded as references at build time,
            // not necessarily the versions actually loaded.
            foreach (AssemblyName aname in a.GetReferencedAssemblies())
            {
                info += aname.Name + ": " + aname.Version.ToString() + "\r\n";
            }
            txtInfo.Text = info;
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnClose;
            // Docking is laid out from the last-added control backwards. The button therefore
            // takes the bottom strip first and the text box fills the rest; swapping these Add
            // calls would let the text box cover the whole client area.
            this.Controls.Add(txtInfo);
            this.Controls.Add(btnClose);
        }
    }
}
