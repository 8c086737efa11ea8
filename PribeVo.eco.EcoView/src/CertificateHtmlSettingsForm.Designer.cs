namespace PribeVo.eco.EcoView
{
    partial class CertificateHtmlSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateHtmlSettingsForm));
            this.cbTagName = new System.Windows.Forms.ComboBox();
            this.cbTextSize = new System.Windows.Forms.ComboBox();
            this.cbFontFamily = new System.Windows.Forms.ComboBox();
            this.cbFontStyle = new System.Windows.Forms.ComboBox();
            this.cbFontWeight = new System.Windows.Forms.ComboBox();
            this.tblControlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblFontWeight = new System.Windows.Forms.Label();
            this.lblFontStyle = new System.Windows.Forms.Label();
            this.lblFontFamily = new System.Windows.Forms.Label();
            this.lblTextSize = new System.Windows.Forms.Label();
            this.lblTagName = new System.Windows.Forms.Label();
            this.btnColorSelect = new System.Windows.Forms.Button();
            this.pnlHtmlControl = new System.Windows.Forms.Panel();
            this.nudMarginTop = new System.Windows.Forms.NumericUpDown();
            this.lblMarginTop = new System.Windows.Forms.Label();
            this.lblMarginRight = new System.Windows.Forms.Label();
            this.nudMarginRight = new System.Windows.Forms.NumericUpDown();
            this.lblMarginBottom = new System.Windows.Forms.Label();
            this.nudMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.lblMarginLeft = new System.Windows.Forms.Label();
            this.nudMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.lblPixel = new System.Windows.Forms.Label();
            this.cbMargins = new System.Windows.Forms.CheckBox();
            this.flpMargins = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.ttCertificateHtmlSettings = new System.Windows.Forms.ToolTip(this.components);
            this.flpMarginPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.tblControlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).BeginInit();
            this.flpMargins.SuspendLayout();
            this.flpMarginPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbTagName
            // 
            this.cbTagName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTagName.FormattingEnabled = true;
            this.cbTagName.Items.AddRange(new object[] {
            resources.GetString("cbTagName.Items"),
            resources.GetString("cbTagName.Items1"),
            resources.GetString("cbTagName.Items2"),
            resources.GetString("cbTagName.Items3"),
            resources.GetString("cbTagName.Items4"),
            resources.GetString("cbTagName.Items5")});
            resources.ApplyResources(this.cbTagName, "cbTagName");
            this.cbTagName.Name = "cbTagName";
            this.cbTagName.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cbTextSize
            // 
            this.cbTextSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTextSize.FormattingEnabled = true;
            this.cbTextSize.Items.AddRange(new object[] {
            resources.GetString("cbTextSize.Items"),
            resources.GetString("cbTextSize.Items1"),
            resources.GetString("cbTextSize.Items2"),
            resources.GetString("cbTextSize.Items3"),
            resources.GetString("cbTextSize.Items4"),
            resources.GetString("cbTextSize.Items5"),
            resources.GetString("cbTextSize.Items6"),
            resources.GetString("cbTextSize.Items7"),
            resources.GetString("cbTextSize.Items8"),
            resources.GetString("cbTextSize.Items9"),
            resources.GetString("cbTextSize.Items10"),
            resources.GetString("cbTextSize.Items11"),
            resources.GetString("cbTextSize.Items12"),
            resources.GetString("cbTextSize.Items13"),
            resources.GetString("cbTextSize.Items14")});
            resources.ApplyResources(this.cbTextSize, "cbTextSize");
            this.cbTextSize.Name = "cbTextSize";
            this.ttCertificateHtmlSettings.SetToolTip(this.cbTextSize, resources.GetString("cbTextSize.ToolTip"));
            this.cbTextSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.cbTextSize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseUp);
            // 
            // cbFontFamily
            // 
            this.cbFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontFamily.FormattingEnabled = true;
            this.cbFontFamily.Items.AddRange(new object[] {
            resources.GetString("cbFontFamily.Items"),
            resources.GetString("cbFontFamily.Items1"),
            resources.GetString("cbFontFamily.Items2"),
            resources.GetString("cbFontFamily.Items3"),
            resources.GetString("cbFontFamily.Items4"),
            resources.GetString("cbFontFamily.Items5")});
            resources.ApplyResources(this.cbFontFamily, "cbFontFamily");
            this.cbFontFamily.Name = "cbFontFamily";
            this.ttCertificateHtmlSettings.SetToolTip(this.cbFontFamily, resources.GetString("cbFontFamily.ToolTip"));
            this.cbFontFamily.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cbFontStyle
            // 
            this.cbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontStyle.FormattingEnabled = true;
            this.cbFontStyle.Items.AddRange(new object[] {
            resources.GetString("cbFontStyle.Items"),
            resources.GetString("cbFontStyle.Items1")});
            resources.ApplyResources(this.cbFontStyle, "cbFontStyle");
            this.cbFontStyle.Name = "cbFontStyle";
            this.ttCertificateHtmlSettings.SetToolTip(this.cbFontStyle, resources.GetString("cbFontStyle.ToolTip"));
            this.cbFontStyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cbFontWeight
            // 
            this.cbFontWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontWeight.FormattingEnabled = true;
            this.cbFontWeight.Items.AddRange(new object[] {
            resources.GetString("cbFontWeight.Items"),
            resources.GetString("cbFontWeight.Items1")});
            resources.ApplyResources(this.cbFontWeight, "cbFontWeight");
            this.cbFontWeight.Name = "cbFontWeight";
            this.ttCertificateHtmlSettings.SetToolTip(this.cbFontWeight, resources.GetString("cbFontWeight.ToolTip"));
            this.cbFontWeight.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // tblControlLayout
            // 
            resources.ApplyResources(this.tblControlLayout, "tblControlLayout");
            this.tblControlLayout.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tblControlLayout.Controls.Add(this.lblColor, 5, 0);
            this.tblControlLayout.Controls.Add(this.lblFontWeight, 4, 0);
            this.tblControlLayout.Controls.Add(this.lblFontStyle, 3, 0);
            this.tblControlLayout.Controls.Add(this.lblFontFamily, 2, 0);
            this.tblControlLayout.Controls.Add(this.lblTextSize, 1, 0);
            this.tblControlLayout.Controls.Add(this.cbTagName, 0, 1);
            this.tblControlLayout.Controls.Add(this.cbFontWeight, 4, 1);
            this.tblControlLayout.Controls.Add(this.cbTextSize, 1, 1);
            this.tblControlLayout.Controls.Add(this.cbFontStyle, 3, 1);
            this.tblControlLayout.Controls.Add(this.cbFontFamily, 2, 1);
            this.tblControlLayout.Controls.Add(this.lblTagName, 0, 0);
            this.tblControlLayout.Controls.Add(this.btnColorSelect, 5, 1);
            this.tblControlLayout.Name = "tblControlLayout";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // lblFontWeight
            // 
            resources.ApplyResources(this.lblFontWeight, "lblFontWeight");
            this.lblFontWeight.Name = "lblFontWeight";
            // 
            // lblFontStyle
            // 
            resources.ApplyResources(this.lblFontStyle, "lblFontStyle");
            this.lblFontStyle.Name = "lblFontStyle";
            // 
            // lblFontFamily
            // 
            resources.ApplyResources(this.lblFontFamily, "lblFontFamily");
            this.lblFontFamily.Name = "lblFontFamily";
            // 
            // lblTextSize
            // 
            resources.ApplyResources(this.lblTextSize, "lblTextSize");
            this.lblTextSize.Name = "lblTextSize";
            // 
            // lblTagName
            // 
            resources.ApplyResources(this.lblTagName, "lblTagName");
            this.lblTagName.Name = "lblTagName";
            // 
            // btnColorSelect
            // 
            this.btnColorSelect.BackColor = System.Drawing.SystemColors.Control;
            this.btnColorSelect.Image = global::PribeVo.eco.EcoView.Properties.Resources.emptyColor;
            resources.ApplyResources(this.btnColorSelect, "btnColorSelect");
            this.btnColorSelect.Name = "btnColorSelect";
            this.ttCertificateHtmlSettings.SetToolTip(this.btnColorSelect, resources.GetString("btnColorSelect.ToolTip"));
            this.btnColorSelect.UseVisualStyleBackColor = false;
            this.btnColorSelect.Click += new System.EventHandler(this.btnColorSelect_Click);
            this.btnColorSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnColorSelect_MouseUp);
            // 
            // pnlHtmlControl
            // 
            resources.ApplyResources(this.pnlHtmlControl, "pnlHtmlControl");
            this.pnlHtmlControl.Name = "pnlHtmlControl";
            // 
            // nudMarginTop
            // 
            resources.ApplyResources(this.nudMarginTop, "nudMarginTop");
            this.nudMarginTop.Name = "nudMarginTop";
            this.nudMarginTop.ValueChanged += new System.EventHandler(this.nudMargin_ValueChanged);
            // 
            // lblMarginTop
            // 
            resources.ApplyResources(this.lblMarginTop, "lblMarginTop");
            this.lblMarginTop.Name = "lblMarginTop";
            // 
            // lblMarginRight
            // 
            resources.ApplyResources(this.lblMarginRight, "lblMarginRight");
            this.lblMarginRight.Name = "lblMarginRight";
            // 
            // nudMarginRight
            // 
            resources.ApplyResources(this.nudMarginRight, "nudMarginRight");
            this.nudMarginRight.Name = "nudMarginRight";
            this.nudMarginRight.ValueChanged += new System.EventHandler(this.nudMargin_ValueChanged);
            // 
            // lblMarginBottom
            // 
            resources.ApplyResources(this.lblMarginBottom, "lblMarginBottom");
            this.lblMarginBottom.Name = "lblMarginBottom";
            // 
            // nudMarginBottom
            // 
            resources.ApplyResources(this.nudMarginBottom, "nudMarginBottom");
            this.nudMarginBottom.Name = "nudMarginBottom";
            this.nudMarginBottom.ValueChanged += new System.EventHandler(this.nudMargin_ValueChanged);
            // 
            // lblMarginLeft
            // 
            resources.ApplyResources(this.lblMarginLeft, "lblMarginLeft");
            this.lblMarginLeft.Name = "lblMarginLeft";
            // 
            // nudMarginLeft
            // 
            resources.ApplyResources(this.nudMarginLeft, "nudMarginLeft");
            this.nudMarginLeft.Name = "nudMarginLeft";
            this.nudMarginLeft.ValueChanged += new System.EventHandler(this.nudMargin_ValueChanged);
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            // 
            // cbMargins
            // 
            resources.ApplyResources(this.cbMargins, "cbMargins");
            this.cbMargins.Name = "cbMargins";
            this.ttCertificateHtmlSettings.SetToolTip(this.cbMargins, resources.GetString("cbMargins.ToolTip"));
            this.cbMargins.UseVisualStyleBackColor = true;
            this.cbMargins.CheckStateChanged += new System.EventHandler(this.cbMargins_CheckStateChanged);
            // 
            // flpMargins
            // 
            this.flpMargins.Controls.Add(this.lblMarginTop);
            this.flpMargins.Controls.Add(this.nudMarginTop);
            this.flpMargins.Controls.Add(this.lblMarginRight);
            this.flpMargins.Controls.Add(this.nudMarginRight);
            this.flpMargins.Controls.Add(this.lblMarginBottom);
            this.flpMargins.Controls.Add(this.nudMarginBottom);
            this.flpMargins.Controls.Add(this.lblMarginLeft);
            this.flpMargins.Controls.Add(this.nudMarginLeft);
            this.flpMargins.Controls.Add(this.lblPixel);
            resources.ApplyResources(this.flpMargins, "flpMargins");
            this.flpMargins.Name = "flpMargins";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // flpMarginPanel
            // 
            resources.ApplyResources(this.flpMarginPanel, "flpMarginPanel");
            this.flpMarginPanel.Controls.Add(this.cbMargins);
            this.flpMarginPanel.Controls.Add(this.flpMargins);
            this.flpMarginPanel.Name = "flpMarginPanel";
            // 
            // CertificateHtmlSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.flpMarginPanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlHtmlControl);
            this.Controls.Add(this.tblControlLayout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateHtmlSettingsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CertificateHtmlSettingsForm_Load);
            this.tblControlLayout.ResumeLayout(false);
            this.tblControlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).EndInit();
            this.flpMargins.ResumeLayout(false);
            this.flpMargins.PerformLayout();
            this.flpMarginPanel.ResumeLayout(false);
            this.flpMarginPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cbTagName;
        private System.Windows.Forms.ComboBox cbTextSize;
        private System.Windows.Forms.ComboBox cbFontFamily;
        private System.Windows.Forms.ComboBox cbFontStyle;
        private System.Windows.Forms.ComboBox cbFontWeight;
        private System.Windows.Forms.TableLayoutPanel tblControlLayout;
        private System.Windows.Forms.Label lblFontWeight;
        private System.Windows.Forms.Label lblFontStyle;
        private System.Windows.Forms.Label lblFontFamily;
        private System.Windows.Forms.Label lblTextSize;
        private System.Windows.Forms.Label lblTagName;
        private System.Windows.Forms.Panel pnlHtmlControl;
        private System.Windows.Forms.NumericUpDown nudMarginTop;
        private System.Windows.Forms.Label lblMarginTop;
        private System.Windows.Forms.Label lblMarginRight;
        private System.Windows.Forms.NumericUpDown nudMarginRight;
        private System.Windows.Forms.Label lblMarginBottom;
        private System.Windows.Forms.NumericUpDown nudMarginBottom;
        private System.Windows.Forms.Label lblMarginLeft;
        private System.Windows.Forms.NumericUpDown nudMarginLeft;
        private System.Windows.Forms.Label lblPixel;
        private System.Windows.Forms.CheckBox cbMargins;
        private System.Windows.Forms.FlowLayoutPanel flpMargins;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button btnColorSelect;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.ToolTip ttCertificateHtmlSettings;
        private System.Windows.Forms.FlowLayoutPanel flpMarginPanel;
    }
}
