using System.ComponentModel;

namespace PribeVo.eco.EcoDataLib
{
    partial class DriverGroupControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverGroupControl));
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.tlpInputLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlpInputLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGroupName
            // 
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.Name = "lblGroupName";
            // 
            // txtGroupName
            // 
            resources.ApplyResources(this.txtGroupName, "txtGroupName");
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // tlpInputLayout
            // 
            resources.ApplyResources(this.tlpInputLayout, "tlpInputLayout");
            this.tlpInputLayout.Controls.Add(this.lblGroupName, 0, 0);
            this.tlpInputLayout.Controls.Add(this.txtGroupName, 1, 0);
            this.tlpInputLayout.Name = "tlpInputLayout";
            // 
            // DriverGroupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpInputLayout);
            this.Name = "DriverGroupControl";
            this.tlpInputLayout.ResumeLayout(false);
            this.tlpInputLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.TableLayoutPanel tlpInputLayout;
    }
}
