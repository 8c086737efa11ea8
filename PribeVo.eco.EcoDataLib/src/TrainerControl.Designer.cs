using System.ComponentModel;

namespace PribeVo.eco.EcoDataLib
{
    partial class TrainerControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainerControl));
            this.lblForename = new System.Windows.Forms.Label();
            this.txtForename = new System.Windows.Forms.TextBox();
            this.txtLastname = new System.Windows.Forms.TextBox();
            this.lblLastname = new System.Windows.Forms.Label();
            this.tlpInputLayout = new System.Windows.Forms.TableLayoutPanel();
            this.chkIsBoss = new System.Windows.Forms.CheckBox();
            this.tlpInputLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblForename
            // 
            this.lblForename.AccessibleDescription = null;
            this.lblForename.AccessibleName = null;
            resources.ApplyResources(this.lblForename, "lblForename");
            this.lblForename.Font = null;
            this.lblForename.Name = "lblForename";
            // 
            // txtForename
            // 
            this.txtForename.AccessibleDescription = null;
            this.txtForename.AccessibleName = null;
            resources.ApplyResources(this.txtForename, "txtForename");
            this.txtForename.BackgroundImage = null;
            this.txtForename.Font = null;
            this.txtForename.Name = "txtForename";
            this.txtForename.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // txtLastname
            // 
            this.txtLastname.AccessibleDescription = null;
            this.txtLastname.AccessibleName = null;
            resources.ApplyResources(this.txtLastname, "txtLastname");
            this.txtLastname.BackgroundImage = null;
            this.txtLastname.Font = null;
            this.txtLastname.Name = "txtLastname";
            this.txtLastname.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // lblLastname
            // 
            this.lblLastname.AccessibleDescription = null;
            this.lblLastname.AccessibleName = null;
            resources.ApplyResources(this.lblLastname, "lblLastname");
            this.lblLastname.Font = null;
            this.lblLastname.Name = "lblLastname";
            // 
            // tlpInputLayout
            // 
            this.tlpInputLayout.AccessibleDescription = null;
            this.tlpInputLayout.AccessibleName = null;
            resources.ApplyResources(this.tlpInputLayout, "tlpInputLayout");
            this.tlpInputLayout.BackgroundImage = null;
            this.tlpInputLayout.Controls.Add(this.lblForename, 0, 1);
            this.tlpInputLayout.Controls.Add(this.txtLastname, 1, 0);
            this.tlpInputLayout.Controls.Add(this.lblLastname, 0, 0);
            this.tlpInputLayout.Controls.Add(this.txtForename, 1, 1);
            this.tlpInputLayout.Controls.Add(this.chkIsBoss, 1, 2);
            this.tlpInputLayout.Font = null;
            this.tlpInputLayout.Name = "tlpInputLayout";
            // 
            // chkIsBoss
            // 
            this.chkIsBoss.AccessibleDescription = null;
            this.chkIsBoss.AccessibleName = null;
            resources.ApplyResources(this.chkIsBoss, "chkIsBoss");
            this.chkIsBoss.BackgroundImage = null;
            this.chkIsBoss.Font = null;
            this.chkIsBoss.Name = "chkIsBoss";
            this.chkIsBoss.UseVisualStyleBackColor = true;
            this.chkIsBoss.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // TrainerControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tlpInputLayout);
            this.Font = null;
            this.Name = "TrainerControl";
            this.Load += new System.EventHandler(this.TrainerControl_Load);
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
        private System.Windows.Forms.CheckBox chkIsBoss;
    }
}
