namespace PribeVo.eco.EcoView
{
    partial class CertificateOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateOptions));
            this.grpPrintOptions = new System.Windows.Forms.GroupBox();
            this.tlpIExplorerOptions = new System.Windows.Forms.TableLayoutPanel();
            this.chkPrintHeader = new System.Windows.Forms.CheckBox();
            this.chkPrintFooter = new System.Windows.Forms.CheckBox();
            this.flpCertificatePrinterSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCertificatePrinter = new System.Windows.Forms.Label();
            this.cmbCertificatePrinter = new System.Windows.Forms.ComboBox();
            this.btnCertificatePrinterSettings = new System.Windows.Forms.Button();
            this.btnCertificatePageSettings = new System.Windows.Forms.Button();
            this.chkCertifcateDefaultPrinter = new System.Windows.Forms.CheckBox();
            this.txtCustomImagePath = new System.Windows.Forms.TextBox();
            this.grpCustomLogo = new System.Windows.Forms.GroupBox();
            this.tlpCustomImage = new System.Windows.Forms.TableLayoutPanel();
            this.lblCustomImagePath = new System.Windows.Forms.Label();
            this.btnOpenImagePath = new System.Windows.Forms.Button();
            this.lblCustomImagePosition = new System.Windows.Forms.Label();
            this.txtImagePositionHint = new System.Windows.Forms.TextBox();
            this.chkHideMDLogo = new System.Windows.Forms.CheckBox();
            this.btnMore = new System.Windows.Forms.Button();
            this.ofDlg = new System.Windows.Forms.OpenFileDialog();
            this.certPgSettings = new PribeVo.eco.EcoView.CertificatePageSetting();
            this.grpPrintOptions.SuspendLayout();
            this.tlpIExplorerOptions.SuspendLayout();
            this.flpCertificatePrinterSettings.SuspendLayout();
            this.grpCustomLogo.SuspendLayout();
            this.tlpCustomImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPrintOptions
            // 
            resources.ApplyResources(this.grpPrintOptions, "grpPrintOptions");
            this.grpPrintOptions.Controls.Add(this.tlpIExplorerOptions);
            this.grpPrintOptions.Name = "grpPrintOptions";
            this.grpPrintOptions.TabStop = false;
            // 
            // tlpIExplorerOptions
            // 
            resources.ApplyResources(this.tlpIExplorerOptions, "tlpIExplorerOptions");
            this.tlpIExplorerOptions.Controls.Add(this.chkPrintHeader, 0, 0);
            this.tlpIExplorerOptions.Controls.Add(this.chkPrintFooter, 0, 1);
            this.tlpIExplorerOptions.Controls.Add(this.flpCertificatePrinterSettings, 0, 2);
            this.tlpIExplorerOptions.Name = "tlpIExplorerOptions";
            // 
            // chkPrintHeader
            // 
            resources.ApplyResources(this.chkPrintHeader, "chkPrintHeader");
            this.chkPrintHeader.Name = "chkPrintHeader";
            this.chkPrintHeader.UseVisualStyleBackColor = true;
            // 
            // chkPrintFooter
            // 
            resources.ApplyResources(this.chkPrintFooter, "chkPrintFooter");
            this.chkPrintFooter.Name = "chkPrintFooter";
            this.chkPrintFooter.UseVisualStyleBackColor = true;
            // 
            // flpCertificatePrinterSettings
            // 
            this.flpCertificatePrinterSettings.Controls.Add(this.lblCertificatePrinter);
            this.flpCertificatePrinterSettings.Controls.Add(this.cmbCertificatePrinter);
            this.flpCertificatePrinterSettings.Controls.Add(this.btnCertificatePrinterSettings);
            this.flpCertificatePrinterSettings.Controls.Add(this.btnCertificatePageSettings);
            this.flpCertificatePrinterSettings.Controls.Add(this.chkCertifcateDefaultPrinter);
            resources.ApplyResources(this.flpCertificatePrinterSettings, "flpCertificatePrinterSettings");
            this.flpCertificatePrinterSettings.Name = "flpCertificatePrinterSettings";
            // 
            // lblCertificatePrinter
            // 
            resources.ApplyResources(this.lblCertificatePrinter, "lblCertificatePrinter");
            this.lblCertificatePrinter.Name = "lblCertificatePrinter";
            // 
            // cmbCertificatePrinter
            // 
            resources.ApplyResources(this.cmbCertificatePrinter, "cmbCertificatePrinter");
            this.cmbCertificatePrinter.FormattingEnabled = true;
            this.cmbCertificatePrinter.Name = "cmbCertificatePrinter";
            this.cmbCertificatePrinter.SelectedIndexChanged += new System.EventHandler(this.cmbCertificatePrinter_SelectedIndexChanged);
            // 
            // btnCertificatePrinterSettings
            // 
            this.btnCertificatePrinterSettings.Image = global::PribeVo.eco.EcoView.Properties.Resources.filequickprint;
            resources.ApplyResources(this.btnCertificatePrinterSettings, "btnCertificatePrinterSettings");
            this.btnCertificatePrinterSettings.Name = "btnCertificatePrinterSettings";
            this.btnCertificatePrinterSettings.UseVisualStyleBackColor = true;
            this.btnCertificatePrinterSettings.Click += new System.EventHandler(this.btnCertificatePrinterSettings_Click);
            // 
            // btnCertificatePageSettings
            // 
            this.btnCertificatePageSettings.Image = global::PribeVo.eco.EcoView.Properties.Resources.pagesetup;
            resources.ApplyResources(this.btnCertificatePageSettings, "btnCertificatePageSettings");
            this.btnCertificatePageSettings.Name = "btnCertificatePageSettings";
            this.btnCertificatePageSettings.UseVisualStyleBackColor = true;
            this.btnCertificatePageSettings.Click += new System.EventHandler(this.btnCertificatePageSettings_Click);
            // 
            // chkCertifcateDefaultPrinter
            // 
            resources.ApplyResources(this.chkCertifcateDefaultPrinter, "chkCertifcateDefaultPrinter");
            this.chkCertifcateDefaultPrinter.Name = "chkCertifcateDefaultPrinter";
            this.chkCertifcateDefaultPrinter.UseVisualStyleBackColor = true;
            this.chkCertifcateDefaultPrinter.CheckedChanged += new System.EventHandler(this.chkCertifcateDefaultPrinter_CheckedChanged);
            // 
            // txtCustomImagePath
            // 
            this.tlpCustomImage.SetColumnSpan(this.txtCustomImagePath, 2);
            resources.ApplyResources(this.txtCustomImagePath, "txtCustomImagePath");
            this.txtCustomImagePath.Name = "txtCustomImagePath";
            this.txtCustomImagePath.TextChanged += new System.EventHandler(this.txtCustomImagePath_TextChanged_1);
            // 
            // grpCustomLogo
            // 
            resources.ApplyResources(this.grpCustomLogo, "grpCustomLogo");
            this.grpCustomLogo.Controls.Add(this.tlpCustomImage);
            this.grpCustomLogo.Name = "grpCustomLogo";
            this.grpCustomLogo.TabStop = false;
            // 
            // tlpCustomImage
            // 
            resources.ApplyResources(this.tlpCustomImage, "tlpCustomImage");
            this.tlpCustomImage.Controls.Add(this.lblCustomImagePath, 0, 0);
            this.tlpCustomImage.Controls.Add(this.btnOpenImagePath, 3, 0);
            this.tlpCustomImage.Controls.Add(this.certPgSettings, 1, 1);
            this.tlpCustomImage.Controls.Add(this.txtCustomImagePath, 1, 0);
            this.tlpCustomImage.Controls.Add(this.lblCustomImagePosition, 0, 1);
            this.tlpCustomImage.Controls.Add(this.txtImagePositionHint, 2, 2);
            this.tlpCustomImage.Controls.Add(this.chkHideMDLogo, 2, 1);
            this.tlpCustomImage.Controls.Add(this.btnMore, 0, 2);
            this.tlpCustomImage.Name = "tlpCustomImage";
            // 
            // lblCustomImagePath
            // 
            resources.ApplyResources(this.lblCustomImagePath, "lblCustomImagePath");
            this.lblCustomImagePath.Name = "lblCustomImagePath";
            // 
            // btnOpenImagePath
            // 
            resources.ApplyResources(this.btnOpenImagePath, "btnOpenImagePath");
            this.btnOpenImagePath.Image = global::PribeVo.eco.EcoView.Properties.Resources.folder_open;
            this.btnOpenImagePath.Name = "btnOpenImagePath";
            this.btnOpenImagePath.UseVisualStyleBackColor = true;
            this.btnOpenImagePath.Click += new System.EventHandler(this.btnOpenImagePath_Click);
            // 
            // lblCustomImagePosition
            // 
            resources.ApplyResources(this.lblCustomImagePosition, "lblCustomImagePosition");
            this.lblCustomImagePosition.Name = "lblCustomImagePosition";
            // 
            // txtImagePositionHint
            // 
            this.txtImagePositionHint.BackColor = System.Drawing.SystemColors.Control;
            this.txtImagePositionHint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpCustomImage.SetColumnSpan(this.txtImagePositionHint, 2);
            resources.ApplyResources(this.txtImagePositionHint, "txtImagePositionHint");
            this.txtImagePositionHint.Name = "txtImagePositionHint";
            // 
            // chkHideMDLogo
            // 
            resources.ApplyResources(this.chkHideMDLogo, "chkHideMDLogo");
            this.tlpCustomImage.SetColumnSpan(this.chkHideMDLogo, 2);
            this.chkHideMDLogo.Name = "chkHideMDLogo";
            this.chkHideMDLogo.UseVisualStyleBackColor = true;
            this.chkHideMDLogo.CheckedChanged += new System.EventHandler(this.chkHideMDLogo_CheckedChanged);
            // 
            // btnMore
            // 
            resources.ApplyResources(this.btnMore, "btnMore");
            this.btnMore.Name = "btnMore";
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // ofDlg
            // 
            this.ofDlg.DefaultExt = "*.png";
            resources.ApplyResources(this.ofDlg, "ofDlg");
            this.ofDlg.ReadOnlyChecked = true;
            this.ofDlg.RestoreDirectory = true;
            this.ofDlg.SupportMultiDottedExtensions = true;
            // 
            // certPgSettings
            // 
            this.certPgSettings.CustomImagePath = "";
            this.certPgSettings.HideQuameRenLogo = false;
            resources.ApplyResources(this.certPgSettings, "certPgSettings");
            this.certPgSettings.Name = "certPgSettings";
            this.tlpCustomImage.SetRowSpan(this.certPgSettings, 2);
            // 
            // CertificateOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpCustomLogo);
            this.Controls.Add(this.grpPrintOptions);
            this.Name = "CertificateOptions";
            this.Load += new System.EventHandler(this.CertificateOptions_Load);
            this.grpPrintOptions.ResumeLayout(false);
            this.tlpIExplorerOptions.ResumeLayout(false);
            this.tlpIExplorerOptions.PerformLayout();
            this.flpCertificatePrinterSettings.ResumeLayout(false);
            this.flpCertificatePrinterSettings.PerformLayout();
            this.grpCustomLogo.ResumeLayout(false);
            this.tlpCustomImage.ResumeLayout(false);
            this.tlpCustomImage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPrintOptions;
        private CertificatePageSetting certPgSettings;
        private System.Windows.Forms.CheckBox chkPrintFooter;
        private System.Windows.Forms.CheckBox chkPrintHeader;
        private System.Windows.Forms.TextBox txtCustomImagePath;
        private System.Windows.Forms.GroupBox grpCustomLogo;
        private System.Windows.Forms.Button btnOpenImagePath;
        private System.Windows.Forms.Label lblCustomImagePath;
        private System.Windows.Forms.TableLayoutPanel tlpCustomImage;
        private System.Windows.Forms.Label lblCustomImagePosition;
        private System.Windows.Forms.TextBox txtImagePositionHint;
        private System.Windows.Forms.TableLayoutPanel tlpIExplorerOptions;
        private System.Windows.Forms.CheckBox chkHideMDLogo;
        private System.Windows.Forms.OpenFileDialog ofDlg;
        private System.Windows.Forms.Button btnMore;
        private System.Windows.Forms.FlowLayoutPanel flpCertificatePrinterSettings;
        private System.Windows.Forms.Label lblCertificatePrinter;
        private System.Windows.Forms.ComboBox cmbCertificatePrinter;
        private System.Windows.Forms.Button btnCertificatePrinterSettings;
        private System.Windows.Forms.CheckBox chkCertifcateDefaultPrinter;
        private System.Windows.Forms.Button btnCertificatePageSettings;
    }
}
