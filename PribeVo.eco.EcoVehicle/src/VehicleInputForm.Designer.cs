namespace PribeVo.eco.EcoVehicle
{
    partial class VehicleInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VehicleInputForm));
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAvailableVehicles = new System.Windows.Forms.Label();
            this.cmbAvailableVehicles = new System.Windows.Forms.ComboBox();
            this.vcVehicle = new PribeVo.eco.EcoVehicle.VehicleControl();
            this.chkTake4All = new System.Windows.Forms.CheckBox();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpButtons
            // 
            resources.ApplyResources(this.flpButtons, "flpButtons");
            this.flpButtons.Controls.Add(this.btnOK);
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Name = "flpButtons";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblAvailableVehicles
            // 
            resources.ApplyResources(this.lblAvailableVehicles, "lblAvailableVehicles");
            this.lblAvailableVehicles.Name = "lblAvailableVehicles";
            this.lblAvailableVehicles.Visible = false;
            // 
            // cmbAvailableVehicles
            // 
            resources.ApplyResources(this.cmbAvailableVehicles, "cmbAvailableVehicles");
            this.cmbAvailableVehicles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAvailableVehicles.FormattingEnabled = true;
            this.cmbAvailableVehicles.Name = "cmbAvailableVehicles";
            this.cmbAvailableVehicles.Visible = false;
            this.cmbAvailableVehicles.SelectedIndexChanged += new System.EventHandler(this.cmbAvailableVehicles_SelectedIndexChanged);
            // 
            // vcVehicle
            // 
            resources.ApplyResources(this.vcVehicle, "vcVehicle");
            this.vcVehicle.Name = "vcVehicle";
            this.vcVehicle.InputChanged += new System.EventHandler(this.vcVehicle_InputChanged);
            // 
            // chkTake4All
            // 
            resources.ApplyResources(this.chkTake4All, "chkTake4All");
            this.chkTake4All.Name = "chkTake4All";
            this.chkTake4All.UseVisualStyleBackColor = true;
            this.chkTake4All.Visible = false;
            // 
            // VehicleInputForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkTake4All);
            this.Controls.Add(this.vcVehicle);
            this.Controls.Add(this.cmbAvailableVehicles);
            this.Controls.Add(this.lblAvailableVehicles);
            this.Controls.Add(this.flpButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VehicleInputForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.VehicleInputForm_Load);
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAvailableVehicles;
        private System.Windows.Forms.ComboBox cmbAvailableVehicles;
        private VehicleControl vcVehicle;
        private System.Windows.Forms.CheckBox chkTake4All;
    }
}
