using System;
using System.Drawing;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Dialog to create a new project or to edit the project data (name, location, begin and end);
	/// it wraps the ProjectControl like the trainer and trainee input forms wrap theirs.
	/// </summary>
	public class ProjectInputForm : Form, IEcoObjectForm
	{
		private ProjectControl pcProject;
		private FlowLayoutPanel flpButtons;
		private Button btnOK;
		private Button btnCancel;
		private bool m_IsEditMode = false;

		public ProjectInputForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the project that the dialog edits.
		/// </summary>
		public Project Project
		{
			get { return (Project)pcProject.BaseObject; }
			set { pcProject.BaseObject = value; }
		}

		/// <summary>
		/// Gets or sets whether an existing project is edited; then its folder and file follow a
		/// changed name, location or begin.
		/// </summary>
		public bool IsEditMode
		{
			get { return m_IsEditMode; }
			set { m_IsEditMode = value; }
		}

		private void ProjectInputForm_Load(object sender, EventArgs e)
		{
			btnOK.Enabled = pcProject.Validate();
		}

		private void pcProject_InputChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = pcProject.Validate();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Project project = Project;
			string location = project == null ? "" : project.Name + " " + project.Location;
			DateTime start = project == null ? DateTime.MinValue : project.StartTime;

			pcProject.Accept();
			project = Project;

			if (m_IsEditMode && project != null && (project.Name + " " + project.Location != location || project.StartTime != start))
			{
				project.ChangeSaveParams(project.Name + " " + project.Location, project.StartTime);
			}
		}

		#region IEcoObjectForm Members

		public IEcoObject BaseObject
		{
			get { return pcProject.BaseObject; }
			set { pcProject.BaseObject = value; }
		}

		public void SetLanguage()
		{
			pcProject.SetLanguage();
		}

		#endregion

		private void InitializeComponent()
		{
			this.pcProject = new ProjectControl();
			this.flpButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.flpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pcProject
			// 
			this.pcProject.Dock = DockStyle.Fill;
			this.pcProject.Name = "pcProject";
			this.pcProject.TabIndex = 0;
			this.pcProject.InputChanged += new EventHandler(this.pcProject_InputChanged);
			// 
			// flpButtons
			// 
			this.flpButtons.Controls.Add(this.btnCancel);
			this.flpButtons.Controls.Add(this.btnOK);
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Height = 34;
			this.flpButtons.Name = "flpButtons";
			this.flpButtons.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// ProjectInputForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(420, 170);
			this.Controls.Add(this.pcProject);
			this.Controls.Add(this.flpButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectInputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Project";
			this.Load += new EventHandler(this.ProjectInputForm_Load);
			this.flpButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
