/*
 * Scales the consumption and distance of each given trip by factors entered in percent. The caller
 * sets Trips and shows the dialog, and the OK click applies both factors to every trip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PribeVo.eco.EcoTrip;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Hidden service tool (Ctrl+Shift+Alt+M in the project window): scales the consumption and
	/// the distance of the selected trips by a factor in percent.
	/// </summary>
	public class ProjectManipulatorForm : Form
	{
		/// <summary>
		/// Starts empty, so OK without Trips set changes nothing.
		/// </summary>
		private TripInformationCollection m_Trips = new TripInformationCollection();
		private TableLayoutPanel tlpValues;
		private Label lblConsume;
		private Label lblDistance;
		private NumericUpDown nudConsume;
		private NumericUpDown nudDistance;
		private FlowLayoutPanel flpButtons;
		private Button btnOK;
		private Button btnCancel;

		public ProjectManipulatorForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the trips to change.
		/// </summary>
		public TripInformationCollection Trips
		{
			// A null value becomes an empty collection, so the loop never meets null.
			set { m_Trips = value ?? new TripInformationCollection(); }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Percent becomes a factor: 150 gives 1.5. The range of 1 to 1000 gives 0.01 to 10.
			float consume = (float)nudConsume.Value / 100f;
			float distance = (float)nudDistance.Value / 100f;
			foreach (TripInformation ti in m_Trips)
			{
				if (ti == null || ti.Trip == null) continue;
				ti.Trip.ManipulateConsume(consume);
				ti.Trip.ManipulateDistance(distance);
				// A trip's project is marked changed only when a factor is not 1, so 100/100
				// leaves IsChanged as it was.
				if ((consume != 1 || distance != 1) && ti.Project != null) ti.Project.IsChanged = true;
			}
		}

		private void InitializeComponent()
		{
			this.tlpValues = new TableLayoutPanel();
			this.lblConsume = new Label();
			this.lblDistance = new Label();
			this.nudConsume = new NumericUpDown();
			this.nudDistance = new NumericUpDown();
			this.flpButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// tlpValues
			// 
			this.tlpValues.ColumnCount = 2;
			this.tlpValues.RowCount = 2;
			this.tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tlpValues.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tlpValues.Controls.Add(this.lblConsume, 0, 0);
			this.tlpValues.Controls.Add(this.nudConsume, 1, 0);
			this.tlpValues.Controls.Add(this.lblDistance, 0, 1);
			this.tlpValues.Controls.Add(this.nudDistance, 1, 1);
			this.tlpValues.Dock = DockStyle.Fill;
			this.tlpValues.Name = "tlpValues";
			// 
			// labels and values in percent
			// 
			this.lblConsume.AutoSize = true;
			this.lblConsume.Dock = DockStyle.Fill;
			this.lblConsume.TextAlign = ContentAlignment.MiddleLeft;
			this.lblConsume.Text = "Consumption %";
			this.lblDistance.AutoSize = true;
			this.lblDistance.Dock = DockStyle.Fill;
			this.lblDistance.TextAlign = ContentAlignment.MiddleLeft;
			this.lblDistance.Text = "Distance %";
			this.nudConsume.Maximum = 1000;
			this.nudConsume.Minimum = 1;
			this.nudConsume.Value = 100;
			this.nudDistance.Maximum = 1000;
			this.nudDistance.Minimum = 1;
			this.nudDistance.Value = 100;
			// 
			// flpButtons
			// 
			this.flpButtons.Controls.Add(this.btnCancel);
			this.flpButtons.Controls.Add(this.btnOK);
			this.flpButtons.Dock = DockStyle.Bottom;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Height = 34;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Text = "Cancel";
			// 
			// ProjectManipulatorForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(300, 100);
			this.Controls.Add(this.tlpValues);
			this.Controls.Add(this.flpButtons);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "ProjectManipulatorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Manipulator";
			this.ResumeLayout(false);
		}
	}
}
