namespace RangeSelector
{
    partial class RangeSelect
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeSelect));
            this.dlgColorSelect = new System.Windows.Forms.ColorDialog();
            this.lbRangeWidth = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.ttRangeSelect = new System.Windows.Forms.ToolTip(this.components);
            this.nudToValue = new System.Windows.Forms.NumericUpDown();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudRadiant = new System.Windows.Forms.NumericUpDown();
            this.chkActivate = new System.Windows.Forms.CheckBox();
            this.nudFromValue = new System.Windows.Forms.NumericUpDown();
            this.tlpSelectRange = new System.Windows.Forms.TableLayoutPanel();
            this.lblRangeRadiant = new System.Windows.Forms.Label();
            this.lblStrich = new System.Windows.Forms.Label();
            this.pbLineWidth = new System.Windows.Forms.PictureBox();
            this.pbLineRadiant = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudToValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRadiant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFromValue)).BeginInit();
            this.tlpSelectRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineRadiant)).BeginInit();
            this.SuspendLayout();
            // 
            // dlgColorSelect
            // 
            this.dlgColorSelect.AnyColor = true;
            this.dlgColorSelect.FullOpen = true;
            // 
            // lbRangeWidth
            // 
            resources.ApplyResources(this.lbRangeWidth, "lbRangeWidth");
            this.lbRangeWidth.Name = "lbRangeWidth";
            this.ttRangeSelect.SetToolTip(this.lbRangeWidth, resources.GetString("lbRangeWidth.ToolTip"));
            this.lbRangeWidth.Click += new System.EventHandler(this.RangeSelect_Click);
            this.lbRangeWidth.MouseEnter += new System.EventHandler(this.RangeSelect_MouseEnter);
            this.lbRangeWidth.MouseLeave += new System.EventHandler(this.RangeSelect_MouseLeave);
            // 
            // btnColor
            // 
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.BackColor = System.Drawing.Color.Black;
            this.btnColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColor.Name = "btnColor";
            this.ttRangeSelect.SetToolTip(this.btnColor, resources.GetString("btnColor.ToolTip"));
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.BackColorChanged += new System.EventHandler(this.btnColor_BackColorChanged);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.btnColor.MouseEnter += new System.EventHandler(this.RangeSelect_MouseEnter);
            this.btnColor.MouseLeave += new System.EventHandler(this.RangeSelect_MouseLeave);
            // 
            // nudToValue
            // 
            resources.ApplyResources(this.nudToValue, "nudToValue");
            this.tlpSelectRange.SetColumnSpan(this.nudToValue, 2);
            this.nudToValue.Maximum = new decimal(new int[] { 50000, 0, 0, 0 });
            this.nudToValue.Name = "nudToValue";
            this.ttRangeSelect.SetToolTip(this.nudToValue, resources.GetString("nudToValue.ToolTip"));
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.tlpSelectRange.SetColumnSpan(this.nudLineWidth, 2);
            this.nudLineWidth.DecimalPlaces = 2;
            this.nudLineWidth.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLineWidth.Name = "nudLineWidth";
            this.ttRangeSelect.SetToolTip(this.nudLineWidth, resources.GetString("nudLineWidth.ToolTip"));
            this.nudLineWidth.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudLineWidth.ValueChanged += new System.EventHandler(this.nudLineWidth_ValueChanged);
            this.nudLineWidth.Click += new System.EventHandler(this.RangeSelect_Click);
            // 
            // nudRadiant
            // 
            resources.ApplyResources(this.nudRadiant, "nudRadiant");
            this.nudRadiant.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRadiant.Name = "nudRadiant";
            this.ttRangeSelect.SetToolTip(this.nudRadiant, resources.GetString("nudRadiant.ToolTip"));
            this.nudRadiant.Value = new decimal(new int[] { 95, 0, 0, 0 });
            // 
            // chkActivate
            // 
            resources.ApplyResources(this.chkActivate, "chkActivate");
            this.chkActivate.Name = "chkActivate";
            this.ttRangeSelect.SetToolTip(this.chkActivate, resources.GetString("chkActivate.ToolTip"));
            this.chkActivate.UseVisualStyleBackColor = true;
            this.chkActivate.CheckedChanged += new System.EventHandler(this.chkActivate_CheckedChanged);
            // 
            // nudFromValue
            // 
            resources.ApplyResources(this.nudFromValue, "nudFromValue");
            this.tlpSelectRange.SetColumnSpan(this.nudFromValue, 2);
            this.nudFromValue.Maximum = new decimal(new int[] { 50000, 0, 0, 0 });
            this.nudFromValue.Name = "nudFromValue";
            this.ttRangeSelect.SetToolTip(this.nudFromValue, resources.GetString("nudFromValue.ToolTip"));
            // 
            // tlpSelectRange
            // 
            resources.ApplyResources(this.tlpSelectRange, "tlpSelectRange");
            this.tlpSelectRange.Controls.Add(this.lblRangeRadiant, 6, 1);
            this.tlpSelectRange.Controls.Add(this.nudToValue, 4, 0);
            this.tlpSelectRange.Controls.Add(this.btnColor, 0, 0);
            this.tlpSelectRange.Controls.Add(this.nudFromValue, 1, 0);
            this.tlpSelectRange.Controls.Add(this.lblStrich, 3, 0);
            this.tlpSelectRange.Controls.Add(this.nudLineWidth, 1, 1);
            this.tlpSelectRange.Controls.Add(this.lbRangeWidth, 3, 1);
            this.tlpSelectRange.Controls.Add(this.pbLineWidth, 0, 1);
            this.tlpSelectRange.Controls.Add(this.pbLineRadiant, 4, 1);
            this.tlpSelectRange.Controls.Add(this.nudRadiant, 5, 1);
            this.tlpSelectRange.Controls.Add(this.chkActivate, 6, 0);
            this.tlpSelectRange.Name = "tlpSelectRange";
            this.ttRangeSelect.SetToolTip(this.tlpSelectRange, resources.GetString("tlpSelectRange.ToolTip"));
            this.tlpSelectRange.Click += new System.EventHandler(this.RangeSelect_Click);
            this.tlpSelectRange.MouseEnter += new System.EventHandler(this.RangeSelect_MouseEnter);
            this.tlpSelectRange.MouseLeave += new System.EventHandler(this.RangeSelect_MouseLeave);
            // 
            // lblRangeRadiant
            // 
            resources.ApplyResources(this.lblRangeRadiant, "lblRangeRadiant");
            this.lblRangeRadiant.Name = "lblRangeRadiant";
            this.ttRangeSelect.SetToolTip(this.lblRangeRadiant, resources.GetString("lblRangeRadiant.ToolTip"));
            // 
            // lblStrich
            // 
            resources.ApplyResources(this.lblStrich, "lblStrich");
            this.lblStrich.Name = "lblStrich";
            this.ttRangeSelect.SetToolTip(this.lblStrich, resources.GetString("lblStrich.ToolTip"));
            // 
            // pbLineWidth
            // 
            resources.ApplyResources(this.pbLineWidth, "pbLineWidth");
            this.pbLineWidth.Image = global::RangeSelector.Properties.Resource.RangeWidth;
            this.pbLineWidth.Name = "pbLineWidth";
            this.pbLineWidth.TabStop = false;
            this.ttRangeSelect.SetToolTip(this.pbLineWidth, resources.GetString("pbLineWidth.ToolTip"));
            // 
            // pbLineRadiant
            // 
            resources.ApplyResources(this.pbLineRadiant, "pbLineRadiant");
            this.pbLineRadiant.Image = global::RangeSelector.Properties.Resource.RangeDiameter;
            this.pbLineRadiant.Name = "pbLineRadiant";
            this.pbLineRadiant.TabStop = false;
            this.ttRangeSelect.SetToolTip(this.pbLineRadiant, resources.GetString("pbLineRadiant.ToolTip"));
            // 
            // RangeSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpSelectRange);
            this.Name = "RangeSelect";
            this.ttRangeSelect.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.RangeSelect_Load);
            this.MouseEnter += new System.EventHandler(this.RangeSelect_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RangeSelect_MouseLeave);
            this.Resize += new System.EventHandler(this.RangeSelect_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.nudToValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRadiant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFromValue)).EndInit();
            this.tlpSelectRange.ResumeLayout(false);
            this.tlpSelectRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLineRadiant)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ColorDialog dlgColorSelect;
        private System.Windows.Forms.Label lbRangeWidth;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ToolTip ttRangeSelect;
        private System.Windows.Forms.TableLayoutPanel tlpSelectRange;
        private System.Windows.Forms.NumericUpDown nudToValue;
        private System.Windows.Forms.NumericUpDown nudFromValue;
        private System.Windows.Forms.Label lblStrich;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.PictureBox pbLineWidth;
        private System.Windows.Forms.PictureBox pbLineRadiant;
        private System.Windows.Forms.NumericUpDown nudRadiant;
        private System.Windows.Forms.Label lblRangeRadiant;
        private System.Windows.Forms.CheckBox chkActivate;
    }
}
