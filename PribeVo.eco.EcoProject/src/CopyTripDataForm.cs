/*
 * A small dialog that clones a trip, gives the clone the begin time picked in dtpBegin, rekeys it
 * and saves it as a new .tra file in the original's folder. The caller sets Trip2Copy before
 * showing the dialog and, after OK, reads Trip2Copy to get the saved copy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PribeVo.DravoTix;
using PribeVo.eco.EcoTrip;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Dialog for copying a trip onto another trainee (Ctrl+Alt drag in the project tree): the
	/// copy gets its own begin and its own file beside the original.
	/// </summary>
	public class CopyTripDataForm : Form
	{
		private Trip m_Trip2Copy;
		private Label lblTrip;
		private Label lblBegin;
		private DateTimePicker dtpBegin;
		private FlowLayoutPanel flpButtons;
		private Button btnOK;
		private Button btnCancel;

		public CopyTripDataForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the trip: set it to the trip to copy; after OK it is the copy.
		/// </summary>
		public Trip Trip2Copy
		{
			get { return m_Trip2Copy; }
			set
			{
				m_Trip2Copy = value;
				if (m_Trip2Copy != null)
				{
					lblTrip.Text = m_Trip2Copy.ToString();
					// The suggested begin is one minute after the original's, so by default the
					// copy's begin differs from it.
					dtpBegin.Value = m_Trip2Copy.Header.TripBegin.AddMinutes(1);
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (m_Trip2Copy == null) return;

			Trip copy = (Trip)m_Trip2Copy.Clone();
			copy.Header.TripBegin = dtpBegin.Value;
			copy.ReKeying();

			string filename = m_Trip2Copy.Filename;
			string dir = Path.GetDirectoryName(filename);
			// The name is built from the descriptor and the chosen begin; for example, a begin of
			// 14:05 ends the name in "_14#05.tra". It passes through Director.GetSaveFilename
			// before saving.
			filename = Path.Combine(dir == null ? "" : dir, AlbeVioBase.GetInstance().TripDescriptor + " " + dtpBegin.Value.ToString("yyyy-MM-dd_HH#mm") + ".tra");
			if (!copy.SaveAs(Director.GetSaveFilename(filename)))
			{
				// On a failed save, None keeps the dialog open and Trip2Copy still holds the
				// original.
				DialogResult = DialogResult.None;
				return;
			}
			m_Trip2Copy = copy;
		}

		private void InitializeComponent()
		{
			this.lblTrip = new Label();
			this.lblBegin = new Label();
			this.dtpBegin = new DateTimePicker();
			this.flpButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblTrip
			// 
			this.lblTrip.Location = new Point(12, 12);
			this.lblTrip.Size = new Size(280, 20);
			// 
			// lblBegin
			// 
			this.lblBegin.Location = new Point(12, 42);
			this.lblBegin.Size = new Size(80, 20);
			this.lblBegin.Text = Ressources.EcoProject.StartText;
			// 
			// dtpBegin
			// 
			this.dtpBegin.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dtpBegin.Format = DateTimePickerFormat.Custom;
			this.dtpBegin.Location = new Point(100, 40);
			this.dtpBegin.Size = new Size(190, 20);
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
			// CopyTripDataForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(300, 110);
			this.Controls.Add(this.lblTrip);
			this.Controls.Add(this.lblBegin);
			this.Controls.Add(this.dtpBegin);
			this.Controls.Add(this.flpButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopyTripDataForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Ressources.EcoProject.Trips;
			this.ResumeLayout(false);
		}
	}
}
