namespace PribeVo.eco.EcoPlayer
{
    partial class PlayerOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayerOptions));
            this.grpPlayerOptions = new System.Windows.Forms.GroupBox();
            this.rsaRanges = new RangeSelector.RangeSelectorArray();
            this.grpConsumeOutput = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbAverageConsume = new System.Windows.Forms.RadioButton();
            this.rbCurrentConsume = new System.Windows.Forms.RadioButton();
            this.grpPlayerOptions.SuspendLayout();
            this.grpConsumeOutput.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPlayerOptions
            // 
            this.grpPlayerOptions.Controls.Add(this.rsaRanges);
            resources.ApplyResources(this.grpPlayerOptions, "grpPlayerOptions");
            this.grpPlayerOptions.Name = "grpPlayerOptions";
            this.grpPlayerOptions.TabStop = false;
            // 
            // rsaRanges
            // 
            this.rsaRanges.Count = 0;
            resources.ApplyResources(this.rsaRanges, "rsaRanges");
            this.rsaRanges.Name = "rsaRanges";
            this.rsaRanges.Load += new System.EventHandler(this.rsaRanges_Load);
            // 
            // grpConsumeOutput
            // 
            this.grpConsumeOutput.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.grpConsumeOutput, "grpConsumeOutput");
            this.grpConsumeOutput.Name = "grpConsumeOutput";
            this.grpConsumeOutput.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbAverageConsume);
            this.flowLayoutPanel1.Controls.Add(this.rbCurrentConsume);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // rbAverageConsume
            // 
            resources.ApplyResources(this.rbAverageConsume, "rbAverageConsume");
            this.rbAverageConsume.Checked = true;
            this.rbAverageConsume.Name = "rbAverageConsume";
            this.rbAverageConsume.TabStop = true;
            this.rbAverageConsume.UseVisualStyleBackColor = true;
            // 
            // rbCurrentConsume
            // 
            resources.ApplyResources(this.rbCurrentConsume, "rbCurrentConsume");
            this.rbCurrentConsume.Name = "rbCurrentConsume";
            this.rbCurrentConsume.UseVisualStyleBackColor = true;
            // 
            // PlayerOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPlayerOptions);
            this.Controls.Add(this.grpConsumeOutput);
            this.Name = "PlayerOptions";
            this.grpPlayerOptions.ResumeLayout(false);
            this.grpConsumeOutput.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPlayerOptions;
        private RangeSelector.RangeSelectorArray rsaRanges;
        private System.Windows.Forms.GroupBox grpConsumeOutput;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton rbAverageConsume;
        private System.Windows.Forms.RadioButton rbCurrentConsume;
    }
}
