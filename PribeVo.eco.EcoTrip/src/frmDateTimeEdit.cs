/*
 * Edits one date and time in two pickers, one for the day and one for the clock time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.EcoTrip
{
	/// <summary>
	/// Dialog to edit a date and time (the trip start in TripControl). DateTime is the start value
	/// before ShowDialog and the edited value after OK.
	/// </summary>
	public class frmDateTimeEdit : Form
	{
		private DateTimePicker dtpDate;
		private DateTimePicker dtpTime;
		private Button btnOK;
		private Button btnCancel;

		public frmDateTimeEdit()
		{
			InitializeComponent();
		}

		public DateTime DateTime
		{
			// The date part of the time picker is dropped, so only its time of day counts.
			get { return dtpDate.Value.Date + dtpTime.Value.TimeOfDay; }
			set
			{
				dtpDate.Value = value.Date;
				dtpTime.Value = value;
			}
		}

		private void InitializeComponent()
		{
			this.dtpDate = new DateTimePicker();
			this.dtpTime = new DateTimePicker();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.dtpDate.Format = DateTimePickerFormat.Long;
			this.dtpDate.Location = new Point(12, 12);
			this.dtpDate.Size = new Size(200, 20);
			this.dtpDate.Name = "dtpDate";

			this.dtpTime.Format = DateTimePickerFormat.Time;
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Location = new Point(220, 12);
			this.dtpTime.Size = new Size(100, 20);
			this.dtpTime.Name = "dtpTime";

			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(164, 48);
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(245, 48);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(332, 83);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmDateTimeEdit";
			this.Text = "Start time";
			this.ResumeLayout(false);
		}
	}
}
