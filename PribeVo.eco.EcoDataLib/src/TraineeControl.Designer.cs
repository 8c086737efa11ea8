using System.ComponentModel;

namespace PribeVo.eco.EcoDataLib
{
    partial class TraineeControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraineeControl));
            this.lblForename = new System.Windows.Forms.Label();
            this.txtForename = new System.Windows.Forms.TextBox();
            this.txtLastname = new System.Windows.Forms.TextBox();
            this.lblLastname = new System.Windows.Forms.Label();
            this.tlpInputLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlpInputLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblForename
            // 
            resources.ApplyResources(this.lblForename, "lblForename");
            this.lblForename.Name = "lblForename";
            // 
            // txtForename
            // 
            resources.ApplyResources(this.txtForename, "txtForename");
            this.txtForename.Name = "txtForename";
            this.txtForename.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // txtLastname
            // 
            resources.ApplyResources(this.txtLastname, "txtLastname");
            this.txtLastname.Name = "txtLastname";
            this.txtLastname.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // lblLastname
            // 
            resources.ApplyResources(this.lblLastname, "lblLastname");
            this.lblLastname.Name = "lblLastname";
            // 
            // tlpInputLayout
            // 
            resources.ApplyResources(this.tlpInputLayout, "tlpInputLayout");
            this.tlpInputLayout.Controls.Add(this.lblForename, 0, 1);
            this.tlpInputLayout.Controls.Add(this.txtLastname, 1, 0);
            this.tlpInputLayout.Controls.Add(this.lblLastname, 0, 0);
            this.tlpInputLayout.Controls.Add(this.txtForename, 1, 1);
            this.tlpInputLayout.Name = "tlpInputLayout";
            // 
            // TraineeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpInputLayout);
            this.Name = "TraineeControl";
            this.tlpInputLayout.ResumeLayout(false);
            this.tlpInputLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblForename;
        private System.Windows.Forms.TextBox txtForename;
        private System.Windows.Forms.TextBox txtLastname;
        private System.Windows.Forms.Label lblLastname;
        private System.Windows.Forms.TableLayoutPanel tlpInputLayout;
    }
}
