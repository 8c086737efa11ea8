namespace PribeVo.eco.EcoGraph
{
    partial class GraphOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptions));
            this.grpDrawingStyles = new System.Windows.Forms.GroupBox();
            this.tabDrawingStyles = new System.Windows.Forms.TabControl();
            this.tpMainAxis = new System.Windows.Forms.TabPage();
            this.lsaMainAxis = new LineSelector.LineSelectorArray();
            this.tpSubAxis = new System.Windows.Forms.TabPage();
            this.lsaSubAxis = new LineSelector.LineSelectorArray();
            this.tpFill = new System.Windows.Forms.TabPage();
            this.fcsFillColors = new FillColorSelector.FillColorSelectorArray();
            this.grpOutputOption = new System.Windows.Forms.GroupBox();
            this.flpOutputOption = new System.Windows.Forms.FlowLayoutPanel();
            this.chkCutPeeks = new System.Windows.Forms.CheckBox();
            this.nudMaxConsumePeek = new System.Windows.Forms.NumericUpDown();
            this.lblMaxConsumePeek = new System.Windows.Forms.Label();
            this.grpDrawingStyles.SuspendLayout();
            this.tabDrawingStyles.SuspendLayout();
            this.tpMainAxis.SuspendLayout();
            this.tpSubAxis.SuspendLayout();
            this.tpFill.SuspendLayout();
            this.grpOutputOption.SuspendLayout();
            this.flpOutputOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxConsumePeek)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDrawingStyles
            // 
            this.grpDrawingStyles.Controls.Add(this.tabDrawingStyles);
            resources.ApplyResources(this.grpDrawingStyles, "grpDrawingStyles");
            this.grpDrawingStyles.Name = "grpDrawingStyles";
            this.grpDrawingStyles.TabStop = false;
            // 
            // tabDrawingStyles
            // 
            this.tabDrawingStyles.Controls.Add(this.tpMainAxis);
            this.tabDrawingStyles.Controls.Add(this.tpSubAxis);
            this.tabDrawingStyles.Controls.Add(this.tpFill);
            resources.ApplyResources(this.tabDrawingStyles, "tabDrawingStyles");
            this.tabDrawingStyles.Name = "tabDrawingStyles";
            this.tabDrawingStyles.SelectedIndex = 0;
            // 
            // tpMainAxis
            // 
            this.tpMainAxis.Controls.Add(this.lsaMainAxis);
            resources.ApplyResources(this.tpMainAxis, "tpMainAxis");
            this.tpMainAxis.Name = "tpMainAxis";
            this.tpMainAxis.UseVisualStyleBackColor = true;
            // 
            // lsaMainAxis
            // 
            this.lsaMainAxis.Count = 0;
            resources.ApplyResources(this.lsaMainAxis, "lsaMainAxis");
            this.lsaMainAxis.Name = "lsaMainAxis";
            this.lsaMainAxis.LineSelectChanged += new LineSelector.LineSelectorArray.LineSelectChangedEventHandler(this.lsaMainAxis_LineSelectChanged);
            // 
            // tpSubAxis
            // 
            this.tpSubAxis.Controls.Add(this.lsaSubAxis);
            resources.ApplyResources(this.tpSubAxis, "tpSubAxis");
            this.tpSubAxis.Name = "tpSubAxis";
            this.tpSubAxis.UseVisualStyleBackColor = true;
            // 
            // lsaSubAxis
            // 
            this.lsaSubAxis.Count = 0;
            resources.ApplyResources(this.lsaSubAxis, "lsaSubAxis");
            this.lsaSubAxis.Name = "lsaSubAxis";
            this.lsaSubAxis.LineSelectChanged += new LineSelector.LineSelectorArray.LineSelectChangedEventHandler(this.lsaSubAxis_LineSelectChanged);
            // 
            // tpFill
            // 
            this.tpFill.Controls.Add(this.fcsFillColors);
            resources.ApplyResources(this.tpFill, "tpFill");
            this.tpFill.Name = "tpFill";
            this.tpFill.UseVisualStyleBackColor = true;
            // 
            // fcsFillColors
            // 
            this.fcsFillColors.Count = 0;
            resources.ApplyResources(this.fcsFillColors, "fcsFillColors");
            this.fcsFillColors.Name = "fcsFillColors";
            this.fcsFillColors.FillColorSelectChanged += new FillColorSelector.FillColorSelectorArray.FillColorSelectChangedEventHandler(this.fcsFillColors_FillColorSelectChanged);
            this.fcsFillColors.Load += new System.EventHandler(this.fcsFillColors_Load);
            // 
            // grpOutputOption
            // 
            this.grpOutputOption.Controls.Add(this.flpOutputOption);
            resources.ApplyResources(this.grpOutputOption, "grpOutputOption");
            this.grpOutputOption.Name = "grpOutputOption";
            this.grpOutputOption.TabStop = false;
            // 
            // flpOutputOption
            // 
            this.flpOutputOption.Controls.Add(this.chkCutPeeks);
            this.flpOutputOption.Controls.Add(this.nudMaxConsumePeek);
            this.flpOutputOption.Controls.Add(this.lblMaxConsumePeek);
            resources.ApplyResources(this.flpOutputOption, "flpOutputOption");
            this.flpOutputOption.Name = "flpOutputOption";
            // 
            // chkCutPeeks
            // 
            resources.ApplyResources(this.chkCutPeeks, "chkCutPeeks");
            this.chkCutPeeks.Checked = true;
            this.chkCutPeeks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCutPeeks.Name = "chkCutPeeks";
            this.chkCutPeeks.UseVisualStyleBackColor = true;
            this.chkCutPeeks.CheckedChanged += new System.EventHandler(this.chkCutPeeks_CheckedChanged);
            // 
            // nudMaxConsumePeek
            // 
            resources.ApplyResources(this.nudMaxConsumePeek, "nudMaxConsumePeek");
            this.nudMaxConsumePeek.Name = "nudMaxConsumePeek";
            // 
            // lblMaxConsumePeek
            // 
            resources.ApplyResources(this.lblMaxConsumePeek, "lblMaxConsumePeek");
            this.lblMaxConsumePeek.Name = "lblMaxConsumePeek";
            // 
            // GraphOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDrawingStyles);
            this.Controls.Add(this.grpOutputOption);
            this.Name = "GraphOptions";
            this.Load += new System.EventHandler(this.GraphOptions_Load);
            this.grpDrawingStyles.ResumeLayout(false);
            this.tabDrawingStyles.ResumeLayout(false);
            this.tpMainAxis.ResumeLayout(false);
            this.tpSubAxis.ResumeLayout(false);
            this.tpFill.ResumeLayout(false);
            this.grpOutputOption.ResumeLayout(false);
            this.flpOutputOption.ResumeLayout(false);
            this.flpOutputOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxConsumePeek)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDrawingStyles;
        private System.Windows.Forms.TabControl tabDrawingStyles;
        private System.Windows.Forms.TabPage tpMainAxis;
        private LineSelector.LineSelectorArray lsaMainAxis;
        private System.Windows.Forms.TabPage tpSubAxis;
        private LineSelector.LineSelectorArray lsaSubAxis;
        private System.Windows.Forms.TabPage tpFill;
        private FillColorSelector.FillColorSelectorArray fcsFillColors;
        private System.Windows.Forms.GroupBox grpOutputOption;
        private System.Windows.Forms.FlowLayoutPanel flpOutputOption;
        private System.Windows.Forms.CheckBox chkCutPeeks;
        private System.Windows.Forms.NumericUpDown nudMaxConsumePeek;
        private System.Windows.Forms.Label lblMaxConsumePeek;
    }
}
