/*
 * A WinForms control that edits a Project's name, location, start time and end time, shows its
 * file in a row that collapses when there is none, and tells its parent about edits through
 * InputChanged. Assigning Project or BaseObject copies model values into the controls. Each
 * keystroke or date change then raises InputChanged, and leaving a field raises it again when the
 * field differs from the model. A caller checks the input with Validate, then calls Accept to copy
 * the fields back into the Project and set IsChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PribeVo.eco.EcoTrip;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Control used by the project dialog box
	/// </summary>
	public class ProjectControl : UserControl, IEcoUserControl
	{
		// Private data members
		private Project	m_Project;

		// Events
		public event System.EventHandler InputChanged;

		#region Windows Forms Designer Generated Code

		private IContainer components;
		/// <summary>
		/// Row 0 holds the filename label pair; the setters toggle that row's height between 24 and
		/// 0.
		/// </summary>
		private TableLayoutPanel tlpProject;
		private Label lblEndDateTime;
		private TextBox txtLocation;
		private Label lblProjectName;
		private TextBox txtProjectName;
		private Label lblLocation;
		private Label lblStartDateTime;
		private DateTimePicker dtpStartDateTime;
		private DateTimePicker dtpEndDateTime;
		private Label lblFilenameLabel;
		private Label lblFilename;
		#endregion Windows Forms Designer Generated Code

		#region Constructors and Destructor
		public ProjectControl()
		{
			InitializeComponent();
		}

		public ProjectControl (Project Project) : this()
		{
			// Runs the Project setter, so the controls are filled before the control is shown.
			this.Project = Project;
		}
		#endregion constructors and Destructor

		#region Properties
		public Project Project
		{
			get
			{
				return m_Project;
			}
			set
			{
				// Set internal data members
				m_Project = value;

				// A null project leaves the controls showing whatever values they already held.
				if(m_Project != null)
				{
					// Update window data members...
					dtpStartDateTime.Value = m_Project.StartTime;
					// These assignments fire ValueChanged and TextChanged when the value differs,
					// so loading a project can raise InputChanged. A DateTimePicker also throws if
					// the date lies outside its MinDate or MaxDate.
					dtpEndDateTime.Value   = m_Project.EndTime;
					txtLocation.Text = m_Project.Location;
					txtProjectName.Text = m_Project.Name;
					if(m_Project.Filename.Length > 0)
					{
						lblFilenameLabel.Visible = true;
						lblFilename.Visible = true;
						tlpProject.RowStyles[0].Height = 24;
						// Only the last path segment is shown, so "dir\x.eco" displays as "x.eco";
						// BaseObject shows the full path instead.
						lblFilename.Text = Path.GetFileName(m_Project.Filename);
					}
					else
					{
						lblFilenameLabel.Visible = false;
						lblFilename.Visible = false;
						// Zero height collapses row 0, so the other fields move up rather than
						// leaving a blank gap.
						tlpProject.RowStyles[0].Height = 0;
					}
				}
			}
		}
		#endregion

		#region Overridden Methods
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);
			// Focus is handed straight to the name box, so the first key typed edits the name.
			txtProjectName.Focus();
		}
		#endregion

		/// <summary>
		/// Handle the DateTimePicker changed event
		/// </summary>
		private void DateTime_ValueChanged(object sender, System.EventArgs e)
		{
			// Creating an empty Project here gives Accept and the Leave handlers a model to work
			// with even when none was assigned.
			if(m_Project == null)
				m_Project = new Project();

			// Notify parent that a text field has been changed
			if(InputChanged != null)
				InputChanged(this, new EventArgs());
		}

		/// <summary>
		/// Handle the TextBox changed event
		/// </summary>
		private void Textbox_TextChanged(object sender, System.EventArgs e)
		{
			// This handler is shared by both text boxes, so an edit to either one raises the same
			// notification.
			if(m_Project == null)
				m_Project = new Project();

			// Notify parent that a text field has been changed
			if(InputChanged != null)
				InputChanged(this, new EventArgs());
		}

		/// <summary>
		/// If the textbox value has changed, notify our parent
		/// </summary>
		private void txtLocation_Leave(object sender, System.EventArgs e)
		{
			// Notify parent that a text field has been changed
			if(InputChanged != null && m_Project != null && txtLocation.Text != m_Project.Location)
				InputChanged(this, new EventArgs());
		}

		/// <summary>
		/// If the textbox value has changed, notify our parent
		/// </summary>
		private void txtProjectName_Leave(object sender, System.EventArgs e)
		{
			// Notify parent that a text field has been changed
			if(InputChanged != null && m_Project != null && txtProjectName.Text != m_Project.Name)
				InputChanged(this, new EventArgs());
		}

		/// <summary>
		/// if the value has changed, notify our parent
		/// </summary>
		private void dtpStartDateTime_Leave(object sender, System.EventArgs e)
		{
			// Notify parent that a field has been changed
			if(InputChanged != null && m_Project != null && dtpStartDateTime.Value != m_Project.StartTime)
				InputChanged(this, new EventArgs());
		}

		/// <summary>
		/// if the value has changed, notify our parent
		/// </summary>
		private void dtpEndDateTime_Leave(object sender, System.EventArgs e)
		{
			// Notify parent that a field has been changed
			if(InputChanged != null && m_Project != null && dtpEndDateTime.Value != m_Project.EndTime)
				InputChanged(this, new EventArgs());
		}

		#region IEcoUserControl Members

		/// <summary>
		/// The base Eco object interface
		/// </summary>
		public IEcoObject BaseObject
		{
			get
			{
				return m_Project;
			}
			// The cast throws InvalidCastException for any object that is not a Project; null
			// passes through and leaves the controls unchanged.
			set
			{
				// Set internal data members
				m_Project = (Project)value;

				if(m_Project != null)
				{
					// Update window data members...
					dtpStartDateTime.Value = m_Project.StartTime;
					dtpEndDateTime.Value   = m_Project.EndTime;
					txtLocation.Text = m_Project.Location;
					txtProjectName.Text = m_Project.Name;
					if(m_Project.Filename.Length > 0)
					{
						lblFilenameLabel.Visible = true;
						lblFilename.Visible = true;
						lblFilename.AutoEllipsis = true;
						// Unlike the Project setter, this shows the full path and relies on
						// AutoEllipsis to trim it when it is too wide.
						lblFilename.Text = m_Project.Filename;
						tlpProject.RowStyles[0].Height = 24;
					}
					else
					{
						lblFilenameLabel.Visible = false;
						lblFilename.Visible = false;
						tlpProject.RowStyles[0].Height = 0;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Validate the information registered to the object
		/// </summary>
		public bool Validate()
		{
			// There must be a name and location
			if(txtProjectName.Text.Trim().Length > 0 && 
			   txtLocation.Text.Trim().Length > 0)
				return true;

			// Whitespace is trimmed first, so a name of "   " counts as empty and fails the check.
			return false;
		}

		/// <summary>
		/// Accept new values and populate the managed object
		/// </summary>
		public void Accept()
		{
			// Set internal data members if they have changed...
			if(m_Project.Location != txtLocation.Text ||
			   m_Project.Name != txtProjectName.Text ||
			   !m_Project.StartTime.Equals(dtpStartDateTime.Value) || 
			   !m_Project.EndTime.Equals(dtpEndDateTime.Value))
			{
				// All four fields are written as soon as any one differs. When nothing differs,
				// IsChanged is left at its previous value. m_Project must be non-null here: it is
				// set by a setter or created by an edit handler.
				m_Project.Location = txtLocation.Text;
				m_Project.Name = txtProjectName.Text;
				m_Project.StartTime = dtpStartDateTime.Value;
				m_Project.EndTime = dtpEndDateTime.Value;

				m_Project.IsChanged = true;
			}
		}

		#region Localization

		/// <summary>
		/// Set new language
		/// </summary>
		public void SetLanguage()
		{
			// Create a new component resource managaer
   			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(AlbeVioBase.GetInstance().Language);
			System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
			// Resources come from ProjectForm rather than this control. The thread's UI culture
			// set just above stays in force for all later resource lookups on that thread.
			System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
			WindowManager.SetNewLanguage(this.Controls, manager, cultureInfo);
		}
		#endregion

		private void ProjectControl_Load(object sender, EventArgs e)
		{
			// Covers the first display, before any GotFocus has been raised.
			txtProjectName.Focus();
		}

		// Clean up any resources being used
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// components holds the designer-created non-control components; the child controls
				// are disposed by the base class.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each field is placed in a TableLayoutPanel cell by column and row. Its text and layout
		/// come from ProjectControl's resources, and its change and Leave events are wired to the
		/// handlers above.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectControl));
            this.tlpProject = new System.Windows.Forms.TableLayoutPanel();
            this.lblEndDateTime = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblStartDateTime = new System.Windows.Forms.Label();
            this.dtpStartDateTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDateTime = new System.Windows.Forms.DateTimePicker();
            this.lblFilenameLabel = new System.Windows.Forms.Label();
            this.lblFilename = new System.Windows.Forms.Label();
            this.tlpProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpProject
            // 
            resources.ApplyResources(this.tlpProject, "tlpProject");
            this.tlpProject.Controls.Add(this.lblEndDateTime, 0, 4);
            this.tlpProject.Controls.Add(this.txtLocation, 1, 2);
            this.tlpProject.Controls.Add(this.lblProjectName, 0, 1);
            this.tlpProject.Controls.Add(this.txtProjectName, 1, 1);
            this.tlpProject.Controls.Add(this.lblLocation, 0, 2);
            this.tlpProject.Controls.Add(this.lblStartDateTime, 0, 3);
            this.tlpProject.Controls.Add(this.dtpStartDateTime, 1, 3);
            this.tlpProject.Controls.Add(this.dtpEndDateTime, 1, 4);
            this.tlpProject.Controls.Add(this.lblFilenameLabel, 0, 0);
            this.tlpProject.Controls.Add(this.lblFilename, 1, 0);
            this.tlpProject.Name = "tlpProject";
            // 
            // lblEndDateTime
            // 
            resources.ApplyResources(this.lblEndDateTime, "lblEndDateTime");
            this.lblEndDateTime.Name = "lblEndDateTime";
            // 
            // txtLocation
            // 
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.TextChanged += new System.EventHandler(this.Textbox_TextChanged);
            this.txtLocation.Leave += new System.EventHandler(this.txtLocation_Leave);
            // 
            // lblProjectName
            // 
            resources.ApplyResources(this.lblProjectName, "lblProjectName");
            this.lblProjectName.Name = "lblProjectName";
            // 
            // txtProjectName
            // 
            resources.ApplyResources(this.txtProjectName, "txtProjectName");
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.TextChanged += new System.EventHandler(this.Textbox_TextChanged);
            this.txtProjectName.Leave += new System.EventHandler(this.txtProjectName_Leave);
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // lblStartDateTime
            // 
            resources.ApplyResources(this.lblStartDateTime, "lblStartDateTime");
            this.lblStartDateTime.Name = "lblStartDateTime";
            // 
            // dtpStartDateTime
            // 
            resources.ApplyResources(this.dtpStartDateTime, "dtpStartDateTime");
            this.dtpStartDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDateTime.Name = "dtpStartDateTime";
            this.dtpStartDateTime.ValueChanged += new System.EventHandler(this.DateTime_ValueChanged);
            this.dtpStartDateTime.Leave += new System.EventHandler(this.dtpStartDateTime_Leave);
            // 
            // dtpEndDateTime
            // 
            resources.ApplyResources(this.dtpEndDateTime, "dtpEndDateTime");
            this.dtpEndDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDateTime.Name = "dtpEndDateTime";
            this.dtpEndDateTime.ValueChanged += new System.EventHandler(this.DateTime_ValueChanged);
            this.dtpEndDateTime.Leave += new System.EventHandler(this.dtpEndDateTime_Leave);
            // 
            // lblFilenameLabel
            // 
            resources.ApplyResources(this.lblFilenameLabel, "lblFilenameLabel");
            this.lblFilenameLabel.Name = "lblFilenameLabel";
            // 
            // lblFilename
            // 
            resources.ApplyResources(this.lblFilename, "lblFilename");
            this.lblFilename.AutoEllipsis = true;
            this.lblFilename.Name = "lblFilename";
            // 
            // ProjectControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpProject);
            this.Name = "ProjectControl";
            this.Load += new System.EventHandler(this.ProjectControl_Load);
            this.tlpProject.ResumeLayout(false);
            this.tlpProject.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
