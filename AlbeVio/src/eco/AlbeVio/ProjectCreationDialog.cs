/*
 * Shows a prompt set through Message above a list of every *.tpr file found under the configured
 * data path. It closes with Retry to load the selected file, OK to create a new project, or
 * Cancel. The caller can check CountAvailableProjects before showing it and reads Project2Load
 * after a Retry result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Asked when data is read without an open project: load one of the saved projects under the
    /// data path (DialogResult.Retry, see Project2Load), create a new one (OK) or cancel.
    /// </summary>
    public class ProjectCreationDialog : Form
    {
        private Label lblMessage = new Label();
        private ListBox lbProjects = new ListBox();
        private Button btnLoad = new Button();
        private string[] m_Projects;

        public ProjectCreationDialog()
        {
            string dataPath = AlbeVioBase.GetInstance().DataPath;
            // The search descends into all subfolders. A data path that does not exist gives an
            // empty list instead of an exception, and CountAvailableProjects is then 0.
            m_Projects = Directory.Exists(dataPath) ? Directory.GetFiles(dataPath, "*.tpr", SearchOption.AllDirectories) : new string[0];

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(440, 260);
            lblMessage.SetBounds(12, 12, 416, 36);
            lbProjects.SetBounds(12, 52, 416, 160);
            foreach (string project in m_Projects)
            {
                lbProjects.Items.Add(project);
            }
            // Load is usable only while a row is selected, which keeps Project2Load non-null
            // whenever the dialog closes through that button.
            lbProjects.SelectedIndexChanged += delegate { btnLoad.Enabled = lbProjects.SelectedIndex >= 0; };
            // Double-click does what the Load button does: setting DialogResult closes the modal
            // dialog with Retry, under the same selection guard that enables Load.
            lbProjects.DoubleClick += delegate { if (lbProjects.SelectedIndex >= 0) { this.DialogResult = DialogResult.Retry; } };
            btnLoad.SetBounds(192, 223, 75, 25);
            btnLoad.Text = "Load";
            btnLoad.Enabled = false;
            btnLoad.DialogResult = DialogResult.Retry;
            Button btnNew = new Button();
            btnNew.SetBounds(273, 223, 75, 25);
            btnNew.Text = "New";
            btnNew.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.SetBounds(354, 223, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblMessage, lbProjects, btnLoad, btnNew, btnCancel });
        }

        /// <summary>Number of saved projects (*.tpr) found under the data path.</summary>
        public int CountAvailableProjects
        {
            get { return m_Projects.Length; }
        }

        public string Message
        {
            set { lblMessage.Text = value; }
        }

        /// <summary>The project file chosen to load.</summary>
        public string Project2Load
        {
            // Items are the full paths returned by Directory.GetFiles, so this yields a full file
            // path, or null when no row is selected.
            get { return lbProjects.SelectedItem as string; }
        }
    }
}
