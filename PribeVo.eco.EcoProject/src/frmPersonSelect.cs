/*
 * A modal picker: callers fill the list with AddItem, show the dialog and, after OK, read
 * GetSelectedItem; the OK button, Enter or a double-click closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Small dialog that lists persons and returns the one the user picks.
	/// </summary>
	public class frmPersonSelect : Form
	{
		private ListBox lbPersons;
		private FlowLayoutPanel flpButtons;
		private Button btnOK;
		private Button btnCancel;

		public frmPersonSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds a person to the list; the list shows its ToString().
		/// </summary>
		public void AddItem(object item)
		{
			lbPersons.Items.Add(item);
			// Selecting the first item added means OK without a click still returns the first
			// person.
			if (lbPersons.SelectedIndex < 0) lbPersons.SelectedIndex = 0;
		}

		/// <summary>
		/// Gets the selected person or null.
		/// </summary>
		public object GetSelectedItem()
		{
			return lbPersons.SelectedItem;
		}

		private void lbPersons_DoubleClick(object sender, EventArgs e)
		{
			if (lbPersons.SelectedItem != null)
			{
				// Setting DialogResult closes a modal form, just as the OK button does.
				DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			this.lbPersons = new ListBox();
			this.flpButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.flpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbPersons
			// 
			this.lbPersons.Dock = DockStyle.Fill;
			this.lbPersons.Name = "lbPersons";
			this.lbPersons.TabIndex = 0;
			this.lbPersons.DoubleClick += new EventHandler(this.lbPersons_DoubleClick);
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
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// frmPersonSelect
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(300, 260);
			this.Controls.Add(this.lbPersons);
			this.Controls.Add(this.flpButtons);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "frmPersonSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Ressources.EcoProject.Driver;
			this.flpButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
