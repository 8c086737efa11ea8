namespace PribeVo.eco.EcoView
{
    partial class CertificateOptionsEx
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateOptionsEx));
            this.tlpCertificateExtended = new System.Windows.Forms.TableLayoutPanel();
            this.btnTemplateFileSingle = new System.Windows.Forms.Button();
            this.txtTemplateFileSingle = new System.Windows.Forms.TextBox();
            this.rbTemplateFileSingle = new System.Windows.Forms.RadioButton();
            this.rbTemplateFile = new System.Windows.Forms.RadioButton();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.btnTemplateFile = new System.Windows.Forms.Button();
            this.pnlStrings = new System.Windows.Forms.Panel();
            this.tlpStrings = new System.Windows.Forms.TableLayoutPanel();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnDefaultValue = new System.Windows.Forms.Button();
            this.btnKeywordSettings = new System.Windows.Forms.Button();
            this.lblTemplateKeywords = new System.Windows.Forms.Label();
            this.btnRefreshKeywords = new System.Windows.Forms.Button();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ttExtendedCertificateOptions = new System.Windows.Forms.ToolTip(this.components);
            this.tlpCertificateExtended.SuspendLayout();
            this.pnlStrings.SuspendLayout();
            this.tlpStrings.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpCertificateExtended
            // 
            resources.ApplyResources(this.tlpCertificateExtended, "tlpCertificateExtended");
            this.tlpCertificateExtended.Controls.Add(this.btnTemplateFileSingle, 3, 1);
            this.tlpCertificateExtended.Controls.Add(this.txtTemplateFileSingle, 2, 1);
            this.tlpCertificateExtended.Controls.Add(this.rbTemplateFileSingle, 0, 1);
            this.tlpCertificateExtended.Controls.Add(this.rbTemplateFile, 0, 0);
            this.tlpCertificateExtended.Controls.Add(this.txtTemplateFile, 1, 0);
            this.tlpCertificateExtended.Controls.Add(this.btnTemplateFile, 2, 0);
            this.tlpCertificateExtended.Name = "tlpCertificateExtended";
            // 
            // btnTemplateFileSingle
            // 
            this.btnTemplateFileSingle.Image = global::PribeVo.eco.EcoView.Properties.Resources.folder_open;
            resources.ApplyResources(this.btnTemplateFileSingle, "btnTemplateFileSingle");
            this.btnTemplateFileSingle.Name = "btnTemplateFileSingle";
            this.ttExtendedCertificateOptions.SetToolTip(this.btnTemplateFileSingle, resources.GetString("btnTemplateFileSingle.ToolTip"));
            this.btnTemplateFileSingle.UseVisualStyleBackColor = true;
            this.btnTemplateFileSingle.Click += new System.EventHandler(this.btnTemplateFileSingle_Click);
            // 
            // txtTemplateFileSingle
            // 
            resources.ApplyResources(this.txtTemplateFileSingle, "txtTemplateFileSingle");
            this.txtTemplateFileSingle.Name = "txtTemplateFileSingle";
            // 
            // rbTemplateFileSingle
            // 
            resources.ApplyResources(this.rbTemplateFileSingle, "rbTemplateFileSingle");
            this.tlpCertificateExtended.SetColumnSpan(this.rbTemplateFileSingle, 2);
            this.rbTemplateFileSingle.Name = "rbTemplateFileSingle";
            this.rbTemplateFileSingle.CheckedChanged += new System.EventHandler(this.rbTemplateFile_CheckedChanged);
            // 
            // rbTemplateFile
            // 
            resources.ApplyResources(this.rbTemplateFile, "rbTemplateFile");
            this.rbTemplateFile.Checked = true;
            this.tlpCertificateExtended.SetColumnSpan(this.rbTemplateFile, 2);
            this.rbTemplateFile.Name = "rbTemplateFile";
            this.rbTemplateFile.TabStop = true;
            this.rbTemplateFile.CheckedChanged += new System.EventHandler(this.rbTemplateFile_CheckedChanged);
            // 
            // txtTemplateFile
            // 
            resources.ApplyResources(this.txtTemplateFile, "txtTemplateFile");
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.TextChanged += new System.EventHandler(this.txtTemplateFile_TextChanged);
            // 
            // btnTemplateFile
            // 
            this.btnTemplateFile.Image = global::PribeVo.eco.EcoView.Properties.Resources.folder_open;
            resources.ApplyResources(this.btnTemplateFile, "btnTemplateFile");
            this.btnTemplateFile.Name = "btnTemplateFile";
            this.ttExtendedCertificateOptions.SetToolTip(this.btnTemplateFile, resources.GetString("btnTemplateFile.ToolTip"));
            this.btnTemplateFile.UseVisualStyleBackColor = true;
            this.btnTemplateFile.Click += new System.EventHandler(this.btnTemplateFile_Click);
            // 
            // pnlStrings
            // 
            resources.ApplyResources(this.pnlStrings, "pnlStrings");
            this.pnlStrings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlStrings.Controls.Add(this.tlpStrings);
            this.pnlStrings.Name = "pnlStrings";
            // 
            // tlpStrings
            // 
            resources.ApplyResources(this.tlpStrings, "tlpStrings");
            this.tlpStrings.Controls.Add(this.lblValue, 0, 0);
            this.tlpStrings.Controls.Add(this.txtValue, 1, 0);
            this.tlpStrings.Controls.Add(this.btnDefaultValue, 2, 0);
            this.tlpStrings.Controls.Add(this.btnKeywordSettings, 3, 0);
            this.tlpStrings.Name = "tlpStrings";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            // 
            // btnDefaultValue
            // 
            this.btnDefaultValue.Image = global::PribeVo.eco.EcoView.Properties.Resources.reload_page;
            resources.ApplyResources(this.btnDefaultValue, "btnDefaultValue");
            this.btnDefaultValue.Name = "btnDefaultValue";
            this.ttExtendedCertificateOptions.SetToolTip(this.btnDefaultValue, resources.GetString("btnDefaultValue.ToolTip"));
            this.btnDefaultValue.UseVisualStyleBackColor = true;
            // 
            // btnKeywordSettings
            // 
            this.btnKeywordSettings.Image = global::PribeVo.eco.EcoView.Properties.Resources.option2;
            resources.ApplyResources(this.btnKeywordSettings, "btnKeywordSettings");
            this.btnKeywordSettings.Name = "btnKeywordSettings";
            this.ttExtendedCertificateOptions.SetToolTip(this.btnKeywordSettings, resources.GetString("btnKeywordSettings.ToolTip"));
            this.btnKeywordSettings.UseVisualStyleBackColor = true;
            this.btnKeywordSettings.Click += new System.EventHandler(this.btnKeywordSettings_Click);
            // 
            // lblTemplateKeywords
            // 
            resources.ApplyResources(this.lblTemplateKeywords, "lblTemplateKeywords");
            this.lblTemplateKeywords.Name = "lblTemplateKeywords";
            // 
            // btnRefreshKeywords
            // 
            this.btnRefreshKeywords.Image = global::PribeVo.eco.EcoView.Properties.Resources.reload_page;
            resources.ApplyResources(this.btnRefreshKeywords, "btnRefreshKeywords");
            this.btnRefreshKeywords.Name = "btnRefreshKeywords";
            this.ttExtendedCertificateOptions.SetToolTip(this.btnRefreshKeywords, resources.GetString("btnRefreshKeywords.ToolTip"));
            this.btnRefreshKeywords.UseVisualStyleBackColor = true;
            this.btnRefreshKeywords.Click += new System.EventHandler(this.btnRefreshKeywords_Click);
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this.flpButtons, "flpButtons");
            this.flpButtons.Name = "flpButtons";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CertificateOptionsEx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.flpButtons);
            this.Controls.Add(this.btnRefreshKeywords);
            this.Controls.Add(this.lblTemplateKeywords);
            this.Controls.Add(this.pnlStrings);
            this.Controls.Add(this.tlpCertificateExtended);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateOptionsEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CertificateOptionsEx_FormClosing);
            this.Load += new System.EventHandler(this.CertificateOptionsEx_Load);
            this.tlpCertificateExtended.ResumeLayout(false);
            this.tlpCertificateExtended.PerformLayout();
            this.pnlStrings.ResumeLayout(false);
            this.pnlStrings.PerformLayout();
            this.tlpStrings.ResumeLayout(false);
            this.tlpStrings.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpCertificateExtended;
        private System.Windows.Forms.RadioButton rbTemplateFile;
        private System.Windows.Forms.TextBox txtTemplateFile;
        private System.Windows.Forms.Panel pnlStrings;
        private System.Windows.Forms.Button btnTemplateFile;
        private System.Windows.Forms.Label lblTemplateKeywords;
        private System.Windows.Forms.Button btnRefreshKeywords;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip ttExtendedCertificateOptions;
        private System.Windows.Forms.TableLayoutPanel tlpStrings;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnDefaultValue;
        private System.Windows.Forms.Button btnTemplateFileSingle;
        private System.Windows.Forms.TextBox txtTemplateFileSingle;
        private System.Windows.Forms.RadioButton rbTemplateFileSingle;
        private System.Windows.Forms.Button btnKeywordSettings;
    }
}
